/*
 * Damages any People-tagged collider that enters this trigger.
 */
using UnityEngine;

public class DamageArea : MonoBehaviour
{
    public float damage;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("People"))
        {
            // Finds PeopleHealth on the collider's object or one of its parents.
            collision.GetComponentInParent<PeopleHealth>().DealDamage(damage);
        }
    }
}
