/*
 * Runs the ending once the tape is held. The first F raises heart health by 2, sends both
 * characters to their end markers, brings the heart effects back into place and starts two timers.
 * After two seconds the camera zooms out and the state becomes 8. Twelve seconds after F it zooms
 * out again and sets state 9, and three seconds after that it loads the EndScreen scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class tvOn : CameraMovement, ItemInteract
{
    private bool turnedOn;
    
    IEnumerator ZoomOut()
    {
        yield return new WaitForSeconds(2);
        mainCamera.TweenMainCameraOut();
        gameValues.SetGameState(8);

    }
    IEnumerator SetStateEnd()
    {
        yield return new WaitForSeconds(12);
        mainCamera.TweenMainCameraOut();
        gameValues.SetGameState(9);
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("EndScreen");

    }
    public override void Interact()
    {
        if (gameValues.hasMovie)
        {
            if (!turnedOn)
            {

                turnedOn = true;
                StartCoroutine(nameof(ZoomOut));
                gameValues.IncrementHeartHealth(2);


                husbandHandler.SetNewDestination(GameObject.Find("husbandEnd").transform.position);
                wifeHandler.SetNewDestination(GameObject.Find("wifeEnd").transform.position);

                // Moves back the heart effects that GameValueHandler.Start placed far below.
                GameObject.Find("husbHearts").transform.localPosition = new Vector3(0, 0, 0);
                GameObject.Find("wifeHearts").transform.localPosition = new Vector3(0, 0, 0);
                StartCoroutine(nameof(SetStateEnd));
            }
        }

    }
}
