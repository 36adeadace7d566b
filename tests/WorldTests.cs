/*
 * Checks walkers, the countdown and its soldiers, the end of the level, music, sound objects, path
 * editing, the sound manager, the recall timer and the shutoff zone. Several tests step the engine
 * in a bounded loop until a condition holds, so a broken condition fails an assertion instead of
 * hanging. Soldiers finds spawned soldiers by name, and Die kills a person with 100 damage.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : LevelTest
{
    /// <summary>
    /// The Solder object that Resources.Load returns is left out, so only soldiers in the level are
    /// counted.
    /// </summary>
    static List<People> Soldiers() => Resources.FindObjectsOfTypeAll(typeof(People)).Cast<People>()
        .Where(p => p.gameObject.name == "Solder" && p.gameObject != Resources.Load<GameObject>("Solder")).ToList();

    static void Die(People person) => person.GetComponent<PeopleHealth>().DealDamage(100);

    [Fact]
    public void PeopleWalkThePathAndChooseByWeightsInTheZone()
    {
        People walker = Level.Walkers[0];
        // After 20 waits the walker should be on its path at y 4 and past x 4, walking and
        // unflipped, with its flashlight turned to 180 degrees.
        Run("wait 20");
        Assert.True(walker.transform.position.x > 4);
        Assert.Equal(4, walker.transform.position.y);
        Assert.True(walker.GetComponent<Animator>().GetBool("isWalking"));
        Assert.False(walker.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(180, walker.GetComponentInChildren<FlashLightRotation>().transform.rotation.eulerAngles.z, 3);

        // With weights 0, 0, 1, the walker should end up waiting and not walking, within 1 of (8,
        // 0) but not exactly on it. The loop allows at most 200 extra steps.
        Level.Set(walker, ("weights", new[] { 0, 0, 1 }));
        Run("wait 240");
        for (int i = 0; i < 200 && !walker.isWaiting; i++)
            Engine.Step();
        Assert.True(walker.isWaiting);
        Vector2 spot = walker.transform.position;
        Assert.InRange(spot.x, 7, 9);
        Assert.InRange(spot.y, -1, 1);
        Assert.NotEqual(new Vector2(8, 0), spot);
        Assert.False(walker.GetComponent<Animator>().GetBool("isWalking"));

        // With weights 1, 0, 0 it stays on that spot; with 0, 1, 0 it leaves for somewhere below y
        // -2.
        Level.Set(walker, ("weights", new[] { 1, 0, 0 }));
        Run("wait 100");
        Assert.Equal(spot, (Vector2)walker.transform.position);
        Level.Set(walker, ("weights", new[] { 0, 1, 0 }));
        Run("wait 100");
        Assert.True(walker.transform.position.y < -2);
    }

    [Fact]
    public void FirstDeathStartsTheCountdownThatBringsSoldiers()
    {
        var timer = Object.FindObjectOfType<GameTimer>();
        var text = Object.FindObjectOfType<TimerUI>().GetComponent<TMP_Text>();
        var music = Object.FindObjectOfType<MusicChange>().GetComponent<AudioSource>();
        int sounds = Count("TimeEndSound");
        Run("wait 50");
        Assert.Equal("00:00", text.text);
        Die(Level.Walkers[0]);
        Run("wait 1");
        Assert.Equal("00:29", text.text);

        // When the countdown ends, the end sound plays once, the music pitch drops to 0.5, and
        // three soldiers appear near (-8, 6) and then walk right. A later death does not restart
        // the countdown or bring more soldiers.
        for (int i = 0; i < 1600 && timer.IsGoing; i++)
            Engine.Step();
        Assert.Equal(sounds + 1, Count("TimeEndSound"));
        Assert.Equal(0.5f, music.pitch);
        List<People> soldiers = Soldiers();
        Assert.Equal(3, soldiers.Count);
        Assert.All(soldiers, s => Assert.InRange(s.transform.position.x, -9, -7));
        Assert.All(soldiers, s => Assert.InRange(s.transform.position.y, 5, 7));
        Run("wait 50");
        Assert.All(soldiers, s => Assert.True(s.transform.position.x > -7));
        Assert.Equal("00:00", text.text);

        Die(Level.Walkers[1]);
        Run("wait 5");
        Assert.False(timer.IsGoing);
        Assert.Equal(3, Soldiers().Count);
    }

    [Fact]
    public void KillingEveryoneGildsTheBloodBarAndRestartsTheLevel()
    {
        var bar = Object.FindObjectOfType<BloodCounter>().GetComponent<Image>();
        var cover = Object.FindObjectOfType<Restart>().GetComponent<Image>();
        GameObject player = Level.Player;
        int sounds = Count("EndSound");
        Die(Level.Walkers[0]);
        Run("wait 1");
        // The first death fills the blood bar to 0.2; killing every walker and the soldiers that
        // arrive fills it and swaps in the gold sprite.
        Assert.Equal(0.2f, bar.fillAmount, 3);
        Die(Level.Walkers[1]);
        Die(Level.Walkers[2]);
        for (int i = 0; i < 1600 && Soldiers().Count == 0; i++)
            Engine.Step();
        Soldiers().ForEach(Die);
        Run("wait 1");
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal("Gold bar", bar.sprite.name);
        Assert.Equal(sounds + 1, Count("EndSound"));

        // The restart cover appears between 148 and 150 waits after the last death, by which time
        // the end sound object is gone. 55 waits later a new player is loaded.
        Run("wait 148");
        Assert.False(cover.enabled);
        Run("wait 2");
        Assert.True(cover.enabled);
        Assert.Equal(sounds, Count("EndSound"));
        Run("wait 55");
        Assert.True(player == null);
        Assert.NotNull(Level.Player);
    }

    [Fact]
    public void MusicPlaysTheClipsInOrder()
    {
        var music = Object.FindObjectOfType<MusicChange>().GetComponent<AudioSource>();
        var clips = new List<int>();
        var frames = new List<int>();
        for (int i = 0; i < 800; i++)
        {
            // The clip number is the last character of the clip's name read as a digit, and each
            // run of steps with the same clip is counted.
            int clip = music.clip.name[^1] - '0';
            if (clips.Count == 0 || clips[^1] != clip)
            {
                clips.Add(clip);
                frames.Add(0);
            }
            frames[^1]++;
            Engine.Step();
        }
        Assert.True(clips.Count > 3);
        for (int i = 0; i < clips.Count - 1; i++)
        {
            // Clips should cycle 1, 2, 3, 1, each playing 50 steps per unit of its number, give or
            // take one; clip 2, for example, lasts 99 to 101 steps.
            Assert.Equal(clips[i] % 3 + 1, clips[i + 1]);
            Assert.InRange(frames[i], clips[i] * 50 - 1, clips[i] * 50 + 1);
        }
    }

    [Fact]
    public void SoundObjectsPlayARandomClipOnceAndRemoveThemselves()
    {
        // A new DeathSound object plays at once with a pitch between 0.9 and 1.1 and a clip whose
        // name starts with DeathSound, then destroys itself within 15 waits.
        var sound = Object.Instantiate(Resources.Load<GameObject>("DeathSound")).GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.InRange(sound.pitch, 0.9f, 1.1f);
        Assert.StartsWith("DeathSound", sound.clip.name);
        Run("wait 15");
        Assert.True(sound == null);
    }

    [Fact]
    public void PathPointsAreAddedAndLinkedInEditMode()
    {
        // Edit mode is turned off again in finally, so later tests run in play mode.
        Engine.editMode = true;
        try
        {
            var point = new GameObject("Point").AddComponent<PathPoint>();
            point.nextPoints = new List<GameObject>();
            Engine.Step();
            point.NewPoint();
            point.NewZonePoint();
            Engine.Step();
            // NewPoint adds a linked point at the same position and NewZonePoint a ZonePoint. A
            // zone at (3, 1) spans (2, 0) to (4, 2), one unit each way.
            Assert.Equal(point.transform.position, point.nextPoints[0].transform.position);
            var zone = Assert.IsType<ZonePoint>(point.nextPoints[1].GetComponent<PathPoint>());
            Assert.Contains(point.GetNextMovePoint().gameObject, point.nextPoints);
            zone.transform.position = new Vector2(3, 1);
            Assert.Equal(new Vector2(2, 0), zone.GetBoundersMin());
            Assert.Equal(new Vector2(4, 2), zone.GetBoundersMax());
        }
        finally
        {
            Engine.editMode = false;
        }
    }

    [Fact]
    public void SoundManagerReusesEndedSources()
    {
        SoundManager manager = SoundManager.Instance;
        Assert.Same(manager, SoundManager.Instance);
        // 100 samples at 1000 Hz make a 0.1 second clip, so two overlapping plays need two
        // sources. After 10 waits, the third play is expected to reuse a source that has ended.
        AudioClip clip = AudioClip.Create("Beep", 100, 1, 1000, false);
        manager.PlaySound(clip);
        manager.PlaySound(clip);
        Assert.Equal(2, Count("Sound source"));
        Run("wait 10");
        manager.PlaySound(clip);
        Assert.Equal(2, Count("Sound source"));
    }

    [Fact]
    public void RecallTimerCallsBackOnceAfterItsDelay()
    {
        int calls = 0;
        // The 0.5 second callback has not run after 20 waits, runs once by 30 waits, and does not
        // run again.
        Player<Manna>().StartCoroutine(Recall.RecallTimer(0.5f, () => calls++));
        Run("wait 20");
        Assert.Equal(0, calls);
        Run("wait 10");
        Assert.Equal(1, calls);
        Run("wait 50");
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ShutOffZoneGrowsToItsRadiusThenRemovesItself()
    {
        var zone = new GameObject("Zone");
        var circle = zone.AddComponent<CircleCollider2D>();
        var effect = zone.AddComponent<ShutOffZone>();
        Run("wait 1");
        // StartEffect(2, 4) should grow the collider to a radius between 0.8 and 0.9 within 10
        // waits, and the zone should be gone 30 waits in.
        effect.StartEffect(2, 4);
        Run("wait 10");
        Assert.InRange(circle.radius, 0.8f, 0.9f);
        Run("wait 20");
        Assert.True(zone == null);
    }
}
