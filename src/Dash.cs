/*
 * Dash ability, run only when not recalling and when mana can be paid. It pushes the player toward
 * the mouse cursor with one impulse and plays an effect and a sound. For dashTime seconds it also
 * moves the player to the dash layer, enables the damage area and turns on the animator's dash
 * flag. Touching a People-tagged collider spawns a blood stain aimed from that person toward the
 * player.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class Dash : Ability
{
    [Range(0, 50), SerializeField] private float dashMultiplayer;
    [SerializeField] private int dashLayer;
    [SerializeField] private int normalLayer;
    [SerializeField] private float dashTime;
    [SerializeField] private GameObject damageArea;

    [SerializeField] private GameObject particleEffect;
    [SerializeField] private GameObject blodStainEffect;
    
    private bool isInDash= false;

    private Camera cam;
    private Rigidbody2D rb;
    private PlayerAnimationControler animationControler;

    private GameObject dashAtackSound;

    private void Awake()
    {
        cam = FindObjectOfType<Camera>();
        rb = GetComponent<Rigidbody2D>();
        animationControler = GetComponent<PlayerAnimationControler>();

        dashAtackSound = Resources.Load<GameObject>("DashAtackSound");

        damageArea.SetActive(false);
    }

    public override void CallAability()
    {
        if (!isRecal && TryConsumeManna())
        {
            Vector2 mousePos = Mouse.current.position.ReadValue();
            // Converted to screen space so it can be subtracted from the mouse position, which is
            // in pixels.
            Vector2 playerPos = cam.WorldToScreenPoint(transform.position);

            var vectorDiff = playerPos - mousePos;
            var direction = vectorDiff.normalized;

            // Angle of the vector from the cursor to the player. A cursor directly left of the
            // player gives +x, so 0 degrees. The effect is parented to the player so it follows
            // the dash.
            var angle = Mathf.Atan2(vectorDiff.y, vectorDiff.x) * Mathf.Rad2Deg;
            var effectForAnimationRotation = Quaternion.Euler(0,0, angle);
            Instantiate(particleEffect, transform.position, effectForAnimationRotation, gameObject.transform);
            Instantiate(dashAtackSound);
            // Started by its name as a string, so renaming StartDashMode breaks this call without
            // a compile error.
            StartCoroutine("StartDashMode");

            // -direction is a unit vector from the player to the cursor, so the impulse size is
            // dashMultiplayer. If the cursor sits on the player, normalized is zero and no force
            // is applied.
            rb.AddForce(-direction * dashMultiplayer, ForceMode2D.Impulse);

            Recall();
        }
    }

    private void OnTriggerEnter2D (Collider2D collision)
    {
        if (collision.CompareTag("People"))
        {
            // Vector from the touched person to the player, used only to rotate the stain.
            Vector2 blodStainDirection = new Vector2(transform.position.x - collision.gameObject.transform.position.x, transform.position.y - collision.gameObject.transform.position.y);

            var angle = Mathf.Atan2(blodStainDirection.y, blodStainDirection.x) * Mathf.Rad2Deg;
            var effectForAnimationRotation = Quaternion.Euler(0, 0, angle);

            Instantiate(blodStainEffect, transform.position, effectForAnimationRotation);
        }
    }

    private IEnumerator StartDashMode()
    {
        gameObject.layer = dashLayer;
        damageArea.SetActive(true);

        animationControler.SetDashMode(true);

        // Layer, damage area and animation stay in dash mode for dashTime seconds and are restored
        // afterwards.
        yield return new WaitForSeconds(dashTime);

        gameObject.layer = normalLayer;
        damageArea.SetActive(false);

        animationControler.SetDashMode(false);

        isInDash = false;
    }

}
