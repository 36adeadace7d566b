/*
 * Controls the Light2D on this object. It switches the light off and on for LightSource, and, if
 * enabled, cycles its color through the serialized list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class LightSourceGraphics : MonoBehaviour
{
    [SerializeField] private Color[] colors;
    [SerializeField] private bool useColorChangeAnim;
    [SerializeField] private float colorChangeSpeed;
    private int colorIndex = 0;
    
    Light2D lightSource;
    void Awake()
    {
        lightSource = GetComponent<Light2D>();
    }
    private void Start()
    {
        if (useColorChangeAnim)
            StartCoroutine(ColorChange());
    }

    public void Shutdown()
    {
        lightSource.enabled = false;
    }
    public void TurnOn()
    {
        lightSource.enabled = true;
    }

    private IEnumerator ColorChange()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so the cycle stops while the game is paused.
            yield return new WaitForSeconds(colorChangeSpeed);
            // Wraps to index 0 after the last color. With three colors the order is 1, 2, 0, 1, so
            // the first change sets index 1.
            if (colorIndex < colors.Length - 1)
                colorIndex++;
            else
                colorIndex = 0;
            lightSource.color = colors[colorIndex];
        }
    }
}
