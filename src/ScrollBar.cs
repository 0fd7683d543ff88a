using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the scrollbar handle at zero size every frame and starts it at the top.
/// </summary>
public class ScrollBar : MonoBehaviour
{
    public Scrollbar sb;
    // Start is called before the first frame update
    void Start()
    {
        sb.value = 1;
        sb.size = 0;
    }

    // Update is called once per frame
    void Update()
    {
        sb.size = 0;
    }
}
