/*
 * Draws the widget's main texture once as a single quad, scaled to the texture's pixel size.
 */
using UnityEngine;

/// <summary>
/// Texture widget displays a texture without stretching it or filling it with geometry.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Texture")]
public class UITexture : UIWidget
{
	public override void MakePixelPerfect ()
	{
		Texture tex = mainTexture;

		if (tex != null)
		{
			// Only x and y change, to the texture's size in pixels: a 256x128 texture becomes
			// scale (256,128,1).
			Vector3 v = cachedTransform.localScale;
			v.x = tex.width;
			v.y = tex.height;
			v.z = 1f;
			cachedTransform.localScale = v;
		}
		base.MakePixelPerfect();
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		// A unit quad from (0,0) to (1,-1), growing right and down. Each UV is a texture corner,
		// so the whole texture is shown.
		verts.Add(new Vector3(1f, 0f, 0f));
		verts.Add(new Vector3(1f, -1f, 0f));
		verts.Add(new Vector3(0f, -1f, 0f));
		verts.Add(new Vector3(0f, 0f, 0f));

		uvs.Add(Vector2.one);
		uvs.Add(new Vector2(1f, 0f));
		uvs.Add(Vector2.zero);
		uvs.Add(new Vector2(0f, 1f));

		cols.Add(color);
		cols.Add(color);
		cols.Add(color);
		cols.Add(color);
	}
}
