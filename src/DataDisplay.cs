/*
 * Shows the saved total score and the player's current level in two UI Text fields, reading both
 * from PlayerPrefs once in Awake so they are set before the first frame. A private helper maps
 * level keys to display labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataDisplay : MonoBehaviour
{
    /// <summary>
    /// Awake dereferences both Text fields, so they must be assigned before the component wakes.
    /// </summary>
    public Text totalScore;
    public Text currentLevel;
    private string LevelName;

    private GameManager gameManager;

    void Awake()
    {
        totalScore.text = PlayerPrefs.GetInt("totalScore", 0).ToString();
        // A missing LevelOpen key reads as 0, so the label shows "LEVEL 1". The parentheses add 1
        // before concatenation; without them a stored 2 would show "LEVEL 21" instead of "LEVEL
        // 3".
        currentLevel.text = "LEVEL " + (PlayerPrefs.GetInt("LevelOpen") + 1);
    }



    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Turns keys "lv1" through "lv21" into "LEVEL 1" through "LEVEL 21".
    /// </summary>
    private string ConvertFromData(string name)
    {
        switch(name)
        {
            case "lv1":
                return "LEVEL 1";

            case "lv2":
                return "LEVEL 2";

            case "lv3":
                return "LEVEL 3";

            case "lv4":
                return "LEVEL 4";

            case "lv5":
                return "LEVEL 5";

            case "lv6":
                return "LEVEL 6";

            case "lv7":
                return "LEVEL 7";

            case "lv8":
                return "LEVEL 8";

            case "lv9":
                return "LEVEL 9";

            case "lv10":
                return "LEVEL 10";

            case "lv11":
                return "LEVEL 11";

            case "lv12":
                return "LEVEL 12";

            case "lv13":
                return "LEVEL 13";

            case "lv14":
                return "LEVEL 14";

            case "lv15":
                return "LEVEL 15";

            case "lv16":
                return "LEVEL 16";

            case "lv17":
                return "LEVEL 17";

            case "lv18":
                return "LEVEL 18";

            case "lv19":
                return "LEVEL 19";

            case "lv20":
                return "LEVEL 20";

            case "lv21":
                return "LEVEL 21";

            // Any other key falls through to here, including null or "lv22".
            default:
                return "NO MORE LEVELS =(";
        }
    }

}
