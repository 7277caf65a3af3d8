using UnityEngine;

public class _scrCloudUmidade : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This maps the 0 to 100 humidity onto a 0 to 1 bar width, so 50 gives 0.5.
        transform.localScale = new Vector2(PlayerMovement.Umidade / 100, 1);
    }
}
