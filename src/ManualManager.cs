/*
 * Shows JoystickPublisher's current key bindings on screen. Start reads each of the eight keys
 * from JoystickPublisher.instance and passes it to SetText with a label name, and SetText writes
 * the key's enum name into the matching TextMeshPro field. It relies on that instance being set in
 * JoystickPublisher's Awake, which Unity runs before this Start for objects present when the scene
 * loads.
 */
using UnityEngine;
using TMPro;

public class ManualManager : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI up;
    [SerializeField] private TextMeshProUGUI down;
    [SerializeField] private TextMeshProUGUI forward;
    [SerializeField] private TextMeshProUGUI backward;
    [SerializeField] private TextMeshProUGUI left;
    [SerializeField] private TextMeshProUGUI right;
    [SerializeField] private TextMeshProUGUI cw;
    [SerializeField] private TextMeshProUGUI ccw;

    private void Start() 
    {
        SetText("up", JoystickPublisher.instance.upKey);
        SetText("down", JoystickPublisher.instance.downKey);
        SetText("forward", JoystickPublisher.instance.forwardKey);
        SetText("backward", JoystickPublisher.instance.backwardKey);
        SetText("left", JoystickPublisher.instance.leftKey);
        SetText("right", JoystickPublisher.instance.rightKey);
        SetText("cw", JoystickPublisher.instance.clockWiseKey);
        SetText("ccw", JoystickPublisher.instance.counterClockWiseKey);
    }

    /// <summary>
    /// Maps a label name to its text field, and a name with no matching case leaves every label
    /// unchanged. KeyCode.W is shown as W.
    /// </summary>
    public void SetText(string target, KeyCode keyCode)
    {
        switch(target)
        {
            case "up" : up.text = keyCode.ToString(); break;
            case "down" : down.text = keyCode.ToString(); break;
            case "forward" : forward.text = keyCode.ToString(); break;
            case "backward" : backward.text = keyCode.ToString(); break;
            case "left" : left.text = keyCode.ToString(); break;
            case "right" : right.text = keyCode.ToString(); break;
            case "cw" : cw.text = keyCode.ToString(); break;
            case "ccw" : ccw.text = keyCode.ToString(); break;
        }    
    }
}
