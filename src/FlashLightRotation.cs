using UnityEngine;

public class FlashLightRotation : MonoBehaviour
{
    private People peopleScript;
    private Vector2 dir;

    private SpriteRenderer spriteRenderer;

    void Start()
    {
        peopleScript = GetComponentInParent<People>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        RotateFlashlight();
    }

    private void RotateFlashlight()
    {
        // The extra -180 turns the sprite to face the other way from the movement.
        var delta = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 180);
        // eulerAngles.z is always between 0 and 360, so this flips when the sprite points left,
        // between 90 and 270.
        if (Mathf.Abs(delta.eulerAngles.z - 180) < 90)
        {
            spriteRenderer.flipY = true;
        }
        else
        {
            spriteRenderer.flipY = false;
        }

        // The direction is read after the rotation is built, so the rotation uses the previous
        // step's direction.
        dir = peopleScript.direction;
        transform.rotation = delta;
    }
}
