/*
 * Loops a playlist: it starts at a random clip and, whenever the AudioSource stops, plays the
 * current clip and advances the index. The TimerOver event halves the pitch.
 */
using UnityEngine;

public class MusicChange : MonoBehaviour
{
    [SerializeField] private AudioClip[] clips;
    private AudioSource musciPlayer;
    private int currentClip;

    private void Start()
    {
        musciPlayer = GetComponent<AudioSource>();
        currentClip = Random.Range(0, clips.Length);
        musciPlayer.clip = clips[currentClip];
        Events.TimerOver.AddListener(SetEndTimeMode);
    }

    private void SetEndTimeMode()
    {
        musciPlayer.pitch = .5f;
    }

    private void FixedUpdate()
    {
        if (!musciPlayer.isPlaying)
        {
            musciPlayer.clip = clips[currentClip];
            musciPlayer.Play();

            // With 3 clips, playing index 2 wraps the next index back to 0.
            if(currentClip + 1 < clips.Length)
            {
                currentClip++;
            } 
            else
            {
                currentClip = 0;
            }
        }
    }
}
