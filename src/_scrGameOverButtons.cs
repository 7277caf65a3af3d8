using UnityEngine;
using UnityEngine.SceneManagement;

public class _scrGameOverButtons : MonoBehaviour
{
    SpriteRenderer SPR;

    public static int PressButtom;

    byte alpha;
    float alphaa;

    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        // The buttons fade in only after 120 steps of game over.
        if (_scrGameOver.gameOver >= 120 && alphaa < 255)
            alphaa += 5;


        alpha = (byte)(alphaa * 1 % 256);
        SPR.color = new Color32(255, 255, 255, alpha);
    }

    void Update()
    {
        // Key-down holds for one rendered frame, which may run no physics step, so the keys are
        // read here. Only the first key press is recorded. After PressButtom is set, the
        // transition fade starts and no further choice is taken.
        if (_scrGameOver.gameOver >= 120 && PressButtom == 0)
        {
            if (Input.GetKeyDown(KeyCode.Space))
                PressButtom = 1;
            if (Input.GetKeyDown(KeyCode.E))
                PressButtom = 2;
        }
    }
}
