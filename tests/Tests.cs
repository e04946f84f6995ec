/*
 * Drives the game's real scene builders through the Player loop under xUnit and checks the active
 * build index after frames or sent messages. The console is redirected into a StringWriter, so the
 * tests can look for what the stubs and scripts print. Player, Input, Cursor and PlayerPrefs keep
 * their state in statics across tests, so every test loads a scene before its first frame, and
 * some set the static values they depend on first. Frame keys are plain words: "space" is what
 * GetKeyDown(KeyCode.Space) looks for, and any other word counts only for anyKey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Tests
{
    /// <summary>
    /// Collects everything printed by the test so far. The constructor points Console at it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public Tests()
    {
        Console.SetOut(output);
        Player.Build = Game.Scenes;
    }

    /// <summary>
    /// Scene loads wait until the end of a frame, so after a Send this still reports the old scene
    /// until a frame has run.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Player.Frame();
    }

    // Triggers ChapaA of a level: the koi and the other chapa hide and the scene changes 4 s later,
    // or it changes at once.
    static void Trigger(int level)
    {
        Player.Load(level);
        var koi = GameObject.Find("Koi");
        var otra = GameObject.Find("ChapaB");
        Player.Send("ChapaA", "OnTriggerEnter", "Koi");
        if (!koi.activeSelf)
        {
            Assert.False(otra.activeSelf);
            // With 0.5 s frames, seven frames reach 3.5 s, so the four-second change must not have
            // happened yet. The Frame below reaches 4 s. It also runs a load already pending from
            // an immediate change.
            Frames(7);
            Assert.Equal(level, Scene);
        }
        Player.Frame();
    }

    [Fact]
    public void AnyKeyWalksTheScreens()
    {
        Player.Load(0);
        Player.Frame();
        Assert.Equal(0, Scene);
        // Keys stay held from frame to frame, and anyKey reads held keys, so holding "a" on
        // consecutive frames moves one screen each frame: Intro to MainMenu (7), HowTo (8), then
        // Level1.
        foreach (var next in new[] { 7, 8, 1 })
        {
            Player.Frame("a");
            Assert.Equal(next, Scene);
        }
        Player.Load(10);
        Player.Frame("a");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void GameOverRetriesOnSpaceOnly()
    {
        Player.Load(9);
        // "a" is only anyKey, so the game-over screen stays. "space" is newly pressed on the next
        // frame, so GetKeyDown sees it.
        Player.Frame("a");
        Assert.Equal(9, Scene);
        Player.Frame("space");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void GameManagerHidesTheCursorQuitsAndChangesScene()
    {
        // Set to shown first, because the cursor state survives from earlier tests.
        Cursor.visible = true;
        Player.Load(9);
        Player.Frame();
        Assert.False(Cursor.visible);
        Player.Frame("escape");
        Assert.Contains("quit", output.ToString());
        // The scene is given by name and resolved to index 10 through the build list.
        Player.Send("GameManager", "ChangeScene", "WinrarScene");
        Player.Frame();
        Assert.Equal(10, Scene);
    }

    [Fact]
    public void ChapaTriggerEndsInTheNextOrPreviousScene()
    {
        for (int level = 1; level <= 6; level++)
        {
            var seen = new HashSet<int>();
            // The outcome is random, so a level is triggered up to 100 times until two different
            // scenes have followed it. For example, level 3 must lead to both 2 and 4. Level 1
            // falls to GameOverScene (9) instead of Intro, and level 6 leads on to WinrarScene
            // (10).
            for (int i = 0; i < 100 && seen.Count < 2; i++)
            {
                Trigger(level);
                seen.Add(Scene);
            }
            Assert.True(seen.SetEquals(new[] { level == 1 ? 9 : level - 1, level == 6 ? 10 : level + 1 }), level + ": " + string.Join(" ", seen));
        }
    }

    [Fact]
    public void HighScoreShowsTheHighestLevelCleared()
    {
        // PlayerPrefs is static, so it is reset to 0 before the game-over screen is expected to
        // complain about it.
        PlayerPrefs.SetInt("HighScore", 0);
        Player.Load(9);
        Player.Frame();
        Assert.Contains("Incorrect HighScore", output.ToString());
        // Clears level 2 by retrying until Level3 loads, then clears level 1. The stored score
        // must stay 2, which shows the highest level is kept rather than the last one.
        foreach (var level in new[] { 2, 1 })
            for (int i = 0; i < 100 && Scene != level + 1; i++)
                Trigger(level);
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Player.Load(9);
        Player.Frame();
        // Find returns only active objects, so the markers listed are exactly those the game-over
        // screen showed.
        Assert.Equal(new[] { "K1", "K2" }, Enumerable.Range(1, 6).Select(i => "K" + i).Where(k => GameObject.Find(k) != null));
    }

    [Fact]
    public void DeathPortalTellsOneOfItsEndings()
    {
        Player.Load(3);
        Player.Send("Portal", "OnTriggerEnter", "Koi");
        var log = output.ToString();
        Assert.Contains("Has atravesado el portal", log);
        // The exclusive or demands exactly one of the two endings.
        Assert.True(log.Contains("Pero has muerto") ^ log.Contains("Y has renacido"));
    }

    [Fact]
    public void BlinksGoOffAndOnOneBlinkTimeApart()
    {
        Player.Load(0);
        var logo = GameObject.Find("Logo");
        var koi = GameObject.Find("Koi").GetComponent<SpriteRenderer>();
        // BlinkTime 1 is two 0.5 s frames. The states after frames 1, 2 and 4 alternate: first
        // logo shown and koi off, then swapped, then back.
        Frames(1);
        Assert.True(logo.activeSelf && !koi.enabled);
        Frames(1);
        Assert.True(!logo.activeSelf && koi.enabled);
        Frames(2);
        Assert.True(logo.activeSelf && !koi.enabled);
        Player.Load(7);
        var prompt = GameObject.Find("Prompt").GetComponent<Text>();
        var shown = prompt.text;
        // The menu prompt empties after one blink time and shows its first text again after the
        // next.
        Frames(2);
        Assert.Equal("", prompt.text);
        Frames(2);
        Assert.Equal(shown, prompt.text);
        Player.Load(10);
        var labels = new[] { "Label", "LabelWhite" }.Select(l => GameObject.Find(l).GetComponent<Text>()).ToArray();
        var own = labels[0].text;
        // Both finale labels switch to "De Nuevo", then both return to the label's own text.
        Frames(2);
        Assert.All(labels, l => Assert.Equal("De Nuevo", l.text));
        Frames(2);
        Assert.All(labels, l => Assert.Equal(own, l.text));
    }

    [Fact]
    public void RotatingObjectTurnsFifteenDegreesASecond()
    {
        Player.Load(4);
        Frames(2);
        // Two 0.5 s frames give 15 degrees, or 15 a second. ChapaA prints first because it was
        // created first.
        Assert.EndsWith("ChapaA z 15\nChapaB z 15\n", output.ToString());
    }
}
