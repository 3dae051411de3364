namespace Yandere
{
	// キャラの種類 (Character.type)
	public enum TYPE
	{
		student = 0,					// 生徒
		/// <summary>
		/// Keep these numbers fixed: Main compares Character.type against raw ints such as 45.
		/// </summary>
		Nurse_schoolGym_limited = 4,	// 養護(身体測定)
		police = 45						// 警察
	}
}
