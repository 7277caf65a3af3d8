/*
 * Shows one of nine sprites chosen by Biome each frame. While a collider tagged _tagCloud stays in
 * its trigger, it sets the static track number that _scrMusic follows and may raise
 * PlayerMovement.Umidade. Its own umidade is picked at random in Start and exposed through
 * Umidade.
 */
using UnityEngine;

public class _scrBiome : MonoBehaviour
{
    SpriteRenderer SPR;

    public int Biome;
    public Sprite Biome1;
    public Sprite Biome2;
    public Sprite Biome3;
    public Sprite Biome4;
    public Sprite Biome5;
    public Sprite Biome6;
    public Sprite Biome7;
    public Sprite Biome8;
    public Sprite Biome9;

    public float StartAngle;
    float Angle;

    private float umidade;

    public float Umidade
    {
        get { return umidade; }
        set { umidade = value; }
    }
       

    // Use this for initialization
    void Start()
    {
        SPR = GetComponent<SpriteRenderer>();
        Angle = StartAngle;
        // This is the integer overload, so the value is a whole number from 10 to 99; the upper
        // bound is excluded.
        umidade = Random.Range(10, 100);
    }

    // Update is called once per frame
    void Update()
    {
        // Biome values outside 1 to 9 leave the renderer's current sprite in place.
        if(Biome == 1)
            SPR.sprite = Biome1;

        else if(Biome == 2)
            SPR.sprite = Biome2;

        else if(Biome == 3)
            SPR.sprite = Biome3;

        else if(Biome == 4)
            SPR.sprite = Biome4;

        else if(Biome == 5)
            SPR.sprite = Biome5;

        else if(Biome == 6)
            SPR.sprite = Biome6;

        else if(Biome == 7)
            SPR.sprite = Biome7;

        else if (Biome == 8)
            SPR.sprite = Biome8;

        else if (Biome == 9)
            SPR.sprite = Biome9;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // This runs every physics step while the overlap lasts, so each increment below is applied
        // per step.
        if (collision.gameObject.tag == "_tagCloud")
        {
            if (Biome == 1)
            {
                _scrMusic.BiomaMusic = 2;
                if (PlayerMovement.Umidade < 60)
                    PlayerMovement.Umidade += 1;
            }

            else if (Biome == 2) {
                _scrMusic.BiomaMusic = 2;
                // For example, from 59 one step adds 2 to give 61. After that it adds 0.5 per step
                // until it reaches 100, and from 100 on it is clamped to 100.
                if (PlayerMovement.Umidade < 60)
                    PlayerMovement.Umidade += 2;
                else if(PlayerMovement.Umidade < 100)
                    PlayerMovement.Umidade += 0.5f;
                else
                    PlayerMovement.Umidade = 100;
            }

            else if (Biome == 3)
            {
                // Biome 3 only switches the music. Biomes 5 to 9 do nothing here.
                _scrMusic.BiomaMusic = 3;
            }

            else if (Biome == 4)
            {
                _scrMusic.BiomaMusic = 4;

                // Adding stops at 60 or above, so a single step can leave Umidade just past 60.
                if (PlayerMovement.Umidade < 60)
                    PlayerMovement.Umidade += 1;
            }
        }
    }
}
