using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FixTrashcan : CameraMovement, ItemInteract
{
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(1);
        mainCamera.TweenMainCameraOut();

    }
    bool isFixed;
    /// <summary>
    /// The first F press adds to the shared trash total; reaching exactly 7 zooms out and moves to
    /// state 4.
    /// </summary>
    public override void Interact()
    {
        if (isFixed)
        {
            return;
        }
        isFixed = true;
        gameObject.transform.localPosition = new Vector3(0,0,0);
        gameObject.transform.localRotation = Quaternion.identity;
        gameValues.trashCount += 1;
        if (gameValues.trashCount == 7)
        {
            mainCamera.TweenMainCameraOut();
            gameValues.SetGameState(4);
            gameValues.IncrementHeartHealth(1);
        }
    }
}
