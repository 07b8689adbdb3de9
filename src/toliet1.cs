/*
 * Flushes once. The first F plays the sound and raises heart health by 1. After two seconds the
 * camera zooms out and the game moves to state 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Toliet1 : CameraMovement, ItemInteract
{
    private bool wasFlushed;
    public AudioSource music;
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(2);
        mainCamera.TweenMainCameraOut();
        gameValues.SetGameState(6);
    }
    public override void Interact()
    {
        if (!wasFlushed)
        {
            music.Play();
            wasFlushed = true;
            StartCoroutine(nameof(ZoomOut));
            gameValues.IncrementHeartHealth(1);
        }

    }
}
