/*
 * Shows or hides a pause panel by freezing or restoring the time scale, and clears the shared
 * paused flag whenever play resumes, restarts or returns home.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {

	public GameObject Pausedialouge;

	public static bool gamePaused;

	void Start(){
		gamePaused = false;
	}
	
	void ShowPauseDialouge(){
		Pausedialouge.SetActive (true);
		Time.timeScale = 0f;

	}

	void HidePauseDialouge(){
		Pausedialouge.SetActive (false);
		Time.timeScale = 1f;
	}
	//Button click Functions
	public void RestartGame()
	{
		// The time scale persists across scene loads, so it is restored in the same call.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1f;
		gamePaused = false;
		HidePauseDialouge ();
	}
	public void GoToHome(){
		gamePaused = false;
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}
	public void ResumeGame(){
		gamePaused = false;
		Time.timeScale = 1f;
		HidePauseDialouge ();
	} 
}
