/*
 * Countdown that starts on the first PeopleDeathEvent. It runs for timeTillEnd seconds, then plays
 * a sound and fires TimerOver, which SWATSpawn answers by spawning soldiers. The isGoing and
 * isFinished flags let it run at most once.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameTimer : MonoBehaviour
{
    [SerializeField] private float timeTillEnd;
    private float time;
    public float TimeCount { get => time; }

    bool isGoing = false;
    public bool IsGoing => isGoing;

    bool isFinished;
    private GameObject timeEndSoun;
    private void Start()
    {
        timeEndSoun = Resources.Load<GameObject>("TimeEndSound");
        Events.PeopleDeathEvent.AddListener(StartTimer);
    }

    /// <summary>
    /// Ignores later deaths while the countdown runs or after it has finished.
    /// </summary>
    void StartTimer()
    {
        if (!isGoing && !isFinished)
        {
            time = timeTillEnd;
            StartCoroutine(CountTime());
            isGoing = true;
        }
    }

    void Finished()
    {
        isGoing = false;
        Debug.Log("Time Over!");
        Instantiate(timeEndSoun);
        isFinished = true;
        Events.TimerOver.Invoke();
    }

    /// <summary>
    /// Counts down by deltaTime each frame, so it pauses while timeScale is 0.
    /// </summary>
    private System.Collections.IEnumerator CountTime()
    {
        while (time > 0f)
        {
            time -= Time.deltaTime;
            yield return null;
        }

        if (time <= 0f)
            Finished();
    }
}
