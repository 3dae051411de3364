/*
 * Holds count and flag, both reset in Start; Update does nothing.
 */
using UnityEngine;

//
//地面、盛り土とか触られたらカウントして特定回数を超えたら絵文字吹き出し
//

namespace Yandere
{
	public class suna : MonoBehaviour
	{
		public int count;
		public bool flag;//１回絵文字を表示したら出さない
		//------------------------------
		void Start ()
		{
			flag=false;
			count=0;
		}
		//----------------------------------
		void Update ()
		{
		}
	}
}
