/*
 * Shakes the camera when the player takes damage by setting a sudden local offset, then eases the
 * object back to its parent's position every frame.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    [SerializeField] private float shakeStrenght;
    [SerializeField] private float returnSpeed;

    void Shake()
    {
        // The integer overload of Random.Range excludes the maximum, so each axis gets -1 or 0.
        int shakeX = Random.Range(-1, 1);
        int shakeY = Random.Range(-1, 1);

        // Forces a nonzero offset, so a shake always moves the camera.
        if (shakeX == 0 && shakeY == 0)
            shakeX = 1;

        Vector2 delta = new Vector2(shakeX * shakeStrenght, shakeY * shakeStrenght);

        transform.localPosition = delta;
    }


    void Awake()
    {
        StartCoroutine(ReturnToNormal());

        Events.PlayerDamage.AddListener(Shake);
    }

    private System.Collections.IEnumerator ReturnToNormal()
    {
        while(true)
        {
            if (transform.position != transform.parent.position)
            {
                // Moves returnSpeed units per frame, not scaled by deltaTime.
                transform.position = Vector2.MoveTowards(transform.position, transform.parent.position, returnSpeed);
            }
            yield return null;
        }
    }
}
