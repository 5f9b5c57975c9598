/*
 * Plays the example's scenes through the test host the way a player would. Each test calls Start
 * to reset the shared engine state and load a scene. It then clicks buttons, presses keys, moves
 * objects or advances time, and checks the scene name, text meshes, the profile or Time.timeScale.
 * Find and Count look only at active host objects with a given name, so an index picks among
 * duplicates in host order. Output captures console lines, such as opened URLs or screenshots, so
 * they can be asserted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes as a player does; the engine's state is static, so one test at a time.
public class GameTests
{
	static MApplication app { get { return MApplication.instance; } }
	static Game game { get { return Camera.main.GetComponent<Game>(); } }

	/// <summary>
	/// Undoes what an earlier test may have changed. Saves go to a fixed temp folder and prefs are
	/// cleared, so the profile starts fresh. The random seed is fixed, so spawned layouts repeat.
	/// Screen width, pause, level and the quit flag are put back, and scenes are registered before
	/// the load.
	/// </summary>
	static void Start(string scene, int level = 0)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		Screen.width = 800;
		app.pause = false;
		app.currentLevel = level;
		Host.quit = false;
		Scenes.Register();
		Host.Load(scene);
	}

	static GameObject Find(string name, int index = 0)
	{
		// Yields null when fewer than index+1 matches exist, so a missing object fails where it is
		// first used.
		return Host.objects.Where(o => o.name == name && o.active).ElementAtOrDefault(index);
	}

	static int Count(string name)
	{
		return Host.objects.Count(o => o.name == name && o.active);
	}

	static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		act();
		// The previous writer is put back, so later tests print to the normal console.
		Console.SetOut(console);
		return output.ToString();
	}

	[Fact]
	public void MenuOpensLevelsAndSettingsAndBackQuits()
	{
		Start("Menu");
		Host.Click("SettingsBtn");
		Assert.Equal("Settings", Host.scene);
		// Settings leaves the menu, so the menu is loaded again before Play is tested.
		Start("Menu");
		Host.Click("PlayBtn");
		Assert.Equal("Levels", Host.scene);
		Host.Key(KeyCode.Escape);
		// The first Back returns to the menu, and there must still be exactly one music object; a
		// second Back quits.
		Assert.Equal(1, Count("Music"));
		Host.Key(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelsOpenOnlyUnlockedLevelsWithTheirStars()
	{
		Start("Levels");
		Host.Click("BackBtn");
		Assert.Equal("Menu", Host.scene);
		// Two unlocked levels with two stars on the first; the reload builds the tiles from this
		// profile.
		app.profile.levels = 2;
		app.profile.setStars(0, 2);
		Host.Load("Levels");
		Assert.Equal(Enumerable.Range(1, 16).Select(i => i.ToString()), Host.objects.Where(o => o.name == "tile(Clone)").Select(o => o.GetComponentInChildren<tk2dTextMesh>().text));
		Assert.Equal(2, Find("tile(Clone)").GetComponent<MLevelButton>().stars.Count(s => s.active));
		float x = Find("tile(Clone)").transform.position.x;
		// The tiles are laid out by screen width, so a wider screen moves them on the next frame.
		Screen.width = 1000;
		Host.Frame();
		Assert.NotEqual(x, Find("tile(Clone)").transform.position.x);
		// Index 2 is the third tile, still locked with two levels open, so nothing happens; index
		// 1 opens the second level, stored as currentLevel 1.
		Host.Click("tile(Clone)", 2);
		Assert.Equal("Levels", Host.scene);
		Host.Click("tile(Clone)", 1);
		Assert.Equal("Game", Host.scene);
		Assert.Equal(1, app.currentLevel);
	}

	[Fact]
	public void DrivingToTheFinishHouseWinsTheLevel()
	{
		Start("Game");
		Host.Run(60);
		// The score total is ten plus one per Segment2/Segment3 clone, e.g. 10/13 with three of
		// them.
		int high = Host.objects.Count(o => o.name == "Segment2(Clone)" || o.name == "Segment3(Clone)");
		Assert.Equal("10/" + (10 + high), Find("Score").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(Localization.getText("win"), game.finish.GetComponent<MFinish>().label.text);
		Assert.True(Count("StarFill") > 0);
		Assert.Equal(Count("StarFill"), app.profile.getStars(0));
		// Winning level 0 unlocks a second level, and time stops on the result.
		Assert.Equal(2, app.profile.levels);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StarsGoByQuartersOfTheBonusesAndReplayingLocksNothing()
	{
		Start("Game");
		app.profile.levels = 5;
		int stars = 0;
		// With t = 8 bonuses these take 1, 5, 7 and 8, expected to give 0, 1, 2 and 3 stars.
		foreach (Func<int, int> taken in new Func<int, int>[] { t => t / 4 - 1, t => t / 2 + 1, t => t * 3 / 4 + 1, t => t })
		{
			Host.Load("Game");
			// A short run lets the level spawn its bonuses before they are counted by tag.
			Host.Run(0.1f);
			game.recountScore(taken(GameObject.FindGameObjectsWithTag("Bonus").Length));
			game.Complete(true, 0);
			Host.Run(4);
			Assert.Equal(stars++, Count("StarFill"));
		}
		// The best result, 3 stars, is kept, and the five unlocked levels are not reduced.
		Assert.Equal(3, app.profile.getStars(0));
		Assert.Equal(5, app.profile.levels);
	}

	[Fact]
	public void RunsAreLostAtZeroHpStandingStillOrOutOfViewAndOnlyTheFirstResultCounts()
	{
		Start("Game");
		game.player.GetComponent<PlayerScript>().dmg(100);
		// At zero hp the loss shows after 1.9 and by 2.1 seconds; the later win neither replaces
		// the lose label nor unlocks a level.
		Host.Run(1.9f);
		Assert.False(game.finish.active);
		Host.Run(0.2f);
		game.Complete(true, 0);
		Assert.Equal(Localization.getText("lose"), game.finish.GetComponent<MFinish>().label.text);
		Assert.Equal(1, app.profile.levels);
		Host.Key(KeyCode.Escape);
		Assert.Equal("Levels", Host.scene);

		Host.Load("Game");
		// A standing player loses after 2.9 and by 3.1 seconds.
		PlayerScript.speed = 0;
		Host.Run(2.9f);
		Assert.False(game.finish.active);
		Host.Run(0.2f);
		Assert.True(game.finish.active);

		Host.Load("Game");
		// Far below the view, the run ends on the very next frame.
		game.player.transform.position = new Vector3(0, -50, 0);
		Host.Frame();
		Assert.True(game.finish.active);
	}

	[Fact]
	public void PlanesExplodeBoxesStayHitsCostTenHpAndBonusesCountOnce()
	{
		Start("Game");
		Host.Run(0.1f);
		PlayerScript player = game.player.GetComponent<PlayerScript>();
		GameObject bonus = Find("Bonus"), plane = Host.objects.First(o => o.name == "Plane" && o.transform.position.y < 0), box = Find("Box");
		// Moves the player and advances one frame so the collision is processed.
		Action<Vector3> drive = pos => { player.transform.position = pos; Host.Frame(); };
		drive(bonus.transform.position);
		Host.Frame();
		Assert.StartsWith("1/", Find("Score").GetComponent<tk2dTextMesh>().text);
		Assert.DoesNotContain(bonus, Host.objects);
		drive(plane.transform.position);
		Assert.DoesNotContain(plane, Host.objects);
		Assert.Equal(1, Count("boom(Clone)"));
		drive(box.transform.position);
		Assert.Equal(90, player.hp);
		// Leaving the box and waiting half a second lets a second hit cost another 10 hp, to 80.
		drive(box.transform.position + new Vector3(3, 0, 0));
		Host.Run(0.5f);
		drive(box.transform.position);
		Assert.Equal(80, player.hp);
		Assert.Contains(box, Host.objects);
		// A bare object tagged Enemy with a collider is enough; touching it deactivates the
		// player.
		GameObject enemy = new GameObject("Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Collider2D>();
		Host.Run(0.6f);
		drive(enemy.transform.position);
		Assert.False(game.player.active);
	}

	[Fact]
	public void JumpAndDuckHoldTheirAnimatorStateFor1_5Seconds()
	{
		Start("Game");
		Animator animator = game.player.GetComponentInChildren<Animator>();
		// Jump holds state 2 for 1.5 s; pressing it again after 1 s does not extend that, so it is
		// 0 at 1.5 s.
		Host.Click("JumpBtn");
		Assert.Equal(2, animator.GetInteger("state"));
		Host.Run(1);
		Host.Click("JumpBtn");
		Host.Run(0.5f);
		Assert.Equal(0, animator.GetInteger("state"));
		Host.Click("DownBtn");
		Assert.Equal(1, animator.GetInteger("state"));
		Host.Run(1.5f);
		Assert.Equal(0, animator.GetInteger("state"));
		Host.Click("JumpBtn");
		Assert.Equal(2, animator.GetInteger("state"));
	}

	[Fact]
	public void PauseStopsTimeUntilBackOrResumeAndReplaysOrLeaves()
	{
		Start("Game");
		GameObject popup = game.pause;
		// Back and Resume are each checked on the same popup.
		foreach (Action resume in new Action[] { () => Host.Key(KeyCode.Escape), () => Host.Click("ResumeBtn") })
		{
			Host.Click("PauseBtn");
			Assert.True(popup.active);
			Assert.Equal(0, Time.timeScale);
			resume();
			Assert.False(popup.active);
			Assert.Equal(1, Time.timeScale);
		}
		Host.Click("PauseBtn");
		Host.Click("ReplayBtn");
		// Replay reloads the scene, so the popup is a new object and time runs again.
		Assert.NotSame(popup, game.pause);
		Assert.Equal(1, Time.timeScale);
		Host.Click("PauseBtn");
		Host.Click("MenuBtn");
		Assert.Equal("Menu", Host.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("MenuBtn", "Menu")]
	[InlineData("ResumeBtn", "Levels")]
	[InlineData("ReplayBtn", "Game")]
	public void FinishPopupButtonsLeaveTheStoppedLevel(string button, string scene)
	{
		Start("Game");
		// A lost result; by 1.1 s the popup is up. Resume here leads to Levels.
		game.Complete(false, 0);
		Host.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		Host.Click(button);
		Assert.Equal(scene, Host.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RatingSavesLocksStarsAndFiveStarsOpenTheStorePage()
	{
		Start("Settings");
		Host.Run(0.2f);
		// Index 2 is the third star: it saves rating 3, fills three stars and disables the star
		// colliders.
		Host.Click("Star", 2);
		Assert.Equal(3, app.profile.rating);
		Assert.Equal(3, Host.objects.Count(o => o.name == "Fill" && o.renderer.enabled));
		Assert.False(Find("Star").GetComponent<Collider2D>().enabled);
		GameObject label = Find("RateLabel");
		float x = label.transform.position.x;
		// The fifth star prints the store link, relabels the text and shifts it right.
		Assert.Contains("OpenURL market://details?id=com.gamesgraphicsmedia.game", Output(() => Host.Click("Star", 4)));
		Assert.Equal("Your Rating:", label.GetComponent<MLabel>().text);
		Assert.True(label.transform.position.x > x);
	}

	[Fact]
	public void SpaceCapturesAScreenshot()
	{
		Start("Game");
		// The screenshot path sits under the data folder set in Start.
		Assert.Contains("CaptureScreenshot " + Application.persistentDataPath + "/screen", Output(() => Host.Key(KeyCode.Space)));
	}
}
