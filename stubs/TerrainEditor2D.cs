// Stand-in for the TerrainEditor2D plug-in: keeps the terrain's surface as points; no mesh is drawn.
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
	public float Width, Height, RndHeight, RndAmplitude, TextureSize, CapTextureTiling, LeftFixedPoint, RightFixedPoint;
	public int RndHillsCount;
	public bool FixSides;
	public Material MainMaterial, CapMaterial;
	Vector2[] surface;

	// A top and a foot for each hill, RndAmplitude at most from RndHeight, across Width.
	public void RandomizeTerrain()
	{
		int n = RndHillsCount * 2 + 1;
		surface = new Vector2[n];
		for (int i = 0; i < n; i++)
			surface[i] = new Vector2(Width * i / (n - 1), RndHeight + (i % 2 == 1 ? 1 : -1) * Random.Range(0f, RndAmplitude));
		if (FixSides)
		{
			surface[0].y = LeftFixedPoint;
			surface[n - 1].y = RightFixedPoint;
		}
	}

	public void CreateTerrain()
	{
		if (surface == null)
			surface = new[] { new Vector2(0, RndHeight), new Vector2(Width, RndHeight) };
	}

	public void UpdateCollider()
	{
		GetComponent<EdgeCollider2D>().points = surface;
	}
}
