/*
 * On F, zooms out, stops the husband so he faces his partner, and lowers heart health by 1.
 */
using UnityEngine;

public class Lamp : CameraMovement, ItemInteract
{

    public override void Interact()
    {
        mainCamera.TweenMainCameraOut();
        husbandHandler.StopDestination();
        gameValues.IncrementHeartHealth(-1f);
    }
}
