/*
 * Fills in the label text of Unity UI buttons and headings under the scene's Canvas: the Kakunin
 * dialog, the top menu, the setup menu and the move menu. It offers two fixed label sets, one per
 * method. Both methods follow the same sequence. They switch the Move and SetupMenu panels on,
 * check each panel root by absolute hierarchy path, and write a string into the Text component of
 * each named child. They then switch the two panels back off. setupEnglish passes most strings
 * through TL before assigning them, while setupJapanese assigns literals directly; the only
 * lasting effect of either is on those Text components.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        //日本語翻訳
        void setupJapanese()
        {
            // GameObject.Find only returns active objects, so Move and SetupMenu are switched on
            // first to make the path lookups below succeed. The Kakunin and TopMenu panels are not
            // switched on here, so their labels change only if they are already active when this
            // runs.
            SetActive(canvas, "Move", true);
            SetActive(canvas, "SetupMenu", true);
            // Each panel block is guarded by a lookup of its root, so a missing or inactive panel
            // is skipped as a whole instead of failing on its first child.
            if (GameObject.Find("/Canvas/Kakunin/"))
            {
                GameObject.Find("/Canvas/Kakunin/Text").GetComponent<Text>().text = "本当にTopMenuに戻りますか？";
            }
            if (GameObject.Find("/Canvas/TopMenu/"))
            {
                // Inside a block the child paths are not checked individually. If a child path
                // does not resolve, Find returns null and the GetComponent call throws. That stops
                // the method and also skips the closing SetActive calls, leaving both panels
                // switched on.
                GameObject.Find("/Canvas/TopMenu/Button4/Text").GetComponent<Text>().text = "<< 服装";
                GameObject.Find("/Canvas/TopMenu/Button15/Text").GetComponent<Text>().text = "服装 >>";
                GameObject.Find("/Canvas/TopMenu/Button5/Text").GetComponent<Text>().text = "髪色";
                GameObject.Find("/Canvas/TopMenu/Button6/Text").GetComponent<Text>().text = "<< 髪型";
                GameObject.Find("/Canvas/TopMenu/Button7/Text").GetComponent<Text>().text = "髪型 >>";
                GameObject.Find("/Canvas/TopMenu/Button8/Text").GetComponent<Text>().text = "瞳色";
                GameObject.Find("/Canvas/TopMenu/Button9/Text").GetComponent<Text>().text = "メガネ";
                // The escaped newline in the string breaks the label across two lines inside the
                // button.
                GameObject.Find("/Canvas/TopMenu/Button12/Text").GetComponent<Text>().text = "(B)New Game\n(ゾンビなし)";
                GameObject.Find("/Canvas/TopMenu/Button19/Text").GetComponent<Text>().text = "帽子";
            }
            // SetupMenu was switched on above, so unless the SetActive helper fails to find it,
            // this check passes and every label in the block is written.
            if (GameObject.Find("/Canvas/SetupMenu/"))
            {
                // The button numbers are the names of the child objects in the scene, not an
                // ordering. The block therefore relies on the scene hierarchy keeping these exact
                // names, and renaming a button in the editor breaks its lookup.
                GameObject.Find("/Canvas/SetupMenu/Button1/Text").GetComponent<Text>().text = "セーブゲーム1";
                GameObject.Find("/Canvas/SetupMenu/Button40/Text").GetComponent<Text>().text = "セーブゲーム2";
                GameObject.Find("/Canvas/SetupMenu/Button6/Text").GetComponent<Text>().text = "服装 >>";
                GameObject.Find("/Canvas/SetupMenu/Button31/Text").GetComponent<Text>().text = "<< 服装";

                GameObject.Find("/Canvas/SetupMenu/Button7/Text").GetComponent<Text>().text = "髪色";
                GameObject.Find("/Canvas/SetupMenu/Button8/Text").GetComponent<Text>().text = "<< 髪型";
                GameObject.Find("/Canvas/SetupMenu/Button9/Text").GetComponent<Text>().text = "髪型 >>";
                GameObject.Find("/Canvas/SetupMenu/Button10/Text").GetComponent<Text>().text = "瞳色";
                GameObject.Find("/Canvas/SetupMenu/Button11/Text").GetComponent<Text>().text = "メガネ";
                GameObject.Find("/Canvas/SetupMenu/Button18/Text").GetComponent<Text>().text = "ゲームに戻る";
                GameObject.Find("/Canvas/SetupMenu/Button44/Text").GetComponent<Text>().text = "全員復活";
                GameObject.Find("/Canvas/SetupMenu/Button39/Text").GetComponent<Text>().text = "待ち時間減少(30分)";
                // Plain Text objects use Unity's default duplicate-name suffixes such as "Text
                // (3)", so the suffix is part of the lookup path and must match the hierarchy
                // exactly.
                GameObject.Find("/Canvas/SetupMenu/Text (3)").GetComponent<Text>().text = "動画広告視聴で\n会話待ち時間が半分(30分)";
                GameObject.Find("/Canvas/SetupMenu/Text (5)").GetComponent<Text>().text = "場所の移動と時間の変更は\n'moveメニュー'に移動しました";
            }
            // The Move panel carries location, time-of-day and weather buttons plus three heading
            // texts, all addressed by absolute path.
            if (GameObject.Find("/Canvas/Move/"))
            {
                // Button18 has the same name under SetupMenu and Move. Each lookup is qualified by
                // its panel path, so the two are set independently.
                GameObject.Find("/Canvas/Move/Button18/Text").GetComponent<Text>().text = "ゲームに戻る";
                GameObject.Find("/Canvas/Move/Button2/Text").GetComponent<Text>().text = "自分の席";
                GameObject.Find("/Canvas/Move/Button3/Text").GetComponent<Text>().text = "テニスコート";
                GameObject.Find("/Canvas/Move/Button4/Text").GetComponent<Text>().text = "屋上";
                GameObject.Find("/Canvas/Move/Button5/Text").GetComponent<Text>().text = "プール";
                GameObject.Find("/Canvas/Move/Button33/Text").GetComponent<Text>().text = "空手道場";
                GameObject.Find("/Canvas/Move/Button34/Text").GetComponent<Text>().text = "更衣室";
                GameObject.Find("/Canvas/Move/Button35/Text").GetComponent<Text>().text = "職員室";
                GameObject.Find("/Canvas/Move/Button24/Text").GetComponent<Text>().text = "正門";
                GameObject.Find("/Canvas/Move/Button22/Text").GetComponent<Text>().text = "売店";
                GameObject.Find("/Canvas/Move/Button32/Text").GetComponent<Text>().text = "視聴覚室";
                GameObject.Find("/Canvas/Move/Button27/Text").GetComponent<Text>().text = "自宅";
                GameObject.Find("/Canvas/Move/Button41/Text").GetComponent<Text>().text = "体育館";
                GameObject.Find("/Canvas/Move/Button47/Text").GetComponent<Text>().text = "カフェ";
                GameObject.Find("/Canvas/Move/Button48/Text").GetComponent<Text>().text = "保健室";
                GameObject.Find("/Canvas/Move/Button56/Text").GetComponent<Text>().text = "公園";
                GameObject.Find("/Canvas/Move/Button58/Text").GetComponent<Text>().text = "図書室";
                GameObject.Find("/Canvas/Move/Button59/Text").GetComponent<Text>().text = "休日";
                GameObject.Find("/Canvas/Move/Button60/Text").GetComponent<Text>().text = "庭園";
                GameObject.Find("/Canvas/Move/Button61/Text").GetComponent<Text>().text = "神社";
                GameObject.Find("/Canvas/Move/Button62/Text").GetComponent<Text>().text = "衣料品店";
                GameObject.Find("/Canvas/Move/Button28/Text").GetComponent<Text>().text = "昼休み";
                GameObject.Find("/Canvas/Move/Button29/Text").GetComponent<Text>().text = "部活時間";
                GameObject.Find("/Canvas/Move/Button30/Text").GetComponent<Text>().text = "放課後";
                GameObject.Find("/Canvas/Move/Button19/Text").GetComponent<Text>().text = "翌日";
                GameObject.Find("/Canvas/Move/Button50/Text").GetComponent<Text>().text = "海";
                GameObject.Find("/Canvas/Move/Button51/Text").GetComponent<Text>().text = "山";
                GameObject.Find("/Canvas/Move/Button52/Text").GetComponent<Text>().text = "晴れ";
                GameObject.Find("/Canvas/Move/Button53/Text").GetComponent<Text>().text = "雷雨";
                GameObject.Find("/Canvas/Move/Button54/Text").GetComponent<Text>().text = "雨";
                GameObject.Find("/Canvas/Move/Button55/Text").GetComponent<Text>().text = "お天気雨";
                GameObject.Find("/Canvas/Move/Text").GetComponent<Text>().text = "場所移動";
                GameObject.Find("/Canvas/Move/Text (1)").GetComponent<Text>().text = "時間変更";
                GameObject.Find("/Canvas/Move/Text (2)").GetComponent<Text>().text = "天気";
            }
            // The two panels are switched off in the reverse order they were switched on. This
            // returns them to hidden once their labels are set, so calling this method does not
            // leave either menu visible.
            SetActive(canvas, "SetupMenu", false);
            SetActive(canvas, "Move", false);
        }

        //英語翻訳
        void setupEnglish()
        {
            // This is the same activation step as in setupJapanese, needed for the same reason:
            // Find cannot reach children of inactive panels.
            SetActive(canvas, "Move", true);
            SetActive(canvas, "SetupMenu", true);
            if (GameObject.Find("/Canvas/Kakunin/"))
            {
                // This string is assigned directly without going through TL, unlike most labels in
                // this method.
                GameObject.Find("/Canvas/Kakunin/Text").GetComponent<Text>().text = "你确定?\n返回主菜单";
            }
            if (GameObject.Find("/Canvas/TopMenu/"))
            {
                // Each literal is handed to TL, and whatever string TL returns becomes the label.
                // The label therefore depends on TL's result, not only on the literal written
                // here.
                GameObject.Find("/Canvas/TopMenu/Button4/Text").GetComponent<Text>().text = TL("<< 服装");
                GameObject.Find("/Canvas/TopMenu/Button15/Text").GetComponent<Text>().text = TL("服装>>");
                GameObject.Find("/Canvas/TopMenu/Button5/Text").GetComponent<Text>().text = TL("发色");
                GameObject.Find("/Canvas/TopMenu/Button6/Text").GetComponent<Text>().text = TL("<< 发型");
                GameObject.Find("/Canvas/TopMenu/Button7/Text").GetComponent<Text>().text = TL("发型 >>");
                GameObject.Find("/Canvas/TopMenu/Button8/Text").GetComponent<Text>().text = TL("眼睛颜色");
                GameObject.Find("/Canvas/TopMenu/Button9/Text").GetComponent<Text>().text = TL("眼镜");
                GameObject.Find("/Canvas/TopMenu/Button12/Text").GetComponent<Text>().text = TL("(B)新游戏_无僵尸");
                GameObject.Find("/Canvas/TopMenu/Button19/Text").GetComponent<Text>().text = TL("帽子");
            }
            if (GameObject.Find("/Canvas/SetupMenu/"))
            {
                // This SetupMenu block writes a slightly different set of children from
                // setupJapanese. It includes Button37 and omits Button31, so switching between the
                // two methods leaves Button31 and Button37 holding whatever text was set last.
                GameObject.Find("/Canvas/SetupMenu/Button1/Text").GetComponent<Text>().text = TL("保存游戏1");
                GameObject.Find("/Canvas/SetupMenu/Button40/Text").GetComponent<Text>().text = TL("保存游戏2");
                GameObject.Find("/Canvas/SetupMenu/Button6/Text").GetComponent<Text>().text = TL("服装");
                GameObject.Find("/Canvas/SetupMenu/Button7/Text").GetComponent<Text>().text = TL("发色");
                GameObject.Find("/Canvas/SetupMenu/Button8/Text").GetComponent<Text>().text = TL("<< 发型");
                GameObject.Find("/Canvas/SetupMenu/Button9/Text").GetComponent<Text>().text = TL("发型>>");
                GameObject.Find("/Canvas/SetupMenu/Button10/Text").GetComponent<Text>().text = TL("眼睛颜色");
                GameObject.Find("/Canvas/SetupMenu/Button11/Text").GetComponent<Text>().text = TL("眼镜");
                GameObject.Find("/Canvas/SetupMenu/Button18/Text").GetComponent<Text>().text = TL("返回游戏");
                // Button37 is written only by this method. When setupJapanese runs afterwards,
                // this label keeps the value assigned here.
                GameObject.Find("/Canvas/SetupMenu/Button37/Text").GetComponent<Text>().text = TL("血衣\n穿上");
                GameObject.Find("/Canvas/SetupMenu/Button44/Text").GetComponent<Text>().text = TL("所有人\n都活了下来");
                // This string and the two Text labels after it are assigned directly, bypassing
                // TL, so they appear exactly as written here.
                GameObject.Find("/Canvas/SetupMenu/Button39/Text").GetComponent<Text>().text = "谈话等候\n半小时(30分钟)";
                GameObject.Find("/Canvas/SetupMenu/Text (3)").GetComponent<Text>().text = "谈话需要等候半小时\n你可以观看一则视频广告(30分钟)";
                GameObject.Find("/Canvas/SetupMenu/Text (5)").GetComponent<Text>().text = "要改变位置或者\n 移动时间请到'移动菜单'";
            }
            if (GameObject.Find("/Canvas/Move/"))
            {
                // Inside the Move block, the headings Text, Text (1) and Text (2) are set between
                // the time buttons and the place and weather buttons. Each assignment stands
                // alone, so the order has no effect on the result.
                GameObject.Find("/Canvas/Move/Button18/Text").GetComponent<Text>().text = TL("返回到游戏");
                GameObject.Find("/Canvas/Move/Button2/Text").GetComponent<Text>().text = TL("我的座位");
                GameObject.Find("/Canvas/Move/Button3/Text").GetComponent<Text>().text = TL("网球场");
                GameObject.Find("/Canvas/Move/Button4/Text").GetComponent<Text>().text = TL("天台");
                GameObject.Find("/Canvas/Move/Button5/Text").GetComponent<Text>().text = TL("游泳池");
                GameObject.Find("/Canvas/Move/Button33/Text").GetComponent<Text>().text = TL("空手道场");
                GameObject.Find("/Canvas/Move/Button34/Text").GetComponent<Text>().text = TL("更衣\n室");
                GameObject.Find("/Canvas/Move/Button35/Text").GetComponent<Text>().text = TL("教师\n办公室");
                GameObject.Find("/Canvas/Move/Button24/Text").GetComponent<Text>().text = TL("大门");
                GameObject.Find("/Canvas/Move/Button22/Text").GetComponent<Text>().text = TL("商店");
                GameObject.Find("/Canvas/Move/Button32/Text").GetComponent<Text>().text = TL("计算机\n教室");
                GameObject.Find("/Canvas/Move/Button27/Text").GetComponent<Text>().text = TL("我的房子");
                GameObject.Find("/Canvas/Move/Button41/Text").GetComponent<Text>().text = TL("体育馆");
                GameObject.Find("/Canvas/Move/Button47/Text").GetComponent<Text>().text = TL("咖啡屋");
                GameObject.Find("/Canvas/Move/Button48/Text").GetComponent<Text>().text = TL("医务室");
                GameObject.Find("/Canvas/Move/Button56/Text").GetComponent<Text>().text = TL("操场");
                GameObject.Find("/Canvas/Move/Button58/Text").GetComponent<Text>().text = TL("图书馆");
                GameObject.Find("/Canvas/Move/Button59/Text").GetComponent<Text>().text = TL("休息日");
                GameObject.Find("/Canvas/Move/Button60/Text").GetComponent<Text>().text = TL("花园");
                GameObject.Find("/Canvas/Move/Button61/Text").GetComponent<Text>().text = TL("神龛");
                GameObject.Find("/Canvas/Move/Button62/Text").GetComponent<Text>().text = TL("附属品\n商店");
                GameObject.Find("/Canvas/Move/Button28/Text").GetComponent<Text>().text = TL("午餐时间");
                GameObject.Find("/Canvas/Move/Button29/Text").GetComponent<Text>().text = TL("社团活动时间");
                GameObject.Find("/Canvas/Move/Button30/Text").GetComponent<Text>().text = TL("放学后");
                GameObject.Find("/Canvas/Move/Button19/Text").GetComponent<Text>().text = TL("第二天");
                // These three headings label the sections of the Move panel, matching the three
                // headings written at the end of the Move block in setupJapanese.
                GameObject.Find("/Canvas/Move/Text").GetComponent<Text>().text = TL("移动位置");
                GameObject.Find("/Canvas/Move/Text (1)").GetComponent<Text>().text = TL("移动时间");
                // The Text (2) heading is looked up by its suffixed name. A mismatch with the
                // scene would throw here before the weather buttons below are reached.
                GameObject.Find("/Canvas/Move/Text (2)").GetComponent<Text>().text = TL("是否");
                GameObject.Find("/Canvas/Move/Button50/Text").GetComponent<Text>().text = TL("大海");
                GameObject.Find("/Canvas/Move/Button51/Text").GetComponent<Text>().text = TL("山");
                GameObject.Find("/Canvas/Move/Button52/Text").GetComponent<Text>().text = TL("晴");
                GameObject.Find("/Canvas/Move/Button53/Text").GetComponent<Text>().text = TL("雷\n雨");
                GameObject.Find("/Canvas/Move/Button54/Text").GetComponent<Text>().text = TL("雨");
                GameObject.Find("/Canvas/Move/Button55/Text").GetComponent<Text>().text = TL("阵\n雨");
            }
            // The panels are switched off again so they stay hidden until opened elsewhere. This
            // step runs only if every lookup above succeeded.
            SetActive(canvas, "SetupMenu", false);
            SetActive(canvas, "Move", false);
        }
    }
}
