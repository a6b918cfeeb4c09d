/*
 * Handles the player car's triggers and collisions during a level. Checkpoint triggers advance the
 * level handler's shared counter. Finish triggers end the run as a win or a loss, and hitting a
 * hurdle starts a crash sequence that shows a dialog and drains a bar until game over. The static
 * over flag is set by each outcome and is checked before finish and hurdle handling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;   

public class pointScript : MonoBehaviour {

   

	 
	AudioSource checkPointSound;
	AudioSource winSound; 
	AudioSource loseSound;



	int nextPoint;
    public static bool over;

    LevelsHandlerScript lv;
    GamePlayScript gm;

	public GameObject StuntFailedDialouge;

	public GameObject CrashedImage;

	public Image videoBar;
    


	public static bool timlimit;


    void OnEnable () 
	{
        lv = FindObjectOfType<LevelsHandlerScript>();
        gm = FindObjectOfType<GamePlayScript>();

        checkPointSound = GameObject.Find("checkPointSoundEffect").GetComponent<AudioSource>();
        winSound = GameObject.Find("winerSoundEffect").GetComponent<AudioSource>();
        loseSound = GameObject.Find("LoseAudioEffect").GetComponent<AudioSource>();
        // Statics outlive scene reloads, so they are reset here.
        nextPoint = 0;
        over = false;
        timlimit = false;
	}

	/// <summary>
	/// After a crash the bar drains over five seconds; once it is empty, or No empties it, the run
	/// is over.
	/// </summary>
	void Update()
	{
		if (timlimit)
			videoBar.fillAmount -= Time.deltaTime / 5;
		// FillTimetoZero also reaches this by setting over and emptying the bar at once;
		// GameOverCall then clears over, so game over fires once.
		if (over && videoBar.fillAmount <= 0)
			GameOverCall ();
	}
  

    public void FillTimeAgain()
   {
	    videoBar.fillAmount = 1f;
		// Clearing over stops an emptied bar from triggering game over; timlimit is left
		// unchanged.
		over = false;
    }
	public void FillTimetoZero()
    {
		over = true;
        videoBar.fillAmount = 0;
    }
	public void HideCrashDialouge(){
		StuntFailedDialouge.SetActive (false);
	}


void OnTriggerEnter(Collider other)    
{
		// Checkpoints are handled even after the run is over, and the counter is raised before
		// EnableNextPoint so that the next checkpoint is the one activated.
		if (other.gameObject.tag == "CheckPoint") {
			
			checkPointSound.Play ();
			other.gameObject.SetActive(false);
			LevelsHandlerScript.point++;
			FindObjectOfType<LevelsHandlerScript>().EnableNextPoint();
		}
		if (!over) {
			
			if (other.gameObject.tag == "finalPos") {
				
				winSound.Play ();
				over = true;
				VehicleManagerScript.SelectedCar.GetComponent<Rigidbody> ().isKinematic = true;
				FindObjectOfType<GamePlayScript> ().ShowGameComplete ();

			}
			if (other.gameObject.tag == "finalPos1") {
				winSound.Play ();
				over = true;
				
				FindObjectOfType<GamePlayScript> ().ShowGameComplete ();
				// Unlike finalPos, the car keeps moving for 1.5 seconds before STOP_CAR freezes it
				// and disables this script.
				Invoke ("STOP_CAR", 1.5f);
			}

			if (other.gameObject.tag == "Finish") {
				
				loseSound.Play ();
				over = true;
				FindObjectOfType<GamePlayScript> ().ShowGameOver ();
            }

            
           
		}
}
	

void OnCollisionEnter(Collision col)
{

	if (col.gameObject.tag == "hurdle"&& !over) 
    {
       
            GameOVER ();
     }
     


	// Targets still count after the run is over; the collider is disabled at once so a target is
	// counted only one time while it lingers two seconds before Destroy.
	if (col.gameObject.tag == "Target"){
		col.gameObject.GetComponent<BoxCollider>().enabled =false;
		DestroyCharacter(col.gameObject);
		GamePlayScript.enemiesCount++;
	}
}

void DestroyCharacter(GameObject game)
{
	Destroy (game, 2);
}

void GameOVER()
{
        over = true;
		timlimit = true;
		loseSound.Play ();
	ShowStuntDialouge ();
		GamePlayScript.GameComplete=true;

}
    void STOP_CAR()
    {
        VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;
        enabled = false;
    }
 public void ShowStuntDialouge()
    {
		StartCoroutine (ShowCrashedStatus());
	
    }

	IEnumerator ShowCrashedStatus(){
		CrashedImage.SetActive(true);
		yield return new WaitForSeconds(1);
		StuntFailedDialouge.SetActive(true);
		yield return new WaitForSeconds(1);
		CrashedImage.SetActive(false);
	}

    
void GameOverCall()
{
    print("Game OVER Called");
        if (over) {
            FindObjectOfType<GamePlayScript>().ShowGameOver();
            over = false;
        }
}
	
}
