using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Responsible for shaking the camera to create a screen shake effect.
/// Attached to Counter in Tutorial and ArchePuzzle for the Shake() animationEvent function to work. 
/// Called on the camera in InputJoystickDragDash.cs and BossBehavior.cs
/// </summary>
public class CameraShake : MonoBehaviour
{
    public bool camShakeEnabled = true;
    [Tooltip("how much the camera shakes in x")]
    public float shakeX;
    [Tooltip("how much the camera shakes in y")]
    public float shakeY;
    [Tooltip("how much the camera shakes in z")]
    public float shakeZ;
    [Tooltip("how frequently the camera changes position during screen shake")]
    public float screenShakeInterval;
    [HideInInspector]
    public float shakeDuration;

    private float shakeTime;

    [HideInInspector]
    public float screenShakeMult;

    private bool shaking;
    private Vector3 originalPos;
    private float screenShakeIntervalTimer;


    /// <summary>
    /// Called in Start(), sets shakeTime and shaking
    /// </summary>
    public void Start()
    {
        shakeTime = 0;
        shaking = false;
    }

    /// <summary>
    /// Called in InputJoystickDragDash.cs and BossBehavior.cs, executes the Shake() coroutine
    /// </summary>
    public void ShakeCam(float screenShakeMultParam, float shakeDurationParam)
    {
        shakeDuration = shakeDurationParam;
        screenShakeMult = screenShakeMultParam;
        // A new shake replaces a running one and keeps its resting position.
        StopAllCoroutines();
        if (!shaking)
        {
            // The resting position is taken here, before the coroutine first moves the camera.
            originalPos = transform.localPosition;
        }
        shaking = true;
        shakeTime = 0;
        StartCoroutine(Shake());
    }

    /// <summary>
    /// A coroutine that shakes and lays back the camera
    /// </summary>
    IEnumerator Shake()
    {
        // With camShakeEnabled false the coroutine only puts the camera back.
        if (camShakeEnabled)
        {
            // Handle the shake itself
            while (shakeTime < shakeDuration)
            {
                // The wait uses real time, so the shake still runs while Time.timeScale is zero.
                yield return new WaitForSecondsRealtime(screenShakeIntervalTimer);
                transform.localPosition = new Vector3(originalPos.x + shakeX * screenShakeMult * UnityEngine.Random.value,
                    originalPos.y + shakeY * screenShakeMult * UnityEngine.Random.value, originalPos.z + shakeZ * screenShakeMult * UnityEngine.Random.value);

                screenShakeIntervalTimer = screenShakeInterval;
                // Each step adds at least screenShakeInterval, so a shake of 0.5 seconds with a
                // 0.1 interval takes about five steps even when frames are short.
                shakeTime += Mathf.Max(Time.unscaledDeltaTime, screenShakeInterval);
            }
        }

        shaking = false;

        // Restores the position captured in ShakeCam.
        transform.localPosition = originalPos;
    }
}
