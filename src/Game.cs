/*
 * Runs a level scene. Start lays out random terrain chunks and the finish house by level number,
 * and shortly afterwards counts the objects tagged Bonus to set the score total. recountScore, fed
 * by PlayerScript, keeps the "score/max" label current. Complete, called on a win or a loss, turns
 * the score into stars, shows the finish popup once and saves progress. Pause state lives in
 * MApplication.instance.pause and is toggled together with the pause popup and the pause button's
 * collider.
 */
using UnityEngine;

public class Game : MScene
{
	public GameObject pause;
	public GameObject finish;
	public GameObject player;
	public  GameObject toplivo;
	public tk2dTextMesh scoreLabel;
	private float score=0, maxScore = 0;
	public GameObject border, finishHome;
	public GameObject oil;
	private int finishCoord=0;

	public GameObject [] terrains;

	private bool flagcomplete = false;
	protected override void InitGui()
	{
		base.InitGui();
	}

	void screenShoote()
	{
		Debug.Log(Application.persistentDataPath + "/screen"+Random.Range(0,11111).ToString()+".png");
		Application.CaptureScreenshot(Application.persistentDataPath + "/screen"+Random.Range(0,11111).ToString()+".png");
	}
	// Use this for initialization
	void Start () {
	
		HidePause();
		getButton("PauseBtn").onClick = delegate(MButton a) { ShowPause();};
		// Level L gets 10+5L chunks spaced 20 units apart from x=10; at level 2 that is 20 chunks,
		// the last at x=390, and the finish house goes on the next slot, x=410.
		for(int i=0;i<10+MApplication.instance.currentLevel*5;i++)
		{
			Instantiate(terrains[Random.Range(0,terrains.Length)], new Vector3(10+i*20,-28,0), Quaternion.identity);
		}
		finishHome.transform.position = new Vector3(10+(10+MApplication.instance.currentLevel*5)*20,-28,0);
		// Counting is deferred by 0.02 seconds, so objects tagged Bonus that appear after Start
		// are included.
		Invoke("kostyl", 0.02f);
	}

	void kostyl()
	{
		maxScore = GameObject.FindGameObjectsWithTag("Bonus").Length;
		recountScore(0);
	}
	public void recountScore(int count)
	{
		score+=count;
		scoreLabel.text =score.ToString()+"/"+maxScore.ToString();
	}

	public void ShowPause() {
		getButton("PauseBtn").collider2D.enabled = false;
		MApplication.instance.pause = true;
		pause.active = true;
	}

	public void HidePause() {
		getButton("PauseBtn").collider2D.enabled = true;
		MApplication.instance.pause = false;
		pause.active = false;
	}

	public void RetryClick() {
		Application.LoadLevel("Game");
	}
	
	public void MenuClick() {
		Application.LoadLevel("Menu");
	}
	
	public void NextClick() {
		Application.LoadLevel("Menu");
	}

	void ShowFinish(string text, int stars, bool complete)
	{
		getButton("PauseBtn").collider2D.enabled = false;
		finish.active = true;
		finish.GetComponentInChildren<MFinish>().label.text = text;
		finish.GetComponent<MFinish>().showStars(stars,complete);
	}

	public void Complete(bool complete, int stars) {
		// Only the first call counts, because PlayerScript may call this on every frame while
		// losing.
		if(!flagcomplete)
	{
			flagcomplete = true;
				AdBuddizBinding.ShowAd();
		if (complete)
		{
			// Quarters of maxScore set the stars. With 8 bonuses the step is 2, so a score of 5
			// gives 1 star, 7 gives 2, 8 gives 3 and 1 gives 0, while 2 to 4 keep the stars value
			// passed in. With no bonuses, any score reaches 3.
			float starDiapazon = maxScore/4;
			if(score>starDiapazon*2)
			{
				stars =1;
			}
			if(score>starDiapazon*3)
			{
				stars =2;
			}
			if(score>=maxScore)
			{
				stars =3;
			}
			if(score<starDiapazon)
			{
				stars = 0;
			}
			Debug.Log(score);
			Debug.Log(starDiapazon);
		}
		else
		{
			stars = 0;
		}


		ShowFinish(Localization.getText(complete ? "win" : "lose"), stars, complete);
		if (complete)
		{
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
			// Storing currentLevel+2 unlocks the next level, since Levels enables a button only
			// when its index is below profile.levels.
			MApplication.instance.profile.levels = MApplication.instance.currentLevel + 2;
		}
	}
	}

	// Update is called once per frame
	void Update () {
	if(Time.timeScale!=0)
	{
		if (Input.GetKeyDown(KeyCode.Space))
			screenShoote();
		// Zooms out by one unit per second until the size passes 7.2.
		if(Camera.main.orthographicSize<7.2f)
			Camera.main.orthographicSize+=Time.deltaTime;
		base.OnUpdate();
		// Keeps this object 4 units ahead of the player at height 0, with its own z.
		Vector3 pos = player.transform.position;
		pos.x+=4;
		pos.y = 0;
		pos.z =transform.position.z;
		transform.position =pos;
	}
	}

	protected override void OnBackClick()
	{
		base.OnBackClick();
		        // Back leaves for the level list once the finish popup is up, and otherwise
		        // toggles pause.
		        if (finish.active)
				  Application.LoadLevel("Levels");
				else if (MApplication.instance.pause)
				  HidePause();
				else
				  ShowPause();
	}
}
