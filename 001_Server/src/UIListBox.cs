using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client's NGUI list component: it stacks its items (the controls of a ListBox) from the top
/// (or bottom), keeps their total height and the scroll position within it. Scrolling moves the
/// view, not the items: an item's y is its place in the list.
/// </summary>
public class UIListBox : UIWidget
{
    public enum ListDirection
    {
        TopToBottom,
        BottomToTop,
    }

    /// <summary>
    /// The items in list order; ListBox keeps it in step with its children.
    /// </summary>
    public List<DynamicControl> _childs = new List<DynamicControl>();

    /// <summary>
    /// The node the items' objects go under, when the prefab names one.
    /// </summary>
    public Transform ContentTransform;

    public int LeftMargin;
    public bool DragEnabled = true;
    public bool AllowAnyScrollPosition;
    public float DecelerationAmount = 0.9f;
    public ListDirection Direction = ListDirection.TopToBottom;
    public bool Sticked = true;

    private int _scrollPosition;
    private bool _rebuildPending;

    public event EmptyHandler Changed;

    public event ParameterHandler<bool> ScrollPositionChanged;

    public int TotalHeight { get; private set; }

    public int ScrollAbsolutePosition
    {
        get { return _scrollPosition; }
    }

    public int MaxScrollPosition
    {
        get { return Math.Max(0, TotalHeight - height); }
    }

    /// <summary>
    /// The scroll position as a share (0..1) of the longest scroll.
    /// </summary>
    public float ScrollRelativePosition
    {
        get { return MaxScrollPosition > 0 ? Mathf.Clamp01(_scrollPosition / (float)MaxScrollPosition) : 0f; }
    }

    public void AddItem(DynamicControl item, int beforePosition)
    {
        _childs.Remove(item);
        if (beforePosition < 0 || beforePosition >= _childs.Count)
        {
            _childs.Add(item);
        }
        else
        {
            _childs.Insert(beforePosition, item);
        }
        RequestRebuild(true);
    }

    public void RemoveItem(DynamicControl item)
    {
        if (_childs.Remove(item))
        {
            RequestRebuild(true);
        }
    }

    /// <summary>
    /// Places the items again, now or at the end of the frame.
    /// </summary>
    public void RequestRebuild(bool immediate)
    {
        if (immediate)
        {
            Rebuild();
        }
        else
        {
            _rebuildPending = true;
        }
    }

    public void RequestPositionsRebuild(bool immediate)
    {
        RequestRebuild(immediate);
    }

    public void SetSize(int newWidth, int newHeight)
    {
        width = newWidth;
        height = newHeight;
        RequestRebuild(true);
    }

    /// <summary>
    /// Scrolls to an absolute position, kept within the list unless any position is allowed.
    /// </summary>
    public void ScrollToPosition(int position)
    {
        SetScrollPosition(position, false);
    }

    /// <summary>
    /// Scrolls so that the item starts at the top of the view; a negative index only scrolls as
    /// far as needed to show item -index.
    /// </summary>
    public void ScrollToItem(int itemIndex)
    {
        int index = Math.Abs(itemIndex);
        int top = 0;
        int itemHeight = 0;
        for (int i = 0; i < _childs.Count && i <= index; i++)
        {
            if (!IsPlaced(_childs[i]))
            {
                continue;
            }
            itemHeight = _childs[i].UIWidget.height;
            if (i < index)
            {
                top += itemHeight;
            }
        }
        if (itemIndex >= 0)
        {
            ScrollToPosition(top);
        }
        else if (top < _scrollPosition)
        {
            ScrollToPosition(top);
        }
        else if (top + itemHeight > _scrollPosition + height)
        {
            ScrollToPosition(top + itemHeight - height);
        }
    }

    /// <summary>
    /// A drag by the player moves the view by delta units.
    /// </summary>
    public void Drag(int delta)
    {
        if (DragEnabled)
        {
            SetScrollPosition(_scrollPosition + delta, true);
        }
    }

    private void LateUpdate()
    {
        if (_rebuildPending)
        {
            Rebuild();
        }
    }

    private void SetScrollPosition(int position, bool byUser)
    {
        if (!AllowAnyScrollPosition)
        {
            position = Mathf.Clamp(position, 0, MaxScrollPosition);
        }
        if (position == _scrollPosition)
        {
            return;
        }
        _scrollPosition = position;
        if (ScrollPositionChanged != null)
        {
            ScrollPositionChanged(byUser);
        }
    }

    private static bool IsPlaced(DynamicControl item)
    {
        return item.IsCreated && item.Visible && !item.ExcludeFromLayout && item.UIWidget != null;
    }

    private void Rebuild()
    {
        _rebuildPending = false;
        _childs.RemoveAll(item => !item.IsCreated);
        int offset = 0;
        foreach (DynamicControl item in _childs)
        {
            if (!IsPlaced(item))
            {
                continue;
            }
            int itemHeight = item.UIWidget.height;
            float y = Direction == ListDirection.TopToBottom ? -offset - itemHeight / 2f : offset + itemHeight / 2f;
            item.Instance.transform.localPosition = new Vector3(LeftMargin, y);
            offset += itemHeight;
        }
        bool changed = offset != TotalHeight;
        TotalHeight = offset;
        if (Sticked || !AllowAnyScrollPosition)
        {
            SetScrollPosition(Mathf.Clamp(_scrollPosition, 0, MaxScrollPosition), false);
        }
        if (changed && Changed != null)
        {
            Changed();
        }
        // The items were placed again in the view, so ListBox looks again at which ones show
        // (DisableInvisibleItems builds the rows that came into view).
        if (ScrollPositionChanged != null)
        {
            ScrollPositionChanged(false);
        }
    }
}
