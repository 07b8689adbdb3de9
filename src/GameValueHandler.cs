/*
 * Holds the shared game state and the progress counters that the scene objects read and update.
 * Setting the state also refreshes the story text. A change to heart health sends the new target
 * to the heart bar and opens the reset screen when health falls below zero. Start finds the UI and
 * both characters by name, sets state 0, sends the characters to their start markers, moves the
 * heart effects far below view, and sets state 1 six seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameValueHandler : MonoBehaviour
{
    /// <summary>
    /// Start sets state 0 and later 1, so this initial value is replaced during play.
    /// </summary>
    public int gameState = 1;
    public float heartHealth;
    public float maxHeartHealth;

    private GameOverScreen gameOverScreen;

    private HeartBarHandler heartBarHandler;
    private StoryGui storyGui;

    public CharacterHandler husbandHandler;
    public CharacterHandler wifeHandler;

    public int fixedPictures;
    /// <summary>
    /// These counters are shared across items; for example, trashCount reaching exactly 7 moves to
    /// state 4, and turnedOff reaching 3 moves to state 2.
    /// </summary>
    public int trashCount;
    public int fruitCount;
    public int turnedOff;
    public bool hasCd;
    public bool hasMovie;

    public int GetGameState()
    {
        return gameState;
    }
    
    public void SetGameState(int newGameState)
    {
        gameState = newGameState;
        storyGui.SetStoryText(gameState);
    }

    public void ResetGame()
    {
        SceneManager.LoadScene("BackupScene");
    }

    public void IncrementHeartHealth(float increment)
    {
        print(heartHealth);
        heartHealth += increment;
        heartBarHandler.UpdateBarHeartHealth(heartHealth);
        // The check comes after the addition. From 0.5, an increment of -1 gives -0.5 and opens
        // the reset screen, while landing exactly on 0 does not.
        if (heartHealth < 0)
        {
            gameOverScreen.InitiateResetScreen();
        }
    }

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(6);
        SetGameState(1);
    }
    void Start()
    {

        heartBarHandler = GameObject.Find("Canvas").GetComponent<HeartBarHandler>();
        storyGui = GameObject.Find("Canvas").GetComponent<StoryGui>();
        // Initialize copies heartHealth from this component, so the bar starts at the current
        // value without animating.
        heartBarHandler.Initialize();
        gameOverScreen = GameObject.Find("Canvas").GetComponent<GameOverScreen>();
        husbandHandler = GameObject.Find("Husband").GetComponent<CharacterHandler>();
        wifeHandler = GameObject.Find("Wife").GetComponent<CharacterHandler>();
        SetGameState(0);
        heartBarHandler.UpdateBarHeartHealth(heartHealth);
        husbandHandler.SetNewDestination(GameObject.Find("husbandStart").transform.position);
        wifeHandler.SetNewDestination(GameObject.Find("wifeStart").transform.position);
        // These objects are moved far below rather than deactivated; tvOn moves them back to the
        // origin at the end.
        GameObject.Find("husbHearts").transform.localPosition = new Vector3(0, -1000, 0);
        GameObject.Find("wifeHearts").transform.localPosition = new Vector3(0, -1000, 0);

        StartCoroutine(nameof(StartGame));
    }

    void Update()
    {
        
    }
}
