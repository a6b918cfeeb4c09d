/*
 * Runs the settings screen, which marks the saved quality choice with one of three marker objects
 * and keeps the music slider, the global listener volume and the saved music value in step. Each
 * quality button shows its marker, sets a quality level and stores a code from 1 to 3 under Tick,
 * which Start reads back.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingScript : MonoBehaviour {

    public GameObject a1;
    public GameObject a2;
    public GameObject a3;
    public Slider music;

    // Use this for initialization
    void Start () {
        music.value = PlayerPrefs.GetFloat("Music");
        HideAll();
        int setData = PlayerPrefs.GetInt("Tick");
        if (setData == 1)
        {
            a1.SetActive(true);
        }
        if (setData == 2)
        {
            a2.SetActive(true);
        }
        if (setData == 3)
        {
            a3.SetActive(true);
        }
    }
	
    void Update(){
        AudioListener.volume = music.value;
        // The slider value is saved every frame, so the main menu picks up the latest volume the
        // next time it starts.
        PlayerPrefs.SetFloat("Music",music.value);
    }

    public void ChangeMusic()
    {
        AudioListener.volume = music.value;
    }

    void HideAll()
    {
        a1.SetActive(false);
        a2.SetActive(false);
        a3.SetActive(false);
    }

    public void Low() {

        a1.SetActive(true);
        a2.SetActive(false);
        a3.SetActive(false);
        QualitySettings.SetQualityLevel(0);
        PlayerPrefs.SetInt("Tick", 1);
    }

    public void Medium() {


        a1.SetActive(false);
        a2.SetActive(true);
        a3.SetActive(false);
        QualitySettings.SetQualityLevel(2);
        PlayerPrefs.SetInt("Tick", 2);
    }

    public void High() {


        a1.SetActive(false);
        a2.SetActive(false);
        a3.SetActive(true);
        QualitySettings.SetQualityLevel(5);
        PlayerPrefs.SetInt("Tick", 3);
    }
	
}
