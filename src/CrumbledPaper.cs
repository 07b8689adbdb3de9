/*
 * Collects one piece of trash. F hides it, and a second later the camera zooms out and the shared
 * trash count rises. When the count reaches exactly 7, the game moves to state 4 and heart health
 * rises by 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrumbledPaper : CameraMovement, ItemInteract
{
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();
        gameValues.trashCount += 1;
        if (gameValues.trashCount == 7)
        {
            gameValues.SetGameState(4);
            gameValues.IncrementHeartHealth(1);
        }
    }
    public override void Interact()
    {
        // With the collider off, OnMouseOver no longer fires, so each piece is counted only once.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        StartCoroutine(nameof(ZoomOut));
    }
}
