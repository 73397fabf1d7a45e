// Stand-in for the NGUI widget classes the scripts use (UIWidget, UISlicedSprite, UILabel,
// UIAtlas, BetterList, NGUIMath, NGUITools): widget state and the geometry lists OnFill fills.
// Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T>
{
	readonly List<T> items = new List<T>();
	public int size { get { return items.Count; } }
	public T this[int i] { get { return items[i]; } }
	public void Add(T item) { items.Add(item); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	[SerializeField] protected Material mMat;

	public virtual Material material { get { return mMat; } set { mMat = value; } }
	public Texture mainTexture { get { Material m = material; return m != null ? m.mainTexture : null; } }
	public Transform cachedTransform { get { return transform; } }

	/// <summary>Rounds the position to whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		cachedTransform.localPosition = pos;
	}

	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) { }
}

/// <summary>Sprites of an atlas: their material and each sprite's inner rect by name.</summary>
public class UIAtlas : MonoBehaviour
{
	public enum Coordinates { Pixels, TexCoords }
	public Coordinates coordinates = Coordinates.Pixels;
	public Material spriteMaterial;
	public Dictionary<string, Rect> inner = new Dictionary<string, Rect>();
}

public class UISlicedSprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	public override Material material { get { return atlas != null ? atlas.spriteMaterial : base.material; } set { base.material = value; } }

	/// <summary>The inner rect of the named sprite in the atlas.</summary>
	protected Rect mInner { get { Rect r; return atlas != null && spriteName != null && atlas.inner.TryGetValue(spriteName, out r) ? r : new Rect(); } }
}

public class UILabel : UIWidget
{
	public string text;
}

public static class NGUIMath
{
	/// <summary>A rect in 0..1 texture coordinates (bottom-up) turned into pixels (top-down), each
	/// edge rounded when round is set.</summary>
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
	{
		float xMin = rect.xMin * width, xMax = rect.xMax * width, yMin = (1 - rect.yMax) * height, yMax = (1 - rect.yMin) * height;
		if (round) { xMin = Mathf.RoundToInt(xMin); xMax = Mathf.RoundToInt(xMax); yMin = Mathf.RoundToInt(yMin); yMax = Mathf.RoundToInt(yMax); }
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}
}

public static class NGUITools
{
	/// <summary>The object's path from its root, as "Root/Child/Name".</summary>
	public static string GetHierarchy(GameObject obj)
	{
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}
}
