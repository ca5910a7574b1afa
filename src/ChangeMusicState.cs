using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A class containing methods for making the music state machine transition into
/// another state
/// </summary>
public class ChangeMusicState : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by every instance; it starts again from zero once an
    /// instance is destroyed, as on a scene load.
    /// </summary>
    private static int safeCounter = 0;

    void OnDestroy()
    {
        safeCounter = 0;
    }

    /// <summary>
    /// Makes the music state machine transition into the Battle state
    /// </summary>
    public void SetMusicStateBattle()
    {
        AkSoundEngine.SetState("Music_State", "Battle");
    }

    /// <summary>
    /// Makes the music state machine transition into the Boss state
    /// </summary>
    public void SetMusicStateBoss()
    {
        AkSoundEngine.SetState("Music_State", "Boss");
        // The boss phase state is reset to Intro each time the boss music starts.
        AkSoundEngine.SetState("Boss_Phases", "Intro");
    }

    /// <summary>
    /// Makes the music state machine transition into the Safe state
    /// and sets the Safe RTPC, essentially crossfading between the three stingers
    /// which are all on tracks adjacent to each other
    /// </summary>
    public void SetMusicStateSafe()
    {
        safeCounter++; // To make sure the boss doesn't get killed too quickly, we need to increase amount of stingers needed to trigger boss done state
        // The RTPC rises by one each call, so the first, second and third safe calls give values
        // 1, 2 and 3.
        AkSoundEngine.SetRTPCValue("Safe_Zone_Progress", safeCounter);
        AkSoundEngine.SetState("Music_State", "Safe");

    }

    /// <summary>
    /// Plays a sound effect fading away into interference for the boss phase change
    /// </summary>
    public void PlayPhaseChange()
    {
        AkSoundEngine.PostEvent("Play_Phase_Change", gameObject);
    }
}
