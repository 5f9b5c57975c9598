/*
 * Obstacle on the track: touching the player or a wheel deals 10 damage. Unless it is a box, it
 * also spawns its blast effect, which is removed after 3 seconds, and destroys itself.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour {

	public GameObject boom;
	public bool isBox;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="Player")
		{
			GameObject bubble;
			if(!isBox)
			{
				bubble = Instantiate(boom, this.transform.position,  Quaternion.identity) as GameObject;
				bubble.GetComponent<MyCfxScrip>().play();
				Destroy(bubble, 3);
				Destroy(gameObject);
			}
			
			coll.gameObject.GetComponent<PlayerScript>().dmg(10);
		}
		if(coll.gameObject.tag=="Wheel")
		{
			GameObject bubble;
			if(!isBox)
			{
				bubble = Instantiate(boom, this.transform.position,  Quaternion.identity) as GameObject;
				bubble.GetComponent<MyCfxScrip>().play();
				Destroy(bubble, 3);
				Destroy(gameObject);
			}
			// Damage goes to the PlayerScript found on the wheel or one of its parents.
			coll.gameObject.GetComponentInParent<PlayerScript>().dmg(10);
		}
	}
	// Update is called once per frame
	void Update () {
		// Non-box obstacles start moving once within 18 units of the player, at speed/400 units
		// per second, which is 0.01 at level 0.
		if(!isBox)
		if(Vector2.Distance(Camera.main.GetComponent<Game>().player.transform.position, this.transform.position)<18)
		{
			rigidbody2D.velocity = new Vector2(PlayerScript.speed/400.0f, 0);
		}
		// Anything more than 16 units behind the camera is removed.
		if(this.transform.position.x < Camera.main.transform.position.x-16)
		{
			Destroy(gameObject);
		}
	}
}
