/*
 * Each frame, puts this marker over its car's x, z and yaw, keeping its own height and tilt.
 */
using UnityEngine;

public class MiniMapCarsArrow : MonoBehaviour {

	public Transform Cars;

	void Update () {
		transform.position = new Vector3 (Cars.position.x, transform.position.y, Cars.position.z);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Cars.eulerAngles.y, transform.eulerAngles.z);
	}
}
