using UnityEngine;
using System.Collections;

public class NosPickerScript : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Fills the first active VehicleNitro's gauge; one nitro component per scene is
            // assumed.
            FindObjectOfType<VehicleNitro>().NosImg.fillAmount = 1;
            print("PICK");
            // Run by the nitro, as hiding this object would stop its own coroutines.
            FindObjectOfType<VehicleNitro>().StartCoroutine(HideOBJ());
        }
    }
    IEnumerator HideOBJ()
    {
        gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);

        gameObject.SetActive(true);

    }
    
}
