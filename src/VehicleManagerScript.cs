/*
 * Activates the car whose index was saved and publishes it statically for the level and checkpoint
 * scripts.
 */
using UnityEngine;

public class VehicleManagerScript : MonoBehaviour {

    public GameObject[] Cars;
    public static GameObject SelectedCar;


    void Awake()
    {
        int car = PlayerPrefs.GetInt("SelectedCar");

		Cars[car].SetActive(true);
		SelectedCar = Cars[car];
		
	}
}
