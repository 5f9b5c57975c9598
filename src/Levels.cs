/*
 * Builds the level-select grid from copies of the tile template, filling the view below the back
 * button. Tiles are numbered from 1 and enabled only for indexes below profile.levels. The order
 * of btns matches the level index, and both the click handler and OnResize rely on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MScene
{
	public GameObject tile;
	public int cols = 4, raws = 4;
	List<GameObject> btns;

	protected override void InitGui()
	{
		base.InitGui();

		getButton("BackBtn").onClick = delegate(MButton a) { getSound("UpSnd").play(); Application.LoadLevel("Menu"); };
		getButton("BackBtn").onDown = delegate(MButton a) { getSound("DownSnd").play(); };

		showBtns();
	}

	void showBtns()
	{
		btns = new List<GameObject>();
		// A top strip 1.1 times the back button's height is left free, and the rest is split into
		// cols by raws cells with each tile centred in its cell; with a view 8 wide and 4 columns,
		// the centres sit 1, 3, 5 and 7 units from the left edge.
		float buttonsOffsetY = getButton("BackBtn").height * 1.1f;
		float xMul = MApplication.instance.worldViewArea.width / cols;
		float yMul = (MApplication.instance.worldViewArea.height - buttonsOffsetY) / raws;
		for (int y = 0; y < raws; y++)
			for (int x = 0; x < cols; x++)
			{
				float tX = MApplication.instance.worldViewArea.x + xMul * (x + 0.5f);
				float tY = MApplication.instance.worldViewArea.yMax - buttonsOffsetY - yMul * (y + 0.5f) + 0.1f;
				GameObject tile1 = Instantiate(tile, new Vector3(tX, tY, 0), Quaternion.identity) as GameObject;
				MLevelButton b = tile1.GetComponent<MLevelButton>();
				b.scaleX*= GameObject.Find("Back").GetComponent<MSprite>().scaleX*0.8f;
				b.scaleY*= GameObject.Find("Back").GetComponent<MSprite>().scaleY*0.8f;

				int lStars = MApplication.instance.profile.getStars(y * cols + x);
				int lLevel = MApplication.instance.profile.levels;
				if (y * cols + x < lLevel)
				{
					b.SetStars(lStars);
					// The level index comes from the tile's position in btns, so it runs from 0
					// and matches getStars and Game's currentLevel.
					b.onClick = delegate(MButton target) { getSound("UpSnd").play(); MApplication.instance.currentLevel = btns.IndexOf(target.gameObject); Application.LoadLevel("Game"); };
					b.onDown = delegate(MButton a) { getSound("DownSnd").play(); };
				}
				else
					b.enable = false;
				tk2dTextMesh tfont = tile1.GetComponentInChildren<tk2dTextMesh>();
				tfont.text = (y * cols + x + 1).ToString();
				btns.Add(tile1);
			}
		// Only the template is destroyed; the spawned copies stay.
		Destroy(tile);
	}

	protected override void OnResize()
	{
		base.OnResize();
		float buttonsOffsetY = getButton("BackBtn").height * 1.1f;
		float xMul = MApplication.instance.worldViewArea.width / cols;
		float yMul = (MApplication.instance.worldViewArea.height - buttonsOffsetY) / raws;
		for (int y = 0; y < raws; y++)
			for (int x = 0; x < cols; x++)
			{
				GameObject tile1 = btns[y * cols + x];
				MButton b = tile1.GetComponent<MButton>();
				b.x = MApplication.instance.worldViewArea.x + xMul * (x + 0.5f);
				// Reapplies the same layout as showBtns to the existing tiles after a resize.
				b.y = MApplication.instance.worldViewArea.yMax - buttonsOffsetY - yMul * (y + 0.5f) + 0.1f;
			}
	}

	protected override void OnBackClick()
	{
		base.OnBackClick();
		Application.LoadLevel("Menu");
	}
}
