using UnityEngine;

/// <summary>
/// Level button that shows as many of its stars as the level earned.
/// </summary>
public class MLevelButton : MButton
{
	public GameObject[] stars;

	public void SetStars(int count)
	{
		for (int i = 0; i < stars.Length; i++)
			stars[i].SetActive(i < count);
	}
}
