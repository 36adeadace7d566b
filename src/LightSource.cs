/*
 * Damages the player while they are inside this light's trigger, dealing damagePerSecond after
 * each half-second wait. ShutdownForTime turns the light off through LightSourceGraphics and stops
 * damage for shutdownTime seconds. A shutdown called again during an active one restarts its
 * duration.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class LightSource : MonoBehaviour
{
    [SerializeField] private float damagePerSecond;
    [SerializeField] private float shutdownTime;
    bool canDoDamage = true;
    private bool isAlreadyShutDown;
    float time;

    LightSourceGraphics graphics;
    Health health;

    /// <summary>
    /// One enumerator is created in Awake and reused. Stopping and starting it again resumes it
    /// where it paused, rather than from the beginning.
    /// </summary>
    IEnumerator coroutione;

    void Awake()
    {
        coroutione = DamageTreager();
        graphics = GetComponentInChildren<LightSourceGraphics>();
    }

    public void ShutdownForTime()
    {
        if (!isAlreadyShutDown)
            StartCoroutine(ShutdownForATime(shutdownTime));
        else
            time = 0;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(coroutione);
            if (health == null)
                health = collision.GetComponent<Health>();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StopCoroutine(coroutione);
        }
    }

    private IEnumerator DamageTreager()
    {
        while (true) 
        {
            if (canDoDamage)
            {
                // Damage lands at the end of each half-second wait, as long as damage was allowed
                // when the wait began.
                yield return new WaitForSeconds(0.5f);
                health.DealDamage(damagePerSecond);
            }
            yield return null;
        }
    }

    private IEnumerator ShutdownForATime(float duration)
    {
        time = 0;
        while (time < 1f)
        {
            isAlreadyShutDown = true;
            canDoDamage = false;
            graphics.Shutdown();
            // Progress goes from 0 to 1 over duration seconds. The light is switched off again on
            // every frame until then.
            time += Time.deltaTime / duration;
            yield return null;
        }
        if (time >= 1)
        {
            isAlreadyShutDown = false;
            canDoDamage = true;
            graphics.TurnOn();
        }
    }
}
