/*
 * Button handlers for the failure dialog: replay the current scene or go to MainMenu, with time
 * scale back at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFailedScript : MonoBehaviour {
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
