/*
 * Drives a vehicle selection screen: it browses the Cars array, shows whether each vehicle is
 * locked, and lets the player buy it, unlock it through rewarded videos, or select it. Ownership,
 * cash, video counters and the chosen vehicle are kept in PlayerPrefs under the keys
 * "Bus{n}Status", "Cash", "Video{n}" and "SelectedCar". currentCar is the shared cursor that every
 * buy, unlock and select handler reads. Vehicle numbers count from 1 against Cars and busPrices,
 * and 0 stands for the starting state before any browsing. Selecting a vehicle stores the choice,
 * shows an interstitial ad, and then loads the level selection scene after two one-second delays.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionScript : MonoBehaviour {

	public GameObject Btn;
	public Text cashText;
	public GameObject BuyButton,SelectButton;
	public GameObject BuyDialog,NotEnoughCashDialog,Locked;
	public GameObject VideoButton,Loading;
	public Text BusPriceText;
	/// <summary>
	/// Counts from 1, so vehicle n maps to Cars[n-1] and busPrices[n-1]; it is 0 right after Awake,
	/// and the price handlers index busPrices[currentCar-1], which needs a nonzero value.
	/// </summary>
	public int currentCar;
	public int[] busPrices;
	public GameObject[] Cars;
	/// <summary>
	/// ShowRewardedVideoVehicle sets this just before it shows a rewarded video, and Awake resets
	/// it to false.
	/// </summary>
	public static bool unlockStatus;
	public static BusSelectionScript inst;
	/// <summary>
	/// VideoButtonClicked sets this just before it shows a rewarded video, and Awake resets it to
	/// false.
	/// </summary>
	public static bool giveCash;
	public void Unlock_Car()
	{
		PlayerPrefs.SetInt ("Bus" + currentCar + "Status",1);
		BusPriceText.text = string.Empty;
		Locked.SetActive(false);
		SelectButton.SetActive(true);
		BuyButton.SetActive(false);
	}
	void Awake()
	{
		inst = this;
		giveCash = false;

		unlockStatus = false;

		// Clears the stored choice each time this screen loads, so the selection must be made
		// again.
		PlayerPrefs.SetInt ("SelectedCar", 0);

		// Runs only once, because "First" is set inside. Seeding each counter from Video2 to
		// Video7 with 1 means one counted video unlocks a vehicle through Unlock_On_Videos.
		if (PlayerPrefs.GetInt ("First") == 0)
		{
			Debug.Log ("FIRSTPASSSS");
			PlayerPrefs.SetInt ("Video2",1);
			PlayerPrefs.SetInt ("Video3",1);
			PlayerPrefs.SetInt ("Video4",1);
			PlayerPrefs.SetInt ("Video5",1);
			PlayerPrefs.SetInt ("Video6",1);
			PlayerPrefs.SetInt ("Video7", 1);
			PlayerPrefs.SetInt ("First",1);

		}

		currentCar = 0;
		Time.timeScale = 1f;
		cashText.text = " " + PlayerPrefs.GetFloat ("Cash");

		// Bus0 is always owned. Locked and BusPriceText are single shared objects, so the loop
		// below hides Locked on its very first pass.
		PlayerPrefs.SetInt ("Bus0Status", 1);
		for (int i = 0; i < Cars.Length; i++) {
			
			if (PlayerPrefs.GetInt ("Bus" + i + "Status")  == 1)
			{
				Locked.SetActive (false);
				BusPriceText.text = string.Empty;
			}


		}


	}

	// Update is called once per frame
	void Update () {
	}

	public void UnlockBTN_Fun()
	{

	}

	public void UnlockAll_Vehicles()
	{
		Cheat ();
		Locked.SetActive(false);
		BusPriceText.text = string.Empty;
		SelectButton.SetActive(true);
		BuyButton.SetActive(false);
	}
	void Cheat()
	{
		// Runs from 1 to Cars.Length inclusive to match the 1-based numbering; with six Cars it
		// writes Bus1Status through Bus6Status.
		for (int i = 1; i <= Cars.Length; i++) 
		{
			PlayerPrefs.SetInt ("Bus"+ i + "Status",1);
		}
	}

	public void BackButtonClicked()
	{
		Application.LoadLevel ("MainMenu");
	}

	void HideAllVehicles()
	{
		for (int i = 0; i < Cars.Length; i++) {
			Cars [i].SetActive (false);
		}
	}

	/// <summary>
	/// bikeNo must be at least 1, because 0 would index Cars[-1].
	/// </summary>
	public void BikeClick(int bikeNo)
	{
		HideAllVehicles ();

		currentCar = bikeNo;
		Cars [currentCar - 1].SetActive (true);

		BusStatus (bikeNo);
	}

	void EnableLeftAgain()
	{
	}

	public void LeftClicked()
	{
		Invoke ("EnableLeftAgain", 1f);

		// This chain shows the vehicle before the one in currentCar. BikeClick below hides
		// everything again and shows the new vehicle. For example, currentCar 3 shows Cars[1],
		// then becomes 2, and BikeClick(2) shows Cars[1] again.
		if (currentCar == 1) 
		{
		}
		else if (currentCar == 2) 
		{
			HideAllVehicles ();
			Cars[0].SetActive(true);
		}
		else if (currentCar == 3) 
		{
			HideAllVehicles ();
			Cars[1].SetActive(true);
		}
		else if (currentCar == 4) 
		{
			HideAllVehicles ();
			Cars[2].SetActive(true);
		}
		else if (currentCar == 5) 
		{
			HideAllVehicles ();
			Cars[3].SetActive(true);
		}
		else if (currentCar == 6) 
		{
			HideAllVehicles ();
			Cars[4].SetActive(true);
		}

		// Wraps from vehicle 1, or the opening 0, back to 6, so browsing assumes exactly six
		// vehicles whatever the length of Cars.
		if (currentCar <= 1) 
		{
			currentCar = 6;

		} 
		else 
		{
			currentCar--;
		}

		BikeClick (currentCar);
	}

	void EnableRightAgain()
	{
	}

	public void RightClicked()
	{
		Invoke ("EnableRightAgain", 1f);

		// From 6 the vehicle wraps to 1 (Cars[0]). From the opening 0 no branch matches, and the
		// value increments to 1.
		if (currentCar == 1) 
		{
			HideAllVehicles ();
			Cars [1].SetActive (true);
		}
		else if (currentCar == 2) 
		{
			HideAllVehicles ();
			Cars [2].SetActive (true);
		}
		else if (currentCar == 3) 
		{
			HideAllVehicles ();
			Cars [3].SetActive (true);
		}
		else if (currentCar == 4) 
		{
			HideAllVehicles ();
			Cars [4].SetActive (true);
		}
		else if (currentCar == 5) 
		{
			HideAllVehicles ();
			Cars[5].SetActive(true);
		}



		if (currentCar == 6) 
		{
			currentCar = 1;

		} 
		else 
		{
			currentCar++;

		}
		BikeClick (currentCar);
	}

	/// <summary>
	/// Status of bus 0 for not even owned , 1 for unlocked
	/// </summary>
	/// <param name="busNumber">Bus number.</param>
	public void BusStatus(int busNumber)
	{
		// Any stored status other than 0 or 1 leaves the buttons and price text as they were.
		currentCar = busNumber;

		if (busNumber != 0) {
			int statusBus = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");

			if (statusBus == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);


				Btn.SetActive (true);
				// For example, bus 2 shows busPrices[1] followed by "$".
				BusPriceText.text = busPrices [busNumber - 1] + "$";
			} else if (statusBus == 1) {
				SelectButton.SetActive (true);
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				BusPriceText.text = string.Empty;
				Btn.SetActive(false);
			}

		} else if (busNumber == 0) {
			Locked.SetActive (false);
			BuyButton.SetActive (false);
			SelectButton.SetActive (true);
			BusPriceText.text = string.Empty;
			Btn.SetActive (false);
		}


	}

	public void BuyButtonClicked()
	{
		float currentCash = PlayerPrefs.GetFloat ("Cash");

		// With enough cash the confirm dialog opens and the lock buttons hide. Otherwise the
		// not-enough dialog opens and the buy and lock buttons stay visible.
		if (currentCash >= busPrices [currentCar-1]) 
		{
			BuyDialog.SetActive (true);
			HideLockedButtons ();
			return;
		} 
		else 
		{
			NotEnoughCashDialog.SetActive (true);
			ShowLockedButtons ();
		}
	}

	public void HideLockedButtons()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		SelectButton.SetActive (false);
	}

	void ShowLockedButtons()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
	}

	public void OkButtonNotEnoughCash()
	{
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void NoButtonClickedBuyDialog()
	{
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void YesButtonClickedBuyDialog()
	{
		BuyDialog.SetActive (false);
		// Ownership is written first. Cash is then read again from storage and reduced, which
		// relies on the balance check BuyButtonClicked made.
		PlayerPrefs.SetInt ("Bus" + currentCar + "Status",1);

		float currentCash = PlayerPrefs.GetFloat ("Cash");
		currentCash -= busPrices [currentCar - 1];
		PlayerPrefs.SetFloat ("Cash",currentCash);
		cashText.text = currentCash + string.Empty;

		BusPriceText.text = string.Empty;
		Locked.SetActive(false);
		SelectButton.SetActive(true);
		Btn.SetActive(false);
	}

	public void SelectButtonClicked()
	{
		int statusBus = PlayerPrefs.GetInt ("Bus" + currentCar + "Status");
		// currentCar 0 skips the ownership check. Any other locked vehicle sends the player into
		// the buy flow.
		if (statusBus == 1 || currentCar == 0) {

			PlayerPrefs.SetInt ("SelectedCar", currentCar);
			Loading.SetActive (true);
			// ShowAd runs after one second, and it schedules LoadLEvel one second after that.
			Invoke ("ShowAd",1f);
		} else {
			BuyButtonClicked ();
		}
	}
	void ShowAd()
	{
		ISMediationManager.instance.LoadInterstitialButtonClicked ();

		ISMediationManager.instance.ShowInterstitial ();
		Invoke ("LoadLEvel", 1f);
	}

	void LoadLEvel()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void ShowRewardedVideoVehicle()
	{
		if (ISMediationManager.instance.isRewardedVideoAvailable ()) {
			unlockStatus = true;
			ISMediationManager.instance.ShowRewardedVideo ();
		}
		

	}

	public void Unlock_On_Videos(int curr)
	{
		print ("CURRRRRr"+curr);

		// An unset key reads as 0, so a vehicle that has no counter unlocks on the first call. The
		// unlock applies to currentCar, not to curr.
		int hitsLeftUnlock = PlayerPrefs.GetInt ("Video" + curr);

		if (hitsLeftUnlock > 0) 
		{
			hitsLeftUnlock--;
			PlayerPrefs.SetInt ("Video" + curr,hitsLeftUnlock);
		}
		if (PlayerPrefs.GetInt ("Video" + curr) == 0) 
		{
			UnlockSelectedVehicle ();
		}

	}

	public void UnlockSelectedVehicle()
	{
		PlayerPrefs.SetInt ("Bus" + currentCar + "Status",1);
		BusPriceText.text = string.Empty;
		Locked.SetActive(false);
		SelectButton.SetActive(true);
		BuyButton.SetActive(false);
		Btn.SetActive(false);
	}

	public void VideoButtonClicked()
	{
		if (ISMediationManager.instance.isRewardedVideoAvailable ()) {
			giveCash = true;
			ISMediationManager.instance.ShowRewardedVideo ();
		}
	}

	public void AddCash()
	{
		float current = PlayerPrefs.GetFloat ("Cash");
		// Each call adds a flat 500 to the stored cash and refreshes the label.
		current += 500f;
		PlayerPrefs.SetFloat("Cash",current);
		cashText.text = current + string.Empty;
	}

}
