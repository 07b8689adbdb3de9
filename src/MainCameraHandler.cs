/*
 * Moves the main camera between free roaming and close-ups. While the camera is neither tweening
 * nor zoomed in, Q and E turn the camera container and the movement axes slide it. Zooming in
 * remembers the roaming pose, shows the tooltip and tweens to an object's anchor. Zooming out
 * tweens back to that pose and hides the tooltip. Each tween takes an id, so a newer tween ends
 * any older one still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCameraHandler : MonoBehaviour
{
    public GameObject cameraContainer;
    public float cameraSpeed;
    public int rotationSpeed;

    private Vector3 trackedCameraPos;
    private Quaternion trackedCameraRot;
    private ToolTipGui toolTipGui;

    /// <summary>
    /// Rises by one for each tween; a running tween continues only while the id it captured still
    /// matches.
    /// </summary>
    private int cameraTweenId;
    private bool isTweening;
    private bool zoomedIn;

    IEnumerator TweenCamera(Vector3 posFinish, Quaternion rotFinish, float time)
    {
        var elapsedTime = 0.0f;
        cameraTweenId += 1;
        var currentTweenId = cameraTweenId;
        // Each frame lerps from the current pose by elapsed/time, so the remaining gap closes
        // faster as time passes. Starting a newer tween changes cameraTweenId and ends this loop.
        while (elapsedTime < time && currentTweenId == cameraTweenId)
        {
            isTweening = true;
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, posFinish, elapsedTime / time);
            Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, rotFinish, elapsedTime / time);
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        isTweening = false;
    }

    void TweenMainCamera(Vector3 newPos, Quaternion newRot, float zoomTime)
    {
        StartCoroutine(TweenCamera(newPos, newRot, zoomTime));
    }

    public void TweenMainCameraIn(Vector3 newPos, Quaternion newRot)
    {
        // The pose is saved only while roaming. Moving from one object to another while zoomed in
        // therefore keeps the original roaming pose to return to.
        if (!isTweening && !zoomedIn)
        {
            trackedCameraPos = Camera.main.transform.position;
            trackedCameraRot = Camera.main.transform.rotation;
        }
        toolTipGui.ToggleGui(true);
        TweenMainCamera(newPos, newRot, 0.5f);
        // While this flag is set, Update blocks roaming input until the camera zooms out.
        zoomedIn = true;

    }

    public void TweenMainCameraOut()
    {
        // Does nothing when not zoomed in, so extra right clicks or the delayed ZoomOut coroutines
        // have no further effect.
        if (zoomedIn)
        {
            zoomedIn = false;
            TweenMainCamera(trackedCameraPos, trackedCameraRot, 0.2f);
            toolTipGui.ToggleGui(false);
        }
    }

    private Vector3 GetMoveInput()
    {
        // Clamping limits diagonal input to length 1, so moving diagonally is no faster than
        // moving straight.
        return Vector3.ClampMagnitude(new Vector3(Input.GetAxisRaw("Horizontal"), 0.0f, Input.GetAxisRaw("Vertical")), 1);
    }

    private void MoveCamera(Vector3 moveInput)
    {
        // Sideways movement uses the camera's right vector, while forward movement follows the
        // container's facing, which Q and E rotate.
        cameraContainer.transform.position += Camera.main.transform.right * Time.deltaTime * moveInput.x * cameraSpeed;
        cameraContainer.transform.position += cameraContainer.transform.forward * Time.deltaTime * moveInput.z * cameraSpeed;
    }

    void Start()
    {
        toolTipGui = GameObject.Find("Canvas").GetComponent<ToolTipGui>();
    }

    private void Rotate()
    {
        int rotAdd = 0;
        int rotSub = 0;
        if (Input.GetKey("e"))
        {
            rotAdd = rotationSpeed;
        }
        if (Input.GetKey("q"))
        {
            rotSub = -1 * rotationSpeed;
        }

        // Holding both keys cancels out to zero; the turn is a fixed amount per frame and is not
        // scaled by time.
        cameraContainer.transform.Rotate(0, rotAdd + rotSub, 0, Space.Self);
    }

    void Update()
    {
        if (!isTweening && !zoomedIn)
        {
            Rotate();
            var moveInput = GetMoveInput();
            if (!moveInput.Equals(Vector3.zero))
            {
                MoveCamera(moveInput);
            }
        }
    }
}
