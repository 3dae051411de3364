using UnityEngine;

namespace Yandere
{
	// 銃の弾
	public class weapon : MonoBehaviour
	{
		public int magazine;			// 予備の弾倉
		public int bullets;			// 残りの弾
		public int maxBullets = 30;	// 弾倉の弾数
	}
}
