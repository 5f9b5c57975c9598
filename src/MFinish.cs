/*
 * Drives the end-of-level popup. Start wires its buttons with press and release sounds and moves
 * it onto the popup sorting layer over a half-transparent backdrop. showStars, called by Game,
 * sets how many stars to reveal. Update then fills one star per second with a particle burst and
 * freezes time a second after the last one.
 */
using UnityEngine;

public class MFinish : MonoBehaviour {

	public tk2dTextMesh label;
	public MButton menuBtn, resumeBtn, replayBtn;
	public GameObject back;
	public GameObject[] stars, starsFill;
	private int countStar=0, setStarNumber=0;
	private float timer = 0;
	// Use this for initialization
	void Start () {
		menuBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		menuBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); Application.LoadLevel("Menu");};
		resumeBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		resumeBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); 
			MApplication.instance.pause = false;Application.LoadLevel("Levels");};
		replayBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		replayBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); Application.LoadLevel("Game");};
		back.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		menuBtn.renderer.sortingLayerName = "popup";
		MSprite backSprite = back.GetComponent<MSprite>();
		backSprite.scaleX = backSprite.scaleY = 1.0f;
		Vector3 pos = transform.position;
		pos.x = 0;
		pos.y = 0;
		transform.position = pos;
		backSprite.alpha = 0.5f;
	}
	
	public void showStars(int count, bool complete)
	{
		if (complete)
		{
			// Counts outside 0 to 3 are clamped; a loss instead hides every star object.
			countStar = count;
			if (countStar > 3)
				countStar = 3;
			if (countStar < 0)
				countStar = 0;
		}
		else
		{
			foreach(GameObject star in stars)
			{
				star.SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(countStar>0)
		{
			timer+=Time.deltaTime;
			// Each reveal resets the timer, so stars appear one second apart, and setStarNumber
			// walks stars and starsFill in step.
			if(timer>=1)
			{
				timer = 0;
				countStar-=1;
				if(starsFill[setStarNumber] != null)
				starsFill[setStarNumber].SetActive(true);
				stars[setStarNumber].transform.GetChild(0).GetComponent<MyCfxScrip>().play();
				setStarNumber+=1;
			}
		}
		else
		{
		// With nothing left to reveal, time is frozen after one more second, which also halts the
		// Game and PlayerScript updates.
		timer+=Time.deltaTime;
		if(timer>=1)
		Time.timeScale = 0;
		}
	}

	void OnDestroy()
	{
		// Clears the global pause when the popup is destroyed, such as on a scene load.
		MApplication.instance.pause = false;
	}
}
