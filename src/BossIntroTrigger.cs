using UnityEngine;

public class BossIntroTrigger : MonoBehaviour
{
    public CutSceneAnimation bossIntroAnimation;

	// Use this for initialization
	public void Start ()
    {
		
	}
	
	// Update is called once per frame
	public void Update ()
    {
		
	}

    /// <summary>
    /// Plays the intro each time the player enters; nothing here stops a repeat.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {

            bossIntroAnimation.Animate();

            AkSoundEngine.PostEvent("Play_Boss_Intro_Sequence", this.gameObject);


        }
    }
}
