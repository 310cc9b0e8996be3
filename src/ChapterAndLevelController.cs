/*
 * Shows one chapter panel at a time, stepping forward or back with wraparound and setting the
 * heading to the matching chapter name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChapterAndLevelController : MonoBehaviour
{
    public GameObject[] chapterPanels;
    /// <summary>
    /// Index of the shown panel, also used to index chapterNames.
    /// </summary>
    private int visiblePanelID = 0;
    //strings related
    string[] chapterNames = new string[4] { "Chapter 1", "Chapter 2", "Chapter 3", "4. Moon" };
    public Text chapterText;
    
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void loadNextChapterPanel()
    {
        for (int x = 0; x < chapterPanels.Length; x++)
        {
            chapterPanels[x].SetActive(false);
        }

        visiblePanelID++;
        // Wraps past the end, e.g. with four panels, going on from 3 gives 4 % 4 = 0.
        visiblePanelID = visiblePanelID % chapterPanels.Length;
        //update text
        chapterText.text = chapterNames[visiblePanelID];
        //show panel

        chapterPanels[visiblePanelID].SetActive(true);
    }


    public void loadPrevChapterPanel()
    {
        for (int x = 0; x < chapterPanels.Length; x++)
        {
            chapterPanels[x].SetActive(false);
        }

        visiblePanelID--;
        // Stepping back from the first panel wraps to the last.
        if (visiblePanelID == -1)
        {
            visiblePanelID = chapterPanels.Length - 1;
        }
        //update text
        chapterText.text = chapterNames[visiblePanelID];
        //show panel
        chapterPanels[visiblePanelID].SetActive(true);
    }


}
