/*
 * Retry reloads the current scene by its build index, and Quit loads the scene named MenuScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverUI : MonoBehaviour
{
    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Quit()
    {
        SceneManager.LoadScene("MenuScene");
    }
}
