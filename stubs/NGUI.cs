// Stand-in for NGUI's widgets: only the members that the game's scripts and the example use; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width;
	public int height;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
	public Material material;
}
