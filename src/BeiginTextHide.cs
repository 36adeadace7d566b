/*
 * On the global GameStarted event, fades this sprite toward transparent white, one step each
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeiginTextHide : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        Events.GameStarted.AddListener(Hide);
    }
    void Hide()
    {
        StartCoroutine(HideImage());
    }
    private System.Collections.IEnumerator HideImage()
    {
        while(spriteRenderer.color.a >= 0)
        {
            // Each frame moves 20% of the way to alpha 0, so an alpha of 1 becomes 0.8, then 0.64.
            spriteRenderer.color = Color.Lerp(spriteRenderer.color, new Color(1, 1, 1, 0), 0.2f);
            yield return null;
        }
    }
}
