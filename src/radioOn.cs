/*
 * Plays music on a radio once the disc is held. The first F with hasCd set plays the sound and
 * raises heart health by 2. Two seconds later the camera zooms out and the game moves to state 7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class radioOn : CameraMovement, ItemInteract
{
    private bool turnedOn;
    public AudioSource music;
    
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(2);
        mainCamera.TweenMainCameraOut();
        gameValues.SetGameState(7);

    }
    public override void Interact()
    {
        if (gameValues.hasCd)
        {
            if (!turnedOn)
            {
                music.Play();
                turnedOn = true;
                StartCoroutine(nameof(ZoomOut));
                gameValues.IncrementHeartHealth(2);
            }
        }
        
    }
}
