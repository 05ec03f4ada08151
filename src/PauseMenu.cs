/*
 * Escape toggles pause by showing the pause menu and setting Time.timeScale to 0 or 1; menu
 * buttons resume, return to MainMenu or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so the flag is shared by every PauseMenu and outlives scene loads.
    /// </summary>
    public static bool GameIsPaused = false;
    public GameObject pausedMenuUI;

    void Update()
    {
        // Update keeps running at timeScale 0, which is why Escape can still resume.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPaused)
            {
                Resume();
            }

            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pausedMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    void Pause()
    {
        pausedMenuUI.SetActive(true);
        Time.timeScale = 0.0f;
        GameIsPaused = true;
    }

    public void LoadMenu()
    {
        // Restored first, because both are global and would stay paused in the menu.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene("MainMenu");
    }

    public void ExitGame()
    {
        Debug.Log("Exit!");
        Application.Quit();
    }
}
