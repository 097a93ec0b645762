using UnityEngine;

/// <summary>
/// The common scrolling list: a ListBox on the "Scroll" prefab, with its position also given as a
/// drag amount (0..1) and as an offset in units.
/// </summary>
public class Scroll : ListBox
{
    public Scroll() : base("Scroll")
    {
    }

    /// <summary>
    /// How far the list is scrolled, as a share of its longest scroll, in y.
    /// </summary>
    public Vector2 DragAmount
    {
        get { return new Vector2(0f, _uiList != null ? _uiList.ScrollRelativePosition : 0f); }
    }

    public int AbsoluteYOffset
    {
        get { return _uiList != null ? ScrollAbsolutePosition : 0; }
    }

    /// <summary>
    /// Scrolls to the given drag amount; the top by default.
    /// </summary>
    public void ResetPosition(Vector2 dragAmount = default(Vector2))
    {
        if (_uiList != null)
        {
            ScrollToPosition(Mathf.RoundToInt(dragAmount.y * MaxScrollAbsolutePosition));
        }
    }
}
