/*
 * Replaces the system cursor with a UI image that follows the mouse every frame. Other scripts
 * choose its sprite through the three setters. Start hides the system cursor and shows the default
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseCursor : MonoBehaviour
{
    public Sprite defaultCursor;
    public Sprite openCursor;
    public Sprite arrowCursor;

    private void ChangeCursor(Sprite cursor)
    {
        gameObject.GetComponent<Image>().sprite = cursor;
    }

    public void SetCursorToDefault()
    {
        ChangeCursor(defaultCursor);
    }

    public void SetCursorToOpen()
    {
        ChangeCursor(openCursor);
    }

    public void SetCursorToArrow()
    {
        ChangeCursor(arrowCursor);
    }

    void Start()
    {
        Cursor.visible = false;
        SetCursorToDefault();
    }
    
    void Update()
    {
        transform.position = Input.mousePosition;
    }
}
