/*
 * Spins the object 20 degrees about its z axis every frame.
 */
using UnityEngine;

public class StarRotation : MonoBehaviour
{
    private float speed = 20;

    void Update()
    {
        transform.Rotate(0, 0, speed);
    }
}
