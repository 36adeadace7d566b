using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : LevelTest
{
    [Fact]
    public void FirstClickStartsTheLevel()
    {
        var cover = Object.FindObjectOfType<LevelStartAnim>().GetComponent<Image>();
        Run("move 1 0", "wait 10");
        Assert.True(cover.enabled && cover.fillAmount < 1);
        Assert.Equal(Vector2.zero, (Vector2)Level.Player.transform.position);
        Assert.False(Player<SpriteRenderer>().enabled);

        Run("click", "move 1 0", "wait 10");
        Assert.True(Events.isGameStarted);
        Assert.True(Player<SpriteRenderer>().enabled);
        Assert.True(Level.Player.transform.position.x > 0);
        Assert.True(Object.FindObjectOfType<BeiginTextHide>().GetComponent<SpriteRenderer>().color.a < 1);
        Assert.True(Object.FindObjectOfType<UIShowCaseAnimation>().GetComponent<Image>().color.a > 0);
        Run("wait 50");
        Assert.False(cover.enabled);

        Run("pause", "click");
        Assert.True(Events.isPause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void MoveDrivesVelocityAnimationAndFootsteps()
    {
        Run("click", "move 1 0", "wait 25");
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
}
