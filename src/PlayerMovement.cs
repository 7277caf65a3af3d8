/*
 * Reads the horizontal axis each frame to spin a separate planet Rigidbody2D, and drains the
 * static Umidade once per physics step while Jump is held. Start resets Umidade to 50, and other
 * scripts read and raise it, so its value is shared across them.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] Rigidbody2D planetRb, rb;
    [SerializeField] float acceleration, accelerationRotation, deceleration, decelerationRotation, maxSpeed, maxRotationSpeed;
    float rotationSpeed;

    Vector2 inputMove;
    Vector2 planetMove;

    Transform currentPlayerBoundary;
    [SerializeField] Transform leftPlayerBoundary;
    [SerializeField] Transform rightPlayerBoundary;

    float lastRotation;
    public static float Umidade;

    bool canAcelerate = true;

    void Start()
    {
        Umidade = 50;
    }

    void Update()
    {
        inputMove.x = Input.GetAxis("Horizontal");
        inputMove.y = Input.GetAxis("Vertical");

        //Acceleration
        if (inputMove.x == 0)
        {
            rotationSpeed = 0;
        } else if (Mathf.Abs(rotationSpeed) < maxRotationSpeed) {
            // Pressing right adds a negative step, so the planet spins the other way. The cap is
            // checked before adding, so speed can pass maxRotationSpeed by one step.
            rotationSpeed += -inputMove.x * accelerationRotation;
        }

        if (Mathf.Abs(inputMove.x) > 0)
        {
            planetRb.angularVelocity = rotationSpeed * accelerationRotation;
        }
        else
        {
            // Only reached when x is 0, where rotationSpeed was just set to 0, so this always sets
            // zero.
            planetRb.angularVelocity = rotationSpeed * -Mathf.Sign(rb.angularVelocity);
        }

        lastRotation = rotationSpeed;
    }

    void FixedUpdate()
    {
        if (Input.GetButton("Jump"))
        {
            // A value of 1 or below snaps to 0, so Umidade never goes negative.
            if (Umidade > 1)
                Umidade -= 1f;
            else
                Umidade = 0;
        }
    }

    void PlanetRotation()
    {
        
    }
}
