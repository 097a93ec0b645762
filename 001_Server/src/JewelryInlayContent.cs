/*
 * Lists five protection categories in a scroll, optionally under a caption, and keeps at most one
 * of them expanded. The categories are helmet, armor, weapon, boots, and bracers shown under the
 * gloves label. Row clicks come back through CategoryOnChangeCategoryEvent, which collapses the
 * active row and expands the clicked one unless it was that same row. Progress state is exposed
 * through IsProgressActive and two events, set from the user's craft queue at construction.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

public class JewelryInlayContent : BuildingContentControl, ITabProgressContent
{
    public event EmptyHandler ProgressStarted;
    public event EmptyHandler ProgressFinished;
    public bool IsProgressActive { get; private set; }

    private Scroll _scroll;
    private bool _withInfo;

    /// <summary>
    /// withInfo chooses between a caption with an 18 spacer and a plain 10 spacer above the list.
    /// </summary>
    public JewelryInlayContent(bool withInfo = true, string prefab = "EmptyControlWithBackground"):base(prefab)
    {
        _withInfo = withInfo;
        // Only IsProgressActive takes effect here, because no handler can be attached to
        // ProgressStarted before the constructor returns.
        if (CoreBase.Game.User.CraftQueue.Count != 0)
            StartProgress();
    }

    /// <summary>
    /// RemoveCategories unsubscribes and cleans each row before base.Clean runs.
    /// </summary>
    public override void Clean()
    {
        RemoveCategories();
        RemoveCategory();
        base.Clean();
    }

    protected void StartProgress()
    {
        IsProgressActive = true;
        if (ProgressStarted != null)
            ProgressStarted();
    }
    protected void StopProgress()
    {
        IsProgressActive = false;
        if (ProgressFinished != null)
            ProgressFinished();
    }

    /// <summary>
    /// Returns whether Back was handled. It returns false when no craft-items block is shown.
    /// Otherwise it removes that block, rebuilds the category list and returns true.
    /// </summary>
    public override bool Back()
    {
        if (_activeCraftItemsBlock == null)
            return false;

        RemoveCategory();
        AddCategories();

        return true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        if (_withInfo)
        {
            AddChild(new VBorderSpacingControl(18));
            AddChild(new DynamicControl("BuildingsPanel/Jewelry/Inlay/ItemsCaption"));
        }
        else
        {
            AddChild(new VBorderSpacingControl(10));
        }

        AddCategories();
    }

    /// <summary>
    /// Each row is recorded in _categories, followed in the scroll by a 2-high spacer, and hooked
    /// to the toggle handler.
    /// </summary>
    private void AddCategory(JewelryInlayCategory category)
    {
        _categories.Add(category);

        _scroll.AddChild(category);
        _scroll.AddChild(new VBorderSpacingControl(2));

        category.ChangeCategoryEvent += CategoryOnChangeCategoryEvent;
    }

    /// <summary>
    /// Returns early when the list is already gone, so a repeated call does nothing.
    /// </summary>
    private void RemoveCategories()
    {
        if (_categories == null) return;

        for (int i = 0; i < _categories.Count; i++)
        {
            _scroll.RemoveChild(_categories[i]);
            _categories[i].ChangeCategoryEvent -= CategoryOnChangeCategoryEvent;
            _categories[i].Clean();
        }
        
        // Clears whatever the scroll still holds after the rows, such as the spacers, then drops
        // the list and scroll references so AddCategories can build them fresh.
        _scroll.CleanChilds();
        _categories = null;
        _scroll = null;
        CleanChilds();

        Update();
    }

    /// <summary>
    /// Builds a new scroll and list on every call, with the rows always in the same order.
    /// </summary>
    private void AddCategories()
    {
        AddChild(new VBorderSpacingControl(10));

        _scroll = new Scroll();
        _categories = new System.Collections.Generic.List<JewelryInlayCategory>();
        AddChild(_scroll);
        AddCategory(new JewelryInlayCategory(ProtectionType.Helmet, Language.Forge_Dialog.SubTab_Helmets));
        AddCategory(new JewelryInlayCategory(ProtectionType.Armor, Language.Forge_Dialog.SubTab_Armors));
        AddCategory(new JewelryInlayCategory(ProtectionType.Weapon, Language.Forge_Dialog.SubTab_Weapon));
        AddCategory(new JewelryInlayCategory(ProtectionType.Boots, Language.Forge_Dialog.SubTab_Boots));
        // The Bracers row is labelled with the gloves text.
        AddCategory(new JewelryInlayCategory(ProtectionType.Bracers, Language.Forge_Dialog.SubTab_Gloves));
        AddChild(new VBorderSpacingControl(12));

        Update();
    }

    private void RemoveCategory()
    {
        if (_activeCraftItemsBlock == null) return;

        RemoveChild(_activeCraftItemsBlock);
        _activeCraftItemsBlock.Clean();
        CleanChilds();
        _activeCraftItemsBlock = null;

        Update();
    }

    private JewelryInlayCategory _activeCategory;
    /// <summary>
    /// For example, with Helmet open, clicking Helmet collapses it and leaves no row active.
    /// Clicking Armor instead collapses Helmet and opens Armor.
    /// </summary>
    private void CategoryOnChangeCategoryEvent(JewelryInlayCategory category)
    {
        if (_activeCategory != null)
        {
            _activeCategory.RemoveSubCategories();

            if (_activeCategory == category)
            {
                _activeCategory = null;
                Update();
                return;
            }
        }

        // Toggle
        category.OpenSubCategories();
        _activeCategory = category;
        Update();
    }

    private System.Collections.Generic.List<JewelryInlayCategory> _categories;
    private CraftItemsBlock _activeCraftItemsBlock;
}
