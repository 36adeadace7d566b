using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player health. Damage plays a sound and fires PlayerDamage, which shakes the camera. Death hides
/// the player, locks movement, turns off two ability components and fires Finished. Health
/// regenerates slowly in a loop that starts in Awake.
/// </summary>
public class PlayerHealth : Health
{
    /// <summary>
    /// Set false on death, so later hits neither hurt nor play sounds.
    /// </summary>
    private bool canBeDamaged = true;
    [SerializeField] private float regenSpeed;

    private GameObject damageSound;
    private GameObject deathSound;
    private GameObject deadParticles;
    void Awake()
    {
        StartCoroutine(RegenHealth());

        damageSound = Resources.Load<GameObject>("FireDamage");
        deathSound = Resources.Load<GameObject>("DeathSound");
        deadParticles = Resources.Load<GameObject>("MonsterDeadParticles");
    }

    public override void Death()
    {
        canBeDamaged = false;
        Instantiate(deathSound);
        Instantiate(deadParticles, transform.position, transform.rotation);
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Movment>().isMoveLock = true;
        GetComponent<Dash>().enabled = false;
        GetComponent<ShutOFF>().enabled = false;

        Events.Finished.Invoke();

    }

    public override void DealDamage(float value)
    {
        if (canBeDamaged)
        {
            base.DealDamage(value);
            Instantiate(damageSound);

            Events.PlayerDamage.Invoke();
        }
    }

    private IEnumerator RegenHealth()
    {
        while(true)
        {
            yield return new WaitForSeconds(regenSpeed);
            // Writes the field directly, without the setter, and adds 0.25 only while health + 1
            // stays within max. With max 100, health climbs 99.0, 99.25 and then stops, since
            // 100.25 is too high.
            if ((healthStat + 1f) <= maxHealth)
                healthStat += 0.25f;
        }
    }
}
