/*
 * Each physics step, sets the AudioSource volume to 1 when either velocity component of the
 * Rigidbody2D reaches 0.1 in magnitude. Otherwise the volume is 0.
 */
using UnityEngine;

public class MovingSound : MonoBehaviour
{
    private AudioSource audioSource;
    private Rigidbody2D rb;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if (Mathf.Abs(rb.velocity.x) >= 0.1f || Mathf.Abs(rb.velocity.y) >= 0.1f)
        {
            audioSource.volume = 1f;
        }
        else
        {
            audioSource.volume = 0f;
        }
    }
}
