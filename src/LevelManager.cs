/*
 * Grays out a level-select button while its level is locked and loads the level only once
 * unlocked; levels 1–15, 16–30 and 31–45 each check their own chapter's saved cleared count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Doubles as the scene build index that loadThisLevel opens.
    /// </summary>
    public int thisLevelID = 1;
    Image btn;
    

    // Use this for initialization
    void Start()
    {
        if (thisLevelID <= 15)
        {
            // A level is open when its place within its chapter is at most one past the cleared
            // count; with no saved key GetInt returns 0, so the first level of each chapter stays
            // open.
            if (thisLevelID > PlayerPrefs.GetInt("LEVEL_CLEARED_CH01") + 1)
            {
                //lock
                btn = this.GetComponentInParent<Image>();
                btn.color = Color.gray;
            }
        }
        else if (thisLevelID > 15 && thisLevelID <= 30)
        {
            if (thisLevelID - 15 > PlayerPrefs.GetInt("LEVEL_CLEARED_CH02") + 1)
            {
                //lock
                btn = this.GetComponentInParent<Image>();
                btn.color = Color.gray;
            }
        }
        else if (thisLevelID > 30 && thisLevelID <= 45)
        {
            if (thisLevelID - 30 > PlayerPrefs.GetInt("LEVEL_CLEARED_CH03") + 1)
            {
                //lock
                btn = this.GetComponentInParent<Image>();
                btn.color = Color.gray;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void loadThisLevel()
    {
        if (thisLevelID <= 15)
        {
            if (thisLevelID <= PlayerPrefs.GetInt("LEVEL_CLEARED_CH01") + 1)
            {
                SceneManager.LoadScene(thisLevelID);
            }
        }
        else if (thisLevelID > 15 && thisLevelID <= 30)
        {
            // E.g. level 18 is place 3 in chapter two; with 2 cleared, 3 <= 3 lets it load.
            if ((thisLevelID - 15) <= PlayerPrefs.GetInt("LEVEL_CLEARED_CH02") + 1)
            {
                SceneManager.LoadScene(thisLevelID);
            }

        }
        else if (thisLevelID > 30 && thisLevelID <= 45)
        {
            if ((thisLevelID - 30) <= PlayerPrefs.GetInt("LEVEL_CLEARED_CH03") + 1)
            {
                SceneManager.LoadScene(thisLevelID);
            }
        }
    }






}
