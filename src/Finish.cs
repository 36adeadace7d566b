/*
 * Marks the level exit. While the player stands in the trigger after the game has started, the
 * sprite is shown as a prompt. A press during that time fires the global Finished event, which
 * other listeners answer, for example by restarting the level.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Finish : MonoBehaviour
{
    private bool isPlayerOnRange = false;
    SpriteRenderer spriteRenderer;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Entering before the game starts does not arm the exit.
        if (collision.CompareTag("Player") && Events.isGameStarted)
        {
            isPlayerOnRange = true;
            spriteRenderer.enabled = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isPlayerOnRange = false;
            spriteRenderer.enabled = false;
        }
    }

    /// <summary>
    /// Only the started phase of the input triggers a finish.
    /// </summary>
    public void TryFinish(InputAction.CallbackContext callback)
    {
        if (callback.started && isPlayerOnRange)
        {
            Events.Finished.Invoke();
            Debug.Log("Finished");
        }
    }
}
