/*
 * Main menu scene: wires the play and settings buttons to load their scenes, creates one music
 * object when none named Music exists, and quits on back.
 */
using UnityEngine;

public class Menu :  MScene
{
	public GameObject music;

	protected override void InitGui()
	{
		base.InitGui();

		getButton("PlayBtn").onClick = delegate(MButton a) { PlayClick(); };
		getButton("SettingsBtn").onClick = delegate(MButton a) { SettingClick(); };
	
	
		// The copy is named Music so later menu visits find it and skip creating another.
		if (GameObject.Find("Music") == null)
		{
			GameObject newMusic = Instantiate(music) as GameObject;
			newMusic.name = "Music";
			newMusic.transform.position = Vector3.zero;
		}
	
	}

	void Update()
	{
	}

	public void PlayClick() {
		Application.LoadLevel("Levels");
	}
	
	public void SettingClick() {
		Application.LoadLevel("Settings");
	}

	protected override void OnBackClick()
	{
		base.OnBackClick();
		Application.Quit();
	}
}
