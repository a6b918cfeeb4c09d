/*
 * Swings the object's local x rotation between -20 and 20 degrees; y, z fixed.
 */
using UnityEngine;

public class DandaScript : MonoBehaviour {
	private float speed = 1.5f;
	private float maxRotation = 20;
	private void Update()
	{
		transform.localRotation = Quaternion.Euler(
			maxRotation * Mathf.Sin(Time.time * speed),
			90,
			90
		) ;

	}
}
