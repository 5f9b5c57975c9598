/*
 * Builds the main level terrain sized by level, 200 plus 100 units per level wide with 20 plus 10
 * hills per level. It places the terrain at x=10, y=-25 and then puts the finish terrain at its
 * right end.
 */
using UnityEngine;

public class TerrainRandomScript : MonoBehaviour {

	public GameObject dicorate;
	private int dicorateRange;
	public Sprite [] frames;
	public GameObject finish;
	public GameObject enemy, bonus, house, trap, finishTerrain;
	// Use this for initialization
	void Start () {
		TerrainEditor2D myScrip = GetComponent<TerrainEditor2D>();
		myScrip.Width=200+MApplication.instance.currentLevel*100;
		myScrip.Height = 50;
		myScrip.RndAmplitude = 3.5f;
		myScrip.RndHeight = 25;
		myScrip.RndHillsCount = 20+MApplication.instance.currentLevel*10;
		myScrip.TextureSize = myScrip.Width/2;
		// Materials cycle through four by level, with the cap one step ahead; level 3 uses
		// Material4 for the body and Material1 for the cap.
		myScrip.MainMaterial = (Material)Resources.Load("MadTransporter/"+"Material"+(MApplication.instance.currentLevel%4+1).ToString(),typeof(Material));
		myScrip.CapMaterial = (Material)Resources.Load("MadTransporter/"+"Material"+((MApplication.instance.currentLevel+1)%4+1).ToString(),typeof(Material));
		myScrip.FixSides = true;
		myScrip.LeftFixedPoint = 25;
		myScrip.CapTextureTiling = myScrip.Width;
		myScrip.CreateTerrain();
		myScrip.RandomizeTerrain();
		Vector3 pos =GameObject.Find("startTerrain").transform.position;
		// Only the z of startTerrain is used.
		this.gameObject.transform.position = new Vector3(10, -25, pos.z);
		dicorateRange = 20;
		myScrip.UpdateCollider();

		// The finish piece sits Width units to the right, at the height of the right fixed point
		// less Height.
		finishTerrain.transform.position = new Vector3(transform.position.x+myScrip.Width, myScrip.RightFixedPoint-myScrip.Height , transform.position.z);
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
