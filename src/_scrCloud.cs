/*
 * Has no members, so it adds no behaviour to its object.
 */
using UnityEngine;

public class _scrCloud : MonoBehaviour
{
    
}
