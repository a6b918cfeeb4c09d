/*
 * Finish trigger: the first Player or AICAR to enter decides win or game over, and two seconds
 * later the selected car turns kinematic.
 */
using UnityEngine;

public class finalPositionScript : MonoBehaviour {
	private bool over;
    private void Start()
	{
		over = false;
	}
	private void OnTriggerEnter(Collider other)
	{
		if(over == false) {
		if (other.gameObject.tag == "Player")
		{
			over = true;
			FindObjectOfType<GamePlayScript>().ShowGameComplete();
			Invoke("STOP_CAR", 2);
		}
				if (other.gameObject.tag == "AICAR")
		{
			over = true;
			FindObjectOfType<GamePlayScript>().ShowGameOver();
			Invoke("STOP_CAR", 2);
		}
		}
	}
	private void STOP_CAR()
	{
		VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;
	}
}
