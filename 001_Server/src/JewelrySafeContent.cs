/*
 * Shows the user's jewels as a scrolling grid of tiles, four per line, or a warning control when
 * the user has no jewels. Tiles are ordered by class from Legendary down to Simple, and within a
 * class by descending count. The whole grid is rebuilt with RemoveJewels then CreateJewels when
 * the panel becomes visible, or on a craft-manager jewel change while visible. Tile contents are
 * created and removed as their lines enter and leave the scroll's visible area. Clicking a tile
 * opens the jewel information dialog in its combination state.
 */
using System;
using System.Collections.Generic;
using Data;

public class JewelrySafeContent : VerticalDynamicContent
{
    public JewelrySafeContent() : base ("EmptyControlWithBackground", 768)
    {
        _layoutType = LayoutType.Vertical;
    }

    private Scroll _scroll;
    private DynamicControl _warning;
    private SpacingControl _topControl;
    private SpacingControl _bottomControl;
    /// <summary>
    /// Sits between the top and bottom spacers and holds either the warning or the scroll, so a
    /// rebuild only touches this container.
    /// </summary>
    private SpacingControl _container;
    
    public void ResetJewels()
    {
        RemoveJewels();
        CreateJewels();
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // Subscribed here and unsubscribed in Clean.
        CoreBase.Game.CraftManager.JewelChanged += UpdateJewels;

        _topControl = new VBorderSpacingControl(25);
        _bottomControl = new VBorderSpacingControl(15);
        _container = new SpacingControl(0,0);
        AddChild(_topControl);
        AddChild(_container);
        AddChild(_bottomControl);
    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.CraftManager.JewelChanged -= UpdateJewels;
        if (_scroll != null)
            _scroll.ItemVisibleChanged -= ScrollOnItemVisibleChanged;
    }

    /// <summary>
    /// Changes while hidden are ignored, because VisibleChanged rebuilds the grid when the panel is
    /// shown again.
    /// </summary>
    private void UpdateJewels()
    {
        if (!Visible) return;
        ResetJewels();
    }

    protected override void VisibleChanged()
    {
        base.VisibleChanged();
        if(Visible) ResetJewels();
    }

    private void CreateJewels()
    {
        // Each jewel type's per-class counts become one model per type and class pair, grouped by
        // class.
        Dictionary<MaterialClassType, List<JewelryElementModel>> elemntsList = new Dictionary<MaterialClassType, List<JewelryElementModel>>();
        // The tile counter is reset so the first line of a new grid starts empty.
        _tilesInLine = 0;
        foreach (KeyValuePair<int, JewelData> jewelData in CoreBase.Game.User.Jewels)
        {
            foreach (KeyValuePair<MaterialClassType, int> pair in jewelData.Value.Classes)
            {
                if (!elemntsList.ContainsKey(pair.Key)) 
                    elemntsList.Add(pair.Key, new List<JewelryElementModel>());
                elemntsList[pair.Key].Add(new JewelryElementModel(jewelData.Key, pair.Key, pair.Value));
            }
        }

        foreach (var elem in elemntsList)
        {
            // Sorts counts in descending order; for example, counts 5, 12 and 3 become 12, 5, 3.
            elem.Value.Sort((it1, it2) => it2.Count - it1.Count);
        }

        // The test is on User.Jewels itself. Jewels whose class maps are all empty still take the
        // scroll path and get only an empty first line.
        if (CoreBase.Game.User.Jewels.Count == 0)
        {
            if(_warning == null) _warning = new JewelrySafeWarning();
            _container.AddChild(_warning);
        }
        else
        {
            // With invisible items disabled, ScrollOnItemVisibleChanged decides when tile contents
            // exist.
            _scroll = new Scroll { DisableInvisibleItems = true };
            _scroll.ItemVisibleChanged += ScrollOnItemVisibleChanged;
            _container.AddChild(_scroll);
            _currentLine = CreateLine();
            _scroll.AddChild(_currentLine);

            // Classes are added in a fixed order, and missing classes are skipped. Lines keep
            // filling across classes, so one line can hold tiles of two classes.
            if (elemntsList.ContainsKey(MaterialClassType.Legendary)) AddJewels(elemntsList[MaterialClassType.Legendary]);
            if (elemntsList.ContainsKey(MaterialClassType.Epic)) AddJewels(elemntsList[MaterialClassType.Epic]);
            if (elemntsList.ContainsKey(MaterialClassType.Magic)) AddJewels(elemntsList[MaterialClassType.Magic]);
            if (elemntsList.ContainsKey(MaterialClassType.Unusual)) AddJewels(elemntsList[MaterialClassType.Unusual]);
            if (elemntsList.ContainsKey(MaterialClassType.Usual)) AddJewels(elemntsList[MaterialClassType.Usual]);
            if (elemntsList.ContainsKey(MaterialClassType.Simple)) AddJewels(elemntsList[MaterialClassType.Simple]);

            _scroll.Update();
            // The container takes this control's preferred height so the scroll fills it.
            _container.PreferableSize.Y = PreferableSize.Y;
        }

        _container.Update();
    }

