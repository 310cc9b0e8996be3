/*
 * Button handlers for scene navigation, quitting and opening a store page, plus an optional level
 * label taken from the active scene's build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GeneralBtnControllers : MonoBehaviour
{
    public Text levelNumber;
    public bool showLevelNumberAtTop;
    
    // Use this for initialization
    void Start()
    {
        if(showLevelNumberAtTop)
        {
            // The label shows the build index directly, so the scene order in the build settings
            // sets the number shown.
            levelNumber.text = "Level " + SceneManager.GetActiveScene().buildIndex;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void loadNextLevel()
    {
        // Loads the scene after the current one in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void reloadLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void loadAScenWithID(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }

    public void loadSceneWithName(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public void quitGame()
    {
        Application.Quit();
    }


    public void rateUs()
    {
        Application.OpenURL("market://details?id=com.zalnono.mrmrssquare");
    }

    


    
}
