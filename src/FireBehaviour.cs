/*
 * Runs a fire whose life drains at three units per second while any 2D trigger overlaps it, and
 * whose ParticleSystem stops once life reaches zero. ComeBack refills life to 200 and restarts the
 * particles.
 */
using UnityEngine;

public class FireBehaviour : MonoBehaviour
{

    bool waterContact;
    float fireLife = 10;
    Transform playerPos;

    // Use this for initialization
    void Start()
    {

    }

    void Restart()
    {
        fireLife = 60;
    }
    // Update is called once per frame
    void Update()
    {
        if (waterContact)
        {
            // From the starting 10, steady contact empties life in about 3.3 seconds.
            fireLife -= Time.deltaTime * 3;
        }

        if (fireLife <= 0)
        {
            fireLife = 0;
            GetComponent<ParticleSystem>().Stop();
        }

        Debug.Log(fireLife);
    }

    void ComeBack()
    {
        fireLife = 200;
        GetComponent<ParticleSystem>().Play();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        waterContact = true;

    }

    void OnTriggerStay2D(Collider2D collision)
    {

    }

    void OnTriggerExit2D(Collider2D collision)
    {

        // The single flag is cleared on any exit, even if another collider still overlaps.
        waterContact = false;
    }
}
