using UnityEngine;

/// <summary>
/// Plays the menu's fade states; FadeOutIn's clip carries MenuControl's ActivateMenu event.
/// </summary>
public class FadeScript : MonoBehaviour
{
    public Animator animator;

    public void FadeOut()
    {
        animator.Play("FadeOut");
    }

    public void FadeOutIn()
    {
        animator.Play("FadeOutIn");
    }
}
