using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the object's Image out and in again, for as long as the object lives.
/// </summary>
public class FlashAndFade : MonoBehaviour
{
    public float speed = 1;

    public void runFadeIndefinitely()
    {
        StartCoroutine(FadeIndefinitely());
    }

    IEnumerator FadeIndefinitely()
    {
        Image image = GetComponent<Image>();
        while (true)
        {
            Color color = image.color;
            while (color.a > 0)
            {
                color.a = Mathf.Max(0, color.a - Time.deltaTime * speed);
                image.color = color;
                yield return null;
            }
            while (color.a < 1)
            {
                color.a = Mathf.Min(1, color.a + Time.deltaTime * speed);
                image.color = color;
                yield return null;
            }
        }
    }
}
