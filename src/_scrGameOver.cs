using UnityEngine;

public class _scrGameOver : MonoBehaviour
{
    public static float gameOver;
    public static float gameOverA;

    SpriteRenderer SPR;

    byte alpha;

    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        // gameOver counts physics steps since game over. The buttons read it at 120.
        if (gameOver > 0)
        {
            gameOver += 1;

            // The alpha goes up 5 per step until it reaches 250, then is set to 255, so it stays
            // within a byte.
            if (gameOverA < 250)
                gameOverA += 5;
            else
                gameOverA = 255;
        }

        alpha = (byte)(gameOverA * 1 % 256);
        SPR.color = new Color32(255, 255, 255, alpha);
    }

    void Update()
    {
        // The G key starts the game over. Key-down holds for one rendered frame, which may run no
        // physics step, so it is read here.
        if (gameOver <= 0 && Input.GetKeyDown(KeyCode.G))
            gameOver = 1;
    }
}
