/*
 * Advances a static hour by 0.025 per physics step, moves its object along the container's
 * vertical direction as hour grows, and counts days when hour wraps.
 */
using UnityEngine;

public class _scrSky : MonoBehaviour
{
    public static float hour;
    public static float day;

    [SerializeField] Transform container;

    private void FixedUpdate()
    {
        hour += 0.025f;
        transform.position = container.TransformDirection(new Vector2(0, 18 - hour * 5.2f));

        if (hour > 54)
        {
            // Just past 54, hour drops to about -2, so the next cycle starts from a y of about 28.
            hour -= 56;
            day++;
        }
    }
}
