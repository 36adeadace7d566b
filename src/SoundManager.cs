using UnityEngine;

/// <summary>
/// Lazily created singleton loaded from the SoundManager resource prefab.
/// </summary>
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
            // The first access instantiates the prefab, so each later access returns the same
            // instance.
            if(instance == null)
            {
                instance = Instantiate(Resources.Load<SoundManager>("SoundManager"));
            }

            return instance;
        }
    }

    public void PlaySound(AudioClip clipToPlay)
    {
        bool isFree = freeSources.Length > 0;
    }

    private void Awake()
    {
    }
}
