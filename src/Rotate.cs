/*
 * Each frame rotates by speed degrees in local space, so the rate depends on frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Vector3 speed;

	private void Start() {}

	private void Update()
	{
			transform.Rotate(speed, Space.Self);
	}
}
