// Stand-in for the Unity engine (UnityEngine): only the members the scripts call. The engine itself
// is played by example/SceneHost.cs, which starts the components and resumes their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, E, F, Q, R, S, W }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class MonoBehaviour
    {
        /// <summary>
        /// Set by Destroy; the host neither starts nor resumes a destroyed component.
        /// </summary>
        public bool destroyed;

        /// <summary>
        /// Routines that have yielded, kept for the host to resume.
        /// </summary>
        public readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        public static void Destroy(MonoBehaviour component)
        {
            component.destroyed = true;
        }
    }

    /// <summary>
    /// The host resumes every kept routine once each 0.03 s step, the only wait the scripts ask for.
    /// </summary>
    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public static class Input
    {
        /// <summary>
        /// The names of the keys held during this step, as the host sets them, e.g. "WE".
        /// </summary>
        public static string held = "";

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key.ToString());
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }

        public static float Abs(float value)
        {
            return Math.Abs(value);
        }
    }
}
