/*
 * Drives the level through text commands and checks the player's combat: dash, kill, rage after a
 * death, and manna. Each test starts from the level that LevelTest loads and reads results from
 * the player's components. Spawned sound and effect objects are counted by name before and after a
 * command, so only the new ones are tested.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : LevelTest
{
    [Fact]
    public void DashSpendsMannaPushesTowardTheMouseAndCoolsDown()
    {
        // RecallUI's scale tracks the dash cooldown: below 0.1 just after a dash, between 0.1 and
        // 0.5 twenty waits later, and at least 1 once the cooldown is over.
        var recall = Object.FindObjectOfType<RecallUI>().transform;
        GameObject area = Player<Transform>().GetComponentInChildren<DamageArea>().gameObject;
        int sounds = Count("DashAtackSound"), effects = Count("DashEffect");
        Run("click", "mouse 1500 540", "dash");
        // Manna drops from the 20 it holds after a click to 10, so one dash costs 10.
        Assert.Equal(10, Player<Manna>().MannaStat);
        Assert.True(Player<Rigidbody2D>().velocity.x > 10);
        Assert.Equal(sounds + 1, Count("DashAtackSound"));
        Assert.Equal(effects + 1, Count("DashEffect"));
        Assert.True(area.activeSelf && Player<Animator>().GetBool("isDash"));
        Assert.Equal(8, Level.Player.layer);
        Assert.True(recall.localScale.x < 0.1f);

        Run("wait 20");
        Assert.False(area.activeSelf || Player<Animator>().GetBool("isDash"));
        Assert.Equal(0, Level.Player.layer);
        Assert.InRange(recall.localScale.x, 0.1f, 0.5f);

        // Twenty waits after a dash the cooldown still refuses a second dash, so manna stays at
        // 10.
        Run("dash");
        Assert.Equal(10, Player<Manna>().MannaStat);
        Run("wait 100");
        // With 5 manna, below the dash cost of 10, a dash after the cooldown is refused and manna
        // is unchanged.
        Player<Manna>().MannaStat = 5;
        Run("dash");
        Assert.Equal(5, Player<Manna>().MannaStat);
        Assert.True(recall.localScale.x >= 1);
    }

    [Fact]
    public void ActivateAbilityWithoutContextDashes()
    {
        Run("click");
        Player<Dash>().ActivateAbility();
        Assert.Equal(10, Player<Manna>().MannaStat);
        Assert.True(Player<Dash>().GetRecallTimeLeft() < 1);
    }

    [Fact]
    public void DashAreaHurtsAPersonThenKillsItAtMinimumHealth()
    {
        People person = Level.Walkers[0];
        var health = person.GetComponent<PeopleHealth>();
        int hurts = Count("PeopleDamageSound"), stains = Count("BlodStain"), deaths = Count("MonsterKillPeople"), remains = Count("PeopleDeadParticles");
        Run("click", "mouse 1500 540", "dash");
        // Putting the person on the player places it inside the active dash area. It should take
        // one hit and keep 40 health, which fits the area's normal damage of 60.
        person.GetComponent<Rigidbody2D>().position = Level.Player.transform.position;
        Run("wait 1");
        Assert.Equal(40, health.HealthStat);
        Assert.Equal(hurts + 1, Count("PeopleDamageSound"));
        Assert.True(Count("BlodStain") > stains);

        // The person must leave the area and come back to be hit again; the second hit kills it
        // and destroys its object.
        person.GetComponent<Rigidbody2D>().position = new Vector2(20, 20);
        Run("wait 1");
        person.GetComponent<Rigidbody2D>().position = Level.Player.transform.position;
        Run("wait 1");
        Assert.True(person == null);
        Assert.Equal(deaths + 1, Count("MonsterKillPeople"));
        Assert.Equal(remains + 1, Count("PeopleDeadParticles"));
        Assert.True(Object.FindObjectOfType<GameTimer>().IsGoing);
    }

    [Fact]
    public void KillTakesOnlyAPersonInRange()
    {
        Run("click", "kill");
        Assert.Equal(20, Player<Manna>().MannaStat);
        Assert.Equal(Vector2.zero, Player<Rigidbody2D>().velocity);

        People person = Level.Walkers[0];
        person.GetComponent<Rigidbody2D>().position = new Vector2(0.5f, 0);
        // A person at (0.5, 0) is in range. The kill gives 5 manna, destroys the person and pushes
        // the player toward it along x.
        Run("wait 1", "kill");
        Assert.Equal(25, Player<Manna>().MannaStat);
        Assert.True(person == null);
        Assert.True(Player<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void EveryDeathStartsRageMode()
    {
        var area = Player<Transform>().GetComponentInChildren<DamageArea>();
        var rage = Player<Transform>().GetComponentInChildren<ParticleSystem>();
        int sounds = Count("RageSound");
        Run("click");
        Level.Walkers[0].GetComponent<PeopleHealth>().DealDamage(100);
        Assert.Equal(200, area.damage);
        Assert.True(rage.isPlaying);
        Assert.Equal(sounds + 1, Count("RageSound"));

        // Each death renews rage. The second death comes 100 waits after the first, and rage is
        // still on 160 waits after the first death. It has ended 151 waits after the second, and
        // damage is back to 60.
        Run("wait 100");
        Level.Walkers[1].GetComponent<PeopleHealth>().DealDamage(100);
        Run("wait 60");
        Assert.Equal(200, area.damage);
        Assert.True(rage.isPlaying);
        Run("wait 91");
        Assert.Equal(60, area.damage);
        Assert.False(rage.isPlaying);
    }

    [Fact]
    public void MannaRegeneratesToItsLimitGrowsWithKillsAndIgnoresOverflow()
    {
        var manna = Player<Manna>();
        Run("wait 110");
        Assert.Equal(22, manna.MannaStat);
        Assert.Equal(0.22f, Object.FindObjectOfType<MannaBar>().GetComponent<Image>().fillAmount, 3);
        Level.Walkers[0].GetComponent<PeopleHealth>().DealDamage(100);
        Assert.Equal(32, manna.MannaStat);

        // From 49, regeneration stops at the limit of 50, and AddManna(60) at the limit leaves
        // manna at 50.
        manna.MannaStat = 49;
        Run("wait 100");
        Assert.Equal(50, manna.MannaStat);
        manna.AddManna(60);
        Assert.Equal(50, manna.MannaStat);
    }
}
