/*
 * Shows text in col with a random offset of up to 0.1 per axis, floats it up 0.15 per second
 * facing away from the camera, and destroys it 0.3 seconds after its 3 second timer ends.
 */
using UnityEngine;

//TextMeshで上に浮かせて消す程度
namespace Yandere
{
	public class point : MonoBehaviour
	{
		public string text;
		public Color col;
		float timer;
		Transform mainCameraTransform;
		void Start ()
		{
			transform.position += new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f));
			timer = 3;
			mainCameraTransform = Camera.main.transform;
			GetComponent<TextMesh> ().text = text;
			GetComponent<TextMesh> ().color=col;
		}
		
		void Update ()
		{
			transform.position += Vector3.up * Time.deltaTime * 0.15f;
			transform.rotation = Quaternion.LookRotation (transform.position - mainCameraTransform.position);
			if (timer > 0) {
				timer -= Time.deltaTime;
			} else {
				Destroy (gameObject, 0.3f);
			}
		}
	}
}
