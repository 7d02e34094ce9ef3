using UnityEngine;
using TMPro;

public class SetButton : MonoBehaviour
{
    [SerializeField] private TMP_InputField input;

    public void SetPower()
    {
        // float.Parse throws on empty or non-numeric text, and the rate stays unchanged. A negative
        // rate would push released axes away from zero, so its size is taken.
        JoystickPublisher.instance.inputPowerPerSec = Mathf.Abs(float.Parse(input.text));
        // Writes the rate taken back into the field.
        input.text = JoystickPublisher.instance.inputPowerPerSec.ToString();
    }
}
