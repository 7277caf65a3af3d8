/*
 * Every frame, clears the static game-over, sky clock and button values, then loads Planet on
 * Space or HowToPlay on H.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

    public class pressSpace : MonoBehaviour
{
    void Update()
    {
        // These run every frame, so values left from an earlier round are cleared before Planet
        // loads.
        _scrGameOver.gameOver = 0;
        _scrGameOver.gameOverA = 0;

        _scrSky.day = 0;
        _scrSky.hour = 0;

        _scrGameOverButtons.PressButtom = 0;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Planet");
        }

        if (Input.GetKeyDown(KeyCode.H))
        {
            SceneManager.LoadScene("HowToPlay");
        }
    }
}
