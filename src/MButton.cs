/// <summary>
/// Button: onDown on press, onClick on release over it; a disabled button ignores both.
/// </summary>
public class MButton : MSprite
{
	public System.Action<MButton> onClick, onDown;
	public bool enable = true;

	void OnMouseDown()
	{
		if (enable && onDown != null)
			onDown(this);
	}

	void OnMouseUpAsButton()
	{
		if (enable && onClick != null)
			onClick(this);
	}
}
