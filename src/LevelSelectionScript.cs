/*
 * Runs the level selection screen. On start it unlocks the first N of twenty level buttons, where
 * N is the saved unlocked count. The level and free-mode handlers store the choice in preferences
 * and load the matching scene asynchronously behind the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelectionScript : MonoBehaviour
{

    int selectedLevel;
    public GameObject LocksParent;
    public GameObject Loading;
    Button[] locks;
    Image[] locks_Img;

    void Start()
    {
        // The pause screen sets the time scale to zero, so it is reset here to keep the menu from
        // staying frozen.
        Time.timeScale = 1;

        locks = new Button[20];
        locks_Img = new Image[20];
        StuntMode();
    }

    public void StuntMode()
    {
        // The count defaults to 1, so on a fresh install only the first level is open; a stored 3
        // enables buttons 0 to 2.
        int no = PlayerPrefs.GetInt("T_Levels", 1);
        for (int i = 0; i < 20; i++)
        {
            locks[i] = LocksParent.transform.GetChild(i).GetComponent<Button>();
            locks_Img[i] = LocksParent.transform.GetChild(i).GetChild(0).GetComponent<Image>();
        }

        // Every button is locked first with its lock image opaque, and the next loop makes the
        // images of unlocked buttons transparent.
        for (int i = 0; i < 20; i++)
        {
            locks[i].enabled = false;
            locks_Img[i].color = new Color(1, 1, 1, 1);
        }

        for (int i = 0; i < no; i++)
        {
            locks[i].enabled = true;
            locks_Img[i].color = new Color(1, 1, 1, 0);
        }
    }

    public void BackClicked()
    {
        Application.LoadLevel("MainMenu");
    }
    public void FreeMode(int no)
    {
        Loading.SetActive(true);
        ISMediationManager.instance.LoadInterstitialButtonClicked();
        ISMediationManager.instance.ShowInterstitial();
        Invoke("LoadFree", 1);
        PlayerPrefs.SetInt("NOOO", no);
    }





    public void SelectLevel(int level)
    {

        // Buttons pass a zero-based index that is saved one-based, so button 0 stores 1, the
        // number the level handler uses for the level prefab name.
        PlayerPrefs.SetInt("C_Level", level + 1);
        Loading.SetActive(true);
        LoadLevelss();
    }

    void LoadLevelss()
    {

        SceneManager.LoadSceneAsync("Level1");

    }

    void LoadFree()
    {
        SceneManager.LoadSceneAsync("FreeMode");
    }
}
