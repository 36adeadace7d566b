/*
 * Player kill action. The trigger remembers the parent object of the last People-tagged collider
 * that entered. KillPeople, when called from outside while in range, grants manna, destroys that
 * person and pushes the player toward them.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Kill : MonoBehaviour
{
    bool inAchievmentZone = false;
    GameObject people;
    [Range(0f, 50)]
    [SerializeField] private float killDashMultiplayer;
    [SerializeField] private float mannaPerKill;

    Rigidbody2D rb;
    Manna mannaScript;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        mannaScript = GetComponent<Manna>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("People"))
        {
            inAchievmentZone = true;
            // Keeps the parent, since the tagged collider is a child of the person's root object.
            people = collision.transform.parent.gameObject;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Clears only the flag, so the stored reference stays until another person enters.
        if (collision.CompareTag("People"))
            inAchievmentZone = false;
    }
    public void KillPeople()
    {
        if (inAchievmentZone)
        {
            mannaScript.AddManna(mannaPerKill);
            Destroy(people);

            // Destroy takes effect at the end of the frame, so the victim's position can still be
            // read here. The impulse equals the offset times killDashMultiplayer.
            rb.AddForce((people.transform.position - transform.position) * killDashMultiplayer, ForceMode2D.Impulse);
        }
    }

}
