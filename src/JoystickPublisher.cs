/*
 * Turns held keys into drone teleoperation commands and publishes them to ROS. Start launches a
 * coroutine that ticks about every 0.03 s. Each tick steps four axes stored in joyMsg through
 * ChangeValueByKey, clamps them to -1..1, scales them into a fresh TwistMsg and publishes it. The
 * single instance exposes the key bindings and the ramp rate to other scripts.
 */
using Unity.Robotics.ROSTCPConnector;
using RosMessageTypes.Geometry;
using System.Collections;
using UnityEngine;

public class JoystickPublisher : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; other scripts read the key bindings and set inputPowerPerSec through
    /// it.
    /// </summary>
    public static JoystickPublisher instance;

    ROSConnection rosConnection;
    RosTopicState pubJoy;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            // Removes only this component from a later duplicate, leaving its GameObject in place.
            Destroy(this);
        }
    }

    void Start()
    {
        rosConnection = ROSConnection.GetOrCreateInstance();
        pubJoy = rosConnection.RegisterPublisher<TwistMsg>("/drone_teleop_pwm", 10);

        StartCoroutine(PubJoyMsg());
    }

    public KeyCode upKey = KeyCode.R;
    public KeyCode downKey = KeyCode.F;
    public KeyCode forwardKey = KeyCode.W;
    public KeyCode backwardKey = KeyCode.S;
    public KeyCode leftKey = KeyCode.A;
    public KeyCode rightKey = KeyCode.D;
    public KeyCode clockWiseKey = KeyCode.E;
    public KeyCode counterClockWiseKey = KeyCode.Q;

    /// <summary>
    /// Change per second of a normalised axis. Each tick adds this times 0.03, so a rate of 1 takes
    /// an axis from rest to full deflection in 34 ticks.
    /// </summary>
    public float inputPowerPerSec = 1f;

    float maxLinear = 1000f;
    float maxAngular = 200f;

    /// <summary>
    /// Keeps the normalised axis values between ticks, so an axis decays from wherever it was when
    /// its key was released.
    /// </summary>
    TwistMsg joyMsg = new TwistMsg();

    IEnumerator PubJoyMsg()
    {
        while (true)
        {
            ChangeValueByKey(upKey, downKey, ref joyMsg.linear.z);
            ChangeValueByKey(forwardKey, backwardKey, ref joyMsg.linear.x);
            ChangeValueByKey(leftKey, rightKey, ref joyMsg.linear.y);
            // The rotation keys drive angular.x.
            ChangeValueByKey(clockWiseKey, counterClockWiseKey, ref joyMsg.angular.x);

            //Caution
            joyMsg.linear.x = Mathf.Clamp((float)joyMsg.linear.x, -1f, 1f);
            joyMsg.linear.y = Mathf.Clamp((float)joyMsg.linear.y, -1f, 1f);
            joyMsg.linear.z = Mathf.Clamp((float)joyMsg.linear.z, -1f, 1f);
            joyMsg.angular.x = Mathf.Clamp((float)joyMsg.angular.x, -1f, 1f);

            // Scaling goes into a new message so joyMsg keeps its -1..1 values. For example,
            // linear.x 0.5 is sent as 500 and angular.x 0.5 as 100.
            TwistMsg msgParsed = new TwistMsg();

            msgParsed.linear.x = (float)joyMsg.linear.x * maxLinear;
            msgParsed.linear.y = (float)joyMsg.linear.y * maxLinear;
            msgParsed.linear.z = (float)joyMsg.linear.z * maxLinear;
            msgParsed.angular.x = (float)joyMsg.angular.x * maxAngular;

            pubJoy.Publish(msgParsed);
            // The tick length matches the 0.03 used for each step in ChangeValueByKey.
            yield return new WaitForSeconds(0.03f);
        }
    }

    void ChangeValueByKey(KeyCode positive, KeyCode negative, ref double value)
    {
        // Holding neither key or both keys counts as released.
        if (Input.GetKey(positive) == Input.GetKey(negative))
        {
            // Decays one step toward zero, then snaps to 0 once within one step. With a rate of 1,
            // a value of 0.02 becomes 0 rather than -0.01.
            if (Mathf.Abs((float)value) > inputPowerPerSec * 0.03f)//returning
            {
                value += (value < 0f) ? (inputPowerPerSec * 0.03f) : (-inputPowerPerSec * 0.03f);
            }
            else
            {
                value = 0f;
            }
        }
        else
        {
            value += Input.GetKey(positive) ? (inputPowerPerSec * 0.03f) : (-inputPowerPerSec * 0.03f);
        }
    }
}
