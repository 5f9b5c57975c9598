/// <summary>
/// Slider showing a value from 0 to 1.
/// </summary>
public class MSlider : MUIComponent
{
	public float value = 1;
}
