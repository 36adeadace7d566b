/*
 * Rage mode started by every People death. It raises the DamageArea's damage to the configured
 * value and plays a particle effect and a sound. After abilityDuration seconds it restores the
 * damage read at Awake. A new kill restarts the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OneShot : Ability
{

    [SerializeField] private DamageArea damageArea;
    [SerializeField] private float abilityDuration;
    [SerializeField] private float damage;
    [SerializeField] private ParticleSystem bloodModeEffect;

    private float normalDamage;

    private GameObject rageModeSound;
    private IEnumerator oneShotMode;

    private void Awake()
    {
        // Read once, so the end of each rage mode always writes back this value.
        normalDamage = damageArea.damage;

        Events.PeopleDeathEvent.AddListener(CallAability);

        rageModeSound = Resources.Load<GameObject>("RageSound");

        recallTime = abilityDuration;
    }

    public override void CallAability()
    {
        // The stopped coroutine never runs its restore lines. The new one sets the damage again
        // and restores it at its own end, so an older timer cannot end the mode early.
        if (oneShotMode != null)
            StopCoroutine(oneShotMode);
        oneShotMode = StartOneShotMode();
        StartCoroutine(oneShotMode);
        Recall();
    }

    private IEnumerator StartOneShotMode()
    {
        damageArea.damage = damage;
        bloodModeEffect.Play();
        Instantiate(rageModeSound);
        
        yield return new WaitForSeconds(abilityDuration);

        damageArea.damage = normalDamage;
        bloodModeEffect.Stop();
    }

}
