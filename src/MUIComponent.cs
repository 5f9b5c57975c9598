/*
 * Presents an object's transform and renderer as plain floats: x and y are world position, width
 * and height the renderer's bounds, scaleX and scaleY local scale. Each setter copies the struct,
 * changes one axis and writes it back, since changing a field of a returned copy would not touch
 * the transform.
 */
using UnityEngine;

/// <summary>
/// GUI element in world units: position, size of its renderer and scale.
/// </summary>
public class MUIComponent : MonoBehaviour
{
	public float x
	{
		get { return transform.position.x; }
		set { Vector3 pos = transform.position; pos.x = value; transform.position = pos; }
	}

	public float y
	{
		get { return transform.position.y; }
		set { Vector3 pos = transform.position; pos.y = value; transform.position = pos; }
	}

	public float width { get { return renderer.bounds.size.x; } }
	public float height { get { return renderer.bounds.size.y; } }

	public float scaleX
	{
		get { return transform.localScale.x; }
		set { Vector3 scale = transform.localScale; scale.x = value; transform.localScale = scale; }
	}

	public float scaleY
	{
		get { return transform.localScale.y; }
		set { Vector3 scale = transform.localScale; scale.y = value; transform.localScale = scale; }
	}
}
