using UnityEngine;

/// <summary>
/// State shared by all scenes: the chosen level, the saved profile and the pause.
/// </summary>
public class MApplication
{
	public static MApplication instance = new MApplication();
	public int currentLevel = 0;
	public Profile profile = new Profile();
	private bool paused = false;

	/// <summary>
	/// Pausing stops time; resuming runs it at normal speed.
	/// </summary>
	public bool pause
	{
		get { return paused; }
		set { paused = value; Time.timeScale = value ? 0 : 1; }
	}

	/// <summary>
	/// What the main camera sees, in world units.
	/// </summary>
	public Rect worldViewArea
	{
		get
		{
			Camera cam = Camera.main;
			float h = cam.orthographicSize, w = h * cam.aspect;
			Vector3 pos = cam.transform.position;
			return new Rect(pos.x - w, pos.y - h, w * 2, h * 2);
		}
	}
}
