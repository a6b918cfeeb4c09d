/*
 * Runs the main menu: it starts the ad wrapper, hides the loading panel after two seconds, picks a
 * random background and applies the saved music volume. On first launch it writes default quality
 * and music settings and shows the privacy dialog. A launch counter shows the rate dialog on
 * alternate visits until the player rates, and Escape opens the exit dialog with an interstitial
 * ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuScript : MonoBehaviour {
   

    public GameObject ExitDialouge;
    public GameObject RateDialouge;
    public static string Purchase_Id = "unlockall";

    public AudioSource Ad2;

    public UnityEngine.UI.Image Bg_img;

    public Sprite[] sprit;

    public GameObject Loading;
    public GameObject PrivacyDial;

    void Awake(){

        StartApp.StartAppWrapper.init();
        
        Invoke("HideLoading", 2);
    }

    void HideLoading()
    {
        Loading.SetActive(false);
        StartApp.StartAppWrapper.showSplash();
    }

    void ChangeBg(){
		// Integer Random.Range excludes its upper bound, so this picks index 0 to 4 and needs at
		// least five sprites.
		Bg_img.sprite = sprit[Random.Range(0,5)];
		print ("Change Images");
	}

    void Start()
    {
        ChangeBg();
        StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.STANDARD, StartApp.StartAppWrapper.BannerPosition.TOP);
        // The flag reads 0 until it is set, so these defaults are written once per install; Tick 1
        // matches the low-quality choice on the settings screen.
        if (PlayerPrefs.GetInt("Firrrrr") == 0)
        {
            PlayerPrefs.SetInt("Tick", 1);
            PlayerPrefs.SetFloat("Music", 1);
            
            PlayerPrefs.SetInt("Firrrrr", 1);
            PrivacyDial.SetActive(true);
        }

		GameObject.Find ("MainMenuSound").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music");
		Ad2.volume = PlayerPrefs.GetFloat("Music");
		
		int isRated = PlayerPrefs.GetInt("AlreadyRated",0);
		int Cont = PlayerPrefs.GetInt("RateCont",0);
		// Cont is read before it is incremented: launch 1 sees 0 and hides the dialog, launch 2
		// sees 1 and shows it, and so on.
		if(Cont%2==1 && isRated==0){
			RateDialouge.SetActive(true);
		}else{
			RateDialouge.SetActive(false);
		}
		
		Cont++;
		
		PlayerPrefs.SetInt("RateCont",Cont);

	}

	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
               ShowExitdialouge();

    }

    public void PlayClicked() 
    { 
        Loading.SetActive(true);
        SceneManager.LoadSceneAsync("VehicleSelection");
    }

    public void ConfirmExit()
    {
        Application.Quit();
    }

    public void CancleExit(){

		ExitDialouge.SetActive(false);
	}

    public void ShowExitdialouge()
    {
        ExitDialouge.SetActive(true);
        ISMediationManager.instance.LoadInterstitialButtonClicked();
        ISMediationManager.instance.ShowInterstitial();
    }

    public void PrivacyClicked() 
    {
        Application.OpenURL("http://privacy.example/2018/05/privacy-policy.html");
    }

    public void LikeClicked()
    {
        Application.OpenURL("market://details?id=com.example.megarampstunts");
        // This flag stops the check in Start from showing the dialog again.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateDialouge.SetActive(false);
    }

    public void MoreApps_Clicked()
    {
        Application.OpenURL("market://search?q=Example+Studio");
    }

    public void IconLink()
    {
    }

    public void fb_Click()
    {
    }

    public void LaterClicked() 
	{
		RateDialouge.SetActive(false);
	}
}
