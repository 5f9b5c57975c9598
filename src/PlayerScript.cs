/*
 * Controls the player. Each frame while time runs, it forces a horizontal speed of 4 plus the
 * level number, which PlaneScript also reads, and updates the health bar. Damage is ignored for
 * 0.5 seconds after each hit, and health at or below zero hides the player and reports a loss two
 * seconds later. Bonus triggers add a point to Game's score, and the down and jump buttons set
 * animator states that fall back to 0 after 1.5 seconds.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static float speed=0;
	public MSlider hpSlider;
	public MSlider oilSlider;
	public float hp = 100;
	public GameObject vsplesk;
	private bool flagTakeDmg=false;
	public MyCfxScrip anim;
	public GameObject container;
	private float timer = 0;
	public MButton jumpBtn;
	public MButton downBtn;
	private bool flagJump =false;
	// Use this for initialization
	void Start () {
		speed = 4+MApplication.instance.currentLevel;
		downBtn.onDown = delegate(MButton a)
		{
			// Cancelling first restarts the 1.5 second window on each press, so an earlier timer
			// cannot cut this one short.
			CancelInvoke("returnToSimpleState");
			container.GetComponent<Animator>().SetInteger("state", 1);
			Invoke("returnToSimpleState", 1.5f);
		};
		jumpBtn.onDown = delegate(MButton a)
		{
			if(!flagJump)
			{
				CancelInvoke("returnToSimpleState");
				container.GetComponent<Animator>().SetInteger("state", 2);
				Invoke("returnToSimpleState", 1.5f);
				// flagJump blocks another jump for 1.5 seconds.
				flagJump = true;
				Invoke("returnFlagJump", 1.5f);
			}
		};
	}

	void returnFlagJump()
	{
		flagJump = false;
	}
	
	void returnToSimpleState()
	{
		container.GetComponent<Animator>().SetInteger("state", 0);
	}

	public void dmg(float dmg)
	{
		if(!flagTakeDmg)
		{
			anim.play();
			flagTakeDmg =true;
			Invoke("returnFlagtoFalse", 0.5f);
			hp-=dmg;
			if(hp<=0)
			{
				hpSlider.value = 0;
				die();
			}
		}
	}

	void returnFlagtoFalse()
	{
		flagTakeDmg =false;
	}

	void die()
	{
		this.gameObject.SetActive(false);
		Invoke("delayFinish", 2);
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="Enemy")
		{
			// Enemies deal 100, a full health bar, at once.
			dmg(100.0f);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="Bonus")
		{
			Camera.main.GetComponent<Game>().recountScore(1);
			Destroy(other.gameObject);
		}
	}

	void delayFinish()
	{
		Camera.main.GetComponent<Game>().Complete(false,0);
	}

	// Update is called once per frame
	void Update () {
	if(Time.timeScale!=0)
	{
		rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y);
		container.GetComponent<MSprite>().rotation = 0;
		// Moving slower than 0.1 units per second for over 3 seconds, while not at the finish, is
		// a loss; Game ignores the repeated calls.
		if(Mathf.Abs(rigidbody2D.velocity.x)<0.1 && !finishScript.finish)
		{
			timer +=Time.deltaTime;
			if(timer>3)
			{
				Camera.main.GetComponent<Game>().Complete(false,0);
				
			}
		}else{
			timer = 0;
		}
		// Leaving the camera view is also a loss.
		if(!this.renderer.IsVisibleFrom(Camera.main))
		{
			Camera.main.GetComponent<Game>().Complete(false,0);
		}
		hpSlider.value = hp/100;
	}
	}
}
