/*
 * Light-disabling ability, run when mana can be paid. It spawns a particle effect and a sound at
 * the player and finds every collider within radius. It then calls ShutdownForTime on each one
 * tagged Light.
 */
using UnityEngine;

public class ShutOFF : Ability
{

    [SerializeField] private float radius;
    [SerializeField] private GameObject particleEffect;

    private GameObject shutdownZonePrefab;
    private GameObject lightOffSound;

    private void Awake()
    {
        shutdownZonePrefab = Resources.Load("LightOffZone") as GameObject;
        lightOffSound = Resources.Load("LightOffSound") as GameObject;
    }

    public override void CallAability()
    {
        if (TryConsumeManna())
        {

            Instantiate(particleEffect, transform.position, transform.rotation);
            Instantiate(lightOffSound, transform.position, transform.rotation);

            // OverlapCircleAll here uses no layer mask, so colliders on any layer are returned.
            Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, radius);

            foreach (Collider2D collider in colliders)
            {
                if (collider.gameObject.CompareTag("Light"))
                {
                    // A collider tagged Light must carry a LightSource; otherwise GetComponent
                    // returns null and this call throws.
                    collider.GetComponent<LightSource>().ShutdownForTime();
                }
            }
        }
    }

}
