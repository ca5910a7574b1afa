using UnityEngine;

public class IntroAnimation : MonoBehaviour
{
}
