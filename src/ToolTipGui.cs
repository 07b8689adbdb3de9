/*
 * Slides a tooltip up and down inside the canvas. ToggleGui only records the wanted state. Each
 * Update eases toolTipYPos toward half the canvas height when shown, or that plus the tooltip
 * height when hidden, then writes it to the tooltip's local position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolTipGui : MonoBehaviour
{
    public RectTransform canvas;
    public RectTransform toolTipSize;
    [SerializeField]
    GameObject toolTip;

    float toolTipYPos = 0f;
    bool shown;

    public float speed; 

    public void HideGui() {
        // Lerp by deltaTime*speed closes a fraction of the gap each frame, so motion slows near
        // the target: with a gap of 100 and a fraction of 0.1, it moves 10, then 9.
        toolTipYPos = Mathf.Lerp(toolTipYPos, (canvas.rect.height / 2) + toolTipSize.rect.height, Time.deltaTime * speed);
    }

    public void ShowGui()
    {
        toolTipYPos = Mathf.Lerp(toolTipYPos, canvas.rect.height / 2, Time.deltaTime * speed);
    }

    public void ToggleGui(bool val)
    {
        shown = val;
    }

    public void UpdateGuiPos(){
        toolTip.transform.localPosition = new Vector3(0, toolTipYPos,0);
    }

    // Start is called before the first frame update
    void Start()
    {
        // This replaces any toolTipSize set in the inspector, and the tooltip starts at the hidden
        // position.
        toolTipSize = toolTip.GetComponent<RectTransform>();
        toolTipYPos = (canvas.rect.height) / 2 + toolTipSize.rect.height;

    }

    // Update is called once per frame
    void Update()
    {
        if (shown)
        {
            ShowGui();
        }
        else
        {
            HideGui();
        }

        UpdateGuiPos();
    }
}
