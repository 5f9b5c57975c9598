using UnityEngine;

public static class RendererExtensions
{
	/// <summary>
	/// Whether the renderer's bounds overlap the camera's orthographic view.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		float h = camera.orthographicSize, w = h * camera.aspect;
		Vector3 pos = camera.transform.position;
		Bounds b = renderer.bounds;
		return b.max.x > pos.x - w && b.min.x < pos.x + w && b.max.y > pos.y - h && b.min.y < pos.y + h;
	}
}
