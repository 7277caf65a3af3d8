/*
 * Sets a black overlay's alpha to three quarters of _scrGameOver.gameOverA; at 255 that gives 191.
 */
using UnityEngine;

public class _scrGameOverFade : MonoBehaviour
{
    SpriteRenderer SPR;

    byte alpha;

    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        alpha = (byte)(_scrGameOver.gameOverA * 0.75f % 256);
        SPR.color = new Color32(0, 0, 0, alpha);
    }
}
