/*
 * Moves a Rigidbody2D from input: OnMove stores the latest 2D input vector unless isMoveLock is
 * set.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Movment : MonoBehaviour
{
    private PlayerAnimationControler animationControler;

    private Rigidbody2D rb;
    private Vector2 movmentVector;

    public bool isMoveLock = false;

    [SerializeField] private float speed;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        animationControler = GetComponent<PlayerAnimationControler>();
    }

    private void FixedUpdate()
    {
        // Adds to the velocity instead of replacing it. With isMoveLock set, the last stored
        // vector keeps being applied.
        rb.velocity += movmentVector * speed;
    }

    public void OnMove(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        if (!isMoveLock)
        {
            movmentVector = context.ReadValue<Vector2>();
        }
    }
}
