/*
 * Drives the game through Program.Line and checks the printed log and the objects left behind. The
 * constructor resets the statics the engine shares between tests (objects, coroutines, saved ints,
 * the quit flag and AppManager.firstawaked). It then sends Console output to a StringWriter and
 * loads scene 0, so each test starts on a fresh scene. Run sets the language before feeding lines,
 * and its log covers everything printed since construction.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	StringWriter output = new StringWriter ();

	public GameTests () {
		GameObject.all.Clear ();
		Engine.routines.Clear ();
		PlayerPrefs.keys.Clear ();
		AppManager.firstawaked = true;
		Engine.quit = false;
		// Redirected before LoadLevel, so output from Awake and OnEnable during scene building
		// lands in the log.
		System.Console.SetOut (output);
		Engine.load = Program.Scene;
		Application.LoadLevel (0);
	}

	string Run (SystemLanguage language, params string[] lines) {
		Application.systemLanguage = language;
		foreach (var line in lines) {
			Program.Line (line);
		}
		return output.ToString ();
	}

	static T Find<T> (string name) {
		// Last takes the newest object of that name and throws if there is none.
		return GameObject.all.Last (g => g.name == name).GetComponent<T> ();
	}

	[Fact]
	public void RunnerSpeedsUpScoresMetresAndSteps () {
		// Step is neither a number nor a KeyCode, so it goes out as a message to every active
		// object.
		string log = Run (SystemLanguage.English, "50", "Step");
		Assert.True (Find<Rigidbody> ("Runner").velocity.x >= 5);
		Assert.Contains ("\n3M\nplay step", log);
		Assert.DoesNotContain ("gamefeat", log);
	}

	[Fact]
	public void JumpDoubleJumpAndLandingOnTheNextFloor () {
		Run (SystemLanguage.English, "40", "click", "5", "click", "5", "click", "60");
		var runner = Find<Transform> ("Runner").position;
		// Three parts means exactly two jump sounds for the three clicks.
		Assert.Equal (3, output.ToString ().Split ("play jump").Length);
		Assert.Contains ("play land", output.ToString ());
		// 0.1 is the top of a floor at y 0 scaled 0.2 high, where the landing check clamps the
		// position.
		Assert.True (runner.x > 6 && runner.y == 0.1f);
		Assert.True (Find<Animator> ("Runner").GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Run"));
	}

	[Fact]
	public void FallOpensResultAndRetryKeepsTheBestThatRankingPosts () {
		Run (SystemLanguage.English, "40", "click", "156");
		var panel = Find<Result> ("Result");
		// Still hidden here; the next 50 frames add 1 second at 0.02 s per frame.
		Assert.False (panel.gameObject.activeSelf);
		Program.Line ("50");
		Assert.Equal ("SCORE\n\n18 BEST\n\n18", panel.scoreText.text + " " + panel.bestText.text);
		var kept = GameObject.Find ("ScoreBoard");
		Run (SystemLanguage.English, "Play", "250", "Ranking");
		panel = Find<Result> ("Result");
		Assert.Equal ("SCORE\n\n8 BEST\n\n18", panel.scoreText.text + " " + panel.bestText.text);
		Assert.Single (GameObject.all, g => g.name == "AppManager");
		Assert.Contains (kept, GameObject.all);
		Assert.Contains ("sendScore([VELLARIO.Running], [18])", output.ToString ());
		Assert.Contains ("currentActivity, VELLARIO.Running)", output.ToString ());
	}

	[Fact]
	public void FloorsLeftBehindAreRecycledAheadOfTheLeadFloor () {
		Run (SystemLanguage.English, "40", "click", "90", "click", "80");
		var floors = GameObject.all.Where (g => g.name == "Floor").Select (g => g.transform).ToList ();
		// The first floor must sit 1 to 3 units past the right edge of the LeadFloor, which is x
		// 30 plus half of 8. For a width of 5, x 38.5 leaves a gap of 2.
		Assert.InRange (floors[0].position.x - 30 - (8 + floors[0].localScale.x) / 2, 1, 3);
		Assert.InRange (floors[1].position.x - floors[0].position.x - (floors[0].localScale.x + floors[1].localScale.x) / 2, 1, 3);
		Assert.InRange (floors[1].position.y, -1, 1);
	}

	[Theory]
	[InlineData (SystemLanguage.English, "AdMob show", "Chartboost showMoreApps", "AdMob hide")]
	[InlineData (SystemLanguage.Japanese, "NendAdIcon Show", "GameFeatAppController.show(", "NendAdIcon Hide")]
	public void ResultAdsAndMoreGamesFollowTheLanguage (SystemLanguage language, string shown, string moreGames, string hidden) {
		string log = Run (language, "200", "MoreGames", "Play");
		Assert.True (log.IndexOf (shown) > 0 && log.IndexOf (shown) < log.IndexOf (moreGames));
		Assert.True (log.IndexOf (moreGames) < log.IndexOf (hidden));
	}

	[Fact]
	public void BackKeyOpensTheExitPopupThatQuits () {
		string log = Run (SystemLanguage.Japanese, "Escape", "didFinishGameFeatPopup");
		Assert.Contains ("loadExitPopupAd(com.unity3d.player.UnityPlayer.currentActivity, GameFeat)", log);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void CaptureKeysSaveScreenshotsAndDeleteTheStage () {
		PlayerPrefs.SetInt ("ClearStage", 1);
		string log = Run (SystemLanguage.English, "S", "L", "D");
		Assert.Contains ("captureS.png x1", log);
		Assert.Contains ("captureL.png x2", log);
		Assert.Empty (PlayerPrefs.keys);
	}

	[Fact]
	public void PauseStopsTheAdsAndResumeReactivatesGameFeat () {
		string log = Run (SystemLanguage.Japanese, "", "pause", "resume");
		Assert.Matches ("activateGF(.|\n)*NendAdBanner Pause\nNendAdIcon Pause\n.*activateGF", log);
	}
}
