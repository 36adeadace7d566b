/*
 * Drives the person's sprite from the People AI every physics step. It faces the sprite by the
 * sign of the movement direction and plays the walking animation unless the person is waiting.
 */
using UnityEngine;

public class PeopleAnimationControl : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    People AIScript;
    Animator animator;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        AIScript = GetComponent<People>();
        animator = GetComponent<Animator>();
    }
    void FixedUpdate()
    {
        ChangeAnimSide();
        ChangeAnim();
    }
    private void ChangeAnimSide()
    {
        // A zero x component keeps the previous facing.
        if (AIScript.direction.x < 0)
        {
            spriteRenderer.flipX = true;
        }
        else if (AIScript.direction.x > 0)
        {
            spriteRenderer.flipX = false;
        }
    }
    private void ChangeAnim()
    {
        // Only isWaiting matters, so the person walks in any state other than waiting.
        if (AIScript.isWaiting)
        {
            animator.SetBool("isWalking", false);
        }
        else
        {
            animator.SetBool("isWalking", true);
        }
    }
    
}
