using UnityEngine;
using TMPro;

public class SetButton : MonoBehaviour
{
    [SerializeField] private TMP_InputField input;

    public void SetPower()
    {
        // float.Parse throws on empty or non-numeric text, and the rate stays unchanged.
        JoystickPublisher.instance.inputPowerPerSec = float.Parse(input.text);
        // Writes the parsed value back into the field.
        input.text = JoystickPublisher.instance.inputPowerPerSec.ToString();
    }
}
