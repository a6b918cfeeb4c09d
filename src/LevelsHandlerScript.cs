/*
 * Spawns the saved level's prefab, turns on only the matching child route under this object and
 * places the selected car at the start marker. Checkpoints are then switched on one at a time as
 * the shared static point counter rises.
 */
using UnityEngine;

public class LevelsHandlerScript : MonoBehaviour {

	public GameObject CarsPositions; 
	public static int point;
	int currentLevel;
	public static Transform lastCheckPointPosition;

	void Start()
	{
		currentLevel = PlayerPrefs.GetInt ("C_Level");
		GameObject levelObject = Instantiate (Resources.Load ("Levels/Line" + currentLevel)) as GameObject;
		levelObject.name = "Level"+currentLevel;
		// point is static and outlives a reload, so each level starts counting from 0.
		point = 0;
		InitializeLevels ();
	}

	public void InitializeLevels(){

		DeactiveAllLevels();
		// Children map one-based to levels, so level 3 uses child index 2.
		transform.GetChild (currentLevel-1).gameObject.SetActive (true);
		VehicleManagerScript.SelectedCar.transform.position = CarsPositions.transform.position;
		VehicleManagerScript.SelectedCar.transform.rotation = CarsPositions.transform.rotation;
		lastCheckPointPosition = CarsPositions.transform;
	}

	public void EnableNextPoint(){
		
		
		// The checkpoint script increments point before calling this, so this turns on the
		// checkpoint at the new index and records the one just passed, point-1, as the respawn
		// spot.
		transform.GetChild (currentLevel-1).GetChild (point).gameObject.SetActive(true);
		if(point!=0)
		lastCheckPointPosition = transform.GetChild (currentLevel-1).GetChild (point-1);
		print ("NEXT"+point);
	}
	

	void DeactiveAllLevels(){
		int childCount = transform.childCount;
		for (int i = 0; i <childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}

	}


}
