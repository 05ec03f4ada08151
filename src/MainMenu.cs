/*
 * Menu button handlers: one loads the SampleScene scene by name, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public string LevelToLoad;

    public void LoadGame()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void isExit()
    {
        Debug.Log("Exit!");
        Application.Quit();
    }
}
