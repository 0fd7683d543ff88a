using UnityEngine;

/// <summary>
/// Eases the camera toward the target plus a fixed offset each frame.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    [SerializeField] private Transform target;  //1

    [SerializeField] private Vector3 offset; //2

    public float smoothTime = 1f;  //3

    private Vector3 velocity = Vector3.zero; //4

    void Start()
    {
    }

    void Update()
    {
        // SmoothDamp keeps its speed in velocity between frames, so it must stay a field and not
        // be reset.
        Vector3 targetPos = target.position + offset; //5 Smooth Temp Veriable

        //6 [Actual Function]
        transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
    }
}
