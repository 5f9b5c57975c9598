/*
 * Sets up a 50 by 50 terrain with random height 25 placed at x=-25, y=-25, then randomizes it,
 * builds it, updates the collider and enables it; the collision callbacks take no action.
 */
using UnityEngine;

public class MyTerrainScript : MonoBehaviour {
	
	public GameObject dicorate;
	private int dicorateRange;
	public Sprite [] frames;
	// Use this for initialization
	
	void Start () {
		TerrainEditor2D myScrip = GetComponent<TerrainEditor2D>();
		myScrip.Width=50;
		myScrip.Height = 50;
		myScrip.RndHeight = 25;
		this.gameObject.transform.position = new Vector3(-25,-myScrip.Height+myScrip.RndHeight,0);
		myScrip.RandomizeTerrain();
		myScrip.CreateTerrain();
		myScrip.UpdateCollider();
		collider2D.enabled=true;
	}
	void Update () {
	}
	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="Player"){
			return;
		}
	}
	void OnCollisionExit2D(Collision2D coll)
	{
	}
}
