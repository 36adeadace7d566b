/*
 * Starts the game on the first click while isGameStarted is false. It fires GameStarted, unpauses,
 * shows the player sprite, unlocks movement, sets the global flags and fires UpdateUI.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class StartScript : MonoBehaviour
{
    [SerializeField] GameObject player;
    SpriteRenderer render;
    [SerializeField] PauseControler pauseControler;
    void Awake()
    {
        render = player.GetComponent<SpriteRenderer>();
    }
    public void MouseClicked(InputAction.CallbackContext callback)
    {
        // The isGameStarted flag is set below, so later clicks do nothing.
        if (callback.started && Events.isGameStarted == false)
        { 
            Events.GameStarted.Invoke();
            pauseControler.UnPause();

            render.enabled = true;
            player.GetComponent<Movment>().isMoveLock = false;

            Events.isPause = false;
            Events.isGameStarted = true;

            Events.UpdateUI.Invoke();
        }
    }
}
