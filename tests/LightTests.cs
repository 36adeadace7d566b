/*
 * Checks the lights: shutoff darkens only the lights near the player for a while, and a lit light
 * burns a player who stands inside it. Glow reaches each light's Light2D child through
 * Level.Lights.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using Xunit;

public class LightTests : LevelTest
{
    static Light2D Glow(int light) => Level.Lights[light].GetComponentInChildren<Light2D>();

    [Fact]
    public void ShutOffDarkensOnlyLightsInRangeForAWhile()
    {
        // Shutoff costs 15 manna, taking it from 20 to 5, and turns off only light 0, the one in
        // range of the player at the origin.
        Run("click", "shutoff");
        Assert.Equal(5, Player<Manna>().MannaStat);
        Assert.False(Glow(0).enabled);
        Assert.True(Glow(1).enabled);

        Player<Rigidbody2D>().position = Level.Lights[0].transform.position;
        Run("wait 100");
        Assert.Equal(100, Player<PlayerHealth>().HealthStat);
        Run("wait 60");
        Assert.True(Glow(0).enabled);

        // Back at the origin with 5 manna, a second shutoff is refused, so manna and the light
        // stay as they were.
        Player<Rigidbody2D>().position = Vector2.zero;
        float manna = Player<Manna>().MannaStat;
        Run("shutoff");
        Assert.Equal(manna, Player<Manna>().MannaStat);
        Assert.True(Glow(0).enabled);
    }

    [Fact]
    public void LightsBurnThePlayerOnlyInside()
    {
        var camera = Player<Transform>().GetComponentInChildren<Camera>().transform;
        var health = Player<PlayerHealth>();
        int burns = Count("FireDamage");
        Run("wait 50");
        Assert.Equal(0.8f, Glow(0).color.g);

        // Inside the light at (2, 0), the first burn comes on the 26th wait. It takes 5 health,
        // spawns one FireDamage object and shakes the camera for less than 10 waits.
        Player<Rigidbody2D>().position = new Vector2(2, 0);
        Run("wait 25");
        Assert.Equal(100, health.HealthStat);
        Run("wait 1");
        Assert.Equal(95, health.HealthStat);
        Assert.Equal(burns + 1, Count("FireDamage"));
        Assert.NotEqual(Vector2.zero, (Vector2)camera.localPosition);
        Run("wait 10");
        Assert.Equal(Vector2.zero, (Vector2)camera.localPosition);

        Player<Rigidbody2D>().position = new Vector2(-2, 0);
        Run("wait 100");
        Assert.InRange(health.HealthStat, 95, 96);
        Assert.Equal(Color.white, Glow(0).color);
    }
}
