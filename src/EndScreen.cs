/*
 * Button handler that loads the scene two build indices before the active one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndScreen : MonoBehaviour
{
    public void PlayGame()
    {
        Debug.Log("try");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
    }
}
