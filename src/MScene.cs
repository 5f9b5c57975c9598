using UnityEngine;

/// <summary>
/// Base of every scene script: builds the GUI on Awake, calls OnResize when the screen size
/// changes and OnBackClick on the back key.
/// </summary>
public class MScene : MonoBehaviour
{
	private int screenWidth, screenHeight;

	void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		InitGui();
	}

	protected virtual void InitGui()
	{
	}

	void Update()
	{
		OnUpdate();
	}

	protected virtual void OnUpdate()
	{
		if (screenWidth != Screen.width || screenHeight != Screen.height)
		{
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			OnResize();
		}
	}

	// No scene hides LateUpdate, and it runs while time is stopped, so Back works everywhere.
	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnBackClick();
	}

	protected virtual void OnResize()
	{
	}

	protected virtual void OnBackClick()
	{
	}

	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}

	public MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}
}
