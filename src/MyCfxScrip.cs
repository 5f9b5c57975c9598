/*
 * Effect helper. Start puts its own renderer on a fixed popup sorting slot and each direct child
 * with a renderer on the configured one. play starts its own particle system and those of its
 * direct children.
 */
using UnityEngine;

public class MyCfxScrip : MonoBehaviour {

	public int layerID = 6;
	public int orderID = 6;
	public string layerName = "popup";
	// Use this for initialization
	void Start () {
		renderer.sortingLayerID = 6;
		renderer.sortingOrder = 6;
		renderer.sortingLayerName = "popup";
		for(int i=0;i<transform.GetChildCount();i++)
		if(transform.GetChild(i).renderer!=null)
		{
			transform.GetChild(i).renderer.sortingLayerID = layerID;
			transform.GetChild(i).renderer.sortingOrder = orderID;
			transform.GetChild(i).renderer.sortingLayerName = layerName;
		}
	}

	public void play()
	{
		if(GetComponent<ParticleSystem>()!=null)
			GetComponent<ParticleSystem>().Play();
		for(int i=0;i<transform.GetChildCount();i++)
		if(transform.GetChild(i).GetComponent<ParticleSystem>()!=null)
			{
			transform.GetChild(i).GetComponent<ParticleSystem>().Play();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
