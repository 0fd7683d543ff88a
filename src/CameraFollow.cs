/*
 * Each frame moves this object toward the target's position plus a fixed offset, using SmoothDamp
 * so it trails by about smoothTime seconds.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField] private Transform target;

    [SerializeField] private Vector3 offset;

    public float smoothTime = 1f;

    /// <summary>
    /// SmoothDamp reads and updates this between frames.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    void Start()
    {
    }

    void Update()
    {
        Vector3 targetPos = target.position + offset;

        transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
    }
}
