using UnityEngine;

namespace Yandere
{
	// ワンルームの家(/OneRooms)：住人が行く場所
	public class OneRoom : MonoBehaviour
	{
		public GameObject home;		// 玄関
		public GameObject bed;		// ベッド
		public GameObject chair;	// 椅子
	}
}
