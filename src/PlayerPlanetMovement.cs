/*
 * Has no behaviour; both methods are empty.
 */
using UnityEngine;

public class PlayerPlanetMovement : MonoBehaviour
{
	void Start ()
    {
		
	}

    void Update ()
    {
        
    }
}
