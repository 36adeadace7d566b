/*
 * Holds the player's mana. Abilities spend it through TryConsumeManna or ConsumeManna, and each
 * People death adds mannaPerKill. A looping coroutine adds 1 every mannaRegenSpeed seconds, but
 * only while the result stays at or below mannaRegenLimit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Manna : MonoBehaviour
{
    [SerializeField] private float minManna;
    [SerializeField] private float maxManna;
    [SerializeField] private float mannaRegenLimit;
    [Range(0, 200), SerializeField] private float mannaStat;
    [SerializeField] private float mannaPerKill;

    [SerializeField] private float mannaRegenSpeed;
    public float MinManna => minManna;
    public float MaxManna => maxManna;

    public float MannaStat
    {
        get => mannaStat;
        set
        {
            // Values above MaxManna are dropped, not clamped. With a max of 100 and 95 held,
            // adding 10 leaves 95.
            if(value <= MaxManna)
                mannaStat = value;
        }
    }


    private void Awake()
    {
        StartCoroutine("RegenManna");

        Events.PeopleDeathEvent.AddListener(AddMannaPerKill);
    }

    public void ConsumeManna(float value)
    {
        MannaStat -= value;
    }

    public bool TryConsumeManna(float value)
    {
        // The MinManna check happens only here; ConsumeManna subtracts without it.
        if (mannaStat - value >= MinManna)
        {
            MannaStat -= value;
            return true;
        }
        
        return false;
    }

    public void AddMannaPerKill()
    {
        MannaStat += mannaPerKill;
    }

    public void AddManna(float value)
    {
        MannaStat += value;
    }

    private IEnumerator RegenManna()
    {
        while (true)
        {
            yield return new WaitForSeconds(mannaRegenSpeed);

            // Writes the field directly, bypassing the setter, so only mannaRegenLimit caps
            // regeneration.
            if (MannaStat + 1 <= mannaRegenLimit)
                mannaStat+=1;
        }
    }
}
