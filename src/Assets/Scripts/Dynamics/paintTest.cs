using UnityEngine;

//
//　GeoPaint試験
//

public class paintTest : MonoBehaviour
{
}
