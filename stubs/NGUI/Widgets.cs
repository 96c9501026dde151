// Plain stand-in for NGUI's widgets (stubs/NGUI): only the members that the game's scripts call.
// Nothing is drawn; a widget keeps what is set on it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UITexture : MonoBehaviour
{
	public Material material;

	/// <summary>Sizes the widget to its texture: the scale takes the texture's width and height.</summary>
	public void MakePixelPerfect()
	{
		transform.localScale = new Vector3(material.mainTexture.width, material.mainTexture.height, 1);
	}
}
