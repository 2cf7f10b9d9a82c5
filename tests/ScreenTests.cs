/*
 * Drives the help dialog and the result screen through their button methods and checks the static
 * run state they change. Help builds three hidden pages and a page label and keeps them in
 * instance fields, which xUnit creates anew for each test. Result sets ResultManager's static
 * fields before building the scene, so that its first frame reads them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest {

	private readonly List<GameObject> pages = new List<GameObject>();
	private Text pageText;

	private HelpManager Help () {
		var help = new GameObject("HelpManager").AddComponent<HelpManager>();
		for (int i = 0; i < 3; i++) {
			pages.Add(new GameObject("Page"));
			pages[i].SetActive(false);
		}
		pageText = new GameObject("PageText").AddComponent<Text>();
		Engine.SetField(help, "helpDialogList", pages);
		Engine.SetField(help, "pageText", pageText);
		return help;
	}

	[Fact]
	public void HelpPausesTurnsPagesAndResumes () {
		HelpManager help = Help();
		MoveManager.GameStartFlg = true;
		help.OpenButton();
		// With the game started, opening the dialog pauses time and sets PauseFlg; the label
		// counts pages from one.
		Assert.True(Time.timeScale == 0f && MoveManager.PauseFlg && pages[0].activeSelf);
		Assert.Equal("1 / 3", pageText.text);
		help.RightButton();
		Assert.True(!pages[0].activeSelf && pages[1].activeSelf);
		Assert.Equal("2 / 3", pageText.text);
		help.LeftButton();
		Assert.True(pages[0].activeSelf && !pages[1].activeSelf);
		Assert.Equal("1 / 3", pageText.text);
		help.CloseButton();
		Assert.True(Time.timeScale == 1f && !MoveManager.PauseFlg && !pages[0].activeSelf && !pageText.gameObject.activeSelf);
	}

	[Fact]
	public void HelpOpensWithoutPauseBeforeTheStartAndNotAfterGameOver () {
		HelpManager help = Help();
		help.OpenButton();
		Assert.True(pages[0].activeSelf && Time.timeScale == 1f && !MoveManager.PauseFlg);
		help.CloseButton();
		// After game over the open button leaves the dialog shut.
		MoveManager.GameStartFlg = MoveManager.GameOverFlg = true;
		help.OpenButton();
		Assert.True(!pages[0].activeSelf && Time.timeScale == 1f);
	}

	private static ResultScene Result (bool clear, int stage) {
		ResultManager.Clear = clear;
		ResultManager.StageNumber = stage;
		ResultManager.Star = 2;
		var scene = new ResultScene();
		Engine.RunFrame();
		return scene;
	}

	[Fact]
	public void ResultShowsTheClearAndNextFadesToTheNextStage () {
		// The ad counter is static and carries over between tests, so the check is made against
		// the count taken here.
		int ads = Ads.Interstitial.ShownCount;
		CircleManager.StageNumber = 7;
		ResultScene scene = Result(true, 7);
		Assert.Equal("Excellent!!", scene.ResultText.text);
		Assert.Equal("Stage 7", scene.StageNumberText.text);
		Assert.Equal(new[] { "NextButton", "stageStar", "stageStar2" }, scene.Shown);
		Assert.Equal(ads + 1, Ads.Interstitial.ShownCount);
		scene.Result.NextButtonTap();
		Assert.Equal(8, CircleManager.StageNumber);
		// The next stage is set at once, but the level loads only after a delay that ends between
		// frame 10 and frame 20; until then the loaded name stays the null set by SceneTest.
		RunFrames(10);
		Assert.Null(Application.loadedLevelName);
		RunFrames(10);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void ResultHidesNextOnAFailAndAtStage50AndTakesOneTap () {
		ResultScene failed = Result(false, 7);
		Assert.Equal("Failed", failed.ResultText.text);
		Assert.DoesNotContain("NextButton", failed.Shown);
		Assert.DoesNotContain("NextButton", Result(true, 50).Shown);

		ResultScene scene = Result(true, 7);
		scene.Result.StageButtonTap();
		scene.Result.RetryButtonTap();
		RunFrames(30);
		Assert.Equal("Stage", Application.loadedLevelName);
	}
}
