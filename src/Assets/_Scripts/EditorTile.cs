using UnityEngine;

public class EditorTile : MonoBehaviour {
    /// <summary>
    /// -1 means no tile ID has been assigned yet.
    /// </summary>
    protected int mTileID = -1;

    private EditorTile() {
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public int GetTileID() {
		return mTileID;
	}
	
	public void SetTileID(int tID) {
		mTileID = tID;
	}
}
