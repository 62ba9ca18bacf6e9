/*
 * Drives whole runs through Program.Command and Engine.Frame or Engine.Run, then checks the
 * avatar's fields, saved PlayerPrefs and console output. Engine, Input, Time, PlayerPrefs and
 * Scene.Current are static, so the constructor resets them for each test and tests run one at a
 * time. Play loads, clicks play and runs one frame; Pass steps frames until the score reaches a
 * count. Run(1) is 50 frames at the 0.02 step.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Removes PlayerPrefs.txt, so each test starts with every saved value at its default.
        PlayerPrefs.DeleteAll();
        Input.buttons.Clear();
        Advertisement.result = ShowResult.Finished;
        // One test lowers deltaTime; this puts it back to the 0.02 frame step.
        Time.deltaTime = Time.fixedDeltaTime;
        // xUnit makes a new instance per test, so each test captures into its own empty writer.
        Console.SetOut(output);
    }

    static Avatar Load()
    {
        Scene.Load();
        return Scene.Current.avatar;
    }

    static Avatar Play()
    {
        Avatar avatar = Load();
        Program.Command("play");
        Engine.Frame();
        return avatar;
    }

    static Transform Arch(Avatar avatar, int index)
    {
        return avatar.ArchSupports.transform.GetChild(index);
    }

    static void Pass(Avatar avatar, int arches)
    {
        // Capped at 5000 frames (100 seconds), so a score that never arrives ends the loop and
        // fails the assert instead of hanging.
        for (int i = 0; i < 5000 && avatar.scoreNrOfArch < arches; i++)
        {
            Engine.Frame();
        }
    }

    static Color Colour(GameObject gameObject)
    {
        return gameObject.GetComponent<Renderer>().material.color;
    }

    int Count(string text)
    {
        // Splitting on the phrase yields one part more than its occurrences: two hits give three
        // parts.
        return output.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void MenuOnLoadShowsBestScoreSoundAndTwoArches()
    {
        // Saved before Load so the new scene reads them.
        PlayerPrefs.SetInt("bestscore", 42);
        PlayerPrefs.SetInt("sound", 1);
        Avatar avatar = Load();
        Assert.Equal("Best Score: 42", avatar.BestScoreFirstPage.text);
        Assert.Equal(0.5f, avatar._audioSource.volume);
        Assert.True(Scene.Current.Menu.activeSelf);
        // The starting arch plus two more at z 100 and 200, the last with no obstacles yet.
        Assert.Equal(3, avatar.ArchSupports.transform.childCount);
        Assert.Equal(100, Arch(avatar, 1).localPosition.z);
        Assert.Equal(200, Arch(avatar, 2).localPosition.z);
        Assert.Equal(0, Arch(avatar, 2).Find("CollisionObs").childCount);
    }

    [Fact]
    public void PlayStartsTheRunWithTwoPrismsInTheBaseColour()
    {
        Avatar avatar = Play();
        Assert.True(avatar.isPlaying);
        Assert.False(Scene.Current.Menu.activeSelf);
        Transform obstacles = Arch(avatar, 3).Find("CollisionObs");
        Assert.Equal(2, obstacles.childCount);
        Assert.Equal(0, obstacles.GetChild(0).localPosition.z);
        Assert.Equal(50, obstacles.GetChild(1).localPosition.z);
        // The Color32 converts to Color, so all four channels, alpha 0 included, must match
        // exactly.
        Assert.Equal(new Color32(255, 89, 47, 0), Colour(obstacles.GetChild(1).GetChild(0).gameObject));
    }

    [Fact]
    public void SpeedAndDistanceShowAndARecordPlaysItsCueOnce()
    {
        PlayerPrefs.SetInt("bestscore", 15);
        Avatar avatar = Play();
        // At speed 30, distance gains 10 a second: 10 m after one second and 30 m after three,
        // passing the saved 15 once.
        Engine.Run(1);
        Assert.Equal("10m/s", avatar.SpeedText.text);
        Assert.Equal("10m", avatar.DistanceText.text);
        Assert.Equal(0, Count("sound Correct"));
        Engine.Run(2);
        Assert.Equal("30m", avatar.DistanceText.text);
        Assert.Equal(1, Count("sound Correct"));
        Assert.Equal(new Color(255, 249, 0), avatar.DistanceText.color);
    }

    [Fact]
    public void HoldingASideTurnsTheTubeAndTiltsTheWeapon()
    {
        Avatar avatar = Play();
        Engine.Run(7);
        Transform weapon = avatar.Weapons[0].transform;
        Transform camera = avatar.FollowCameraRb.transform;
        Program.Command("hold right");
        Engine.Frame();
        // One frame into the hold, the weapon leans twice the avatar's turn the other way.
        Assert.Equal(-2 * avatar.transform.eulerAngles.z, weapon.eulerAngles.z, 3);
        // After 24 more frames the turn is 90°, and the camera copies that turn along with x and
        // y.
        Engine.Run(0.48f);
        Assert.Equal(90, avatar.transform.eulerAngles.z, 1);
        Assert.Equal(avatar.transform.eulerAngles.z, camera.eulerAngles.z);
        Assert.Equal(avatar.transform.position.x, camera.position.x);
        Assert.Equal(avatar.transform.position.y, camera.position.y);
        Vector3 position = avatar.transform.position;
        // The avatar stays 1/6 from the z axis while it turns.
        Assert.Equal(1 / 6f, (float)Math.Sqrt(position.x * position.x + position.y * position.y), 4);
        Assert.InRange(weapon.eulerAngles.z, -57.2f, -50);
        Program.Command("hold left");
        Engine.Run(1);
        Assert.Equal(-90, avatar.transform.eulerAngles.z, 1);
        Assert.InRange(weapon.eulerAngles.z, 50, 57.2f);
        Program.Command("release");
        Engine.Run(1);
        Assert.InRange(weapon.eulerAngles.z, -7.2f, 7.2f);
        // With deltaTime halved, 50 frames of holding right take the turn from -90 only to 0,
        // where at 0.02 one second of holding left covered 180°.
        Time.deltaTime = 0.01f;
        Program.Command("hold right");
        Engine.Run(1);
        Assert.Equal(0, avatar.transform.eulerAngles.z, 1);
        Assert.Equal(1 / 6f, avatar.transform.position.x, 4);
    }

    [Fact]
    public void PassingAnArchAddsOneAheadAndDropsTheOldest()
    {
        Avatar avatar = Play();
        Transform oldest = Arch(avatar, 0);
        Pass(avatar, 1);
        Assert.Equal(4, avatar.ArchSupports.transform.childCount);
        // The stub's Destroy detaches the object, so a null parent shows that the oldest arch was
        // removed.
        Assert.Null(oldest.parent);
        Assert.Equal(400, Arch(avatar, 3).localPosition.z);
        Assert.Equal(505, avatar.FinishGameObject.transform.localPosition.z);
    }

    [Fact]
    public void WeaponSwapsAtArchesSixTenAndFifteen()
    {
        Avatar avatar = Play();
        // Pass stops as soon as the score reaches its target, so each check sees the weapon right
        // at that arch count.
        Pass(avatar, 5);
        Assert.True(avatar.Weapons[0].activeSelf);
        Pass(avatar, 6);
        Assert.False(avatar.Weapons[0].activeSelf);
        Assert.True(avatar.Weapons[1].activeSelf);
        Pass(avatar, 9);
        Assert.True(avatar.Weapons[1].activeSelf);
        Pass(avatar, 10);
        Assert.True(avatar.Weapons[2].activeSelf);
        Pass(avatar, 16);
        Assert.True(avatar.Weapons[2].activeSelf);
    }

    [Fact]
    public void SpeedGrowsInWavesOfThirtyOne()
    {
        Avatar avatar = Play();
        // Counting the play frame, the checks fall at about 9.9, 10.1, 13.3, 22.8 and 23.3
        // seconds. Speed stays flat at 30 for ten seconds, gains 31 over three, then stays flat
        // again.
        Engine.Run(9.9f);
        Assert.Equal(30, avatar.speed);
        Engine.Run(0.2f);
        Assert.True(avatar.IsPlayingPageSpeedAnimator.enabled);
        Assert.InRange(avatar.speed, 31, 33);
        Engine.Run(3.2f);
        Assert.Equal(61, avatar.speed);
        Assert.False(avatar.IsPlayingPageSpeedAnimator.enabled);
        Engine.Run(9.5f);
        Assert.Equal(61, avatar.speed);
        Engine.Run(0.5f);
        Assert.True(avatar.speed > 61);
    }

    [Fact]
    public void TouchHintsFadeThenMakeWayForTheWeapon()
    {
        Avatar avatar = Play();
        Animator[] hints = avatar.StartTouchLeftAndRight;
        // The side hints start to fade between 3.9 and 4.1 seconds and the text hint by 6.1; by
        // 7.1 all are hidden and weapon 0 shows.
        Engine.Run(3.9f);
        Assert.Null(hints[0].state);
        Engine.Run(0.2f);
        Assert.Equal("disapear", hints[0].state);
        Assert.Equal("disapear", hints[2].state);
        Assert.Null(hints[1].state);
        Engine.Run(2);
        Assert.Equal("disapear", hints[1].state);
        Assert.False(avatar.Weapons[0].activeSelf);
        Engine.Run(1);
        foreach (Animator hint in hints)
        {
            Assert.False(hint.gameObject.activeSelf);
        }
        Assert.True(avatar.Weapons[0].activeSelf);
    }

    [Theory]
    [InlineData(0, 20)]
    [InlineData(1000, 1000)]
    public void CrashShowsTheDistanceAndKeepsTheSpeed(int bestScore, int saved)
    {
        // Two seconds at speed 30 cover 20 m, so a best of 0 is replaced by 20 while 1000 stays.
        PlayerPrefs.SetInt("bestscore", bestScore);
        Avatar avatar = Play();
        Engine.Run(2);
        Program.Command("hit");
        Assert.True(avatar.GameOver.activeSelf);
        Assert.False(avatar.IsPlayingPage.activeSelf);
        Assert.Equal("20m", avatar.GameOverM.text);
        Assert.Equal(saved, PlayerPrefs.GetInt("bestscore", 0));
        Assert.False(avatar.isPlaying);
        Program.Command("hit");
        Assert.Equal(30, avatar.lastSpeed);
    }

    [Fact]
    public void FinishedVideoContinuesOtherwiseBackToTheMenu()
    {
        Avatar avatar = Play();
        Engine.Run(2);
        Program.Command("hit");
        // The ad result is still Finished from the constructor, so continue resumes at speed 30
        // with the first three arches' obstacles gone.
        Program.Command("continue");
        Assert.True(avatar.isPlaying);
        Assert.True(avatar.IsPlayingPage.activeSelf);
        Assert.False(avatar.GameOver.activeSelf);
        Assert.Equal(30, avatar.speed);
        for (int i = 0; i < 3; i++)
        {
            Assert.Null(Arch(avatar, i).Find("CollisionObs"));
        }
        Assert.NotNull(Arch(avatar, 3).Find("CollisionObs"));
        Program.Command("hit");
        Program.Command("continue");
        Assert.True(avatar.isPlaying);
        foreach (string result in new[] { "skipped", "failed" })
        {
            Program.Command("hit");
            Program.Command("ad " + result);
            // A skipped or failed ad ends in a reload to the menu with a new avatar, so the loop
            // plays again on that one.
            Program.Command("continue");
            Assert.NotSame(avatar, Scene.Current.avatar);
            Assert.True(Scene.Current.Menu.activeSelf);
            avatar = Scene.Current.avatar;
            Program.Command("play");
        }
    }

    [Fact]
    public void PlayAgainAndHomeShowAVideoEveryOtherRestart()
    {
        Avatar avatar = Play();
        Program.Command("hit");
        // The first restart shows no ad but counts it, and the new run starts with three clear
        // arches.
        Program.Command("again");
        avatar = Scene.Current.avatar;
        Assert.Equal(0, Count("ad "));
        Assert.Equal(1, PlayerPrefs.GetInt("ads", 0));
        Assert.True(avatar.isPlaying);
        Assert.False(Scene.Current.Menu.activeSelf);
        for (int i = 1; i < 4; i++)
        {
            Assert.Equal(0, Arch(avatar, i).Find("CollisionObs").childCount);
            Assert.Equal(100 * i, Arch(avatar, i).localPosition.z);
        }
        Assert.Equal(2, Arch(avatar, 4).Find("CollisionObs").childCount);

        Program.Command("hit");
        Program.Command("ad skipped");
        Program.Command("home");
        // The stub prints the placement and result; a skipped ad leaves the count at 1, and a
        // finished one raises it to 2.
        Assert.Equal(1, Count("ad rewardedVideo: Skipped"));
        Assert.Equal(1, PlayerPrefs.GetInt("ads", 0));

        Program.Command("play");
        Program.Command("hit");
        Program.Command("ad finished");
        Program.Command("home");
        Assert.Equal(2, PlayerPrefs.GetInt("ads", 0));
        Assert.True(Scene.Current.Menu.activeSelf);
        Assert.False(Scene.Current.avatar.isPlaying);

        PlayerPrefs.SetInt("ads", 4);
        PlayerPrefs.SetInt("color", 3);
        // Home's listener fires even with the game-over page hidden, as the stub's Invoke does not
        // check activity. Starting from count 4, it picks a new colour in 0 to 8 other than 3.
        Program.Command("home");
        Assert.NotEqual(3, PlayerPrefs.GetInt("color", 0));
        Assert.InRange(PlayerPrefs.GetInt("color", 0), 0, 8);
        Assert.Equal(5, PlayerPrefs.GetInt("ads", 0));
    }

    [Fact]
    public void SoundLevelShowsItsIconAndSurvivesAReload()
    {
        Avatar avatar = Load();
        Program.Command("sound 2");
        Assert.False(avatar.Volume[0].activeSelf);
        Assert.False(avatar.Volume[1].activeSelf);
        Assert.True(avatar.Volume[2].activeSelf);
        Assert.Equal(1, avatar._audioSource.volume);
        avatar = Load();
        Assert.True(avatar.Volume[2].activeSelf);
        Assert.False(avatar.Volume[0].activeSelf);
        Assert.Equal(1, avatar._audioSource.volume);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStore()
    {
        Load();
        Program.Command("rate");
        Program.Command("more");
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
        Assert.Contains("open https://play.google.com/store/search?q=pub:" + Application.companyName + "&c=apps", output.ToString());
    }

    [Theory]
    [InlineData(0, 3, 255, 193, 47)]
    [InlineData(8, 3, 255, 89, 47)]
    [InlineData(-1, 0, 255, 255, 255)]
    public void ColourStepsEveryThreeArchesFoldsPastEightAndFallsToWhite(int baseColour, int arches, int r, int g, int b)
    {
        // With -1 and no arches passed, the finish keeps the stub material's default white.
        PlayerPrefs.SetInt("color", baseColour);
        Avatar avatar = Play();
        Pass(avatar, arches);
        Assert.Equal(new Color32((byte)r, (byte)g, (byte)b, 0), Colour(avatar.FinishObj));
    }

    [Theory]
    [InlineData(10, 3)]
    [InlineData(2, 0)]
    public void DistanceUsesSpeedCutToWholeThirds(float speed, float gained)
    {
        Avatar avatar = Play();
        // Over one second, speed 10 adds 3 (10/3 cut to 3) and speed 2 adds nothing.
        avatar.editSpeed(speed);
        float before = avatar.distance;
        Engine.Run(1);
        Assert.Equal(before + gained, avatar.distance, 3);
    }
}
