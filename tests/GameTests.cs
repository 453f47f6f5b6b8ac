/*
 * Plays the game through a host that takes text commands (press, move, release, key, wait) and
 * steps frames. It then checks scene objects, textures, the loaded level and console lines printed
 * by platform calls. Each test starts with Host.Begin, giving a seed, a screen size and optionally
 * a platform, before any command or frame. The constructor clears stored prefs and takes over the
 * console, so Count sees only this test's output. Step and Until advance the game themselves, so
 * calling them changes the state being checked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each part of the game, played through the example's scenes and commands, then the rules
// they rest on. Screen points are the README's.
public class GameTests {
	private StringWriter printed = new StringWriter();

	public GameTests () {
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(printed);
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) Host.Do(command);
	}

	// Title, Play, then a drag from BgStage into the start cube: the long one has power 380 over
	// 4 frames (a tween of 16.5 s), the short one power 24 over 1 frame (1.16 s).
	static void Launch (int seed, bool longDrag) {
		Host.Begin(seed, 1136, 640);
		Do("press 568 220", "release");
		if (longDrag) {
			// Power is the x distance from press to last move: 748 − 368 = 380 here, and 732 − 708
			// = 24 for the short drag.
			Do("press 368 155", "move 468 155", "move 568 155", "move 668 155", "move 748 155", "release");
		} else {
			Do("press 708 155", "move 732 155", "release");
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	static string Texture (string name) {
		// Throws if no object has that name, since Find then returns null.
		return Find(name).renderer.material.mainTexture.name;
	}

	// The digits at height y, left to right.
	static string Digits (float y) {
		// Substring(30) drops the material folder prefix. The height is compared exactly, so y
		// must match the row's value to the last bit.
		return string.Concat(GameObject.FindGameObjectsWithTag("dynamicNumber").Where(d => d.transform.position.y == y)
			.OrderBy(d => d.transform.position.x).Select(d => d.renderer.material.name.Substring(30)));
	}

	// How far the stage scrolls in one frame: the speed.
	static float Step () {
		// Zero means the stage has stopped. Each call advances one frame, so a run of calls also
		// moves the game forward.
		float x = Find("MoveObject").transform.position.x;
		Engine.Frame();
		return Find("MoveObject").transform.position.x - x;
	}

	// Frames until done, 10 s at most.
	static void Until (Func<bool> done) {
		// 300 frames at 30 per second is the 10 s cap. The condition is checked before each frame,
		// and running out of frames does not fail the test; the asserts that follow do.
		for (int frame = 0; frame < 300 && !done(); frame++) Engine.Frame();
	}

	int Count (string text) {
		// Matching is by substring per line, so a line with the text twice counts once, and "show"
		// matches any line containing it.
		return printed.ToString().Split('\n').Count(line => line.Contains(text));
	}

	[Fact]
	public void TitleShowsTheBestScoreAndTheAds () {
		// The best score is set before Begin, so the title reads it when it loads.
		PlayerPrefs.SetInt("BestScore", 352);
		Host.Begin(7, 1136, 640);
		// The title's best-score digits sit at height −8.5.
		Assert.Equal("352", Digits(-8.5f));
		Assert.Equal(1, Count("IconController.createAdIcon(com.unity3d.player.UnityPlayer.currentActivity, 0, 0, 1234567899, 5,"));
		Assert.Equal(1, Count("IconController.enableAdIcon(com.unity3d.player.UnityPlayer.currentActivity, 1234567899, True)"));
		Assert.Equal(1, Count("ad AdBannerObserver.Initialize(media, 1, 30)"));
	}

	[Fact]
	public void PlayAndDescriptionButtonsLoadTheirScenes () {
		Host.Begin(7, 1136, 640);
		// The button swaps to its pressed texture on press; the scene changes only on release.
		Do("press 568 220");
		Assert.Equal("play_on", Texture("PlayButton"));
		Do("release");
		Assert.Equal("Play", Application.loadedLevelName);
		Host.Begin(7, 1136, 640);
		Do("press 568 140", "release");
		Assert.Equal("Description", Application.loadedLevelName);
	}

	[Fact]
	public void OsusumeOpensTheAppWall () {
		Host.Begin(7, 1136, 640);
		Do("press 268 70", "release");
		Assert.Equal(1, Count("android jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(com.unity3d.player.UnityPlayer.currentActivity)"));
		Assert.Equal("osusume_off", Texture("OsusumeButton"));
	}

	[Fact]
	public void RankingOpensTheScoreBoard () {
		Host.Begin(7, 1136, 640);
		Do("press 868 70", "release");
		Assert.Equal(1, Count("android com.gogame.gamefeatscoreboardplugin.ScoreBoardAppPlugin.showScoreBoard(com.unity3d.player.UnityPlayer.currentActivity, com.example.app)"));
		Assert.Equal("ranking_off", Texture("RankingButton"));
	}

	[Fact]
	public void DescriptionTakesThe4sPlaneOnlyAtThreeToTwoAndGoesBack () {
		// 960×640 is exactly 3:2, while 1136×640 is not.
		Host.Begin(7, 960, 640);
		Do("press 480 140", "release", "wait 0.1");
		Assert.NotNull(Find("BgPlane4s"));
		Assert.Null(Find("BgPlane"));
		Assert.Equal(1, Count("enableAdIcon(com.unity3d.player.UnityPlayer.currentActivity, 1234567899, False)"));
		Do("press 480 70", "release");
		Assert.Equal("Title", Application.loadedLevelName);
		// The 3:2 phone that is not Android has no icon ad, and still gets the 4s plane.
		Host.Begin(7, 960, 640, RuntimePlatform.IPhonePlayer);
		Do("press 480 140", "release", "wait 0.1");
		Assert.NotNull(Find("BgPlane4s"));
		Host.Begin(7, 1136, 640);
		Do("press 568 140", "release", "wait 0.1");
		Assert.NotNull(Find("BgPlane"));
		Assert.Null(Find("BgPlane4s"));
	}

	[Fact]
	public void BackKeyQuits () {
		Host.Begin(7, 1136, 640);
		Do("key Escape");
		Assert.True(Engine.quit);
		Assert.Equal(1, Count("quit"));
	}

	[Fact]
	public void PlayOpensWithLevelOneLaidOut () {
		Score.score = 9;
		Host.Begin(7, 1136, 640);
		Do("press 568 220", "release", "wait 0.1");
		Assert.Equal(1, GameLevel.gameLevel);
		Assert.Equal(1, Count("sound nomalBgm"));
		GameObject[] targets = GameObject.FindGameObjectsWithTag("target");
		Assert.Equal(100, targets.Length);
		Assert.Equal(462f, targets.Min(t => t.transform.position.x));
		Assert.All(targets, t => Assert.StartsWith("Textures/CharaA/chara", t.renderer.material.mainTexture.name));
		GameObject[] stages = Engine.Live().Where(g => g.name == "Stage").ToArray();
		// The stage tiles are 1545 apart: 3062 − 1517 = 1545 = 4607 − 3062.
		Assert.Equal(new[] { 1517f, 3062f, 4607f }, stages.Select(s => s.transform.position.x));
		Assert.All(stages, s => Assert.Equal("Textures/Stage/bg_stage1", s.renderer.material.mainTexture.name));
		Assert.Equal(0, Score.score);
		Assert.Equal("0", Digits(19.5f));
		Assert.Equal(3, Count("enableAdIcon(com.unity3d.player.UnityPlayer.currentActivity, 1234567899, False)"));
	}

	[Fact]
	public void DragIntoTheStartCubeLaunchesWithTheDragsForce () {
		Host.Begin(7, 1136, 640);
		Do("press 568 220", "release", "press 708 155");
		Assert.Equal("Textures/player2", Texture("Chara"));
		Assert.Equal(1, Count("sound charge"));
		// The guidance shows only after the press has been held a while; 0.7 s is enough.
		Do("wait 0.7");
		Assert.True(Find("PlayGuidance").renderer.enabled);
		Do("move 732 155");
		Assert.Equal(1, Count("sound shot"));
		Assert.Equal(200f, Find("Hitter").transform.position.x);
		Assert.True(Find("Hitter").renderer.enabled);
		// Power 24 over one frame: a force of 24 * (1 - 1/30) / 20 = 1.16 s of scrolling.
		Do("wait 1.1");
		Assert.True(Step() > 0);
		Do("wait 0.1");
		Assert.Equal(0f, Step());
	}

	[Fact]
	public void EachHitScoresWithItsEffectThenTargetsAndTilesGoAhead () {
		Launch(7, true);
		// This loop stops on the first frame with a hit, so the effect below is caught while still
		// alive.
		Until(() => Score.score > 0);
		GameObject target = GameObject.FindWithTag("hitTarget");
		Assert.Equal("1", Digits(19.5f));
		Assert.EndsWith("_b", target.renderer.material.mainTexture.name);
		Assert.Equal(1, Count("sound hit"));
		GameObject effect = target.transform.FindChild("HitDamage").gameObject;
		Assert.True(effect.live);
		Assert.Equal("damage_effect1", effect.renderer.material.mainTexture.name);
		Assert.Equal(Find("Hitter").transform.position, effect.transform.position);
		Do("wait 0.1");
		// The effect lasts under 0.1 s.
		Assert.False(effect.live);
		Do("wait 2");
		Assert.Equal("target", target.tag);
		Assert.EndsWith("_a", target.renderer.material.mainTexture.name);
		Assert.True(target.transform.position.x > 12342);
		// 6152 = 4607 + 1545: the first tile has moved one spacing past the last.
		Assert.Contains(Engine.Live(), g => g.name == "Stage" && g.transform.position.x == 6152);
	}

	[Fact]
	public void RapidTapStopsTheScrollAndEachTapAddsSpeed () {
		Launch(7, true);
		// After 4.1 s the long launch has reached the rapid-tap stop, where the scroll holds at
		// zero.
		Do("wait 4.1");
		Assert.Equal(0f, Step());
		Assert.Equal(1, Count("sound cutin"));
		Assert.NotNull(Find("CutinChara"));
		Do("wait 1.5");
		Assert.Null(Find("CutinChara"));
		Assert.Equal("Textures/player4", Texture("Hitter"));
		float before = Step();
		Do("press 968 120", "release");
		// A tap on the rapid-tap button raises the per-frame step by 1.5, compared to three
		// decimals.
		Assert.Equal(before + 1.5f, Step(), 3);
		Until(() => Find("HitDamage") != null);
		Assert.Equal("damage_effect2", Texture("HitDamage"));
		Do("wait 5");
		Assert.Null(Find("RendaBtn"));
		Assert.Equal("Textures/player3", Texture("Hitter"));
		Do("wait 3.5");
		Assert.True(Step() > 0);
		// Still one cutin after the scroll resumes: level one has a single stop.
		Assert.Equal(1, Count("sound cutin"));
	}

	[Fact]
	public void RunEndsWhenTheSpeedReachesZero () {
		Launch(7, false);
		Do("wait 1.5");
		Assert.Equal(0f, Find("Hitter").renderer.material.color.a);
		Assert.Equal("Play", Application.loadedLevelName);
		Do("wait 1.3");
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void RunEndsWhenAnUnhitTargetReachesTheEndLine () {
		Launch(7, true);
		// Moving any unhit target onto the end line is enough to end the run.
		GameObject.FindWithTag("target").transform.position = Find("EndLine").transform.position;
		Do("wait 1.6");
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void ResultShowsSavesAndSendsTheScore () {
		Launch(7, false);
		Do("wait 3");
		int score = Score.score;
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), Digits(64.5f));
		// The score appears twice on the result screen, at heights 64.5 and −21.88.
		Assert.Equal(score.ToString(), Digits(-21.88f));
		Assert.Equal(score, PlayerPrefs.GetInt("BestScore", 0));
		Assert.Equal("Textures/Rank/11", Texture("RankPlane"));
		Assert.Equal(1, Count("ScoreBoardAppPlugin.sendScore(com.unity3d.player.UnityPlayer.currentActivity, YOUR_APP_ID, " + score + ")"));
		Assert.Equal(1, Count("ScoreBoardAppPlugin.sendHistoryScore(com.unity3d.player.UnityPlayer.currentActivity, YOUR_APP_ID, " + score + ")"));
		// Four disabling calls in total since the constructor, one more than the three seen once
		// Play had loaded.
		Assert.Equal(4, Count("enableAdIcon(com.unity3d.player.UnityPlayer.currentActivity, 1234567899, False)"));
	}

	[Fact]
	public void ResultButtonsLoadPlayAndTitle () {
		Launch(7, false);
		// A press that moves onto the other button loads nothing.
		Do("wait 3", "press 368 70", "move 768 70", "release");
		Assert.Equal("Result", Application.loadedLevelName);
		Do("press 768 70");
		Assert.Equal("retry_on", Texture("RetryButton"));
		Do("release");
		Assert.Equal("Play", Application.loadedLevelName);
		// Retry goes straight to Play without the title, and a short launch reaches Result again;
		// 368 70 is the result screen's title button.
		Do("press 708 155", "move 732 155", "release", "wait 3", "press 368 70", "release");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void ViewportCameraFollowsItsCornerMarkers () {
		Host.Begin(7, 1136, 640);
		Camera camera = Find("ViewportCamera").camera;
		// In pixels the rect is x 368, width 400 and height 200 (0.3125 × 640), with its bottom at
		// screen centre and orthographicSize equal to the height fraction.
		Assert.Equal(new Rect(368f / 1136, 0.5f, 400f / 1136, 0.3125f), camera.rect);
		Assert.Equal(0.3125f, camera.orthographicSize);
		Find("TopLeft").transform.position = new Vector3(-368, 220, 0);
		Engine.Frame();
		// With TopLeft at (−368, 220), the left edge becomes −368 + 568 = 200, and the right edge
		// stays at 768, so the width is 568 = 0.5 × 1136. The height becomes 220 = 0.34375 × 640.
		Assert.Equal(new Rect(200f / 1136, 0.5f, 0.5f, 0.34375f), camera.rect);
		Assert.Equal(0.34375f, camera.orthographicSize);
	}

	[Fact]
	public void ResultRanksAtTheScoreBoundsAndKeepsOnlyABetterBest () {
		Host.Begin(7, 1136, 640);
		// Pairs either side of each boundary: 50 and below give rank 11, 51 gives 10, and above
		// 400 gives rank 1.
		foreach (var (score, rank) in new[] { (50, "11"), (51, "10"), (300, "5"), (400, "2"), (401, "1") }) {
			Score.score = score;
			Engine.Load("Result");
			Engine.Frame();
			Assert.Equal("Textures/Rank/" + rank, Texture("RankPlane"));
		}
		// Reloading with 401 and then with 50 shows a lower score leaves the stored best at 401.
		Engine.Load("Result");
		Engine.Frame();
		Score.score = 50;
		Engine.Load("Result");
		Engine.Frame();
		Assert.Equal(401, PlayerPrefs.GetInt("BestScore", 0));
		Assert.Equal("401", Digits(-21.88f));
	}

	[Fact]
	public void LevelTwoHasItsMusicStageFacesAndASecondStop () {
		Launch(1, true);
		Assert.Equal(2, GameLevel.gameLevel);
		Assert.Equal(1, Count("sound specialBgm"));
		Assert.Equal("Textures/Stage/bg_stage2", Texture("Stage"));
		Assert.StartsWith("Textures/CharaB/", GameObject.FindWithTag("target").renderer.material.mainTexture.name);
		// Level two stops twice: the first cutin comes within 10.7 s and the second 3.2 s later.
		Do("wait 10.7");
		Assert.Equal(1, Count("sound cutin"));
		Do("wait 3.2");
		Assert.Equal(2, Count("sound cutin"));
	}

	[Fact]
	public void ChargeResetsWhenTheDragStopsBottomsOutPastASecondAndLaunchesOnce () {
		// Stopped, the drag keeps only the last 24 of its power: a 1.16 s run.
		Host.Begin(7, 1136, 640);
		// The second move to 708 does not move, which drops the earlier charge, so only 732 − 708
		// = 24 launches.
		Do("press 568 220", "release", "press 368 155", "move 708 155", "move 708 155", "move 732 155", "release", "wait 2.8");
		Assert.Equal("Result", Application.loadedLevelName);
		// 36 moves, over a second: the smallest force ends the run at once.
		Host.Begin(7, 1136, 640);
		Do("press 568 220", "release", "press 368 155");
		// (728 − 378) / 10 + 1 = 36 moves, more than the 30 frames in a second.
		for (int x = 378; x <= 728; x += 10) Do("move " + x + " 155");
		Do("wait 1.6");
		Assert.Equal("Result", Application.loadedLevelName);
		// The cube is gone and the hitter no longer follows a drag.
		printed.GetStringBuilder().Clear();
		Launch(7, true);
		// A second drag after launch finds no start cube and leaves the hitter at x 200.
		Do("press 368 155", "move 468 155");
		Assert.Null(Find("StartCube"));
		Assert.Equal(200f, Find("Hitter").transform.localPosition.x);
		Assert.Equal(1, Count("sound shot"));
	}

	[Fact]
	public void TweenSpeedsFrom35To40GetTenMoreAndHiddenRendaTapsDoNothing () {
		Launch(7, true);
		// 60 steps cover two seconds of the long run.
		float[] steps = Enumerable.Range(0, 60).Select(i => Step()).ToArray();
		Assert.Contains(steps, step => step > 45);
		Assert.DoesNotContain(steps, step => step >= 35 && step <= 40);
		float before = Step();
		Do("press 968 120", "release");
		// With the rapid-tap button hidden, a tap adds no speed; the step stays within one unit
		// below the previous one.
		Assert.InRange(Step(), before - 1, before);
	}

	[Fact]
	public void TitleButtonsReleasedOffThemOrPressedElsewhereLoadNothing () {
		Host.Begin(7, 1136, 640);
		foreach (string button in new[] { "568 220", "568 140", "268 70", "868 70" }) {
			// Each button is tried twice: pressed and then dragged off, and pressed elsewhere and
			// then dragged onto.
			Do("press " + button, "move 50 600", "release");
			Do("press 50 600", "move " + button, "release");
		}
		Assert.Equal("Title", Application.loadedLevelName);
		// The app wall and the score board both print a line containing "show", so zero proves
		// neither opened.
		Assert.Equal(0, Count("show"));
	}

	[Fact]
	public void ASecondAdStirMakesNoSecondAd () {
		Host.Begin(7, 1136, 640);
		// The second AdStir gets the first one's prefab, so it too has an ad prefab to create
		// from.
		new GameObject("AdStir").AddComponent<AdStir>().AdPrefab = Find("AdStir").GetComponent<AdStir>().AdPrefab;
		Engine.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("Ad"));
		Assert.Equal(1, Count("ad AdBannerObserver.Initialize"));
	}
}
