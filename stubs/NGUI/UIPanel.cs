// Small working replacement for NGUI, written for this client; not the original library.
using UnityEngine;

/// <summary>
/// Groups widgets and clips them to a region. It keeps its clipping mode and clip region; its
/// widgets share one draw call (nothing is drawn), made when a widget first asks for it.
/// </summary>
public class UIPanel : MonoBehaviour
{
    private readonly BetterList<UIDrawCall> _drawCalls = new BetterList<UIDrawCall>();
    private UIDrawCall.Clipping _clipping = UIDrawCall.Clipping.None;
    private Vector4 _baseClipRegion;
    private int _startingRenderQueue = 3000;

    public UIDrawCall.Clipping clipping
    {
        get { return _clipping; }
        set { _clipping = value; }
    }

    /// <summary>
    /// Centre (x, y) and size (z = width, w = height) of the clip region.
    /// </summary>
    public Vector4 baseClipRegion
    {
        get { return _baseClipRegion; }
        set { _baseClipRegion = value; }
    }

    public int startingRenderQueue
    {
        get { return _startingRenderQueue; }
        set { _startingRenderQueue = value; }
    }

    public BetterList<UIDrawCall> drawCalls
    {
        get { return _drawCalls; }
    }

    /// <summary>
    /// The draw call that widget is batched into: the panel's one draw call, kept in drawCalls,
    /// with the panel's startingRenderQueue as its render queue.
    /// </summary>
    public UIDrawCall FindDrawCall(UIWidget widget)
    {
        if (_drawCalls.size == 0)
        {
            UIDrawCall drawCall = new GameObject("_UIDrawCall").AddComponent<UIDrawCall>();
            drawCall.transform.parent = transform;
            _drawCalls.Add(drawCall);
        }
        _drawCalls[0].renderQueue = _startingRenderQueue;
        return _drawCalls[0];
    }

    /// <summary>
    /// Width of the clip region.
    /// </summary>
    public float width
    {
        get { return _baseClipRegion.z; }
    }

    /// <summary>
    /// Extension of the client's modified NGUI: sets the height of the clip region.
    /// </summary>
    public void SetHeight(int height)
    {
        _baseClipRegion.w = height;
    }
}

/// <summary>
/// One batch of drawn geometry. Only its render queue and the clipping modes are used.
/// </summary>
public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        TextureMask,
        SoftClip,
        ConstrainButDontClip,
    }

    public int renderQueue { get; set; }
}

/// <summary>
/// Vertex, UV and colour buffers of one widget.
/// </summary>
public class UIGeometry
{
    public BetterList<Vector3> verts = new BetterList<Vector3>();
    public BetterList<Vector2> uvs = new BetterList<Vector2>();
    public BetterList<Color32> cols = new BetterList<Color32>();

    public void Clear()
    {
        verts.Clear();
        uvs.Clear();
        cols.Clear();
    }
}
