/*
 * Checks NGUI widget geometry: pixel-perfect scaling and vertex fill for UITexture and
 * UITiledSprite, and the camera rect UIViewport derives from two marker transforms. Widget creates
 * a widget at a position with the given scale. verts and uvs collect OnFill output, and xUnit
 * makes a new class instance per test, so each test starts with them empty.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 19: the NGUI widgets.</summary>
public class WidgetTests : World
{
	readonly BetterList<Vector3> verts = new BetterList<Vector3>();
	readonly BetterList<Vector2> uvs = new BetterList<Vector2>();

	static T Widget<T>(float x, float y, float w, float h) where T : UIWidget
	{
		T t = null;
		Load(() => { t = Obj(typeof(T).Name, x, y, typeof(T)).GetComponent<T>(); t.transform.localScale = new Vector3(w, h, 5); });
		return t;
	}

	[Fact]
	public void TextureTakesItsPixelSizeAndFillsOneQuad()
	{
		UITexture t = Widget<UITexture>(10.4f, 3.6f, 1, 1);
		t.material = new Material { mainTexture = new Texture2D(64, 32) };
		t.MakePixelPerfect();
		// MakePixelPerfect sets the scale to the 64 by 32 texture size with z 1, and rounds the
		// position from 10.4, 3.6 to 10, 4.
		Assert.Equal(new Vector3(64, 32, 1), t.transform.localScale);
		Assert.Equal(new Vector3(10, 4, 0), t.transform.localPosition);
		t.OnFill(verts, uvs, new BetterList<Color>());
		// One quad is four vertices.
		Assert.Equal(4, verts.size);
	}

	/// <summary>A tiled sprite on a 64x64 texture whose atlas holds "tile" at inner.</summary>
	static UITiledSprite Tiled(float w, float h, Rect inner, UIAtlas.Coordinates coordinates)
	{
		UITiledSprite s = Widget<UITiledSprite>(0, 0, w, h);
		s.atlas = s.gameObject.AddComponent<UIAtlas>();
		s.atlas.coordinates = coordinates;
		s.atlas.spriteMaterial = new Material { mainTexture = new Texture2D(64, 64) };
		s.atlas.inner["tile"] = inner;
		s.spriteName = "tile";
		return s;
	}

	[Fact]
	public void TiledSpriteTakesAWholeScaleAndCropsTheLastColumn()
	{
		UITiledSprite s = Tiled(119.6f, 64.3f, new Rect(0, 0, 32, 32), UIAtlas.Coordinates.Pixels);
		// A 119.6 by 64.3 scale rounds to 120 by 64. With 32-pixel tiles that is 3.75 columns by 2
		// rows, so 8 quads or 32 vertices.
		s.MakePixelPerfect();
		Assert.Equal(new Vector3(120, 64, 1), s.transform.localScale);
		s.OnFill(verts, uvs, new BetterList<Color>());
		Assert.Equal(32, verts.size);
		// Vertices are in units of the scale. Three full columns end at 96/120 = 0.8 and the last
		// column reaches 1, while its uv stops at 0.375, three quarters of the tile's 0.5 width.
		Assert.Equal(new Vector3(1, 0, 0), verts[12]);
		Assert.Equal(new Vector3(0.8f, -0.5f, 0), verts[14]);
		Assert.Equal(0.5f, uvs[16].x, 4);
		Assert.Equal(0.375f, uvs[12].x, 4);
		Assert.Equal(new Vector3(0.8f, -1, 0), verts[30]);
	}

	[Fact]
	public void TiledSpriteFromATexCoordsAtlasShowsTheTopHalfOfTheTexture()
	{
		Tiled(64, 32, new Rect(0, 0.5f, 1, 0.5f), UIAtlas.Coordinates.TexCoords).OnFill(verts, uvs, new BetterList<Color>());
		// The inner rect is already in texture coordinates and covers the top half, so the single
		// quad spans uv y from 1 down to 0.5.
		Assert.Equal(4, verts.size);
		Assert.Equal(1, uvs[0].y, 4);
		Assert.Equal(0.5f, uvs[1].y, 4);
	}

	[Fact]
	public void ViewportTakesTheRectAndSizeBetweenItsMarkers()
	{
		// On a 1000 by 1000 screen, markers at (-4, 0) and (-1, -2) should give a rect at (0.1,
		// 0.3), 0.3 by 0.2, with orthographic size 0.2.
		Screen.SetResolution(1000, 1000, true);
		UIViewport v = null;
		Load(() =>
		{
			Obj("Main Camera", 0, 0, typeof(Camera)).tag = "MainCamera";
			v = Obj("viewport", 0, 0, typeof(UIViewport)).GetComponent<UIViewport>();
			v.topLeft = Obj("topLeft", -4, 0).transform;
			v.bottomRight = Obj("bottomRight", -1, -2).transform;
		});
		Host.Step();
		Rect r = v.camera.rect;
		Assert.Equal(new Vector3(0.1f, 0.3f, 0), new Vector3(r.x, r.y, 0));
		Assert.Equal(new Vector3(0.3f, 0.2f, 0.2f), new Vector3(r.width, r.height, v.camera.orthographicSize));
	}
}
