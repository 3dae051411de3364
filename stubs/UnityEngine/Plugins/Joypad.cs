// Stand-in for the on-screen button of the virtual joystick plug-in (not its code): onDown while the
// button is held, onClicked once it has been tapped (the game clears it). The host or a test sets them.
using UnityEngine;

public class Joypad : MonoBehaviour
{
	public bool onClicked;
	public bool onDown;
}
