/*
 * Base health component. All changes go through the HealthStat setter, which clamps to maxHealth
 * and calls Death when health reaches minHealth. Subclasses override Death and DealDamage.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    [SerializeField] protected float minHealth;
    [SerializeField] protected float maxHealth;

    [Range(0f, 100)]
    [SerializeField] protected float healthStat;
    public float MinHealth => minHealth;
    public float MaxHealth => maxHealth;
    /// <summary>
    /// A value at or below minHealth calls Death and leaves healthStat unchanged. With min 0 and
    /// health 10, taking 15 damage gives -5, which triggers Death while 10 stays stored.
    /// </summary>
    public float HealthStat { get => healthStat; set {
            if (value <= minHealth)
                Death();
            else if (value <= maxHealth)
                healthStat = value;
            else
                healthStat = maxHealth;
        }
    }

    public virtual void Death() { Debug.LogWarning("Death function has no realization!"); }
    void Awake()
    {
        healthStat = maxHealth;
    }

    public virtual void DealDamage(float value)
    {
        HealthStat -= value;
    }

    public void Heal(float value)
    {
        HealthStat += value;
    }
}
