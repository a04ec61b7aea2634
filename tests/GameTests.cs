// Drives the game through the example's host, one test a job; the engine's state is static, so the
// tests stay in this one class, which xunit runs one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    StringWriter output = new StringWriter();
    Host host = new Host();

    public GameTests()
    {
        // Capturing the console lets tests check the engine calls that print, such as PlayOneShot
        // or OpenURL; prefs and timeScale are static and would carry over from the previous test.
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    void Run(params string[] commands)
    {
        foreach (var command in commands)
            host.Run(command);
    }

    void Game(params string[] commands)
    {
        // A saved user name keeps level 1's name check from sending the game on to level 4.
        PlayerPrefs.SetString("user", "Ann");
        host.Load(1);
        Run(commands);
    }

    string Skin => host.skins.TargetObject.GetComponent<Renderer>().material.mainTexture.name;

    [Fact]
    public void SplashLoadsTheGameAfterThreeSeconds()
    {
        PlayerPrefs.SetString("user", "Ann");
        host.Load(0);
        // At 60 frames a second and timeScale 1, 179 frames fall just short of three seconds and
        // the 180th reaches them.
        Run("frames 179");
        Assert.Equal(0, Application.loadedLevel);
        Run("frames 1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData(null, 4, 0f)]
    [InlineData("", 4, 0f)]
    [InlineData("Ann", 1, 7f)]
    public void NameGateSendsAPlayerWithoutANameToTheNameEntry(string user, int level, float highScore)
    {
        if (user != null)
            PlayerPrefs.SetString("user", user);
        PlayerPrefs.SetFloat("highScore", 7);
        host.Load(1);
        Assert.Equal(level, Application.loadedLevel);
        Assert.Equal(highScore, PlayerPrefs.GetFloat("highScore"));
    }

    [Fact]
    public void NameEntryShowsAndSavesTheName()
    {
        PlayerPrefs.SetString("user", "Bo");
        host.Load(4);
        Assert.Equal("level 4 | name: Bo", host.Show());
        Run("type Ann", "click save");
        Assert.Equal("Ann", PlayerPrefs.GetString("user"));
        Assert.Equal(1, Application.loadedLevel);
        // From level 1, click scene opens the entry again; "type" with no argument sets the name
        // to "", and saving that leaves level 4 loaded.
        Run("click scene", "type", "click save");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void PlayHidesTheMenu()
    {
        Game("frames 1");
        Assert.False(host.control.Score.active);
        Run("click play", "frames 2");
        Assert.False(host.control.Menu.active);
        Assert.True(host.control.Coin.active);
        Assert.True(host.control.Score.active);
    }

    [Fact]
    public void FlightDivesWhileHeldAndRisesWhenReleased()
    {
        // Sixty held frames bring the ball from 4.8 down to 2.1, the camera from 10 to 5 and the
        // tilt to -45; one released frame moves the tilt 7.5 back toward 0, and 300 more restore
        // all three.
        Game("click play", "hold 60");
        Assert.Equal(2.1f, host.control.Player.transform.localPosition.y);
        Assert.Equal(5, host.control.cam.orthographicSize);
        Assert.Equal(-45, host.control.Angle);
        Assert.True(host.control.Earth.transform.localEulerAngles.y > 0);
        Assert.True(host.control.Point.transform.localEulerAngles.y < 0);
        Run("frames 1");
        Assert.Equal(-37.5f, host.control.Angle, 3);
        Run("frames 300");
        Assert.Equal(4.8f, host.control.Player.transform.localPosition.y, 3);
        Assert.Equal(10, host.control.cam.orthographicSize, 3);
        Assert.Equal(0, host.control.Angle);
    }

    [Fact]
    public void PickupsScoreAndSpeedUp()
    {
        // Each pickup adds 0.05 to timeScale from the level's 1.5: the point makes 1.55 and the 3x
        // then makes 1.6.
        Game("click play", "touch point");
        Assert.Equal(1, host.trigger.Score);
        Assert.Equal(1.55f, Time.timeScale, 3);
        Assert.NotEqual(0, host.contacts["point"].transform.parent.localEulerAngles.y);
        Assert.Contains("PlayOneShot pickup", output.ToString());
        Run("touch 3x", "frames 1");
        Assert.Equal("6", host.trigger.ScoreGUI.text);
        Assert.Equal(1.6f, Time.timeScale, 3);
    }

    [Fact]
    public void GroundTurnsTheOrbitUntilReleased()
    {
        // One frame turns the orbit by -0.75 degrees; after a ground touch the next frame leaves
        // it at 0, and the frame after that turns it to -0.75 again.
        Game("click play", "frames 1");
        var orbit = host.control.centerPoint.transform;
        Assert.Equal(-0.75f, orbit.localEulerAngles.z, 3);
        Run("touch ground", "frames 1");
        Assert.Equal(0, orbit.localEulerAngles.z, 3);
        Run("frames 1");
        Assert.Equal(-0.75f, orbit.localEulerAngles.z, 3);
    }

    [Theory]
    [InlineData(0f, "High Score: 1")]
    [InlineData(5f, "Score: 1")]
    public void GameOverStoresTheScore(float highScore, string shown)
    {
        PlayerPrefs.SetFloat("highScore", highScore);
        // The second lose touch must not end the game twice: exactly one gameover sound is
        // printed, so the split yields two pieces.
        Game("click play", "frames 10", "touch point", "touch lose", "touch lose", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("curScore"));
        Assert.Equal(Math.Max(highScore, 1), PlayerPrefs.GetFloat("highScore"));
        Assert.Equal(shown, host.trigger.highScore.text);
        // The ball's world height ends at 0 only when the run did not beat the stored best.
        Assert.Equal(highScore > 0, host.control.Player.transform.position.y == 0);
        Assert.Equal(2, output.ToString().Split("PlayOneShot gameover").Length);
        Assert.True(host.trigger.gameover.active);
        Assert.False(host.control.startGame);
    }

    [Fact]
    public void ReloadStartsTheRunAnew()
    {
        Game("click play", "touch point", "click reload");
        Assert.Equal(0, host.trigger.Score);
        // Reload drops the score and puts timeScale back to the level's 1.5, with play still to be
        // pressed.
        Assert.Equal(1.5f, Time.timeScale);
        Assert.False(host.control.startGame);
    }

    [Fact]
    public void SkinPickerWrapsBothWays()
    {
        // From the first texture, blue, next gives green, two downs wrap back through blue to red,
        // and next wraps forward to blue.
        Game("click next", "frames 1");
        Assert.Equal("green", Skin);
        Run("click down", "click down", "frames 1");
        Assert.Equal("red", Skin);
        Run("click next", "frames 1");
        Assert.Equal("blue", Skin);
    }

    [Fact]
    public void SawsDriftAndSpin()
    {
        Game();
        var pivot = host.saw.transform.parent;
        var start = pivot.localEulerAngles.y;
        Assert.InRange(start, 0, 360);
        // altSpeed is a whole number from -20 to 19; 60 frames of 0.025 seconds are 1.5 seconds,
        // so Speed 200 spins the saw 300 degrees and the pivot drifts altSpeed times 1.5.
        Assert.InRange(host.saw.altSpeed, -20, 19);
        Assert.Equal(Math.Round(host.saw.altSpeed), host.saw.altSpeed);
        Run("frames 60");
        Assert.Equal(300, host.saw.transform.localEulerAngles.z, 2);
        Assert.Equal(start + host.saw.altSpeed * 1.5f, pivot.localEulerAngles.y, 2);
    }

    [Fact]
    public void LinksOpenTwitterAndLoadTheScene()
    {
        Game("click twitter", "click scene");
        Assert.Contains("OpenURL https://twitter.com/example", output.ToString());
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void KeysQuitAndCaptureTheScreen()
    {
        Game("key escape", "key space");
        Assert.Contains("Quit", output.ToString());
        Assert.Contains("CaptureScreenshot icon.png", output.ToString());
    }
}
