/*
 * Path point with an area. Its bounds are the BoxCollider2D size centered on the object's
 * position, and People picks random ZoneWalk targets inside them.
 */
using UnityEngine;

public class ZonePoint : PathPoint
{
    private BoxCollider2D bounders;

    void Awake()
    {
        bounders = GetComponent<BoxCollider2D>();
    }

    public override Vector2 GetBoundersMin()
    {
        // At (2, 3) with size (4, 2), the minimum is (0, 2) and the maximum is (4, 4).
        return new Vector2(transform.position.x, transform.position.y) - (bounders.size * 0.5f);
    }

    public override Vector2 GetBoundersMax()
    {
        return new Vector2(transform.position.x, transform.position.y) + (bounders.size * 0.5f);
    }
}
