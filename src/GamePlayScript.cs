/*
 * Runs a level: a three-second countdown before controls appear, car or bike controls picked from
 * the saved selection, and win and fail sequences that show an image, then an interstitial ad,
 * then the result dialog, a second apart. Static fields share the score, nitro and finish state
 * with other scripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GamePlayScript : MonoBehaviour {
    public GameObject Controls;
    public static bool GameStart,GameComplete;
    public Text Starttext,levelText;
    public GameObject  PauseDialouge,CompleteDialog, FailDialog,CompleteImg,FailedImg;
    public Text RewardCash;
    public int[] Levelscash;
    public GameObject CARControls, BikeControls;
    public static bool IsNitro;
    public static int enemiesCount;

    private GameObject  BackLights;
    public RCC_MobileButtons RCC;
    public Text EnemiesScore;

    public static bool resetCar = false;

    /// <summary>
    /// Statics keep their values across scene loads, so the score and nitro are cleared here and
    /// time scale is restored.
    /// </summary>
    void Awake()
    {
        enemiesCount = 0;
        Time.timeScale = 1;
        IsNitro = false;
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so pausing holds the countdown; Controls stay hidden until
    /// it ends.
    /// </summary>
    IEnumerator StartText()
    {
        Starttext.text = "3";
        yield return new WaitForSeconds(1f);
        Starttext.text = "2";
        yield return new WaitForSeconds(1f);
        Starttext.text = "1";
        yield return new WaitForSeconds(1f);
        levelText.gameObject.SetActive(false);
        Controls.SetActive(true);
    }
    void Update ()
    {
        EnemiesScore.text = string.Empty + enemiesCount;
    }
    void Start ()
    {
        StartCoroutine(StartText());
        int SelectedLevel = PlayerPrefs.GetInt("C_Level");
        levelText.text = "Level " + SelectedLevel;
        // A stored SelectedCar of 1 picks the bike; any other value, including the default 0,
        // picks the car with RCC enabled.
        if (PlayerPrefs.GetInt("SelectedCar") == 1)
        {

            BikeControls.SetActive(true);
            CARControls.SetActive(false);
            RCC.enabled = false;
        }
        else
        {
            CARControls.SetActive(true);
            BikeControls.SetActive(false);
            RCC.enabled = true;
        }
        GameStart = true;
        GameComplete = false;
        // GameObject.Find only returns active objects, so BackLights must be active at Start; it
        // stays hidden until Brakes turns it on.
        BackLights = GameObject.Find("BackLights");
        BackLights.SetActive(false);

    }
    public void NoClickedCrashedDialouge()
    {
        // TIMER STOP
        pointScript.timlimit = false;
        FindObjectOfType<pointScript>().FillTimetoZero();
        VehicleManagerScript.SelectedCar.tag = "Untagged";
    }
    public void ShowRewardedVideoVehicle()
    {
         ResetVehicle();
    }
    public void ResetVehicle()
    {
        // Only the checkpoint's yaw is used so the vehicle stands upright, 1.6 units above the
        // checkpoint; zeroed velocities stop it carrying motion from the crash.
        Vector3 CheckPointAngles = LevelsHandlerScript.lastCheckPointPosition.eulerAngles;

        Rigidbody VehicleRB= VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>();
        VehicleRB.MoveRotation(Quaternion.Euler(0,CheckPointAngles.y,0));
        VehicleRB.MovePosition(LevelsHandlerScript.lastCheckPointPosition.position+Vector3.up*1.6f);

        // TIMER AGAIN
        pointScript.timlimit = false;
        FindObjectOfType<pointScript>().FillTimeAgain();
        FindObjectOfType<pointScript>().HideCrashDialouge();
        GameComplete = false;
        VehicleRB.velocity = Vector3.zero;
        VehicleRB.angularVelocity = Vector3.zero;
    }
    public void ShowGameOver()
    {
        FailedImg.SetActive(true);
        GameComplete = true;
        Controls.SetActive(false);
        // Invoke runs on scaled time; at time scale 1 the image shows one second before the ad,
        // and the dialog one second after.
        Invoke("ShowAdGameOver", 1f);
    }

    void ShowAdGameOver()
    {
        ISMediationManager.instance.ShowInterstitial();
        Invoke("GameOverFun", 1f);
    }

    void GameOverFun()
    {
        FailedImg.SetActive(false);
        FailDialog.SetActive(true);
    }

    public void ShowGameComplete()
    {
        CompleteImg.SetActive(true);
        int Unlock_Level = PlayerPrefs.GetInt("T_Levels",1);
        int SelectedLevel = PlayerPrefs.GetInt("C_Level");

        print("CURRENT Level IS : "+ SelectedLevel);
        // The score is added to the saved Cash, e.g. 1200 plus 15 enemies stores 1215.
        float Cash = PlayerPrefs.GetFloat("Cash");
        RewardCash.text =string.Empty+ enemiesCount;
        Cash += enemiesCount;
        PlayerPrefs.SetFloat("Cash", Cash);

        // Unlocks the next level only when the finished level is the highest unlocked one, capped
        // at 20: with T_Levels 5, finishing level 5 stores 6, finishing level 3 changes nothing.
        if(SelectedLevel==Unlock_Level && Unlock_Level != 20)
        {
            Unlock_Level++;
            print("NEXT LEVEL");
            PlayerPrefs.SetInt("T_Levels",Unlock_Level);
        }
        GameComplete = true;
        Invoke("ShowAdGameComplete", 1f);
    }
    void ShowAdGameComplete()
    {
        ISMediationManager.instance.ShowInterstitial();
        Invoke("GameCompleteFun", 1f);
    }
    void GameCompleteFun()
    {
        CompleteImg.SetActive(false);
        CompleteDialog.SetActive(true);
    }
    public void pausebuttonclicked()
    {
        Time.timeScale = 0f;
        print("Show unity Ad");
        PauseDialouge.SetActive(true);
        ISMediationManager.instance.LoadInterstitialButtonClicked();
        ISMediationManager.instance.ShowInterstitial();
    }
	
	public void Resume()
	{
		Time.timeScale = 1f;
		
	}
	public void SettingssssClicked()
	{
		Time.timeScale = 0;
	}
    public void Brakes(bool status)
    {
        BackLights.SetActive(status);
    }
    public void NoseClicked(bool chek)
    {
      IsNitro = chek;
    }
}
