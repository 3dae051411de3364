// Stand-in for the on-screen virtual joystick plug-in the game used (not its code): the left stick
// (Joystick) and the right stick (JoystickR). No screen is touched here, so a stick rests at (0, 0)
// unless the host sets Position; the game then falls back to Input's axes.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 Position;
}

public class JoystickR : MonoBehaviour
{
	public Vector2 Position;
}
