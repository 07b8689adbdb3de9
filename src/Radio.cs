/*
 * Switches off this radio's sound on the first F and adds to the shared turnedOff count, which TV
 * also increments. When the count reaches exactly 3, the camera zooms out, the game moves to state
 * 2, both characters walk to their second markers and heart health rises by 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Radio : CameraMovement, ItemInteract
{
    private bool turnedOff;
    public AudioSource music;
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();

    }
    public override void Interact()
    {
        if (!turnedOff)
        {
            turnedOff = true;
            // Disabling the AudioSource component stops its sound.
            music.enabled = false;

            gameValues.turnedOff++;
            if (gameValues.turnedOff == 3)
            {
                mainCamera.TweenMainCameraOut();
                gameValues.SetGameState(2);
                husbandHandler.SetNewDestination(GameObject.Find("husbf2").transform.position);
                wifeHandler.SetNewDestination(GameObject.Find("wifeFrame2").transform.position);
                gameValues.IncrementHeartHealth(1);
            }
            
        } 
        
    }
}
