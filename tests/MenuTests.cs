/*
 * Checks the level-select menu in build scene 0, which each test starts on fresh with PlayerPrefs
 * cleared by the base constructor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest {

	public MenuTests() : base(0) {
	}

	[Fact]
	public void LevelButtonsOpenOnceThePreviousLevelOfTheirChapterIsCleared() {
		// The two cleared flags are set before reloading so the freshly loaded menu reads them.
		PlayerPrefs.SetInt("LEVEL_CLEARED_CH01", 1);
		PlayerPrefs.SetInt("LEVEL_CLEARED_CH02", 1);
		Load(0);
		// Every chapter panel is switched on so that each level button can be found by name.
		foreach (GameObject panel in Get<ChapterAndLevelController>("ChapterController").chapterPanels) {
			panel.SetActive(true);
		}
		Engine.RunFrames(1);
		int[] open = { 1, 2, 16, 17, 31 };
		foreach (int level in new[] { 1, 2, 3, 16, 17, 18, 31, 32, 33 }) {
			// A gray button counts as locked; levels 1, 16 and 31 start chapters and are open
			// without any flag.
			Assert.Equal(open.Contains(level), !Get<Image>("LevelButton" + level).color.Equals(Color.gray));
		}
		Get<LevelManager>("LevelButton3").loadThisLevel();
		Get<LevelManager>("LevelButton18").loadThisLevel();
		Get<LevelManager>("LevelButton32").loadThisLevel();
		// Pressing locked buttons leaves the menu at build index 0.
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Get<LevelManager>("LevelButton17").loadThisLevel();
		Assert.Equal(17, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void ChapterPanelsStepOneAtATimeAndWrapAtBothEnds() {
		ChapterAndLevelController chapters = Get<ChapterAndLevelController>("ChapterController");
		// From chapter 1, stepping back wraps to the last of the three panels.
		chapters.loadPrevChapterPanel();
		Assert.Equal("Chapter 3", chapters.chapterText.text);
		Assert.Equal(new[] { false, false, true }, chapters.chapterPanels.Select(panel => panel.activeSelf));
		chapters.loadNextChapterPanel();
		// Two steps forward go from 3 to 1, then 2.
		chapters.loadNextChapterPanel();
		Assert.Equal("Chapter 2", chapters.chapterText.text);
		Assert.Equal(new[] { false, true, false }, chapters.chapterPanels.Select(panel => panel.activeSelf));
	}
}
