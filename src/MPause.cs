/*
 * Pause popup: shown is true while it exists. Start wires the menu, resume and replay buttons with
 * press and release sounds, localizes the title and moves the parts onto the popup sorting layer
 * over a half-transparent backdrop.
 */
using UnityEngine;

public class MPause : MonoBehaviour {

	public tk2dTextMesh label;
	public MButton menuBtn, resumeBtn, replayBtn;
	public GameObject back;
	public static bool shown=false;
	// Use this for initialization
	void Start () {
		shown = true;
		menuBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		menuBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); Application.LoadLevel("Menu");};
		resumeBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		// Resume hides the popup and undoes Game.ShowPause by re-enabling the pause button's
		// collider and clearing the global pause.
		resumeBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); active = false;
			GameObject.Find("PauseBtn").GetComponent<MButton>().collider2D.enabled = true; MApplication.instance.pause = false;};
		replayBtn.onDown = delegate(MButton a) { GameObject.Find("DownSnd").GetComponent<MSound>().play();};
		replayBtn.onClick = delegate(MButton a) { GameObject.Find("UpSnd").GetComponent<MSound>().play(); Application.LoadLevel("Game");};
		label.text = Localization.getText("pause");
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

	void OnDestroy()
	{
		shown = false;
		// Keeps a paused state from carrying into the next scene when the scene is left from the
		// popup.
		MApplication.instance.pause = false;
	}

}
