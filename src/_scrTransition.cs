/*
 * Once _scrGameOverButtons.PressButtom records a choice, raises a black overlay's alpha by 5 per
 * physics step. When the overlay is fully opaque, it loads the Tittle scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _scrTransition : MonoBehaviour
{
    SpriteRenderer SPR;

    byte alpha;
    float alphaa;

    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        if (alphaa < 255 && _scrGameOverButtons.PressButtom > 0)
            alphaa += 5;

        alpha = (byte)(alphaa * 1 % 256);
        SPR.color = new Color32(0, 0, 0, alpha);

        // Whole steps of 5 reach exactly 255 after 51 steps, which these equality checks rely on.
        // Both choices load the same scene.
        if (alphaa == 255 && _scrGameOverButtons.PressButtom == 1)
            SceneManager.LoadScene("Tittle");
        else if (alphaa == 255 && _scrGameOverButtons.PressButtom == 2)
            SceneManager.LoadScene("Tittle");
    }
}
