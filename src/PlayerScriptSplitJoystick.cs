using UnityEngine;

/// <summary>
/// Another player control script; ComboScript follows its events.
/// </summary>
public class PlayerScriptSplitJoystick : MonoBehaviour
{
    public static event System.Action hit;
    public static event System.Action loseCombo;
}
