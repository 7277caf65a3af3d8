/*
 * Fades its AudioSource toward 0.5 while the static BiomaMusic equals this instance's Bioma, and
 * toward 0 otherwise. Several instances can therefore cross-fade as biomes change.
 */
using UnityEngine;

public class _scrMusic : MonoBehaviour
{
    public static int BiomaMusic;

    [SerializeField] AudioSource musica;

    [SerializeField]
    int Bioma;

    float volume;

    // Use this for initialization
    void Start()
    {
        musica = GetComponent<AudioSource>();
        musica.Play(0);
    }

    // Update is called once per frame
    void Update()
    {
        // The applied volume lags one frame behind the value computed below. At 0.01 per frame,
        // going from 0 to 0.5 takes 50 frames.
        musica.volume = volume;

        if(Bioma == BiomaMusic)
        {
            if (volume < 0.5f)
            {
                volume += 0.01f;
            }
            else
            {
                volume = 0.5f;
            }
        }
        else
        {
            if(volume > 0)
            {
                volume -= 0.01f;
            }
            else
            {
                volume = 0;
            }
        }
    }
}
