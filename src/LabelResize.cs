/*
 * Keeps this label to the right of its parent, with a gap that grows 0.15 units per character, and
 * moves it only when the text length changes; 4 characters with the parent at x=1 give x=2.2.
 */
using UnityEngine;

public class LabelResize : MonoBehaviour {

	private int size;

	// Use this for initialization
	void Start () {
		if (size != this.GetComponent<MLabel>().text.Length)
		{
			size = this.GetComponent<MLabel>().text.Length;
			Vector3 pos = transform.position;
			pos.x = 0.15f*size+transform.parent.position.x+0.6f;
			transform.position = pos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		pos.x = 0.15f*size+transform.parent.position.x+0.6f;
		if (size != this.GetComponent<MLabel>().text.Length)
		{
			size = this.GetComponent<MLabel>().text.Length;
			pos.x = 0.15f*size+transform.parent.position.x+0.6f;
			transform.position = pos;
		}
	}
}
