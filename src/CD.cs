/*
 * Picks up the disc: pressing F hides the object, turns off its collider and records in the shared
 * game values that the disc is held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CD : CameraMovement, ItemInteract
{
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();
    }
    public override void Interact()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameValues.hasCd = true;
        // The camera zooms back out one second later, so the close-up stays on screen until then.
        StartCoroutine(nameof(ZoomOut));
    }
}
