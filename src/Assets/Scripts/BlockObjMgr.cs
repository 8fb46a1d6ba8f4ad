using UnityEngine;

/// <summary>
/// Holds one block's sprite, its kind (blockNum, 0 to 3) and its index.
/// </summary>
public class BlockObjMgr : MonoBehaviour {

	public UISprite _blockImg;
	public int blockNum;
	public int id;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
} // class BlockObjMgr
