/*
 * Switches pause on each press. Pausing shows the pause UI, sets the global pause flag and sets
 * timeScale to 0, which freezes deltaTime and scaled waits. UnPause undoes all three, and
 * StartScript also calls it directly.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class PauseControler : MonoBehaviour
{
    [SerializeField] private GameObject pauseElelements;
    [SerializeField] private Image image;

    /// <summary>
    /// Local toggle state. It is separate from Events.isPause, which Pause and UnPause also set.
    /// </summary>
    private bool isPause = false;

    public void SwitchPause(InputAction.CallbackContext callback)
    {
        if (callback.started)
        {
            isPause = !isPause;
            if (isPause)
                Pause();
            else
                UnPause();
        }
    }

    public void Pause()
    {
        pauseElelements.SetActive(true);
        Events.isPause = true;
        Time.timeScale = 0f;
    }
    public void UnPause()
    {
        pauseElelements.SetActive(false);
        Events.isPause = false;
        Time.timeScale = 1f;
    }

}
