/*
 * Straightens a crooked picture on the first F, plays its sound if one is set, and adds it to the
 * shared total. Once 10 or more pictures are straightened, the camera zooms out, the game moves to
 * state 3, heart health rises by 1 and both fuming effects are moved far below view.
 */
using UnityEngine;
public class PictureFrame : CameraMovement, ItemInteract
{
    /// <summary>
    /// This can also be set in the inspector; a frame that starts true is never counted.
    /// </summary>
    public bool noTurn;
    public AudioSource music;
    public override void Interact()
    {
        if (!noTurn)
        {
            gameObject.transform.localRotation = Quaternion.identity;
            noTurn = true;
            if (music != null)
            {
                music.Play();
            }
            gameValues.fixedPictures += 1;
            print(gameValues.fixedPictures);
            if (gameValues.fixedPictures >= 10)
            {
                mainCamera.TweenMainCameraOut();
                gameValues.SetGameState(3);
                gameValues.IncrementHeartHealth(1);

                GameObject.Find("husbFuming").transform.localPosition = new Vector3(0, -1000, 0);
                GameObject.Find("wifeFuming").transform.localPosition = new Vector3(0, -1000, 0);
            }
        }
        
    }
}
