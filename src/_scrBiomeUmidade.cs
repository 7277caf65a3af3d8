using UnityEngine;

public class _scrBiomeUmidade : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay is the 3D callback, so it fires only for 3D colliders, not Collider2D.
        if (other.gameObject.tag == "_tagBiome")
        {
            float Umidade = other.GetComponent<_scrBiome>().Umidade;

            // The x scale is set straight to the biome's humidity value, so a value of 50 gives a
            // width of 50.
            gameObject.transform.localScale = new Vector2(Umidade, 1);
        }
    }
}
