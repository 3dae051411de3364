// Stand-in for the in-app store plug-in the game used (not its code): the game only declares a field
// of this type (Main.store) and uses no member of it, so the class is empty.
using UnityEngine;

public class Store : MonoBehaviour
{
}
