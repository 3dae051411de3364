using UnityEngine;

namespace Yandere
{
	// 注射器：吸い取った薬(Medicine)を持つ
	public class Syringe : MonoBehaviour
	{
		public bool empty = true;	// 空
		public string mname;		// 薬の名前
		public int no;				// 薬の番号
	}
}
