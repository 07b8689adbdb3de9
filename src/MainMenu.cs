/*
 * Button handler that loads the scene right after the active one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        Debug.Log("try");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
