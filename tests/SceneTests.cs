/*
 * Runs the scene's scripts in SceneHost and checks what they print through the ROS stub, with
 * standard output captured in a StringWriter so each published line can be read back. Each test
 * builds a host, which runs Awake and Start, then drives held keys or the power field and compares
 * printed lines.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// One class, since the scripts keep static state: each test runs the real scripts in the host.
/// </summary>
public class SceneTests
{
    readonly StringWriter output = new StringWriter();
    readonly JoystickPublisher joystick = new JoystickPublisher();
    readonly ManualManager manual = new ManualManager();
    readonly SetButton button = new SetButton();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one; clearing the static
    /// publisher and held keys keeps one test's state out of the next.
    /// </summary>
    public SceneTests()
    {
        JoystickPublisher.instance = null;
        Input.held = "";
        Console.SetOut(output);
    }

    string[] Published()
    {
        // One entry per printed line; the empty piece after the final newline is dropped.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Only the line printed after the last step is returned, so the values in between go
    /// unchecked.
    /// </summary>
    string Steps(SceneHost host, string heldKeys, int count)
    {
        for (int i = 0; i < count; i++)
        {
            host.Step(heldKeys);
        }
        return Published().Last();
    }

    [Fact]
    public void HeldKeysRampClampAndReturnToZero()
    {
        SceneHost host = new SceneHost(joystick, manual, button);

        // Startup is expected to print exactly one all-zero message before any step.
        Assert.Equal("/drone_teleop_pwm linear (0, 0, 0) angular (0, 0, 0)", Published().Single());
        Assert.Equal("/drone_teleop_pwm linear (30, 30, 30) angular (-6, 0, 0)", Steps(host, "WARQ", 1));
        // From 30, forty more steps of 30 would reach 1230, so 1000 is the clamp; Q goes -6 per
        // step, and -246 clamps to -200.
        Assert.Equal("/drone_teleop_pwm linear (1000, 0, 0) angular (-200, 0, 0)", Steps(host, "WQ", 40));
        // Both keys of an axis held count as released.
        Assert.Equal("/drone_teleop_pwm linear (970, 0, 0) angular (-194, 0, 0)", Steps(host, "WSEQ", 1));
        // From 970 at 30 per step, zero is reached in under forty steps and then held.
        Assert.Equal("/drone_teleop_pwm linear (0, 0, 0) angular (0, 0, 0)", Steps(host, "", 40));
    }

    [Fact]
    public void LabelsShowTheirKeys()
    {
        new SceneHost(joystick, manual, button);

        string[] labels = { "up", "down", "forward", "backward", "left", "right", "cw", "ccw" };
        Assert.Equal("RFWSADEQ", string.Concat(labels.Select(label => ((TextMeshProUGUI)SceneHost.Serialized(manual, label)).text)));
    }

    [Fact]
    public void PowerTwoDoublesTheRamp()
    {
        SceneHost host = new SceneHost(joystick, manual, button);
        TMP_InputField power = (TMP_InputField)SceneHost.Serialized(button, "input");

        power.text = "2";
        button.SetPower();

        Assert.Equal("2", power.text);
        // A power of 2 doubles the first step from 30 to 60.
        Assert.Equal("/drone_teleop_pwm linear (60, 0, 0) angular (0, 0, 0)", Steps(host, "W", 1));

        power.text = "-2";
        button.SetPower();

        Assert.Equal("2", power.text);
        Assert.Equal("/drone_teleop_pwm linear (0, 0, 0) angular (0, 0, 0)", Steps(host, "", 1));
    }

    [Fact]
    public void RefusedPowerKeepsTheRate()
    {
        SceneHost host = new SceneHost(joystick, manual, button);
        TMP_InputField power = (TMP_InputField)SceneHost.Serialized(button, "input");

        power.text = "";
        Assert.Throws<FormatException>(button.SetPower);

        // The failed parse leaves the first step at 30.
        Assert.Equal("/drone_teleop_pwm linear (30, 0, 0) angular (0, 0, 0)", Steps(host, "W", 1));
    }

    [Fact]
    public void SecondJoystickPublisherPublishesNothing()
    {
        JoystickPublisher second = new JoystickPublisher();
        SceneHost host = new SceneHost(joystick, second, manual, button);

        Steps(host, "W", 1);

        Assert.Same(joystick, JoystickPublisher.instance);
        // One line from startup and one from the step: the second publisher adds none.
        Assert.Equal(2, Published().Length);
    }
}
