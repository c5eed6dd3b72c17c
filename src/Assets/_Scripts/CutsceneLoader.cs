using UnityEngine;

public class CutsceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Loads the in-game scene on its first frame.
        Application.LoadLevel(GlobalSettings.SCENE_INGAME);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
