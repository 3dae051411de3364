namespace Yandere
{
	// キャラの状態 (Character.state, Main.GameStateName)
	public enum STATE
	{
		/// <summary>
		/// Stored states are compared as numbers, so 31 must stay the same.
		/// </summary>
		SchoolGym_mesure = 31		// 身体測定 (Main.GameStateName.physicalMeasure)
	}
}
