// Stand-in for the Unity engine: only what src/ calls, played by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour
{
    float clock;
    List<(IEnumerator routine, float due)> routines = new();

    public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));

    public void StopCoroutine(string methodName) => routines.RemoveAll(r => $"{r.routine}".Contains($"<{methodName}>"));

    public void RunFrame()
    {
        clock += Time.deltaTime;
        Call("Update");
        foreach (var due in routines.FindAll(r => r.due <= clock))
        {
            routines.Remove(due);
            Resume(due.routine);
        }
    }

    object Call(string methodName) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);

    void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Each yielded value is read as WaitForSeconds, so yield return null fails here, while
            // Unity waits one frame on it.
            routines.Add((routine, clock + ((WaitForSeconds)routine.Current).seconds));
        }
    }
}

public record WaitForSeconds(float seconds);

public class GameObject
{
    public bool activeSelf = true;

    public void SetActive(bool value) => activeSelf = value;
}

public class RectTransform
{
    public Vector2 anchoredPosition;
}

public struct Vector2
{
    public float y;
}

public static class Mathf
{
    public static float MoveTowards(float current, float target, float maxDelta) =>
        Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static string pressed;

    public static bool GetKeyDown(string name) => name == pressed;
}

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public record struct AnimatorStateInfo(string name)
{
    public bool IsName(string stateName) => stateName == name;
}

// One state machine, read on every layer.
public class Animator
{
    public string state;
    float stateTime;
    public Dictionary<string, (string next, float length)> exits = new();
    Dictionary<int, float> weights = new();

    /// <summary>
    /// Switches state at once and ignores the transition duration, unlike Unity, which blends over
    /// that time.
    /// </summary>
    public void CrossFade(string stateName, float transitionDuration) => (state, stateTime) = (stateName, 0f);

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new(state);

    public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;

    public float GetLayerWeight(int layerIndex) => weights.GetValueOrDefault(layerIndex);

    public void Advance()
    {
        stateTime += Time.deltaTime;
        if (exits.TryGetValue(state, out var exit) && stateTime >= exit.length)
        {
            CrossFade(exit.next, 0f);
        }
    }
}
