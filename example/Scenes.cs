// The host's part, in place of Unity's scene files: builds the objects each scene holds.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Must run before Host.Load, which removes the old scene, calls the builder stored under the
	/// name and then wakes what it made.
	/// </summary>
	public static void Register()
	{
		Host.scenes["Menu"] = BuildMenu;
		Host.scenes["Levels"] = BuildLevels;
		Host.scenes["Game"] = BuildGame;
		Host.scenes["Settings"] = BuildSettings;
	}

	/// <summary>
	/// Every new GameObject joins Host.objects, so made objects belong to the scene being built; x
	/// and y are local to parent, or world without one.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static T Sprite<T>(string name, float x, float y, Transform parent = null) where T : Component, new()
	{
		GameObject o = Make(name, x, y, parent);
		o.AddComponent<SpriteRenderer>();
		return o.AddComponent<T>();
	}

	/// <summary>
	/// Host.Click sends the mouse messages only to an object with an enabled Collider2D, so a
	/// button without one ignores clicks.
	/// </summary>
	static T Button<T>(string name, float x, float y, Transform parent = null) where T : MButton, new()
	{
		T b = Sprite<T>(name, x, y, parent);
		b.gameObject.AddComponent<Collider2D>();
		return b;
	}

	static MButton Button(string name, float x, float y, Transform parent = null)
	{
		return Button<MButton>(name, x, y, parent);
	}

	/// <summary>
	/// Camera.main looks for the MainCamera tag, and the scene script sits on that camera, which is
	/// how finishScript reaches Game.
	/// </summary>
	static T Scene<T>() where T : MScene, new()
	{
		GameObject cam = Make("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam.AddComponent<T>();
	}

	static void Sounds()
	{
		foreach (string name in new[] { "UpSnd", "DownSnd" })
			Make(name, 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<MSound>();
	}

	static void BuildMenu()
	{
		Menu menu = Scene<Menu>();
		// Prefab takes the object out of Host.objects, so Load neither wakes nor starts it;
		// components can still be added afterwards.
		menu.music = Host.Prefab(Make("music", 0, 0));
		menu.music.AddComponent<AudioSource>();
		Button("PlayBtn", 0, 1);
		Button("SettingsBtn", 0, -1);
	}

	static void BuildLevels()
	{
		Levels levels = Scene<Levels>();
		Sprite<MSprite>("Back", 0, 0);
		Button("BackBtn", -7, 4.5f);
		Sounds();
		MLevelButton tile = Button<MLevelButton>("tile", 0, 0);
		tile.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// An x of i*0.3-0.3 puts the stars at -0.3, 0 and 0.3 under the tile; all start hidden
			// for MLevelButton.SetStars to show.
			tile.stars[i] = Sprite<MSprite>("star", i * 0.3f - 0.3f, -0.3f, tile.transform).gameObject;
			tile.stars[i].SetActive(false);
		}
		Make("number", 0, 0, tile.transform).AddComponent<tk2dTextMesh>();
		levels.tile = tile.gameObject;
	}

	static GameObject Popup<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject o = Make(name, 0, 0);
		// Fields are set by name at run time through dynamic, so T needs label, back, menuBtn,
		// resumeBtn and replayBtn fields of fitting types, or the assignment throws.
		dynamic popup = o.AddComponent<T>();
		popup.label = Make("Label", 0, 2, o.transform).AddComponent<tk2dTextMesh>();
		popup.back = Sprite<MSprite>("PopupBack", 0, 0, o.transform).gameObject;
		popup.menuBtn = Button("MenuBtn", -2, -2, o.transform);
		popup.resumeBtn = Button("ResumeBtn", 0, -2, o.transform);
		popup.replayBtn = Button("ReplayBtn", 2, -2, o.transform);
		return o;
	}

	static T Terrain<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject o = Make(name, 0, 0);
		o.AddComponent<TerrainEditor2D>();
		o.AddComponent<EdgeCollider2D>();
		return o.AddComponent<T>();
	}

	static void BuildGame()
	{
		Game game = Scene<Game>();
		// Children of the camera take its position plus their own, so the pause button, score, HP
		// slider and jump and down buttons follow the camera.
		Transform cam = game.transform;
		Button("PauseBtn", 7, 4.5f, cam);
		Sounds();
		game.scoreLabel = Make("Score", 0, 4.5f, cam).AddComponent<tk2dTextMesh>();

		PlayerScript player = Sprite<PlayerScript>("Player", 0, -3);
		// finishScript matches this tag, and the Rigidbody2D makes the player a moving body, the
		// only kind Host's physics tests against others.
		player.tag = "Player";
		player.gameObject.AddComponent<Rigidbody2D>();
		player.gameObject.AddComponent<Collider2D>();
		player.container = Make("container", 0, 0, player.transform);
		player.container.AddComponent<Animator>();
		player.container.AddComponent<MSprite>();
		player.anim = Sprite<MyCfxScrip>("effect", 0, 0, player.transform);
		player.hpSlider = Sprite<MSlider>("HP", -6, 4.5f, cam);
		player.jumpBtn = Button("JumpBtn", -6, -4.5f, cam);
		player.downBtn = Button("DownBtn", 6, -4.5f, cam);
		game.player = player.gameObject;

		Terrain<MyTerrainScript>("startTerrain");
		Terrain<TerrainRandomScript>("terrain").finishTerrain = Make("finishTerrain", 0, 0);
		finishScript house = Sprite<finishScript>("finishHome", 0, -28);
		// The stub's collider is a box the size of the scale centred on the object: 4 by 52 at y
		// -28 spans x -2 to 2 and y -54 to -2.
		house.transform.localScale = new Vector3(4, 52, 1);
		house.gameObject.AddComponent<Collider2D>().isTrigger = true;
		game.finishHome = house.gameObject;

		game.pause = Popup<MPause>("Pause");
		game.finish = Popup<MFinish>("Finish");
		MFinish finish = game.finish.GetComponent<MFinish>();
		finish.stars = new GameObject[3];
		finish.starsFill = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			finish.stars[i] = Make("Star", i * 2 - 2, 0.5f, game.finish.transform);
			Sprite<MyCfxScrip>("StarEffect", 0, 0, finish.stars[i].transform);
			finish.starsFill[i] = Sprite<MSprite>("StarFill", i * 2 - 2, 0.5f, game.finish.transform).gameObject;
			finish.starsFill[i].SetActive(false);
		}
		// Load wakes only active objects, so the finish popup's scripts get Awake when it is first
		// set active.
		game.finish.SetActive(false);

		// Segments: a low plane, a low box or a high plane, with a bonus on the road and the last two
		// with one high above it.
		GameObject boom = Host.Prefab(Sprite<MyCfxScrip>("boom", 0, 0).gameObject);
		// One boom prefab serves all three obstacles; it lies outside each segment, so
		// Instantiate's remap leaves the copies pointing at it.
		boom.AddComponent<ParticleSystem>();
		game.terrains = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject segment = Make("Segment" + (i + 1), 0, 0);
			// In the segment, i=0 gives a Plane at (8, 25), i=1 a Box at (8, 25) and i=2 a Plane
			// at (8, 33); only planes get a Rigidbody2D and move by velocity.
			PlaneScript obstacle = Sprite<PlaneScript>(i == 1 ? "Box" : "Plane", 8, i < 2 ? 25 : 33, segment.transform);
			obstacle.gameObject.AddComponent<Collider2D>();
			obstacle.isBox = i == 1;
			obstacle.boom = boom;
			if (!obstacle.isBox)
				obstacle.gameObject.AddComponent<Rigidbody2D>();
			// The bound is 0 for the first segment and 1 for the others: one bonus at (0, 25), and
			// for b=1 a second at (4, 33).
			for (int b = 0; b <= (i > 0 ? 1 : 0); b++)
			{
				GameObject bonus = Make("Bonus", b * 4, b == 0 ? 25 : 33, segment.transform);
				bonus.AddComponent<SpriteRenderer>();
				bonus.tag = "Bonus";
				bonus.AddComponent<Collider2D>().isTrigger = true;
			}
			game.terrains[i] = Host.Prefab(segment);
		}
	}

	static void BuildSettings()
	{
		Scene<MScene>();
		RateScript rate = Sprite<RateScript>("Rate", 0, 0);
		rate.renderer.size = new Vector2(20, 2);
		rate.stars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			rate.stars[i] = Button("Star", i * 2 - 4, 0, rate.transform).gameObject;
			Make("Fill", 0, 0, rate.stars[i].transform).AddComponent<SpriteRenderer>().enabled = false;
		}
		GameObject label = Make("RateLabel", 0, 2, rate.transform);
		label.AddComponent<MeshRenderer>();
		rate.rateLabel = label.AddComponent<LabelUpUi>();
		rate.rateLabel.text = "Rate us:";
		label.AddComponent<LabelResize>();
	}
}
