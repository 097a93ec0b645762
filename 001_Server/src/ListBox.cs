/*
 * A scrollable list control that wraps a UIListBox component found on its prefab and keeps its own
 * child list in the same order as that component's list. Resizes flow through RectChanged and the
 * list's Changed event into the list size, the scroll-bar track and the thumb, in that order.
 * Scroll events move the thumb, start a short fade-in/fade-out coroutine on PanelManager, refresh
 * per-item visibility reports and are then re-raised to subscribers. Scroll positions can be saved
 * to and restored from Data under a key built from UniqueName.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class ListBox : DynamicControl
{
    #region Constants
    #endregion

    #region Event

    /// <summary>
    /// Raised once for every non-excluded child on each visibility pass, with the visible flag
    /// computed for it, whether or not that flag changed since the last pass.
    /// </summary>
    public event Parameter2Handler<DynamicControl, bool> ItemVisibleChanged;
    public event Parameter2Handler<bool, ListBox> ScrollPositionChanged;

    #endregion

    #region Filelds
    /// <summary>
    /// Found in FindComponents during CreateControls; until then it is null, which is why most
    /// public methods return early when it is missing.
    /// </summary>
    protected UIListBox _uiList;
    private UIPanel    _scrollBar;

    private UIWidget _scrollBarWidget;
    private UIWidget _scrollBarBackground;
    private UIWidget _scrollBarThumb;
    /// <summary>
    /// Gap in pixels between the widget's top edge and the scroll-bar track, computed in
    /// UpdateScrollBarSize and reused when placing the thumb.
    /// </summary>
    private int       _scrollOffset;
    /// <summary>
    /// The running fade coroutine, kept so that a new scroll can stop the old fade and Clean can
    /// stop it on PanelManager, where it was started.
    /// </summary>
    private IEnumerator _thumbCoroutine;
    private bool _disableInvisibleItems;
    private HorizontalAnchor _anchor;
    /// <summary>
    /// Fraction of the list height added above and below the visible area before an item counts as
    /// hidden.
    /// </summary>
    private float _disableInvisibleItemsOffset = 0.1f;
    #endregion

    #region Properties
    /// <summary>
    /// Null when there is no UIListBox; otherwise the list's ContentTransform, or the list's own
    /// transform when that is missing.
    /// </summary>
    public override Transform ContentTransform { get { return _uiList ? _uiList.ContentTransform ? _uiList.ContentTransform : _uiList.transform : null; } }

    public HorizontalAnchor Anchor
    {
        get { return _anchor; }
        set
        {
            // Returning early skips a needless pivot change and rebuild when the anchor is set to
            // its current value.
            if(_anchor == value) return;
            _anchor = value;
            UpdateListAnchors();
        }
    }

    public bool AllowScroll { get { return _uiList.DragEnabled; } set { _uiList.DragEnabled = value; } }

    public int LeftMargin
    {
        get { return _uiList.LeftMargin; }
        set
        {
            _uiList.LeftMargin = value;
            // The margin only takes effect after UIListBox recomputes item positions, so a rebuild
            // is requested here.
            _uiList.RequestPositionsRebuild(false);
        }
    }

    public int ScrollAbsolutePosition { get { return _uiList.ScrollAbsolutePosition; } }

    public int MaxScrollAbsolutePosition { get { return _uiList.MaxScrollPosition; } }

    public float DecelerationAmount { get { return _uiList.DecelerationAmount; }  set { _uiList.DecelerationAmount = value; } }

    public UIListBox.ListDirection ListDirection { get { return _uiList.Direction; } set { _uiList.Direction = value; } }

    public bool ShowScrollBar { get; set; }

    public bool DisableInvisibleItems
    {
        get { return _disableInvisibleItems; }
        set
        {
            if(_disableInvisibleItems == value) return;
            _disableInvisibleItems = value;
            UpdateDisableInvisibleItems();
        }
    }

    /// <summary>
    /// Setting this reruns the visibility pass only while DisableInvisibleItems is on; otherwise
    /// the new value waits until the flag is turned on.
    /// </summary>
    public float DisableInvisibleItemsOffset
    {
        get { return _disableInvisibleItemsOffset; }
        set
        {
            _disableInvisibleItemsOffset = value;
            if(DisableInvisibleItems)
                UpdateDisableInvisibleItems();
        }
    }

    public bool AllowAnyScrollPosition
    {
        get { return _uiList.AllowAnyScrollPosition; }
        set { _uiList.AllowAnyScrollPosition = value; }
    }

    public bool DragEnabled
    {
        get { return _uiList.DragEnabled; }
        set { _uiList.DragEnabled = value; }
    }

    /// <summary>
    /// Kept here as well because it can be set before the UIListBox exists; FindComponents copies
    /// it to the list once found.
    /// </summary>
    private bool _sticked = true;
    public bool Sticked
    {
        get { return _sticked; }
        set
        {
            _sticked = value;
            if(_uiList != null)
                _uiList.Sticked = _sticked;
        }
    }

    public int ScrollBarXOffset { get; set; }

    #endregion

    #region Methods

    public ListBox() : this("ListBox")
    {
    }

    public ListBox(string prefabName) : base(prefabName)
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
        ShowScrollBar = true;
        ScrollBarXOffset = 0;
    }

    /// <summary>
    /// Returns null without adding anything when the UIListBox is missing. A child without a
    /// UIWidget still goes into the list, but it gets no drag forwarding and a warning is logged.
    /// </summary>
    public override DynamicControl AddChild(DynamicControl control, int beforePosition = -1)
    {
        if(!_uiList) return null;
        
        var child = base.AddChild(control, beforePosition);

        if(!child.UIWidget)
            CoreBase.LogWarning("Add ListBox to parent, and after add childs to it");
        else   AttachDragScrollView(child.UIWidget);

        _uiList.AddItem(child, beforePosition);

        return child;
    }

    /// <summary>
    /// Walks the child's whole widget tree, including inactive objects, and adds UIDragScrollView
    /// to each widget that has a box collider and allows it. Widgets that already have one are
    /// skipped, so adding the same control again does not stack components.
    /// </summary>
    private void AttachDragScrollView(UIWidget widget)
    {
        var widgetChilds = widget.GetComponentsInChildren<UIWidget>(true);

        foreach(var child in widgetChilds)
        {
            if(!child.hasBoxCollider)
                continue;

            if(!child.mAllowAddDragScrollView)
                continue;


            if(child.GetComponent<UIDragScrollView>() != null)
                continue;

            child.gameObject.AddComponent<UIDragScrollView>();
        }
    }

    public override void RemoveChild(DynamicControl control)
    {
        // The item is removed from the UIListBox before the base class removes the control, so
        // both lists drop it together.
        _uiList.RemoveItem(control);
        base.RemoveChild(control);
    }

    public override void Clean()
    {
        base.Clean();
        // The coroutine runs on PanelManager, not on this control, so it has to be stopped there
        // explicitly.
        if(_thumbCoroutine != null)
            PanelManager.Instance.StopCoroutine(_thumbCoroutine);

        _thumbCoroutine = null;
        ItemVisibleChanged = null;
    }

    /// <summary>
    /// Sorts the control's list and then copies it into the UIListBox list, keeping both lists in
    /// the same order before the layout is updated.
    /// </summary>
    public override void SortChilds(Comparison<DynamicControl> comparison)
    {
        _childs.Sort(comparison);
        _uiList._childs.Clear();
        _uiList._childs.AddRange(_childs);

        Update();
    }

    /// <summary>
    /// Sizes each created, visible, non-fullscreen child to its preferred size, and a zero width or
    /// height falls back to the list's full width or height. The size is applied twice, so the
    /// second pass reads PreferableSize after the first SetRect.
    /// </summary>
    protected override void UpdateNoneLayout()
    {
        if(!_uiList) return;
        
        var contentWidth = _uiList.width;
        var contentHeight = _uiList.height;

        for(int i = 0, n = _childs.Count; i < n; i++)
        {
            var child = _childs[i];
            if((!child.IsCreated) || (!child.Visible) || child.Fullscreen || (!child.WeakVisible))
                continue;

            for (int j = 0; j < 2; j++)
            {
                var size = child.PreferableSize;

                if(size.X == 0) size.X = contentWidth;

                if(size.Y == 0) size.Y = contentHeight;

                child.SetRect(size.X, size.Y);
            }
        }
    }

    /// <summary>
    /// Inserts a new child at index, or moves an existing one. For a move to a later index the
    /// index is reduced by one because removal shifts later entries: with [A,B,C,D,E], moving B
    /// (pos 1) to index 4 inserts at 3 and gives [A,C,D,B,E], so B ends up before E, as requested.
    /// </summary>
    public override void SetChildPosition(DynamicControl child, int index)
    {
        var pos = _childs.IndexOf(child);
        if(pos == -1)
        {
            _childs.Insert(index, child);
            _uiList._childs.Insert(index, child);
        }
        else
        {
            if (index == pos)
                return;
            if(index > pos)
                index--;
            _childs.Remove(child);
            _childs.Insert(index, child);
            _uiList._childs.Remove(child);
            _uiList._childs.Insert(index, child);
        }
        Update();
    }

    public void ScrollToPosition(int position)
    {
        if(!_uiList) return;
        _uiList.ScrollToPosition(position);
    }

    public void ScrollToItem(int itemIndex)
    {
        if(!_uiList) return;
        _uiList.ScrollToItem(itemIndex);
    }

    /// <summary>
    /// Passes the negated index to UIListBox.ScrollToItem; it differs from ScrollToItem only in
    /// that sign.
    /// </summary>
    public void ShowItem(int itemIndex)
    {
        if(!_uiList) return;
        _uiList.ScrollToItem(-itemIndex);
    }

    public void SavePosition(string key = "")
    {
        if(Data == null) return;

        // With a UniqueName of "Rating" and key "Week" the stored key is
        // "ScrollPosition_RatingWeek", so one control can keep several saved positions.
        string dataKey = "ScrollPosition_" + UniqueName + key;

        Data.Set(dataKey, ScrollAbsolutePosition);
    }

    public void RestorePosition(string key = "")
    {
        if(Data == null) return;

        string dataKey = "ScrollPosition_" + UniqueName + key;

        // Does nothing if no position was saved under this key, so the current scroll stays as it
        // is.
        if(Data.Contain(dataKey))
            ScrollToPosition(Data.Get<int>(dataKey));
    }

    public void ErasePosition(string key = "")
    {
        if(Data == null) return;

        string dataKey = "ScrollPosition_" + UniqueName + key;
        Data.Remove(dataKey);
    }

    #endregion

    #region Event handlers

    protected override void CreateControls()
    {
        _layoutType = LayoutType.None;

        FindComponents();
        // The explicit call below covers the case where _anchor already equals Center, in which
        // the setter returns without updating the pivot.
        Anchor = HorizontalAnchor.Center;
        UpdateListAnchors();

        base.CreateControls();
    }

    protected override void PostUpdateLayout()
    {
        base.PostUpdateLayout();
        // After the base layout pass the list is asked to rebuild, so item positions follow the
        // new child sizes.
        _uiList.RequestRebuild(true);
    }

    /// <summary>
    /// Maps the horizontal anchor to a top pivot (left, centre or right) on the list widget, so
    /// items grow downward from that edge.
    /// </summary>
    private void UpdateListAnchors()
    {
        if(!ContentTransform) return;

        var widget = _uiList;
        switch(_anchor)
        {
            case HorizontalAnchor.Left:
                widget.pivot = UIWidget.Pivot.TopLeft;
                break;
            case HorizontalAnchor.Center:
                widget.pivot = UIWidget.Pivot.Top;
                break;
            case HorizontalAnchor.Right:
                widget.pivot = UIWidget.Pivot.TopRight;
                break;
        }
        _uiList.RequestRebuild(false);
    }

    /// <summary>
    /// The order matters: the track height set in UpdateScrollBarSize is what
    /// UpdateScrollBarThumbSize reads for the thumb.
    /// </summary>
    protected override void RectChanged()
    {
        base.RectChanged();

        UpdateListRect();
        UpdateScrollBarSize();
        UpdateScrollBarThumbSize();
    }

    protected virtual void UpdateListRect()
    {
        if(!_uiList) return;
        _uiList.SetSize(UIWidget.width, UIWidget.height);
    }
    #endregion

    #region Load/View/Update
    
    /// <summary>
    /// Stops at the first missing scroll-bar child, so the later parts stay null; every scroll-bar
    /// method checks the parts it uses. The container starts fully transparent and only appears
    /// while the thumb fades.
    /// </summary>
    private void FindComponents()
    {
        _uiList = Instance.GetComponent<UIListBox>();
        if(!_uiList)
        {
            CoreBase.LogError("Failed to find UIListBox component");
            return;
        }
        _uiList.Sticked = Sticked;
        _uiList.Changed += ChangedHandler;
        _uiList.ScrollPositionChanged += ScrollPositionChangedHandler;
        
        Transform transform = Instance.transform.Find("scrollBar");
        if (!transform)
            return;
        _scrollBar = transform.GetComponent<UIPanel>();

        transform = Instance.transform.Find("scrollBar/container");
        if (!transform)
            return;
        _scrollBarWidget = transform.GetComponent<UIWidget>();
        _scrollBarWidget.alpha = 0f;

        transform = Instance.transform.Find("scrollBar/container/background");
        if (!transform)
            return;
        _scrollBarBackground = transform.GetComponent<UIWidget>();

        transform = Instance.transform.Find("scrollBar/container/thumb");
        if (!transform)
            return;
        _scrollBarThumb = transform.GetComponent<UIWidget>();
    }

    private void UpdateScrollBarSize()
    {
        if(!_scrollBar || !UIWidget) return;

        _scrollBar.SetHeight(UIWidget.height);

        var pos = _scrollBar.transform.localPosition;
        // Places the bar at the right edge of the widget: with a width of 400 and a bar width of
        // 20 this gives 190 - 12 = 178, plus ScrollBarXOffset.
        pos.x = (UIWidget.width - _scrollBar.width) / 2f - 12f + ScrollBarXOffset;
        pos.y = -UIWidget.height / 2f;
        _scrollBar.transform.localPosition = pos;

        if(!_scrollBarBackground)
            return;

        // Leaves about 1% of the height empty at each end. With a height of 500, round(490) = 490,
        // so the offset is 5 and the track is 490; with a height of 101, round(98.98) = 99, so the
        // offset is 1 and the track is 99.
        _scrollOffset = (UIWidget.height - Mathf.RoundToInt(UIWidget.height * 0.98f)) / 2;
        var height = (UIWidget.height - 2 * _scrollOffset);

        _scrollBarBackground.height = height;

        pos = _scrollBarBackground.transform.localPosition;
        pos.y = -_scrollOffset;
        _scrollBarBackground.transform.localPosition = pos;
    }

    private void UpdateScrollBarThumbSize()
    {
        if(!_uiList || !_scrollBarThumb || !_scrollBarBackground || !UIWidget) return;

        // The thumb is as large a share of the track as the view is of the content: track 490,
        // view 500 and total 1000 give 245.
        var newHeight = Mathf.RoundToInt((float)_scrollBarBackground.height * UIWidget.height / _uiList.TotalHeight);

        _scrollBarThumb.height = newHeight;

        UpdateScrollBarThumbPosition();
    }

    private void UpdateScrollBarThumbPosition()
    {
        if(!_uiList || !_scrollBarThumb || !_scrollBarBackground) return;

        // Maps the relative scroll onto the free part of the track. With track 490, thumb 245 and
        // relative 0.2 this gives 49; for TopToBottom it is mirrored to 245 - 49 = 196, and the
        // thumb's y becomes -5 - 196 = -201.
        var posRelative = Mathf.RoundToInt(_uiList.ScrollRelativePosition * (_scrollBarBackground.height - _scrollBarThumb.height));

        if(ListDirection == UIListBox.ListDirection.TopToBottom)
            posRelative = _scrollBarBackground.height - _scrollBarThumb.height - posRelative;

        var pos = _scrollBarThumb.transform.localPosition;
        pos.y = -_scrollOffset - posRelative;
        _scrollBarThumb.transform.localPosition = pos;
    }

    private void ShowScrollBarThumb()
    {
        // There is no fade when the list cannot scroll, when the bar is turned off, while the
        // control is updating, or when the container was not found.
        if(!_uiList || _uiList.MaxScrollPosition == 0)
            return;

        if(!ShowScrollBar || _isUpdating || !_scrollBarWidget)
            return;

        // Restarting the coroutine means continuous scrolling keeps the bar fully shown until 0.4
        // s after the last scroll.
        if(_thumbCoroutine != null)
            PanelManager.Instance.StopCoroutine(_thumbCoroutine);

        _thumbCoroutine = ThumbnailCoroutine();
        PanelManager.Instance.StartCoroutine(_thumbCoroutine);

    }

    /// <summary>
    /// Shows the bar at full alpha, waits 0.4 s, then lowers alpha by 0.18 per frame; from 1.0 it
    /// is 0.1 after five frames and below zero after six, which ends the loop.
    /// </summary>
    private IEnumerator ThumbnailCoroutine()
    {
        _scrollBarWidget.alpha = 1.0f;
        yield return new WaitForSeconds(0.4f);
        while(_scrollBarWidget.alpha > 0.0f)
        {
            _scrollBarWidget.alpha -= 0.18f;
            yield return null;
        }
    }

    private void ChangedHandler()
    {
        UpdateScrollBarSize();
        UpdateScrollBarThumbSize();
    }

    /// <summary>
    /// Only user scrolls move and show the thumb. Visibility reports and the public event follow
    /// every scroll.
    /// </summary>
    private void ScrollPositionChangedHandler(bool byUser)
    {
        if(byUser)
        {
            UpdateScrollBarThumbPosition();
            ShowScrollBarThumb();
        }

        if(DisableInvisibleItems)
            UpdateDisableInvisibleItems();

        if(ScrollPositionChanged != null)
            ScrollPositionChanged(byUser, this);
    }

    /// <summary>
    /// Computes a visible band in the items' local y space, widened by visibleOffset and shifted by
    /// the scroll, whose sign depends on the direction. With a height of 500 and an offset of 0.1,
    /// visibleOffset is 50; TopToBottom at scroll 0 gives a top of 50 and a bottom of -550. When
    /// the flag is off, every item is reported visible, which undoes earlier hidden reports.
    /// </summary>
    private void UpdateDisableInvisibleItems()
    {
        if (IsPanelCleaning || !IsCreated)
            return;

        int visibleOffset = Mathf.RoundToInt(this.UIWidget.height * DisableInvisibleItemsOffset);
        float topSide;
        float bottomSide;

        if (ListDirection == UIListBox.ListDirection.TopToBottom)
        {
            topSide = visibleOffset - ScrollAbsolutePosition;
            bottomSide = -this.UIWidget.height - visibleOffset - ScrollAbsolutePosition;
        }
        else
        {
            topSide = visibleOffset + ScrollAbsolutePosition;
            bottomSide = -this.UIWidget.height - visibleOffset + ScrollAbsolutePosition;
        }

        for (int i = 0; i < _childs.Count; i++)
        {
            var child = _childs[i];
            if (child.ExcludeFromLayout)
                continue;

            if (!DisableInvisibleItems)
            {
                FireItemVisibleChanged(child, true);
            }
            else
            {
                Vector3 itemPosition = child.UIWidget.transform.localPosition;
                // An item whose local x is above 4999 is reported hidden without looking at y.
                if (itemPosition.x > 4999)
                {
                    FireItemVisibleChanged(child, false);
                    continue;
                }
                float itemposition = itemPosition.y;
                int height = child.UIWidget.height;

                // Converts the item's y to its top edge: bottom-anchored items add their full
                // height, and items that are neither top- nor bottom-anchored add half of it
                // (integer division).
                if (Helper.IsBottomAnchor(child.UIWidget))
                    itemposition += height;

                else if (!Helper.IsTopAnchor(child.UIWidget))
                    itemposition += height / 2;

                float itemPositionBottom = itemposition - height;

                // An item is visible if any part of it overlaps the band. For example, a
                // top-anchored item at y -600 with height 100 spans -600 to -700, lies wholly
                // below -550, and so is hidden.
                bool itemVisible = itemposition > bottomSide && itemPositionBottom < topSide;
                FireItemVisibleChanged(child, itemVisible);
            }
        }
    }
    #endregion

    private void FireItemVisibleChanged(DynamicControl control, bool visible)
    {
        if (ItemVisibleChanged != null)
            ItemVisibleChanged(control, visible);
    }
}
