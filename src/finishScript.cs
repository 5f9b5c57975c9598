using UnityEngine;

/// <summary>
/// On the finish house: the player driving into it wins the level.
/// </summary>
public class finishScript : MonoBehaviour {

	public static bool finish = false;

	void Start () {
		finish = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="Player")
		{
			finish = true;
			Camera.main.GetComponent<Game>().Complete(true, 0);
		}
	}
}
