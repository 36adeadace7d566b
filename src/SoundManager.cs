/*
 * Lazily created singleton that pools AudioSource GameObjects. PlaySound reuses the first free
 * source or creates a new child one. Each physics step moves sources that have stopped playing
 * from the active array back to the free array.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    private static SoundManager instance;

    [SerializeField] private AudioClip fireDamage;

    private GameObject[] freeSources;
    private GameObject[] activeSources;

    public static SoundManager Instance
    {
        get
        {
            if(instance == null)
            {
                // instance is set only here, so a SoundManager already in the scene does not
                // become the instance.
                instance = Instantiate(Resources.Load<SoundManager>("SoundManager"));
            }

            return instance;
        }
    }

    public void PlaySound(AudioClip clipToPlay)
    {
        bool isFree = freeSources.Length > 0;
        // Pooled sources already have an AudioSource, added when they were created in the branch
        // below.
        GameObject source = isFree ? freeSources[0] : new GameObject("Sound source");
        if (isFree)
            freeSources = freeSources[1..];
        else
        {
            source.transform.parent = transform;
            source.AddComponent<AudioSource>();
        }
        // Each collection expression builds a new array, so every add or removal copies the array.
        activeSources = [.. activeSources, source];

        AudioSource audioSource = source.GetComponent<AudioSource>();
        audioSource.clip = clipToPlay;
        audioSource.Play();
    }

    private void Awake()
    {
        freeSources = new GameObject[0];
        activeSources = new GameObject[0];
    }

    private void FixedUpdate()
    {
        // Example: active [A, B] with A stopped gives ended [A], active [B], and A added to the
        // free array.
        GameObject[] ended = System.Array.FindAll(activeSources, source => !source.GetComponent<AudioSource>().isPlaying);
        activeSources = System.Array.FindAll(activeSources, source => source.GetComponent<AudioSource>().isPlaying);
        freeSources = [.. freeSources, .. ended];
    }
}
