/*
 * Each physics step, shows the GameTimer's TimeCount, read as seconds, as mm:ss text. For example,
 * 125 shows 02:05.
 */
using System;
using TMPro;
using UnityEngine;

public class TimerUI : MonoBehaviour
{
    [SerializeField] private GameTimer gameTimer;

    private TMP_Text textHolder;
    private TimeSpan clokTime;

    private void Awake()
    {
        textHolder = GetComponent<TMP_Text>();
    }

    private void FixedUpdate()
    {
        clokTime = TimeSpan.FromSeconds(gameTimer.TimeCount);

        // Minutes is the TimeSpan component, so hours are dropped: 3725 seconds shows 02:05.
        textHolder.text = string.Format("{0:00}:{1:00}", clokTime.Minutes, clokTime.Seconds);
    }

}
