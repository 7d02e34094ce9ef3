// The start: a scene of one JoystickPublisher, one ManualManager and one SetButton. Each line of
// standard input is one 0.03 s step holding the keys it names ("WE"; empty holds none), or
// "power X", which types X into the power field and presses Set.
using System;
using TMPro;

JoystickPublisher joystick = new JoystickPublisher();
ManualManager manual = new ManualManager();
SetButton button = new SetButton();
SceneHost host = new SceneHost(joystick, manual, button);

foreach (string label in new[] { "up", "down", "forward", "backward", "left", "right", "cw", "ccw" })
{
    Console.WriteLine($"{label}: {((TextMeshProUGUI)SceneHost.Serialized(manual, label)).text}");
}

TMP_InputField power = (TMP_InputField)SceneHost.Serialized(button, "input");
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.StartsWith("power "))
    {
        power.text = line.Substring("power ".Length);
        try
        {
            button.SetPower();
        }
        catch (Exception e)
        {
            // Unity logs an exception from a button's handler and goes on.
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
        Console.WriteLine($"power: {power.text}");
    }
    else
    {
        host.Step(line);
    }
}
