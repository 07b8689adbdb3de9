/*
 * Base for clickable scene objects. While the pointer is over one and the game state matches its
 * required state, left click zooms the main camera to the object's anchor, right click zooms out,
 * and F calls the overridable Interact. Start looks up the shared handlers by scene object name,
 * so subclasses can use those fields only after Start has run.
 */
using UnityEngine;
using UnityEngine.AI;

public class CameraMovement : MonoBehaviour
{
    /// <summary>
    /// A value of -1 makes the object respond in every state.
    /// </summary>
    public int neededGameState;
    public GameObject cameraPosition;
    protected GameValueHandler gameValues;
    protected MainCameraHandler mainCamera;
    protected CharacterHandler husbandHandler;
    protected CharacterHandler wifeHandler;
    private MouseCursor mouseCursor;

    public virtual void Interact()
    {

    }
    public void TweenCameraIntoSelf()
    {
        mainCamera.TweenMainCameraIn(cameraPosition.transform.position, cameraPosition.transform.rotation);
    }

    void Start()
    {
        // The names must match scene objects exactly, because GameObject.Find returns null when
        // nothing matches and the GetComponent call then throws.
        mainCamera = GameObject.Find("GameSingletons").GetComponent<MainCameraHandler>();
        gameValues = GameObject.Find("GameSingletons").GetComponent<GameValueHandler>();
        husbandHandler = GameObject.Find("Husband").GetComponent<CharacterHandler>();
        wifeHandler = GameObject.Find("Wife").GetComponent<CharacterHandler>();
        mouseCursor = GameObject.Find("Cursor").GetComponent<MouseCursor>();
        
    }

    void OnMouseOver()
    {
        if (neededGameState == -1 | gameValues.GetGameState() == neededGameState)
        {
            mouseCursor.SetCursorToArrow();
            // A frame acts on only one input, checked in this order: left click, right click, then
            // F.
            if (Input.GetMouseButtonDown(0))
            {
                TweenCameraIntoSelf();
            }else if (Input.GetMouseButtonDown(1))
            {
                mainCamera.TweenMainCameraOut();
            }else if (Input.GetKeyDown("f"))
            {
                Interact();
            }
        }
    }

    void OnMouseExit()
    {
        // The cursor resets on exit in any game state, even if it was never changed on entry.
        mouseCursor.SetCursorToDefault();
    }
}
