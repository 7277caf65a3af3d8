using UnityEngine;

public class _scrBiomeUmidade : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D other)
    {
        // The biomes carry 2D colliders, so the bar takes the 2D callback.
        if (other.gameObject.tag == "_tagBiome")
        {
            // The x scale is set straight to the biome's humidity value, so a value of 50 gives a
            // width of 50.
            gameObject.transform.localScale = new Vector2(other.GetComponent<_scrBiome>().Umidade, 1);
        }
    }
}
