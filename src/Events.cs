/*
 * Global static event hub and game state flags shared by all scripts. Listeners subscribe in Awake
 * or Start, and other scripts invoke the events.
 */
using UnityEngine.Events;

public static class Events
{
    public static UnityEvent PlayerDeathEvent = new UnityEvent();
    public static UnityEvent PeopleDeathEvent = new UnityEvent();
    public static UnityEvent TimerOver = new UnityEvent();
    public static UnityEvent PlayerDamage = new UnityEvent();
    public static UnityEvent UpdateUI = new UnityEvent();
    public static UnityEvent EveryBodyKilled = new UnityEvent();
    public static UnityEvent Finished = new UnityEvent();
    public static UnityEvent GameStarted = new UnityEvent();


    /// <summary>
    /// The game begins paused and not started. StartScript clears both flags on the first click.
    /// </summary>
    public static bool isPause = true;
    public static bool isGameStarted = false;
}
