using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Builds the swipe-dash test scene and plays the swipes given on the command line:
/// Example Length|Time|TouchEnd dx,dy ...
/// </summary>
public class Program
{
    const float frameTime = 1f / 60;
    const float reach = 1f;

    public static void Main(string[] args)
    {
        Engine.Reset();
        Random.InitState(0);

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 10, -10);

        GameObject targetPrefab = new GameObject("Target");
        targetPrefab.AddComponent<SwipeDashTarget>();
        targetPrefab.AddComponent<Collider>();
        targetPrefab.transform.position = new Vector3(0, -100, 0);

        GameObject player = new GameObject("Player");
        player.SetActive(false);
        player.AddComponent<Collider>();
        player.AddComponent<SwipeDashTestPlayer>().targetPrefab = targetPrefab;
        player.AddComponent(Type.GetType("SwipeDash" + args[0] + ", Assembly-CSharp", true));
        player.SetActive(true);
        Engine.Tick(frameTime);

        int collected = 0;
        for (int i = 1; i < args.Length; i++)
        {
            float[] swipe = args[i].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Vector2 start = new Vector2(400, 400);
            Vector2 end = start + new Vector2(swipe[0], swipe[1]);
            Vector2[] positions = { start, start + (end - start) / 2, end, end };
            TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Moved, TouchPhase.Ended };
            for (int k = 0; k < phases.Length; k++)
            {
                Input.SetTouches(new Touch { phase = phases[k], position = positions[k] });
                collected += Step(player, targetPrefab);
            }
            Vector3 before;
            int frames = 0;
            do
            {
                before = player.transform.position;
                collected += Step(player, targetPrefab);
            }
            while ((player.transform.position - before).magnitude > 0.001f && ++frames < 600);

            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "swipe {0} ({1}): position {2}, heading {3:F0}, targets collected {4}",
                i, args[i], player.transform.position, player.transform.rotation.eulerAngles.y, collected));
        }
    }

    /// <summary>
    /// One frame, then the engine's physics part: the player touches each target within reach.
    /// </summary>
    static int Step(GameObject player, GameObject targetPrefab)
    {
        Engine.Tick(frameTime);
        int touched = 0;
        foreach (SwipeDashTarget target in Object.FindObjectsOfType<SwipeDashTarget>())
        {
            if (target.gameObject != targetPrefab && Vector3.Distance(target.transform.position, player.transform.position) < reach)
            {
                player.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
                touched++;
            }
        }
        return touched;
    }
}
