/// <summary>
/// Sprite with transparency and rotation.
/// </summary>
public class MSprite : MUIComponent
{
	public float alpha = 1;
	public float rotation;
}
