/*
 * Plays the level-opening wipe. On Awake it clears the shared game-started flag and enables the
 * Image. It then drains the fill to zero each frame and hides the image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelStartAnim : MonoBehaviour
{

    private Image image;

    [SerializeField] private float speedOfShowcase;

    private void Awake()
    {
        image = GetComponent<Image>();

        Events.isGameStarted = false;

        StartLevel();
    }

    private void StartLevel()
    {
        image.enabled = true;

        StartCoroutine(StartAnimation());
    }

    private IEnumerator StartAnimation()
    {
        while(image.fillAmount > 0)
        {
            // Example: from a full fill of 1 and a speedOfShowcase of 2, the fill empties in about
            // 2 seconds. fillAmount clamps at 0, so the loop ends.
            image.fillAmount -= Time.deltaTime / speedOfShowcase;
            yield return null;
        }

        if (image.fillAmount == 0)
        {
            image.enabled = false;
        }
    }
}
