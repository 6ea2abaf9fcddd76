/*
 * Keeps a ten-slot high score table in PlayerPrefs under keys name0 to name9, score0 to score9 and
 * level0 to level9; Awake seeds defaults when the table is absent, and Start writes all names into
 * one child Text and all scores with levels into another.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowHighScores : MonoBehaviour
{
    private int myHighScoreBase;
    private string myHighScorePlayer;
    private GameObject myGameObject;
    private Text myDefaultHighScoresScore;
    private Text myDefaultHighScoresPlayerName;
    private int MAX_HIGH_SCORES = 10;
    private string KEY_NAMES = "name";
    private string KEY_SCORES = "score";
    private string KEY_LEVELS = "level";

    private void Awake()
    {
        myGameObject = gameObject;
        // Child indexes are fixed: child 4 shows the scores and child 3 shows the names.
        myDefaultHighScoresScore = myGameObject.transform.GetChild(4).GetComponent<Text>();
        myDefaultHighScoresPlayerName = myGameObject.transform.GetChild(3).GetComponent<Text>();

        if (!CheckExistHighScoreFile())
        {
            SetDefaultHighScores();
        }
    }

    // Use this for initialization
    void Start()
    {
        PopulateNamesAndScores();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.X))
        {
            // X clears all PlayerPrefs but keeps SkipIntro; the lists already shown are not
            // rebuilt, and defaults are seeded again on the next Awake, since name9 is then
            // missing.
            int skipIntro = PlayerPrefs.GetInt("SkipIntro");

            PlayerPrefs.DeleteAll();

            PlayerPrefs.SetInt("SkipIntro", skipIntro);

        }
    }

    private void PopulateNamesAndScores()
    {   
        string namesList = string.Empty;
        string scoresList = string.Empty;

        for (int i = 0; i < MAX_HIGH_SCORES; i++)
        {
            string playerNameString = PlayerPrefs.GetString(KEY_NAMES + i.ToString());
            int playerScore = PlayerPrefs.GetInt(KEY_SCORES + i.ToString());
            int playerLevel = PlayerPrefs.GetInt(KEY_LEVELS + i.ToString());
            namesList += playerNameString + "\n";
            scoresList += playerScore + "     L" + playerLevel + "\n";
        }

        myDefaultHighScoresPlayerName.text = namesList;
        myDefaultHighScoresScore.text = scoresList;
    }

    private bool CheckExistHighScoreFile()
    {
        // Only the last slot is tested; a missing key reads as an empty string, so an absent name9
        // causes every slot to be overwritten with defaults.
        if (PlayerPrefs.GetString("name9") != string.Empty)
        {
            return true;
        }
        return false;
    }

    private void SetDefaultHighScores()
    {
        for (int i = 0; i < MAX_HIGH_SCORES; i++)
        {
            PlayerPrefs.SetString(KEY_NAMES + i.ToString(), GameData.DEFAULT_PLAYER_NAME);
            PlayerPrefs.SetInt(KEY_SCORES + i.ToString(), GameData.MAX_SCORE_BRAND_NEW);
            PlayerPrefs.SetInt(KEY_LEVELS + i.ToString(), 2);
        }
    }

}
