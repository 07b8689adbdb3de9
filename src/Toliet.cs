/*
 * Pressing F does nothing here; hovering still gives the inherited camera zoom on click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Toliet : CameraMovement, ItemInteract
{
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();

    }
    public override void Interact()
    {
        
    }
}
