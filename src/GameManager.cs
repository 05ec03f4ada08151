/*
 * Holds game state shared through the static instance: the score, redrawn each frame, and the
 * game-over and cleared flags. PlayerController adds score and calls OnPlayerDead; 250 points
 * clears the level and freezes time, and a click after game over reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool isCleared;
    public bool isGameOver;
    public Text scoreText;
    public GameObject gameOverUI;
    public GameObject ClearUI;
    public GameObject PanelUI;
    PauseMenu pm;

    public int score;

    void Awake()
    {
        // The first GameManager to wake becomes instance; any later one destroys its whole
        // GameObject.
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Start()
    {
        pm = GetComponent<PauseMenu>();
    }

    public void Update()
    {
        if (isGameOver == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene("SampleScene");
            }
        }

        scoreText.text = "SCORE : " + score;

        if (isGameOver == false && score >= 250)
        {
            Clear();
        }
    }

    public void OnPlayerDead()
    {
        isGameOver = true;
        gameOverUI.SetActive(true);
        PanelUI.SetActive(true);
    }

    public void Clear()
    {
        isCleared = true;
        ClearUI.SetActive(true);
        Time.timeScale = 0;
    }
}
