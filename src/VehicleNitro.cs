using UnityEngine;
using UnityEngine.UI;

public class VehicleNitro : MonoBehaviour {

	public Image NosImg;

	/// <summary>
	/// While nitro is on, pushes the player's car forward and drains the gauge; a full gauge lasts
	/// five seconds.
	/// </summary>
	void FixedUpdate()
	{
		if (GamePlayScript.IsNitro && NosImg.fillAmount > 0)
		{
			Rigidbody VehicleRB = VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>();
			VehicleRB.AddForce(VehicleRB.transform.forward * 20f);
			NosImg.fillAmount -= Time.deltaTime / 5;
		}
	}
}
