using UnityEngine;

public class JhulaScript : MonoBehaviour {
    float speed=1f;
    float maxRotation=10f;
	
	// Update is called once per frame
	void Update () {
        // Y swings between -100 and -80 degrees, one period about every 6.3 seconds.
        transform.localRotation = Quaternion.Euler(0, maxRotation * Mathf.Sin(Time.time * speed) - 90, 90);

    }
}