    /// <summary>
    /// Each tile is preceded by a spacer 15 wide and 225 high. For example, 6 tiles give one line
    /// of 4 and one of 2. A multiple of 4 leaves an empty last line.
    /// </summary>
    private void AddJewels(IEnumerable<JewelryElementModel> list)
    {
        foreach (var element in list)
        {
            JewelryElementContent newJewelElement = new JewelryElementContent(
                element.Class,
                element.Type,
                Language.Jewellery_Dialog.StoneName[element.Type],
                element.Count
                );
            newJewelElement.OnClickEvent += TileClickHandler;
            _currentLine.AddChild(new SpacingControl(15, 225));
            _currentLine.AddChild(newJewelElement);
            _tilesInLine++;
            // After the fourth tile, a new line is started and added to the scroll.
            if (_tilesInLine >= 4)
            {
                _currentLine = CreateLine();
                _scroll.AddChild(_currentLine);
                _tilesInLine = 0;
            }
        }
    }

    /// <summary>
    /// Only HorizontalLayout lines are handled; the tiles inside them are created when the line
    /// shows and removed when it hides.
    /// </summary>
    private void ScrollOnItemVisibleChanged(DynamicControl target, bool isVisible)
    {
        if (target is HorizontalLayout)
        {
            var elements = target.GetChilds<JewelryElementContent>();
            for (int i = 0; i < elements.Count; i++)
            {
                if (isVisible) elements[i].Create();
                else elements[i].Remove();
            }
        }
    }

    public delegate void OnClick(int type, MaterialClassType classType, int count);
    
    /// <summary>
    /// The dialog gets the Combination state, the class, the count and the dictionary jewel for the
    /// tile's type.
    /// </summary>
    private void TileClickHandler(int type, MaterialClassType classtype, int count)
    {
        PanelData data = new PanelData();
        data.Set("state", JewelryInformationDialog.JewelryInformationState.Combination);
        data.Set("class", classtype);
        data.Set("count", count);
        data.Set("jewel", CoreBase.Game.Dictionary.Jewels[type]);
        PanelManager.Instance.OpenPanel(typeof(JewelryInformationDialog), data);
    }

    /// <summary>
    /// Removes and cleans the warning and the scroll, if present, then clears the container.
    /// </summary>
    private void RemoveJewels()
    {
        if (_warning != null)
        {
            _container.RemoveChild(_warning);
            _warning.Clean();
            _warning = null;
        }
        if (_scroll != null)
        {
            _container.RemoveChild(_scroll);
            _scroll.CleanChilds();
            _scroll.Clean();
            _scroll = null;
        }
        _container.CleanChilds();
    }
    
    /// <summary>
    /// Each line begins with a spacer 40 wide that acts as a left margin.
    /// </summary>
    private HorizontalLayout CreateLine()
    {
        var newLine = new HorizontalLayout(HorizontalAnchor.Left);
        newLine.AddChild(new SpacingControl(40, 10));
        return newLine;
    }
    private int _tilesInLine;
    private HorizontalLayout _currentLine;
}
