// Plays the Unity host's part for one scene: fills each [SerializeField] field with a new object, as
// the scene would, calls every Awake, then every Start, then resumes the kept coroutines once each
// 0.03 s step.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class SceneHost
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    readonly MonoBehaviour[] behaviours;

    public SceneHost(params MonoBehaviour[] behaviours)
    {
        this.behaviours = behaviours;
        foreach (MonoBehaviour behaviour in behaviours)
        {
            foreach (FieldInfo field in behaviour.GetType().GetFields(Members))
            {
                if (field.IsDefined(typeof(SerializeField)))
                {
                    field.SetValue(behaviour, Activator.CreateInstance(field.FieldType));
                }
            }
        }
        Call("Awake");
        Call("Start");
    }

    /// <summary>
    /// The object the host put in a component's [SerializeField] field.
    /// </summary>
    public static object Serialized(MonoBehaviour behaviour, string field)
    {
        return behaviour.GetType().GetField(field, Members).GetValue(behaviour);
    }

    /// <summary>
    /// Holds the named keys for one 0.03 s step and resumes each kept coroutine once.
    /// </summary>
    public void Step(string heldKeys)
    {
        Input.held = heldKeys;
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.destroyed))
        {
            behaviour.coroutines.RemoveAll(routine => !routine.MoveNext());
        }
    }

    void Call(string message)
    {
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.destroyed))
        {
            behaviour.GetType().GetMethod(message, Members)?.Invoke(behaviour, null);
        }
    }
}
