/*
 * Throws out a fruit bowl once. F hides the bowl and raises heart health by 1 at once. A second
 * later the camera zooms out and fruitCount rises. The bowl that brings fruitCount to exactly 2
 * moves the game to state 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RottenFruit : CameraMovement, ItemInteract
{
    public GameObject fruitBowl;
    private bool threwOut;
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();
        gameValues.fruitCount++;
        if (gameValues.fruitCount == 2)
        {
            gameValues.SetGameState(5);
        }
    }
    public override void Interact()
    {
        if (!threwOut)
        {
            threwOut = true;
            fruitBowl.SetActive(false);
            StartCoroutine(nameof(ZoomOut));
            gameValues.IncrementHeartHealth(1);
        }

    }
}
