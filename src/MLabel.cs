/// <summary>
/// Text label.
/// </summary>
public class MLabel : MUIComponent
{
	public string text = "";
}
