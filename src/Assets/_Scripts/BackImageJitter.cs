/*
 * Every 0.1 seconds, sets a random texture offset of up to 0.005 per axis and tilts the object by
 * 50 times the x offset, at most 0.25 degrees.
 */
using UnityEngine;

public class BackImageJitter : MonoBehaviour {

    Material mainMaterial;
    float frameTimer = 0.0f;
    float frameDelay = 0.1f;

    // Use this for initialization
    void Start()
    {
        mainMaterial = transform.renderer.material;
    }

    // Update is called once per frame
    void Update()
    {
        frameTimer += Time.deltaTime;
        if(frameTimer >= frameDelay) {
            frameTimer = 0.0f;
            
            float xOffset = (Random.value) * 0.005f;
            float yOffset = (Random.value) * 0.005f;
            mainMaterial.mainTextureOffset = new Vector2(xOffset, yOffset);
            transform.rotation = Quaternion.Euler(0, 0, xOffset * 50);
        }
    }
}
