/*
 * Turns off a TV's sound on the first F and counts it in turnedOff, the total it shares with
 * Radio. Whichever device brings that total to exactly 3 zooms the camera out, sets state 2, sends
 * both characters to their second markers and adds 1 heart health. Later presses on this TV do
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TV : CameraMovement, ItemInteract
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
