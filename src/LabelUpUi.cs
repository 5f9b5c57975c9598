/*
 * Sets the sorting order, layer ID and layer name on the mesh renderer at start; the name is set
 * last, so it decides the layer.
 */
using UnityEngine;

public class LabelUpUi : MLabel {

	public string sortingLayerName;
	public int order=3;
	public int layer = 3;

	void Start () {
		this.GetComponent<MeshRenderer>().sortingOrder = order;
		this.GetComponent<MeshRenderer>().sortingLayerID = layer;
		this.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
	}
	
	void Update () {
	}
}
