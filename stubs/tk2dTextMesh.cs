// Stand-in for 2D Toolkit's text mesh (tk2dTextMesh): keeps the text it would draw.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
