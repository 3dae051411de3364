// Stand-in for the AdMob plug-in (not its code): the game only declares fields of this type and uses
// no member of it, so the class is empty.
using UnityEngine;

public class AdMob : MonoBehaviour
{
}
