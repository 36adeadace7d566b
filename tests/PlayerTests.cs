/*
 * Checks the player's start, movement, health, death, finish key, pause, command console and saved
 * volume. Tests send commands through LevelTest.Run, let the engine step, and read state from the
 * player or from components found with FindObjectOfType.
 * ExitQuitsTheProgramAndBadCommandsOnlyShowHelp runs Program.Main itself with redirected console
 * streams.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PlayerTests : LevelTest
{
    [Fact]
    public void FirstClickStartsTheLevel()
    {
        var cover = Object.FindObjectOfType<LevelStartAnim>().GetComponent<Image>();
        // Before the first click, input is ignored: the player stays hidden at the origin while
        // the start cover begins to empty.
        Run("move 1 0", "wait 10");
        Assert.True(cover.enabled && cover.fillAmount < 1);
        Assert.Equal(Vector2.zero, (Vector2)Level.Player.transform.position);
        Assert.False(Player<SpriteRenderer>().enabled);
        var hud = Object.FindObjectOfType<UIShowCaseAnimation>().GetComponent<Image>();
        hud.color = Color.white;
        // Raising UpdateUI makes the HUD image fade until it is nearly invisible after 50 waits.
        Events.UpdateUI.Invoke();
        Run("wait 50");
        Assert.True(hud.color.a < 0.01f);

        Run("click", "move 1 0", "wait 10");
        Assert.True(Events.isGameStarted);
        Assert.True(Player<SpriteRenderer>().enabled);
        Assert.True(Level.Player.transform.position.x > 0);
        Assert.True(Object.FindObjectOfType<BeiginTextHide>().GetComponent<SpriteRenderer>().color.a < 1);
        Assert.True(hud.color.a > 0);
        Run("wait 50");
        Assert.False(cover.enabled);

        // A click while paused does not resume the game, and time stays stopped.
        Run("pause", "click");
        Assert.True(Events.isPause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void MoveDrivesVelocityAnimationAndFootsteps()
    {
        Run("click", "move 1 0", "wait 25");
        // Moving right for 25 waits gives a speed between 4 and 5. Footstep volume is 1 while
        // moving and 0 once the player stops.
        Assert.InRange(Player<Rigidbody2D>().velocity.x, 4, 5);
        Assert.True(Player<Animator>().GetBool("isMoving"));
        Assert.False(Player<SpriteRenderer>().flipX);
        Assert.Equal(1, Player<AudioSource>().volume);

        Run("move -1 0", "wait 25");
        Assert.True(Player<SpriteRenderer>().flipX);
        Run("move 0 0", "wait 50");
        Assert.False(Player<Animator>().GetBool("isMoving"));
        Assert.Equal(0, Player<AudioSource>().volume);
    }

    [Fact]
    public void HealthRegeneratesBelowTheMaximumAndDeathRestartsTheLevel()
    {
        var health = Player<PlayerHealth>();
        // From 90 health, 55 waits of regeneration give 90.25, shown as a fill of 0.9025. At 99.5
        // nothing is added over 50 waits.
        health.HealthStat = 90;
        Run("wait 55");
        Assert.Equal(90.25f, health.HealthStat);
        Assert.Equal(0.9025f, Object.FindObjectOfType<HealthBar>().GetComponent<Image>().fillAmount, 3);
        health.HealthStat = 99.5f;
        Run("wait 50");
        Assert.Equal(99.5f, health.HealthStat);

        GameObject player = Level.Player;
        int sounds = Count("DeathSound"), remains = Count("MonsterDeadParticles");
        Run("click");
        // Full damage kills the player: the sprite, dash and shutoff are disabled, movement is
        // locked, death sound and remains are spawned and the restart cover appears. 55 waits
        // later the old player is destroyed and a new one is loaded.
        health.DealDamage(100);
        Assert.False(Player<SpriteRenderer>().enabled || Player<Dash>().enabled || Player<ShutOFF>().enabled);
        Assert.True(Player<Movment>().isMoveLock);
        Assert.Equal(sounds + 1, Count("DeathSound"));
        Assert.Equal(remains + 1, Count("MonsterDeadParticles"));
        Assert.True(Object.FindObjectOfType<Restart>().GetComponent<Image>().enabled);
        Run("wait 55");
        Assert.True(player == null);
        Assert.NotNull(Level.Player);
    }

    [Fact]
    public void FinishKeyWorksOnlyInRangeAfterTheStart()
    {
        var cover = Object.FindObjectOfType<Restart>().GetComponent<Image>();
        var sign = Object.FindObjectOfType<Finish>().GetComponent<SpriteRenderer>();
        // At (-4, 0) before the click, the finish key and its sign do nothing. At the origin after
        // the click, the player is out of range. Back at (-4, 0), the sign shows and the key
        // brings up the restart cover.
        Player<Rigidbody2D>().position = new Vector2(-4, 0);
        Run("wait 1", "click", "finish");
        Assert.False(sign.enabled || cover.enabled);

        Player<Rigidbody2D>().position = Vector2.zero;
        Run("wait 1", "finish");
        Assert.False(cover.enabled);

        Player<Rigidbody2D>().position = new Vector2(-4, 0);
        Run("wait 1");
        Assert.True(sign.enabled);
        Run("finish");
        Assert.True(cover.enabled);
    }

    [Fact]
    public void PauseStopsTimeAndResumes()
    {
        Transform walker = Level.Walkers[0].transform;
        var timer = Object.FindObjectOfType<GameTimer>();
        // A death first starts the countdown so that TimeCount moves. Pausing freezes both the
        // timer and the walker; resuming lets the walker move and TimeCount fall.
        Level.Walkers[1].GetComponent<PeopleHealth>().DealDamage(100);
        Run("click", "pause");
        Assert.True(Find("Pause panel").activeSelf && Events.isPause);
        Assert.Equal(0, Time.timeScale);
        Vector2 position = walker.position;
        float time = timer.TimeCount;
        Run("wait 50");
        Assert.Equal(position, (Vector2)walker.position);
        Assert.Equal(time, timer.TimeCount);

        Run("pause");
        Assert.False(Find("Pause panel").activeSelf || Events.isPause);
        Run("wait 10");
        Assert.NotEqual(position, (Vector2)walker.position);
        Assert.True(timer.TimeCount < time);
    }

    [Fact]
    public void ExitQuitsTheProgramAndBadCommandsOnlyShowHelp()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("wait 1\nmove 1\njump\nexit\nwait 1\n"));
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetOut(console);
            // quitRequested is reset so that the exit does not carry over into later tests.
            Engine.quitRequested = false;
        }
        string[] lines = output.ToString().Split('\n');
        float[] times = lines.Where(l => l.StartsWith("time ")).Select(l => float.Parse(l.Split(' ')[1], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // The input should yield exactly two time lines, one Engine.step apart, and two lines that
        // start with the commands prefix.
        Assert.Equal(2, times.Length);
        Assert.Equal(Engine.step, times[1] - times[0], 3);
        Assert.Equal(2, lines.Count(l => l.StartsWith("commands: ")));
    }

    [Fact]
    public void VolumeIsSavedAndAppliedInDecibels()
    {
        PlayerPrefs.DeleteKey("volume");
        Level.Load();
        Assert.True(Level.Mixer.GetFloat("volume", out float decibels));
        Assert.Equal(0, decibels);
        Assert.Equal(1, Object.FindObjectOfType<SoundControl>().GetComponent<Slider>().value);

        Run("volume 0.5");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volume"));
        Level.Mixer.GetFloat("volume", out decibels);
        // The saved 0.5 becomes 20 × log10(0.5) ≈ -6.02 decibels on the mixer.
        Assert.Equal(-6.02f, decibels, 2);

        // After the mixer is reset to 0, reloading reads the saved 0.5 back into both the slider
        // and the mixer.
        Level.Mixer.SetFloat("volume", 0);
        Level.Load();
        Assert.Equal(0.5f, Object.FindObjectOfType<SoundControl>().GetComponent<Slider>().value);
        Level.Mixer.GetFloat("volume", out decibels);
        Assert.Equal(-6.02f, decibels, 2);
    }
}
