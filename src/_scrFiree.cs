/*
 * Raises its object 0.1 units each physics step and shifts it sideways by an offset that bounces
 * between about -0.15 and 0.15. The object is destroyed once the step counter passes 30.
 */
using UnityEngine;

public class _scrFiree : MonoBehaviour
{
    private float startX, posY, pivoX, pivoXB;

    private int time;

    void Start()
    {
        startX = transform.position.x;
        posY = transform.position.y;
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

        if(pivoX > 0.15f)
        {
            pivoXB = -1;
        }

        if (pivoX < -0.15f)
        {
            pivoXB = 1;
        }

        // posY is tracked on its own, so any other change to the y position is overwritten each
        // step.
        posY += 0.1f;

        transform.position = new Vector2(transform.position.x + pivoX, posY);
    }
}
