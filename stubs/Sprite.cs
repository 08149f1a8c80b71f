// Stand-in for the sprite library's Sprite component (not Unity's): holds the colour it is given.
using UnityEngine;

public class Sprite : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color pColor) { color = pColor; }
}
