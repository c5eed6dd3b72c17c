using UnityEngine;

public class ArrowRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Spins about Y at 375 degrees per second, only while some camera renders it.
        if(transform.renderer != null) {
            if(transform.renderer.isVisible == true) {
                transform.Rotate(new Vector3(0, 375 * Time.deltaTime, 0));
            }
        }
	}
}
