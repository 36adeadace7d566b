/*
 * Base component for player abilities: an input callback or a direct call runs CallAability, which
 * subclasses override. A subclass can start a cooldown with Recall and pay for the ability through
 * the Manna component on the same object. Cooldown progress goes from 0 to 1 in recallTimer while
 * isRecal is true, and GetRecallTimeLeft passes that progress to the UI.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class Ability : MonoBehaviour
{
    [SerializeField] protected float recallTime;
    [SerializeField] private bool inverseRecallUI;
    [SerializeField] private float mannaConsumePrice;
    protected bool isRecal;
    /// <summary>
    /// Starts at 1, so the ability reads as off cooldown before any Recall.
    /// </summary>
    protected float recallTimer = 1f;

    protected Manna manna;


    void Start()
    {
        manna = GetComponent<Manna>();
    }
    /// <summary>
    /// Returns progress from 0 to 1, or the inverse when inverseRecallUI is set. For example, a
    /// timer at 0.25 reports 0.75 when inverted.
    /// </summary>
    public virtual float GetRecallTimeLeft()
    {
        if (!inverseRecallUI)
            return recallTimer;
        else
            return 1 - recallTimer;
    }
    public void ActivateAbility(InputAction.CallbackContext callback)
    {
        // Only the started phase counts, so one press gives one activation.
        if (callback.started) 
            CallAability();
    }
    public void ActivateAbility()
    {
        CallAability();
    }
    public virtual void CallAability() { Debug.LogWarning("CallAbility function has no realization!"); }

    protected void Recall()
    {
        StartCoroutine(RecallTimer(recallTime));
    }
    /// <summary>
    /// Adds deltaTime / dellay each frame, so the timer reaches 1 after about dellay seconds. With
    /// dellay 2, it gets 0.5 per second.
    /// </summary>
    public IEnumerator RecallTimer(float dellay)
    {
        recallTimer = 0;
        while (recallTimer < 1)
        {
            isRecal = true;
            recallTimer += Time.deltaTime / dellay;
            yield return null;
        }
        if (recallTimer >= 1)
            isRecal = false;
    }
    protected bool TryConsumeManna()
    {
        // Returns whatever the Manna component reports for the serialized price.
        return manna.TryConsumeManna(mannaConsumePrice);
    }
}
