/*
 * Answers the global Finished event by showing this image and filling it over speedOfShowcase
 * seconds, then reloading the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Restart : MonoBehaviour
{
    private Image image;
    [SerializeField] private float speedOfShowcase;
    void Awake()
    {
        image = GetComponent<Image>();
        Events.Finished.AddListener(RestartLevel);
    }
    void RestartLevel()
    {
        image.enabled = true;
        StartCoroutine(RestartAnimation());
    }
    private System.Collections.IEnumerator RestartAnimation()
    {
        while (image.fillAmount < 1f)
        {
            // With speedOfShowcase 2, the fill rises 0.5 per second. It uses scaled time, so it
            // stops while paused.
            image.fillAmount += Time.deltaTime / speedOfShowcase;
            yield return null;
        }
        // Image clamps fillAmount to the range 0 to 1, so the loop ends at exactly 1 and the
        // reload runs.
        if (image.fillAmount == 1)
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
