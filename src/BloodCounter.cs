/*
 * Tracks kills against a total of people counted at start-up, and shows progress as an image fill.
 * Player death, or a kill beyond the total, starts the ending: the bar turns into the gold sprite
 * and the end sound plays. A three-second coroutine then raises EveryBodyKilled and Finished.
 * isEnded makes the sprite and sound happen once, including when the coroutine's own
 * EveryBodyKilled call comes back into the listener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BloodCounter : MonoBehaviour
{

    private float killed;
    private float countOfPeople;

    [SerializeField] private int numberOfSWAT;

    [SerializeField] private Image image;
    [SerializeField] private Sprite goldBar;
    private GameObject endSound;
    private bool isEnded;

    private void Awake()
    {
        // Example: 11 People objects found and numberOfSWAT of 3 give 11 - 1 + 3 = 13.
        countOfPeople = Resources.FindObjectsOfTypeAll(typeof(People)).Length - 1 + numberOfSWAT;
        endSound = Resources.Load<GameObject>("EndSound");

        Events.PlayerDeathEvent.AddListener(FinishLevel);
        Events.PeopleDeathEvent.AddListener(IncreaseKilledNumber);
        Events.EveryBodyKilled.AddListener(EveryBodyKilled);

        Debug.Log("People count: " + countOfPeople.ToString());
    }

    private void EveryBodyKilled()
    {
        if (isEnded)
            return;
        isEnded = true;
        image.sprite = goldBar;
        Instantiate(endSound);
    }

    private void FinishLevel()
    {
        EveryBodyKilled();
        StartCoroutine(WaitBeforeEnd());
    }

    private void IncreaseKilledNumber()
    {
        // killed stops at countOfPeople, so with a total of 13 the first 13 deaths count and the
        // 14th starts the ending.
        if(killed + 1 <= countOfPeople)
            killed += 1;
        else if (!isEnded)
        {
            EveryBodyKilled();
            StartCoroutine(WaitBeforeEnd());
        }
    }

    private void FixedUpdate()
    {
        image.fillAmount = UsefulThings.Remap(killed, 0, countOfPeople, 0, 1);
    }

    private IEnumerator WaitBeforeEnd()
    {
        yield return new WaitForSeconds(3f);
        Events.EveryBodyKilled.Invoke();
        Events.Finished.Invoke();
    }
}
