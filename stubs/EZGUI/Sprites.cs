// Stand-in for the EZ GUI library: text and sprite components (plain values only).
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text = "";
	public Color Color = new Color(1f, 1f, 1f, 1f);
}

public class SimpleSprite : MonoBehaviour
{
	public Color Color = new Color(1f, 1f, 1f, 1f);
	public float width = 1f;
	public float height = 1f;
}

public class PackedSprite : MonoBehaviour
{
	public Color Color = new Color(1f, 1f, 1f, 1f);
	public float width = 1f;
	public float height = 1f;
}
