using UnityEngine;

/// <summary>
/// Tiled sprite -- an expanded version of the sprite that tiles the texture instead of stretching it.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite (Tiled)")]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// It's important to override this function so that things are pixel-perfect when they need to be.
	/// With tiled sprites having their scale in whole number values is essential. Position -- less so.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		// Position needs to remain pixel-perfect
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		cachedTransform.localPosition = pos;

		// But the scale must be an integer value
		Vector3 scale = cachedTransform.localScale;
		scale.x = Mathf.RoundToInt(scale.x);
		scale.y = Mathf.RoundToInt(scale.y);
		scale.z = 1f;
		cachedTransform.localScale = scale;
	}

	/// <summary>
	/// Fill the tiled sprite.
	/// </summary>

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		Texture tex = material.mainTexture;
		// Without a texture no geometry is emitted and the sprite draws nothing.
		if (tex == null) return;

		Rect inner = mInner;

		if (atlas.coordinates == UIAtlas.Coordinates.TexCoords)
		{
			inner = NGUIMath.ConvertToPixels(inner, tex.width, tex.height, true);
		}

		Vector2 scale = cachedTransform.localScale;
		// One tile's size as a fraction of the widget: a 32-pixel tile on a widget scaled to 128
		// gives 0.25, so four tiles across.
		float sizeX = Mathf.Abs(inner.width / scale.x);
		float sizeY = Mathf.Abs(inner.height / scale.y);

		// Below 0.01 the loops would emit more than 10,000 quads; the clamp caps each axis at 100
		// tiles.
		if (sizeX < 0.01f || sizeY < 0.01f)
		{
			Debug.LogWarning("The tiled sprite (" + NGUITools.GetHierarchy(gameObject) +
				") is too small.\nConsider using a bigger one.");
			sizeX = 0.01f;
			sizeY = 0.01f;
		}

		// a and b hold the inner rect in 0..1 texture space; u holds the far uv corner of the
		// current tile.
		Vector2 a = new Vector2(inner.xMin / tex.width, inner.yMin / tex.height);
		Vector2 b = new Vector2(inner.xMax / tex.width, inner.yMax / tex.height);
		Vector2 u = b;

		for (float y0 = 0f; y0 < 1f; )
		{
			float x0 = 0f;
			// Only the last column is cropped, so the full-width uv is restored at the start of
			// every row.
			u.x = b.x;

			float y1 = y0 + sizeY;

			// The last row is cut off at the widget edge, and its uv is shortened by the same
			// ratio so the texture is cropped, not squeezed.
			if (y1 > 1f)
			{
				u.y = a.y + (b.y - a.y) * (1f - y0) / (y1 - y0);
				y1 = 1f;
			}

			while (x0 < 1f)
			{
				float x1 = x0 + sizeX;

				if (x1 > 1f)
				{
					u.x = a.x + (b.x - a.x) * (1f - x0) / (x1 - x0);
					x1 = 1f;
				}

				verts.Add(new Vector3(x1, -y0, 0f));
				verts.Add(new Vector3(x1, -y1, 0f));
				verts.Add(new Vector3(x0, -y1, 0f));
				verts.Add(new Vector3(x0, -y0, 0f));

				// v is written as 1 - y, so a.y lands on the tile's top edge at -y0.
				uvs.Add(new Vector2(u.x, 1f - a.y));
				uvs.Add(new Vector2(u.x, 1f - u.y));
				uvs.Add(new Vector2(a.x, 1f - u.y));
				uvs.Add(new Vector2(a.x, 1f - a.y));

				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
				x0 += sizeX;
			}
			y0 += sizeY;
		}
	}
}
