/*
 * Button handlers for the level-complete dialog, which shows the enemy count as cash and sets time
 * scale back to 1 before advancing, replaying or leaving.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {
    public Text CashText;

    // Use this for initialization
    void Start () {
        CashText.text = string.Empty+GamePlayScript.enemiesCount;
	}
	
	public void NextClicked()
    {
		Time.timeScale = 1f;
		// Raising C_Level before the reload makes the scene start at the next level, e.g. 4
		// becomes 5.
		int CheckLevel = PlayerPrefs.GetInt("C_Level");
		CheckLevel++;
		PlayerPrefs.SetInt("C_Level", CheckLevel);
        Application.LoadLevel(Application.loadedLevel);
		if(CheckLevel > 20)
{
			Application.LoadLevel("MainMenu");
		}

    }
    public void RestartClicked()
    {
        Application.LoadLevel(Application.loadedLevel);
     
        Time.timeScale = 1f;
     
    }
    public void HomeClicked()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");

    }

}
