/*
 * Drives the player's sprite and Animator from the Rigidbody2D each physics step. The sprite faces
 * left on negative horizontal velocity and right on positive. isMoving follows whether either
 * velocity component reaches 0.1. SetDashMode is public so other components can toggle isDash.
 */
using UnityEngine;


public class PlayerAnimationControler : MonoBehaviour
{
    [SerializeField] private Animator animator;

    private SpriteRenderer render;
    private Rigidbody2D rb;

    private void Awake()
    {
        render = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        CheckFlip();
        ChekMoving();
    }

    public void SetLeftFlipMode(bool flipToLeft)
    {
        render.flipX = flipToLeft;
    }

    public void SetMovingMode(bool isMoving)
    {
        animator.SetBool("isMoving", isMoving);
    }

    public void SetDashMode(bool isDash)
    {
        animator.SetBool("isDash", isDash);
    }

    private void CheckFlip()
    {
        // Exactly zero horizontal velocity keeps the previous facing, so stopping does not flip
        // the sprite.
        if (rb.velocity.x > 0)
        {
            SetLeftFlipMode(false);
        }
        else if(rb.velocity.x < 0)
        {
            SetLeftFlipMode(true);
        }
    }

    private void ChekMoving()
    {
        if(Mathf.Abs(rb.velocity.x) >= 0.1f || Mathf.Abs(rb.velocity.y) >= 0.1f)
        {
            SetMovingMode(true);
        }
        else
        {
            SetMovingMode(false);
        }
    }
}
