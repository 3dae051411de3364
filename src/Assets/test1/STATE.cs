namespace Yandere
{
	// キャラの状態 (Character.state, Main.st)
	public enum STATE
	{
		SchoolGym_mesure = 31		// 身体測定 (Main.st.physicalMeasure)
	}
}
