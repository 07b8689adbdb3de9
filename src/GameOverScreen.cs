/*
 * Shows a reset button for the game-over case. The button starts hidden. InitiateResetScreen waits
 * one second, connects the button's click to GameValueHandler.ResetGame and then shows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameOverScreen : MonoBehaviour
{
    protected GameValueHandler gameValues;
    public GameObject resetButtonObj;
    void Start()
    {
        gameValues = GameObject.Find("GameSingletons").GetComponent<GameValueHandler>();
        resetButtonObj.SetActive(false);
    }
    IEnumerator InitiateResetButton()
    {
        yield return new WaitForSeconds(1);
        // gameValues is set in Start, so this relies on Start having run before the reset screen
        // is requested.
        resetButtonObj.GetComponent<Button>().onClick.AddListener(gameValues.ResetGame);
        resetButtonObj.SetActive(true);

    }
    public void InitiateResetScreen()
    {
        StartCoroutine(nameof(InitiateResetButton));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
