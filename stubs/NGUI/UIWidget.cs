// Small working replacement for NGUI, written for this client; not the original library.
using UnityEngine;

/// <summary>
/// Base of the drawable UI elements. It keeps what is set on it (colour, alpha, size, depth,
/// pivot, texture, shader); nothing is drawn, but its drawCall is its panel's.
/// </summary>
public class UIWidget : MonoBehaviour
{
    /// <summary>
    /// The point of the widget that its position refers to.
    /// </summary>
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    /// <summary>
    /// Field of the client's modified NGUI: whether ListBox may add a UIDragScrollView to this
    /// widget. Allowed unless a prefab turns it off.
    /// </summary>
    public bool mAllowAddDragScrollView = true;

    private Color _color = Color.white;
    private int _width = 100;
    private int _height = 100;
    private int _depth;
    private Pivot _pivot = Pivot.Center;
    private Texture _mainTexture;
    private Shader _shader;

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    /// <summary>
    /// The alpha channel of color.
    /// </summary>
    public float alpha
    {
        get { return _color.a; }
        set { _color.a = value; }
    }

    public int width
    {
        get { return _width; }
        set { _width = value; }
    }

    public int height
    {
        get { return _height; }
        set { _height = value; }
    }

    public int depth
    {
        get { return _depth; }
        set { _depth = value; }
    }

    public Pivot pivot
    {
        get { return _pivot; }
        set { _pivot = value; }
    }

    public bool hasBoxCollider
    {
        get { return GetComponent<BoxCollider>() != null; }
    }

    /// <summary>
    /// The draw call this widget was batched into: that of the nearest UIPanel above it (or on
    /// it), or null without one.
    /// </summary>
    public UIDrawCall drawCall
    {
        get
        {
            for (Transform node = transform; node != null; node = node.parent)
            {
                UIPanel panel = node.GetComponent<UIPanel>();
                if (panel != null)
                {
                    return panel.FindDrawCall(this);
                }
            }
            return null;
        }
    }

    public virtual Texture mainTexture
    {
        get { return _mainTexture; }
        set { _mainTexture = value; }
    }

    public virtual Shader shader
    {
        get { return _shader; }
        set { _shader = value; }
    }

    /// <summary>
    /// Tells the widget its geometry must be rebuilt. Nothing is drawn, so there is nothing to do.
    /// </summary>
    public void MarkAsChanged()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// Adds this widget's geometry to the given buffers. A plain widget has none.
    /// </summary>
    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
    }
}

/// <summary>
/// A widget showing one sprite by name.
/// </summary>
public class UISprite : UIWidget
{
    public string spriteName { get; set; }
}

/// <summary>
/// A widget showing a texture (mainTexture).
/// </summary>
public class UITexture : UIWidget
{
}

/// <summary>
/// A widget showing text.
/// </summary>
public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;
}
