/*
 * Moves the player horizontally each frame from raw input, turns the sprite toward the motion and
 * feeds the speed to the animator.
 */
using UnityEngine;

public class PlsyerController : MonoBehaviour
{
    [SerializeField]
    private float moveSpeed = 1f;

    [SerializeField]
    private float dashSpeed = 2f;
    
    private Rigidbody2D rb;
    private SpriteRenderer sr;
    private Animator animator;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        float x = Input.GetAxisRaw("Horizontal");

        if (Input.GetKey(KeyCode.LeftShift))
        {
            // Holding Left Shift turns a full input of 1 into 1.5, so velocity is 1.5 with the
            // default moveSpeed.
            x *= 1.5f;
        }
        rb.velocity = new Vector2(x * moveSpeed, rb.velocity.y);

        if (sr != null)
        {
            // Zero input keeps the last facing.
            if (x > 0)
            {
                sr.flipX = false;
            }
            else if (x < 0)
            {
                sr.flipX = true;
            }
        }

        if (animator != null)
        {
            animator.SetFloat("Speed", Mathf.Abs(x));
        }
    }
}
