/*
 * Runs one level. Awake counts every Figure and sets maxScore to 15 per figure; each frame updates
 * the progress bar and starts the win sequence once no figures are left. WinSteps saves stars and
 * scores, unlocks the next level, shows the win panel after a second and advances LevelOpen. Lose
 * shows the lose panel at once; TryToLose first shows an ad offer that falls through to Lose after
 * three seconds unless SecondChance or second stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameObject wonPanel;
    public GameObject loseAdsPanel;
    public GameObject losePanel;
    public GameObject gamePanel;
    public Slider progress;
    public Text scoreText1;
    public Text scoreText2;
    public Text bestScoreText1;
    public Text bestScoreText2;
    public StarDisplay starBar;

    public int score = 0;
    public int stars;
    public string thisLevel;
    public string nextLevel;
    public float maxScore;
    public bool playerWon = false;

    [HideInInspector] public int figures;
    private int totalScore;
    private Figure[] level;
    private GameData gameData;
    private GameObject PausePanel, RatePanel;
    Scene m_Scene;
    string SceneName;
    bool RatePanelopen;
   
    void Awake()
    {
        gameData = GetComponent<GameData>();

        level = FindObjectsOfType<Figure>();
        figures = level.Length;

        // e.g. 10 figures give 150; figures hit by other objects give 20 and add 5 here, so the
        // bar can still reach full.
        maxScore = figures * 15;
        PausePanel = GameObject.Find("Level Esentials").transform.Find("HUD Game").transform.Find("PausePanel").gameObject;
        RatePanel = GameObject.Find("Level Esentials").transform.Find("HUD Game").transform.Find("RatePanel").gameObject;
        m_Scene = SceneManager.GetActiveScene();
        SceneName = m_Scene.name;
        print("Scene name is...................." + SceneName);
        RatePanelopen = false;
        instance = this;
    }

    void Update()
    {
        // score is converted to float here, so 45 of 150 gives 0.3.
        progress.normalizedValue = score / maxScore;

        // WinSteps sets playerWon before its first yield, which keeps it from starting again next
        // frame.
        if (figures <= 0 && !playerWon)
        {
            // In lv3 the rate panel opens once; RatePanelopen stops it reopening, and the win
            // waits until the player closes it.
            if (SceneName== "lv3")
            {
                if (!RatePanelopen)
                {
                    RatePanel.SetActive(true);
                }
                if (RatePanel.activeSelf)
                {
                    RatePanelopen = true;
                }
                else
                {
                    StartCoroutine(WinSteps());
                }
            }
            else
            {
                StartCoroutine(WinSteps());
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the pause panel only when no win or lose panel is showing.
            if (wonPanel.activeSelf|| losePanel.activeSelf || loseAdsPanel.activeSelf)
            {
                Debug.Log("Panel is open................");
            }else
            {
                PausePanel.SetActive(true);
            }
        }
    }
    IEnumerator WinSteps()
    {
        playerWon = true;
        FindObjectOfType<SoundPlayer>().PlaySound("win");
        scoreText1.text = score.ToString();
        print("Star is........................"+thisLevel);
        gameData.SaveStar(thisLevel, stars);
        print("level collected star is ..............."+ PlayerPrefs.GetInt("SetStar"));
        // Best score per level is kept under the level name plus Score.
        if (score > PlayerPrefs.GetInt(thisLevel + "Score", 0))
        {
            PlayerPrefs.SetInt(thisLevel + "Score", score);
        }

        // Every win adds this run's score to the total, replays included.
        PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore" , 0) + score);
        bestScoreText1.text = PlayerPrefs.GetInt(thisLevel + "Score", 0).ToString();
        starBar.ShowStars(stars);
            // Unlocks the next level only if it was never unlocked, so stars earned there are
            // kept.
            if (PlayerPrefs.GetInt(nextLevel, 0) == 0)
            {
                gameData.Save(nextLevel, 0);
            }
            yield return new WaitForSeconds(1);
            wonPanel.SetActive(true);
            gamePanel.SetActive(false);

        // Runs after the one-second wait; SaveStar builds its key from this index.
        PlayerPrefs.SetInt("LevelOpen", PlayerPrefs.GetInt("LevelOpen") + 1);

    }
    public void Lose()
    {
        scoreText2.text = score.ToString();
        bestScoreText2.text = PlayerPrefs.GetInt(thisLevel + "Score", 0).ToString();
        loseAdsPanel.SetActive(false);
        losePanel.SetActive(true);
        
        gamePanel.SetActive(false);

    }
    public void TryToLose()
    {
        loseAdsPanel.SetActive(true);
        StartCoroutine(AdsCount());
        
        gamePanel.SetActive(false);
    }
    public void SecondChance()
    {
        RewardVideoAd.instance.GooglShowRewardBasedVideo(0);
        loseAdsPanel.SetActive(false);
        // Stops the AdsCount fallback to Lose while the ad plays, along with any other coroutine
        // on this object.
        StopAllCoroutines();
    }
    IEnumerator AdsCount()
    {
        yield return new WaitForSeconds(3); 
        Lose(); 
    }
    /// <summary>
    /// Same steps as SecondChance.
    /// </summary>
    public void second()
    {
        RewardVideoAd.instance.GooglShowRewardBasedVideo(0);
        loseAdsPanel.SetActive(false);
        StopAllCoroutines();
    }
}
