/*
 * Gameplay tests that all start as a guest. Play clicks a mode button, waits a tenth of a second
 * for the scene, and then uses Scenes.Set to zero probabilityJoker so that only direction boxes
 * spawn. The tests cover scoring and fails in Classic, the end-of-time rewards saved locally and
 * on the server, Infinity lives against the Tutorial, and the double-tap joker. They also cover
 * ranking order and row markers, the combo sound and feedback, and the music for each scene.
 */
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    // sem coringas, a não ser que o teste os peça
    static void Play(string mode)
    {
        // The 0.1-second wait lets the mode scene start before GameSystem.gameSys is touched.
        Run("click GuestButton", "click " + mode + "Button", "wait 0.1");
        Scenes.Set(GameSystem.gameSys, "probabilityJoker", 0f);
    }
    static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void ClassicScoresOnlyASlideTheRightWay()
    {
        Play("Classic");
        var box = Front;
        Hit();
        // One right slide gives 42 points. A wrong one adds nothing and raises failCounter by one.
        Assert.Equal(42, GameSystem.gameSys.GetPoint());
        Assert.NotEqual(box, Front);
        Miss();
        Assert.Equal(42, GameSystem.gameSys.GetPoint());
        Assert.Equal(1, GameSystem.gameSys.failCounter);
        box = Front;
        // A 40-unit drag, shorter than Slide's 100, neither removes the box nor counts as a fail.
        Run("drag 0 0 0 40");
        Assert.Equal(box, Front);
        Assert.Equal(1, GameSystem.gameSys.failCounter);
    }

    [Fact]
    public void ClassicEndsWhenTheTimeRunsOut()
    {
        Play("Classic");
        Hit();
        // At 59 seconds the Resume object is still absent. By 60.5 seconds the game has ended with
        // 71 coins and a best score of 42. Another second adds nothing, so the reward is given
        // once.
        Run("wait 59");
        Assert.Null(GameObject.Find("Resume"));
        Run("wait 1.5");
        Assert.Equal(71, PlayerManager.instance.playerCoins);
        Assert.Equal(42, PlayerManager.instance.bestScoreClassic);
        Run("wait 1");
        Assert.Equal(71, PlayerManager.instance.playerCoins);
        Assert.Equal("042", Text("BestScore"));
        // The server keeps player data as strings and the Classic statistic as a number.
        Assert.Equal("71", PlayFabServer.Player.Data["PlayerCoins"]);
        Assert.Equal("42", PlayFabServer.Player.Data["BestScoreClassic"]);
        Assert.Equal(42, PlayFabServer.Player.Statistics["Classic"]);
    }

    [Fact]
    public void InfinityEndsAtTheThirdFailAndTutorialNever()
    {
        Play("Infinity");
        Hit();
        // Each miss removes one heart (2, 1, 0), and the game is over only after the third.
        for (int lives = 2; lives >= 0; lives--)
        {
            Assert.False(GameSystem.gameSys.isOver);
            Miss();
            Assert.Equal(lives, Engine.Objects.Count(g => g.name == "Heart(Clone)"));
        }
        Assert.True(GameSystem.gameSys.isOver);
        Assert.Equal(42, PlayerManager.instance.bestScoreInfinity);
        // In the Tutorial, three misses still don't end the game.
        Run("click HomeButton", "click TutorialButton", "wait 0.1");
        Miss();
        Miss();
        Miss();
        Assert.False(GameSystem.gameSys.isOver);
    }

    [Fact]
    public void JokerGoesWithADoubleTapOnly()
    {
        Play("Classic");
        // With the probability at 1 during the first hit, the box spawned then is a joker. After
        // three more hits it reaches the front.
        Scenes.Set(GameSystem.gameSys, "probabilityJoker", 1f);
        Hit();
        Scenes.Set(GameSystem.gameSys, "probabilityJoker", 0f);
        Hit();
        Hit();
        Hit();
        var joker = Front;
        Assert.Equal(Status.Type.JokerDoubleTip, joker.GetStatus());
        // A single tap followed by a one-second wait leaves the joker. Two taps in a row remove
        // it.
        Run("tap 0 0", "wait 1");
        Assert.Equal(joker, Front);
        Run("tap 0 0", "tap 0 0");
        Assert.NotEqual(Status.Type.JokerDoubleTip, Front.GetStatus());
    }

    [Fact]
    public void RankingListsTheHighestFirst()
    {
        // The added account scores 500. The player waits out a Classic game without sliding and
        // scores 0, so the added account's row comes first.
        PlayFabServer.Accounts.Add(new PlayFabAccount { DisplayName = "Bia", Statistics = { ["Classic"] = 500 } });
        Play("Classic");
        Run("wait 61", "click RankingButton");
        var rows = GameObject.Find("Ranking").transform;
        Assert.Equal("Bia 500", Text(rows.GetChild(0)));
        Assert.Equal(PlayFabServer.Player.PlayFabId + " 0", Text(rows.GetChild(1)));
        // The first row's child 2 image is yellow, and child 2 is active in the first three rows
        // but not in the fourth.
        Assert.Equal(Color.yellow, rows.GetChild(0).GetChild(2).GetComponent<Image>().color);
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => rows.GetChild(i).GetChild(2).gameObject.activeSelf));
    }

    /// <summary>
    /// In each row, child 1 holds the name and child 3 the score.
    /// </summary>
    static string Text(Transform row) => row.GetChild(1).GetComponent<TMPro.TMP_Text>().text + " " + row.GetChild(3).GetComponent<TMPro.TMP_Text>().text;

    [Fact]
    public void ComboFeedbackAndPointSound()
    {
        Play("Classic");
        // The point sound's number follows the combo: point1, point2, point3. A miss shows
        // comboBroken, the Feedback object is gone after two seconds, and the next hit starts over
        // at point1.
        Assert.Contains("point1", Hit());
        Assert.Contains("point2", Hit());
        Assert.Contains("point3", Hit());
        Assert.Equal("combo3", Sprite("FeedbackImage"));
        Miss();
        Assert.Equal("comboBroken", Sprite("FeedbackImage"));
        Run("wait 2");
        Assert.Null(GameObject.Find("Feedback"));
        Assert.Contains("point1", Hit());
    }

    [Fact]
    public void ThemeFollowsTheScene()
    {
        Run("click GuestButton");
        // Each scene switch logs its own theme: phase for a mode, theme for Home, tutorial for the
        // Tutorial.
        Assert.Contains("[audio] phaseBS", Run("click ClassicButton"));
        Assert.Contains("[audio] themeBS", Run("wait 61", "click HomeButton"));
        Assert.Contains("[audio] tutorialBS", Run("click TutorialButton"));
    }
}
