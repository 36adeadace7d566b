/*
 * One-shot sound object: on Awake it plays a random clip at a pitch between 0.9 and 1.1, and
 * destroys its GameObject once playback stops.
 */
using UnityEngine;

public class SoundAutomatic : MonoBehaviour
{
    private AudioSource audioSource;
    [SerializeField] private AudioClip[] audioClip;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();

        audioSource.pitch = Random.Range(.9f, 1.1f);

        // Integer Random.Range excludes the maximum, so the index is valid; an empty array throws.
        audioSource.clip = audioClip[Random.Range(0, audioClip.Length)];
        audioSource.Play();
    }

    private void FixedUpdate()
    {
        if (!audioSource.isPlaying)
            Destroy(gameObject);
    }
}
