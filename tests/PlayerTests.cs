/*
 * Plays each scenario through the built Player as a child process, feeding commands separated by
 * ';' on stdin and checking the printed screens; two more checks drive the host in-process. PlayIn
 * turns each ';' into a newline and splits stdout on blank lines, so screen 0 is the start-up
 * print and screen n follows the nth command. Folder gives every run its own working directory
 * holding a PlayerPrefs.txt. Tests that pass one folder to two runs see in the second what the
 * first left there. Ball reads the ball's position back from one screen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// What the game does, each part played through the built Player as a person would: typed commands, printed screens.
public class PlayerTests
{
    // Start, hole 1, and the click that ends the circling bird view.
    const string Hole1 = "click 512 548;click 200 230;wait 3;click 500 400;";

    /// <summary>
    /// A fresh temp directory per call, so runs share no prefs unless a test reuses the folder. An
    /// empty prefs string writes an empty file.
    /// </summary>
    static string Folder(string prefs = "")
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
        return folder;
    }

    // The screens that the Player printed, one for each command (the first is the one at start).
    static string[] PlayIn(string folder, string commands, string args = "")
    {
        // Runs the Player.dll that sits beside the test assembly through dotnet, with the folder
        // as working directory.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll") + " " + args)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using var player = Process.Start(start);
        player.StandardInput.Write(commands.Replace(';', '\n'));
        // Closing stdin ends the Player's read loop, so ReadToEnd returns once the last screen is
        // printed.
        player.StandardInput.Close();
        var output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        // Every Print ends with a blank line, so the output ends in "\n\n" and the split leaves an
        // empty last element.
        return output.Split("\n\n");
    }

    static string[] Play(string commands, string args = "") => PlayIn(Folder(), commands, args);

    static Vector3 Ball(string screen)
    {
        // Matches the two-decimal "ball (x, y, z)" line that Print writes. A screen without that
        // line gives empty groups, and float.Parse throws.
        var numbers = Regex.Match(screen, @"ball \((.*), (.*), (.*)\)").Groups;
        return new Vector3(float.Parse(numbers[1].Value), float.Parse(numbers[2].Value), float.Parse(numbers[3].Value));
    }

    [Fact]
    public void MainMenuStartsAndOpensStoresOnlyOnStorePlatforms()
    {
        // screens[1] follows click 890 497 and screens[2] follows click 512 548.
        var screens = Play("click 890 497;click 512 548");
        Assert.DoesNotContain("OpenURL", string.Concat(screens));
        Assert.Contains("selectLevelMenu", screens[2]);
        Assert.Contains("OpenURL: http://www.apple.com/", Play("click 890 497", "--platform IPhonePlayer")[1]);
    }

    [Fact]
    public void LevelSelectShowsOpenSlotsLoadsThemAndMutes()
    {
        // The prefs show up as BEST : 4 right after the first click and as the 3 on the HUD after
        // the sixth command.
        var folder = Folder("Level=3\nRecordLevel0=4\n");
        var screens = PlayIn(folder, "click 512 548;click 650 230;click 850 60;click 850 60;click 850 60;click 500 230");
        Assert.Contains("BEST : 4", screens[1]);
        Assert.Contains("Label \"PAR : 2\" levelPar at 485,193", screens[1]);
        Assert.DoesNotContain("Label \"4\"", screens[1]);
        Assert.DoesNotContain("parHits", screens[2]);
        // Screens 3 to 5 follow the three clicks at 850 60; the fourth and fifth show the button
        // swapping between unmute and mute.
        Assert.Contains("Button \"\" unmute", screens[4]);
        Assert.Contains("Button \"\" mute", screens[5]);
        Assert.Contains("Label \"3\" score at 898,700", screens[6]);
        Assert.DoesNotContain("loadingScreen", screens[6]);
    }

    [Fact]
    public void HoleStartsInBirdModeUntilAClick()
    {
        // screens[4] follows wait 50, still in bird view with the ball at the start. screens[6]
        // follows the click and wait 1.
        var screens = Play("click 512 548;click 200 230;wait 3;wait 50;click 500 400;wait 1");
        Assert.Contains("Click Anywhere on the screen", screens[4]);
        Assert.Contains("ball (0.00, 0.10, 0.00)", screens[4]);
        Assert.DoesNotContain("Click Anywhere", screens[6]);
    }

    [Fact]
    public void HudShowsTheHoleAndEscPauses()
    {
        // Hole1 is four commands, so screens[4] is the HUD once the bird view ends, and keydown
        // and keyup Escape give screens 5 and 6.
        var screens = Play(Hole1 + "keydown Escape;keyup Escape");
        foreach (var label in new[] { "\"3\" score at 85,700", "\"0\" score at 85,731", "\"1\" score at 898,700", "\"-3\" score at 898,731" })
            Assert.Contains(label, screens[4]);
        Assert.Contains("resume", screens[5]);
        Assert.DoesNotContain("Quit", screens[6]);
        Assert.Contains("resume", screens[6]);
    }

    [Fact]
    public void ShotChargesHitsAlongTheCameraAndCanBeCancelled()
    {
        // Screen 5 follows the first click (bar shown), 6 the rclick (bar gone), 8 the 40-frame
        // charge, 9 the shot, 10 the ball rolling after wait 20, and 11 the ball at rest after
        // wait 300.
        var screens = Play(Hole1 + "click 500 400;rclick 500 400;click 500 400;wait 40;click 500 400;wait 20;wait 300");
        Assert.Contains("pBar0", screens[5]);
        Assert.DoesNotContain("pBar", screens[6]);
        Assert.Contains("pBar7", screens[8]);
        Assert.Contains("sound: ballHitSound", screens[9]);
        Assert.Contains("\"1\" score at 85,731", screens[9]);
        Assert.Contains("arrow matInvisible", screens[10]);
        Assert.Contains("arrow matArrow", screens[11]);
        var ball = Ball(screens[11]);
        Assert.InRange(ball.z, 3, 6);
        Assert.InRange(ball.x, -0.3f, 0.3f);
    }

    [Fact]
    public void OutOfCourseBallIsPutBackWhereItWasHit()
    {
        // move is command 5, so index 9 follows the second wait 50 and index 10 follows wait 60.
        var terrain = Play(Hole1 + "move -4;click 500 400;wait 50;click 500 400;wait 50;wait 60");
        Assert.Contains("shadow 256", terrain[9]);
        Assert.Contains("sound: ahhhhSound", terrain[10]);
        Assert.Contains("ball (0.00, 0.10, 0.00)", terrain[10]);
        var fall = Play(Hole1 + "move 4;click 500 400;wait 50;click 500 400;wait 50;wait 60");
        Assert.True(Ball(fall[9]).x > 2);
        Assert.Contains("ball (0.00, 0.10, 0.00)", fall[10]);
    }

    [Fact]
    public void JumperThrowsAndBoosterAndPortalCarryTheBall()
    {
        // move -2 and move 2 turn the aim the two ways before the shot. Index 9 is the wait after
        // the shot in both runs.
        var jump = Play(Hole1 + "move -2;click 500 400;wait 50;click 500 400;wait 70");
        Assert.True(Ball(jump[9]).y > 0.5f);
        var boost = Play(Hole1 + "move 2;click 500 400;wait 30;click 500 400;wait 300");
        Assert.Contains("SCORE", boost[9]);
        Assert.Equal(0, Ball(boost[9]).x);
    }

    [Fact]
    public void HoleOutRecordsAndLastHoleSubmitsTheTotal()
    {
        var folder = Folder();
        // screens[8] follows wait 250 after the shot, and screens[10] follows the click at 818 549
        // and wait 1.
        var screens = PlayIn(folder, Hole1 + "click 500 400;wait 65;click 500 400;wait 250;click 818 549;wait 1");
        Assert.Contains("Label \"HITS : 1\"", screens[8]);
        Assert.Contains("\"2\" score at 898,700", screens[10]);
        Assert.Contains("\"0\" score at 85,731", screens[10]);
        // A second run in the same folder shows the record the first run left.
        Assert.Contains("BEST : 1", PlayIn(folder, "click 512 548")[1]);
        // Screen 9 follows the click at 512 548 after the hole, screen 10 the click at 512 408,
        // and screen 11 the final wait.
        var last = PlayIn(Folder("Level=20\n"), "click 512 548;click 800 590;wait 3;click 500 400;click 500 400;wait 65;click 500 400;wait 250;click 512 548;click 512 408;wait 1");
        // The FOG stub logs the score it is given, so the submission appears in the screen text.
        Assert.Contains("FOG.API.SubmitScore -3", last[9]);
        Assert.Contains("winScreen", last[10]);
        Assert.Contains("Label \"-3\" gametotal", last[10]);
        Assert.Contains("startgame", last[11]);
    }

    [Fact]
    public void PauseMenuMutesResumesRestartsAndLeaves()
    {
        // After Hole1 and the shot (commands 5 to 7), screen 10 follows the third menu click, 11
        // the first Escape, 13 the second Escape, and 15 the last wait.
        var screens = Play(Hole1 + "click 500 400;wait 20;click 500 400;click 512 55;click 512 50;click 512 137;keydown Escape;click 512 237;keydown Escape;click 512 337;wait 1");
        Assert.Contains("Button \"\" unmute", screens[10]);
        Assert.Contains("Press ESC to pause", screens[11]);
        Assert.Contains("\"1\" score at 85,731", screens[11]);
        Assert.Contains("\"0\" score at 85,731", screens[13]);
        Assert.Contains("startgame", screens[15]);
    }

    [Fact]
    public void MobileTapsShootAndSwipesTurn()
    {
        // On Android the touch command flips y against Screen.height: 950 700 becomes screen point
        // (950, 68).
        var screens = Play("click 512 548;click 200 230;wait 3;touch 500 300 Began;touch 500 300 Moved 50;touch 950 700 Began;wait 60;touch 950 700 Began;wait 300;click 512 55", "--platform Android");
        // GUITexture.Draw flips y. With an inset of 904, 20, 100, 100 the drawn y is 768 - 20 -
        // 100 = 648, and the tap at (950, 68) falls inside that inset.
        Assert.Contains("GUITexture ballIcon(Clone) at 904,648 100x100", screens[3]);
        Assert.DoesNotContain("Tap Anywhere", screens[5]);
        Assert.Contains("sound: ballHitSound", screens[8]);
        Assert.True(Ball(screens[9]).x > 1);
        Assert.Contains("resume", screens[10]);
    }

    [Fact]
    public void EscReleasedQuits()
    {
        var screens = Play("keyup Escape;click 512 548");
        // Sound lines printed during the frame can come first, so the first other line is checked.
        Assert.StartsWith("Quit", screens[1].Split('\n').First(line => !line.StartsWith("sound")));
        // Three elements: the start screen, the screen after keyup, and the empty text after the
        // last blank line. The click printed nothing.
        Assert.Equal(3, screens.Length);
    }

    [Fact]
    public void HolePlayedByItselfTakesNoShotOnceIn()
    {
        // With --hole 1 the Player skips the boot scene. Commands 5 and 6 are the shot and the
        // wait 250 until it is in; clicks 7 and 9 then come after the hole.
        var screens = Play("wait 3;click 500 400;click 500 400;wait 65;click 500 400;wait 250;click 500 400;wait 30;click 500 400;wait 1", "--hole 1");
        Assert.DoesNotContain("parHits", screens[6]);
        // Splitting on ballHitSound and dropping the first piece counts its occurrences, so
        // exactly one shot sounds across all screens.
        Assert.Single(string.Concat(screens).Split("ballHitSound").Skip(1));
        Assert.True(Ball(screens[9]).z > 7.5f);
    }

    [Fact]
    public void GizmosDrawFallLimitStartAndCamera()
    {
        // Screen 2 follows the gizmos command, which prints the gizmo lines without running a
        // frame.
        var screen = Play("wait 3;gizmos", "--hole 1")[2];
        Assert.Contains("Gizmos.DrawLine (-1000.00, -2.00, 0.00) (1000.00, -2.00, 0.00) RGBA(1, 0, 0, 1)", screen);
        Assert.Contains("Gizmos.DrawLine (0.00, -2.00, -1000.00) (0.00, -2.00, 1000.00) RGBA(1, 0, 0, 1)", screen);
        Assert.Contains("Gizmos.DrawSphere (0.00, -2.00, 0.00) 0.5", screen);
        Assert.Contains("Gizmos.DrawIcon (0.00, 0.10, 0.00) start.png", screen);
        Assert.Contains("camcontrol.png", screen);
    }

    [Fact]
    public void GuiButtonSelectsAndSendsItsMessage()
    {
        var screens = Play("click 60 720;click 10 10");
        // The newline in the expected text requires the two lines to be printed back to back.
        Assert.Contains("Button selected\nsendMessage", screens[1]);
        Assert.Contains("Button de-selected", screens[2]);
    }
}

// The two parts that print nothing, looked at in-process: the store's unlock message and the music object.
public class InProcessTests
{
    [Fact]
    public void UnlockContentMessageSetsLevelUnlock()
    {
        // Runs in the test process, so the game's static fields and GameObject.all outlive the
        // test.
        Host.Build(Scenes.Boot);
        var manager = GameObject.Find("game");
        manager.SendMessage("unlockContent", "levelPack");
        Assert.Equal(1, game.levelUnlock);
        manager.SendMessage("unlockContent", "reset");
        Assert.Equal(0, game.levelUnlock);
    }

    [Fact]
    public void MusicOutlivesLevelLoads()
    {
        // Register(false), as the Player does without --hole, before the boot scene is built and
        // music is looked up.
        Scenes.Register(false);
        Host.Build(Scenes.Boot);
        var music = GameObject.Find("music");
        Application.LoadLevel(1);
        // Two frames, as the Player runs after its first load, before the ball clone is looked up.
        Host.Frame();
        Host.Frame();
        Assert.NotNull(GameObject.Find("ball(Clone)"));
        // Assert.Same requires the very object from the boot scene, not a new one with the same
        // name.
        Assert.Same(music, GameObject.Find("music"));
        Application.LoadLevel(0);
        Host.Frame();
        Assert.Same(music, GameObject.Find("music"));
    }
}
