// Stand-in for the tk2d (2D Toolkit) sprite components the scripts use: a sprite's colour and an
// animated sprite's Play/Stop, keeping which clip plays. Nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dAnimatedSprite : tk2dSprite
{
	/// <summary>The clip playing, or null once stopped.</summary>
	public string playingClip;

	public void Play(string name) { playingClip = name; }
	public void Stop() { playingClip = null; }
}
