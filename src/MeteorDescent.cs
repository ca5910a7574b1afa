using UnityEngine;

public class MeteorDescent : MonoBehaviour
{
    private float speed;

    [Tooltip("The meteors initial speed")]
    public float initSpeed = 5;

    [Tooltip("How fast the speed should increment (if at all)")]
    public float speedIncrease = 0.1f;

    private void FixedUpdate()
    {
        transform.Translate(-Vector3.up * speed * Time.deltaTime);
        speed += speedIncrease;
    }

    void OnEnable()
    {
        speed = initSpeed;
    }
}
