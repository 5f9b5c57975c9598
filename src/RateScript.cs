/*
 * Rating widget: shrinks to at most 70% of the view width, then lights the stored number of stars.
 * Each star sets that rating and redraws the widget, and choosing five also opens the address
 * stored in the AppURL text resource.
 */
using UnityEngine;

public class RateScript : MUIComponent {

	public GameObject[] stars;
	public MLabel rateLabel;

	// Use this for initialization
	void Start () {
		if(width > MApplication.instance.worldViewArea.width * 0.7f)
		{
			// A widget 10 units wide in a 10 unit view gets a scale of 0.7.
			scaleX = scaleY = MApplication.instance.worldViewArea.width * 0.7f / width;
		}
		Invoke("init", 0.1f);
	}

	void init()
	{
		// Only the stars up to the stored rating are lit and lose their collider, so a higher
		// rating can still be picked.
		if (MApplication.instance.profile.rating > 0) {
			for (int i=0; i<MApplication.instance.profile.rating; i++)
			{
				stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
				stars[i].GetComponent<MButton>().collider2D.enabled=false;
			}
		}
		if(MApplication.instance.profile.rating == 5)
		{
			rateLabel.text = "Your Rating:";
		}
		stars[0].GetComponent<MButton>().onClick = delegate(MButton a) {
			MApplication.instance.profile.rating=1;
			init();
		};
		stars[1].GetComponent<MButton>().onClick = delegate(MButton a) {
			MApplication.instance.profile.rating=2;
			init();
		};
		stars[2].GetComponent<MButton>().onClick = delegate(MButton a) {
			MApplication.instance.profile.rating=3;
			init();
		};
		stars[3].GetComponent<MButton>().onClick = delegate(MButton a) {
			MApplication.instance.profile.rating=4;
			init();
		};
		stars[4].GetComponent<MButton>().onClick = delegate(MButton a) {
			MApplication.instance.profile.rating=5;
			init();
			TextAsset appUrl = Resources.Load("AppURL") as TextAsset;
			Application.OpenURL(appUrl.text);
		};
	}
	// Update is called once per frame
	void Update () {
	}
}
