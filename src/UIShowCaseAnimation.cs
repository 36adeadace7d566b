/*
 * Fades the attached Image in or out when the UpdateUI event fires: fade-in when
 * Events.isGameStarted is set, fade-out otherwise. Each frame the color moves the fraction
 * speedOfShowcase of the remaining gap toward opaque or transparent white.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShowCaseAnimation : MonoBehaviour
{

    private Image image;

    [SerializeField] private float speedOfShowcase;

    private void Awake()
    {
        image = GetComponent<Image>();

        Events.UpdateUI.AddListener(UpdateUI);
    }

    private void UpdateUI()
    {
        if (Events.isGameStarted)
        {
            StartCoroutine(ShowImage());
        }
        else
        {
            StartCoroutine(HideImage());
        }
    }

    private IEnumerator ShowImage()
    {
        while (image.color.a <= 100)
        {
            image.color = Color.Lerp(image.color, Color.white, speedOfShowcase);

            yield return null;
        }
    }

    private IEnumerator HideImage()
    {
        while (image.color.a > 0)
        {
            // Example: a speedOfShowcase of 0.1 takes the alpha from 1 to 0.9 to 0.81, shrinking
            // it by a tenth each frame.
            image.color = Color.Lerp(image.color, new Color(1, 1, 1, 0), speedOfShowcase);

            yield return null;
        }
    }
}
