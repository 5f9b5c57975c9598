using UnityEngine;

/// <summary>
/// Saved progress: how many levels are unlocked, the best stars per level and the rating.
/// </summary>
public class Profile
{
	/// <summary>
	/// One level is open on a new profile; the count is never lowered.
	/// </summary>
	public int levels
	{
		get { return PlayerPrefs.GetInt("levels", 1); }
		set { if (value > levels) PlayerPrefs.SetInt("levels", value); }
	}

	public int rating
	{
		get { return PlayerPrefs.GetInt("rating"); }
		set { PlayerPrefs.SetInt("rating", value); }
	}

	public int getStars(int level)
	{
		return PlayerPrefs.GetInt("stars" + level);
	}

	/// <summary>
	/// Keeps the best result.
	/// </summary>
	public void setStars(int level, int stars)
	{
		if (stars > getStars(level))
			PlayerPrefs.SetInt("stars" + level, stars);
	}
}
