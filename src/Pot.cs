/*
 * On F, zooms out, sends the husband walking to this object's position and raises heart health by
 * 1.
 */
using UnityEngine;

public class Pot : CameraMovement, ItemInteract
{

    public override void Interact()
    {
        mainCamera.TweenMainCameraOut();
        husbandHandler.SetNewDestination(gameObject.transform.position);
        gameValues.IncrementHeartHealth(1f);
    }
}
