namespace Yandere
{
	// 目的地の種類 (Character.goalNo)
	public enum GOALTYPE
	{
		/// <summary>
		/// The value -1 marks a character with no destination set.
		/// </summary>
		none = -1
	}
}
