/*
 * Picks up the tape. F hides the object and turns off its collider, sets hasMovie so that tvOn
 * will respond, and zooms the camera out one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VHS : CameraMovement, ItemInteract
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
        gameValues.hasMovie = true;
        StartCoroutine(nameof(ZoomOut));
    }
}
