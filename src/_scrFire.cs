/*
 * Adds a sideways offset to its object each physics step and destroys the object once the step
 * counter passes 30. The offset swings between about -0.8 and 0.8 in steps of 0.04.
 */
using UnityEngine;

public class _scrFire : MonoBehaviour
{
    private float startX, pivoX, pivoXB;

    private int time;

    void Start()
    {
        startX = transform.position.x;
        pivoXB = 1;
    }

    private void FixedUpdate()
    {
        time++;

        if (time > 30)
        {

            Destroy(gameObject);
        }

        pivoX += 0.04f * pivoXB;

        if(pivoX > 0.8f)
        {
            pivoXB = -1;
        }
        else if (pivoX < -0.8f)
        {
            pivoXB = 1;
        }
        
        // pivoX is added to the current position, so the movement accumulates instead of swinging
        // around startX.
        transform.position = new Vector2(transform.position.x + pivoX, transform.position.y);
    }
}
