/*
 * Once StartEffect is called, it grows the attached CircleCollider2D's radius each frame from the
 * stored size up to the given radius, then destroys the object. Trigger contacts are logged by
 * tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShutOffZone : MonoBehaviour
{
    private float size;

    private CircleCollider2D circleCollider;

    private void Awake()
    {
        circleCollider = GetComponent<CircleCollider2D>();

        transform.position += Vector3.zero;
    }

    public void StartEffect(float radius, float speed)
    {
        StartCoroutine(PlayEffect(radius, speed));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(collision.tag);
        if (collision.CompareTag("Light"))
        {
            
        }
    }

    private IEnumerator PlayEffect(float radius, float speed)
    {
        while (size < radius)
        {
            // Example: radius 3 and speed 6 take about 0.5 seconds. The last frame can overshoot
            // the radius slightly.
            size += Time.deltaTime * speed;
            circleCollider.radius = size;
            yield return null;
        }

        // The loop exits only when size has reached radius, so this branch is always taken.
        if(size >= radius)
        {
            Destroy(gameObject);
        }
            
    }
}
