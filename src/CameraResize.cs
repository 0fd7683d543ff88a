/*
 * Zooms the main orthographic camera out after four seconds without mouse input and back in on a
 * press. It scales a background with the camera size so the background keeps filling the view.
 */
using UnityEngine;

public class CameraResize : MonoBehaviour
{
    public float originalSize = 16;
    public float resizetime = 2;

    public Transform bg;
    // Use this for initialization
    void Awake()
    {
        // Background scale is camera size over 16 times 2, e.g. size 25 gives 3.125.
        float scale = Camera.main.orthographicSize/16* 2;
        bg.localScale = new Vector3(scale, scale, scale);

    }
    float timer = 4;
    bool resize;
    // Update is called once per frame
    void Update()
    {
        if (timer <= 0)
        {
            originalSize = 25;
        } else 
        {
            originalSize = 16;
        }
        if (Input.GetMouseButton(0))
        {
            resize = true;
            GetComponent<CameraFollow>().enabled = true;
            timer = 4;
        }
        // Stays false until the first press, so nothing resizes before then.
        if (resize)
        {
            // Mathf.Lerp clamps t to 0..1, so any resizetime of 1 or more sets the size straight
            // to originalSize.
            Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, originalSize, resizetime);
            float scale = Camera.main.orthographicSize / 16 * 2;
            bg.localScale = new Vector3(scale, scale, scale);
        }
        // Counts down from 4 and is reset by each press; once it reaches zero the target size
        // becomes 25.
        timer -= Time.deltaTime; 
    }
}
