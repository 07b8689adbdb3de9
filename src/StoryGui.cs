/*
 * Shows a line of story text chosen by game-state index in the Text component on textFrame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StoryGui : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the empty string, so state 0 blanks the text, and any index past the last entry
    /// throws IndexOutOfRangeException.
    /// </summary>
    private string[] gameStateTexts = {""
    , "It wasn't always this loud."
    , "There was even a time where the thought of us wasn't falling off."
    , "When was the last time we picked up this garbage?"
    , "The last time we threw out the rotten"
    , "The last time we flushed ourselves out."

    // cafeteria
    , "...The last time I heard your favorite song"
    ,  "The last time I watched our love come to be"
    , "The last time I held your hand"
    , "Maybe another day." 
};

    public GameObject textFrame;

    public void SetStoryText(int gameState)
    {
        textFrame.GetComponent<Text>().text = gameStateTexts[gameState]; 
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
