/*
 * Health for people. Each hit plays a damage sound. On death it fires PeopleDeathEvent, which can
 * start GameTimer, spawns particles and a death sound at its position, and destroys its object.
 */
using UnityEngine;

public class PeopleHealth : Health
{
    private GameObject particles;
    private GameObject dethSound;

    private GameObject damageSound;

    void Awake()
    {
        particles = Resources.Load("PeopleDeadParticles") as GameObject;
        dethSound = Resources.Load("MonsterKillPeople") as GameObject;
        damageSound = Resources.Load("PeopleDamageSound") as GameObject;
    }

    public override void DealDamage(float value)
    {
        // Runs the clamp and death check first. If this hit kills, the damage sound still plays,
        // because Destroy is deferred.
        base.DealDamage(value);

        Instantiate(damageSound);
    }
    public override void Death()
    {
        // The event fires before the object is destroyed.
        Events.PeopleDeathEvent.Invoke();
        Instantiate(particles, transform.position, transform.rotation);
        Instantiate(dethSound, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
