using UnityEngine;

public class _scrRain : MonoBehaviour
{

    private int rain;

    private Animator rainAnimation;

    // Use this for initialization
    void Start()
    {
        // The animator parameter is fixed at 2, because nothing else in this class changes rain.
        rain = 2;

        rainAnimation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        rainAnimation.SetFloat("rain", rain);
    }
}
