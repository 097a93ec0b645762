/*
 * Drives a forge combine panel. SetNewMaterial takes a selected material id, class and owned
 * count. It fills bindable EZData properties (title state, texts, slot images and class
 * backgrounds) and tints the four input sprites by how many units are present. When at least four
 * units of a class other than Simple or Legendary are selected, it stores the material with the
 * next class up and enables alpha and scale tweens. CombineClick then runs CraftCurrentMaterial,
 * which switches the view to the result and asks the craft manager for one unit. CreateControls
 * caches the sprites, texture and tweens the other methods use. A PlayerPrefs flag keeps the
 * first-use info box hidden once it is dismissed or after a combine. MaterialModel is a separate
 * immutable holder of id, class and count.
 */
using UnityEngine;

public class CombinationBlock : DynamicControl
{
    #region Constants

    //Panel state constants
    private const int TITLE_INFO_STATE = 1;
    private const int TITLE_COMBINE_STATE = 2;
    private const int TITLE_ERROR_STATE = 3;
    private const int TITLE_RESULT_STATE = 4;
    private const int TITLE_MATERIAL_ERROR_STATE = 5;
    /// <summary>
    /// Units consumed per combine. SetNewMaterial and CombineClick compare the owned count to it,
    /// and one combine produces a single unit.
    /// </summary>
    private const int COMBINE_MATERIAL_COUNT = 4;
    #endregion

    #region Private properties in dynamic controls.

    #region CombineButtonText

    /// <summary>
    /// Every bindable value below follows the same pattern. A readonly EZData.Property holds the
    /// value, the ...Property getter exposes that holder for binding, and the plain property reads
    /// and writes through GetValue and SetValue.
    /// </summary>
    private readonly EZData.Property<string> _privateCombineButtonTextProperty = new EZData.Property<string>();
    public EZData.Property<string> CombineButtonTextProperty { get { return _privateCombineButtonTextProperty; } }
    public string CombineButtonText { get { return CombineButtonTextProperty.GetValue(); } set { CombineButtonTextProperty.SetValue(value); } }

    #endregion

    #region GetMaterialButtonText

    private readonly EZData.Property<string> _privateGetMaterialButtonTextProperty = new EZData.Property<string>();
    public EZData.Property<string> GetMaterialButtonTextProperty { get { return _privateGetMaterialButtonTextProperty; } }
    public string GetMaterialButtonText { get { return GetMaterialButtonTextProperty.GetValue(); } set { GetMaterialButtonTextProperty.SetValue(value); } }

    #endregion

    #region TitleState

    private readonly EZData.Property<int> _privateTitleStateProperty = new EZData.Property<int>();
    public EZData.Property<int> TitleStateProperty { get { return _privateTitleStateProperty; } }
    public int TitleState { get { return TitleStateProperty.GetValue(); } set { TitleStateProperty.SetValue(value); } }

    #endregion

    #region InfoText

    private readonly EZData.Property<string> _privateInfoTextProperty = new EZData.Property<string>();
    public EZData.Property<string> InfoTextProperty { get { return _privateInfoTextProperty; } }
    public string InfoText { get { return InfoTextProperty.GetValue(); } set { InfoTextProperty.SetValue(value); } }

    #endregion

    #region ErrorText

    private readonly EZData.Property<string> _privateErrorTextProperty = new EZData.Property<string>();
    public EZData.Property<string> ErrorTextProperty { get { return _privateErrorTextProperty; } }
    public string ErrorText { get { return ErrorTextProperty.GetValue(); } set { ErrorTextProperty.SetValue(value); } }

    #endregion

    #region InputMaterialName

    private readonly EZData.Property<string> _privateInputMaterialNameProperty = new EZData.Property<string>();
    public EZData.Property<string> InputMaterialNameProperty { get { return _privateInputMaterialNameProperty; } }
    public string InputMaterialName { get { return InputMaterialNameProperty.GetValue(); } set { InputMaterialNameProperty.SetValue(value); } }

    #endregion

    #region OutputMaterialName

    private readonly EZData.Property<string> _privateOutputMaterialNameProperty = new EZData.Property<string>();
    public EZData.Property<string> OutputMaterialNameProperty { get { return _privateOutputMaterialNameProperty; } }
    public string OutputMaterialName { get { return OutputMaterialNameProperty.GetValue(); } set { OutputMaterialNameProperty.SetValue(value); } }

    #endregion

    #region InputMaterialCountText

    private readonly EZData.Property<string> _privateInputMaterialCountTextProperty = new EZData.Property<string>();
    public EZData.Property<string> InputMaterialCountTextProperty { get { return _privateInputMaterialCountTextProperty; } }
    public string InputMaterialCountText { get { return InputMaterialCountTextProperty.GetValue(); } set { InputMaterialCountTextProperty.SetValue(value); } }

    #endregion

    #region OutputMaterialCountText

    private readonly EZData.Property<string> _privateOutputMaterialCountTextProperty = new EZData.Property<string>();
    public EZData.Property<string> OutputMaterialCountTextProperty { get { return _privateOutputMaterialCountTextProperty; } }
    public string OutputMaterialCountText { get { return OutputMaterialCountTextProperty.GetValue(); } set { OutputMaterialCountTextProperty.SetValue(value); } }

    #endregion

    #region GetMaterialEnabled

    private readonly EZData.Property<bool> _privateGetMaterialEnabledProperty = new EZData.Property<bool>();
    public EZData.Property<bool> GetMaterialEnabledProperty { get { return _privateGetMaterialEnabledProperty; } }
    public bool GetMaterialEnabled { get { return GetMaterialEnabledProperty.GetValue(); } set { GetMaterialEnabledProperty.SetValue(value); } }
    #endregion
    #region CombineEnabled

    private readonly EZData.Property<bool> _privateCombineEnabledProperty = new EZData.Property<bool>();
    public EZData.Property<bool> CombineEnabledProperty { get { return _privateCombineEnabledProperty; } }
    public bool CombineEnabled { get { return CombineEnabledProperty.GetValue(); } set { CombineEnabledProperty.SetValue(value); } }
    #endregion
    #region ResultMaterialName

    private readonly EZData.Property<string> _privateResultMaterialNameProperty = new EZData.Property<string>();
    public EZData.Property<string> ResultMaterialNameProperty { get { return _privateResultMaterialNameProperty; } }
    public string ResultMaterialName { get { return ResultMaterialNameProperty.GetValue(); } set { ResultMaterialNameProperty.SetValue(value); } }

    #endregion
    #region ResultText

    private readonly EZData.Property<string> _privateResultTextProperty = new EZData.Property<string>();
    public EZData.Property<string> ResultTextProperty { get { return _privateResultTextProperty; } }
    public string ResultText { get { return ResultTextProperty.GetValue(); } set { ResultTextProperty.SetValue(value); } }

    #endregion
    #region ResultMaterialImage

    /// <summary>
    /// Material icons for the result, the input and output summary, and the four input slots;
    /// SetNewMaterial clears them all before filling the ones the current state needs.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateResultMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ResultMaterialImageProperty { get { return _privateResultMaterialImageProperty; } }
    public Texture2D ResultMaterialImage { get { return ResultMaterialImageProperty.GetValue(); } set { ResultMaterialImageProperty.SetValue(value); } }

    #endregion

    #region InputMaterialImage

    private readonly EZData.Property<Texture2D> _privateInputMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> InputMaterialImageProperty { get { return _privateInputMaterialImageProperty; } }
    public Texture2D InputMaterialImage { get { return InputMaterialImageProperty.GetValue(); } set { InputMaterialImageProperty.SetValue(value); } }

    #endregion

    #region OutputMaterialImage

    private readonly EZData.Property<Texture2D> _privateOutputMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> OutputMaterialImageProperty { get { return _privateOutputMaterialImageProperty; } }
    public Texture2D OutputMaterialImage { get { return OutputMaterialImageProperty.GetValue(); } set { OutputMaterialImageProperty.SetValue(value); } }

    #endregion

    #region FirstMaterialImage

    private readonly EZData.Property<Texture2D> _privateFirstMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> FirstMaterialImageProperty { get { return _privateFirstMaterialImageProperty; } }
    public Texture2D FirstMaterialImage { get { return FirstMaterialImageProperty.GetValue(); } set { FirstMaterialImageProperty.SetValue(value); } }

    #endregion

    #region SecondMaterialImage

    private readonly EZData.Property<Texture2D> _privateSecondMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> SecondMaterialImageProperty { get { return _privateSecondMaterialImageProperty; } }
    public Texture2D SecondMaterialImage { get { return SecondMaterialImageProperty.GetValue(); } set { SecondMaterialImageProperty.SetValue(value); } }

    #endregion

    #region ThirdMaterialImage

    private readonly EZData.Property<Texture2D> _privateThirdMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ThirdMaterialImageProperty { get { return _privateThirdMaterialImageProperty; } }
    public Texture2D ThirdMaterialImage { get { return ThirdMaterialImageProperty.GetValue(); } set { ThirdMaterialImageProperty.SetValue(value); } }

    #endregion

    #region FourthMaterialImage

    private readonly EZData.Property<Texture2D> _privateFourthMaterialImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> FourthMaterialImageProperty { get { return _privateFourthMaterialImageProperty; } }
    public Texture2D FourthMaterialImage { get { return FourthMaterialImageProperty.GetValue(); } set { FourthMaterialImageProperty.SetValue(value); } }

    #endregion

    #region InputMaterialClass

    /// <summary>
    /// Class background textures, filled from the materialClassBackground/material_background
    /// resources, with the integer value of a MaterialClassType appended to the path.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateInputMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> InputMaterialClassProperty { get { return _privateInputMaterialClassProperty; } }
    public Texture2D InputMaterialClass { get { return InputMaterialClassProperty.GetValue(); } set { InputMaterialClassProperty.SetValue(value); } }

    #endregion

    #region OutputMaterialClass

    private readonly EZData.Property<Texture2D> _privateOutputMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> OutputMaterialClassProperty { get { return _privateOutputMaterialClassProperty; } }
    public Texture2D OutputMaterialClass { get { return OutputMaterialClassProperty.GetValue(); } set { OutputMaterialClassProperty.SetValue(value); } }

    #endregion

    #region FirstMaterialClass

    private readonly EZData.Property<Texture2D> _privateFirstMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> FirstMaterialClassProperty { get { return _privateFirstMaterialClassProperty; } }
    public Texture2D FirstMaterialClass { get { return FirstMaterialClassProperty.GetValue(); } set { FirstMaterialClassProperty.SetValue(value); } }

    #endregion

    #region SecondMaterialClass

    private readonly EZData.Property<Texture2D> _privateSecondMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> SecondMaterialClassProperty { get { return _privateSecondMaterialClassProperty; } }
    public Texture2D SecondMaterialClass { get { return SecondMaterialClassProperty.GetValue(); } set { SecondMaterialClassProperty.SetValue(value); } }

    #endregion

    #region ThirdMaterialClass

    private readonly EZData.Property<Texture2D> _privateThirdMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ThirdMaterialClassProperty { get { return _privateThirdMaterialClassProperty; } }
    public Texture2D ThirdMaterialClass { get { return ThirdMaterialClassProperty.GetValue(); } set { ThirdMaterialClassProperty.SetValue(value); } }

    #endregion

    #region FourthMaterialClass

    private readonly EZData.Property<Texture2D> _privateFourthMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> FourthMaterialClassProperty { get { return _privateFourthMaterialClassProperty; } }
    public Texture2D FourthMaterialClass { get { return FourthMaterialClassProperty.GetValue(); } set { FourthMaterialClassProperty.SetValue(value); } }

    #endregion

    #region ResultMaterialClass

    private readonly EZData.Property<Texture2D> _privateResultMaterialClassProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ResultMaterialClassProperty { get { return _privateResultMaterialClassProperty; } }
    public Texture2D ResultMaterialClass { get { return ResultMaterialClassProperty.GetValue(); } set { ResultMaterialClassProperty.SetValue(value); } }

    #endregion

    #region InfoVisibility

    private readonly EZData.Property<bool> _privateInfoVisibilityProperty = new EZData.Property<bool>();
    public EZData.Property<bool> InfoVisibilityProperty { get { return _privateInfoVisibilityProperty; } }
    public bool InfoVisibility { get { return InfoVisibilityProperty.GetValue(); } set { InfoVisibilityProperty.SetValue(value); } }

    #endregion
    #endregion

    #region Properties

    #region ResultMaterialId
    /// <summary>
    /// Material id for the next craft. It is written only in the upgradable branch of
    /// SetNewMaterial, so after a Simple or Legendary selection it keeps its previous value,
    /// initially 0.
    /// </summary>
    private int _resultMaterialId = 0;
    #endregion

    #region ResultMaterialClassType
    /// <summary>
    /// Class one enum step above the selected class; this is the class the craft produces and the
    /// background shown on the result slot.
    /// </summary>
    private MaterialClassType _resultMaterialClassType;
    #endregion

    #region ResultMaterialCount
    /// <summary>
    /// Output quantity passed to CraftMaterial; set to 1 whenever four or more units are available.
    /// </summary>
    private int _resultMaterialCount;
    #endregion

    #region CurrentMaterialCount

    /// <summary>
    /// Owned count of the selected material, stored for every class; CombineClick compares it to
    /// COMBINE_MATERIAL_COUNT.
    /// </summary>
    private int _currentMaterialCount;
    #endregion

    #region SpriteOne

    /// <summary>
    /// Input slot sprites that the Set...AvailableStatus methods tint; InitGameObjects looks up
    /// these fields by child name under Textures.
    /// </summary>
    private UISprite _oneSprite;
    /// <summary>
    /// Tweens found as the first matching components under Icons; enabled when a combine is ready
    /// and disabled after crafting.
    /// </summary>
    private TweenAlpha _tweenAlpha;
    private TweenScale _tweenScale;
    #endregion

    #region SpriteTwo

    private UISprite _twoSprite;
    #endregion

    #region SpriteThere

    private UISprite _thereSprite;
    #endregion

    #region SpriteFour

    private UISprite _fourSprite;
    #endregion

    #region ResultMaterialImage

    /// <summary>
    /// Result slot texture; it is tinted by SetResultSlotAvailableStatus, and its scale is set back
    /// to 1 after crafting.
    /// </summary>
    private UITexture _resultTexture;
    #endregion

    #endregion

    /// <summary>
    /// Hands this path string to the DynamicControl constructor; all per-panel setup happens in
    /// CreateControls.
    /// </summary>
    public CombinationBlock()
        : base("BuildingsPanel/Blacksmith/Combination/Combination")
    {

    }

    #region Methods

    #region Create

    /// <summary>
    /// Puts the panel in its idle state after the base setup. Getting materials is allowed,
    /// combining stays off until SetNewMaterial finds an upgradable material, and the info title is
    /// shown. The lookups below read from Instance's transform, so the hierarchy must contain
    /// Textures/One to Four, Icons and Icons/ResultMaterialImage.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();

        GetMaterialEnabled = true;
        CombineEnabled = false;
        CombineButtonText = Language.Common.Combine;
        GetMaterialButtonText = Language.Common.GetMaterial;
        InfoText = Language.Forge_Dialog.CombineMaterialsToImproveTheirQuality;

        TitleState = TITLE_INFO_STATE;

        InitGameObjects();

        _tweenAlpha = Instance.transform.Find("Icons").GetComponentInChildren<TweenAlpha>();
        _tweenScale = Instance.transform.Find("Icons").GetComponentInChildren<TweenScale>();

        // PlayerPrefs.GetFloat returns 0 for a key that was never set, so the info box shows until
        // CloseInfo or CombineClick stores 1. The float is cast to int before the comparison.
        int isfirstcombine = (int)PlayerPrefs.GetFloat("isfirstcombine");
        InfoVisibility = isfirstcombine == 0;
    }


    /// <summary>
    /// Caches the slot sprites and the result texture. It is virtual, and the slot status methods
    /// read the fields it fills, so an override must fill them or override those methods as well.
    /// </summary>
    protected virtual void InitGameObjects()
    {
        _oneSprite = Instance.transform.Find("Textures/One").GetComponentInChildren<UISprite>();
        _twoSprite = Instance.transform.Find("Textures/Two").GetComponentInChildren<UISprite>();
        _thereSprite = Instance.transform.Find("Textures/There").GetComponentInChildren<UISprite>();
        _fourSprite = Instance.transform.Find("Textures/Four").GetComponentInChildren<UISprite>();

        _resultTexture = Instance.transform.Find("Icons/ResultMaterialImage").GetComponentInChildren<UITexture>();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Opens MaterialInfoPanel with no argument; CombineClick opens the same panel when fewer than
    /// four units are owned.
    /// </summary>
    public void GetMaterialClick()
    {
        PanelManager.Instance.OpenPanel(typeof(MaterialInfoPanel), null);
    }
    /// <summary>
    /// Hides the first-use info and stores the flag that CreateControls reads, so the box stays
    /// hidden in later sessions.
    /// </summary>
    public void CloseInfo()
    {
        InfoVisibility = false;
        PlayerPrefs.SetFloat("isfirstcombine", 1);
    }
    /// <summary>
    /// White marks a slot that has a unit; red marks a slot the player lacks a unit for. In the
    /// not-enough branch, the slots after the owned count turn red.
    /// </summary>
    protected virtual void SetSlot1AvailableStatus(bool available)
    {
        _oneSprite.color = available ? new Color(1f, 1, 1) : new Color(1f, 0, 0);
    }

    protected virtual void SetSlot2AvailableStatus(bool available)
    {
        _twoSprite.color = available ? new Color(1f, 1, 1) : new Color(1f, 0, 0);
    }

    protected virtual void SetSlot3AvailableStatus(bool available)
    {
        _thereSprite.color = available ? new Color(1f, 1, 1) : new Color(1f, 0, 0);
    }

    protected virtual void SetSlot4AvailableStatus(bool available)
    {
        _fourSprite.color = available ? new Color(1f, 1, 1) : new Color(1f, 0, 0);
    }
    /// <summary>
    /// Same white or red tint for the result texture; in this class only CraftCurrentMaterial calls
    /// it, with true.
    /// </summary>
    protected virtual void SetResultSlotAvailableStatus(bool available)
    {
        _resultTexture.color = available ? new Color(1f, 1, 1) : new Color(1f, 0, 0);
    }

    /// <summary>
    /// Rebuilds the panel for a newly selected material. Each call first sets all four slots to
    /// white and clears every image and class texture. It then branches on class. Legendary shows
    /// an error and Simple shows the info title, and both turn combining off. Any other class
    /// computes the next class and shows either the partial slots, when fewer than four units are
    /// owned, or the full four-to-one layout.
    /// </summary>
    public void SetNewMaterial(int materialId, MaterialClassType classtype, int count)
    {
        // Stored before the class check, so CombineClick sees the count even for Simple or
        // Legendary selections.
        _currentMaterialCount = count;

        SetSlot1AvailableStatus(true);
        SetSlot2AvailableStatus(true);
        SetSlot3AvailableStatus(true);
        SetSlot4AvailableStatus(true);

        CleanTextures();

        // Each image and class property is cleared through SetImage, and the class properties are
        // also set to null directly below.
        SetImage(ResultMaterialImageProperty, null);
        SetImage(FirstMaterialImageProperty, null);
        SetImage(SecondMaterialImageProperty, null);
        SetImage(ThirdMaterialImageProperty, null);
        SetImage(FourthMaterialImageProperty, null);

        SetImage(FirstMaterialClassProperty, null);
        SetImage(SecondMaterialClassProperty, null);
        SetImage(ThirdMaterialClassProperty, null);
        SetImage(FourthMaterialClassProperty, null);
        SetImage(ResultMaterialClassProperty, null);

        FirstMaterialClass = null;
        SecondMaterialClass = null;
        ThirdMaterialClass = null;
        FourthMaterialClass = null;
        ResultMaterialClass = null;
        InputMaterialClass = null;
        OutputMaterialClass = null;

        ResultMaterialName = string.Empty;
        ResultText = string.Empty;
        // On by default. The Legendary and Simple branches turn it off, and the not-enough branch
        // leaves it on, so CombineClick then routes to MaterialInfoPanel. The full branch sets it
        // again at its end.
        CombineEnabled = true;
        if (classtype == MaterialClassType.Legendary)
        {
            TitleState = TITLE_ERROR_STATE;
            ErrorText = Language.Forge_Dialog.ImpossibleToUpgradeEpicMaterial;
            CombineEnabled = false;
        }
        else if (classtype == MaterialClassType.Simple)
        {
            TitleState = TITLE_INFO_STATE;
            CombineEnabled = false;
            GetMaterialEnabled = true;
        }
        else
        {
            _resultMaterialId = materialId;
            // Enum arithmetic: the result class is the next value after the selected one, for
            // example one step above Magic in the enum's order.
            _resultMaterialClassType = classtype + 1;

            // Too few units, e.g. count 2: slots one and two get the icon and the selected class's
            // background, and slots three and four turn red. A count of 0 or below matches no case
            // and leaves all four slots empty and white, but the result preview is still filled.
            if (count < COMBINE_MATERIAL_COUNT)
            {
                TitleState = TITLE_MATERIAL_ERROR_STATE;
                ErrorText = Language.Forge_Dialog.NotEnoughMaterialsBuySome;

                switch (count)
                {
                    case 1:
                        SetImage(FirstMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

                        // The integer value of the selected class picks its background resource.
                        SetImageFromResource(FirstMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);

                        SetSlot2AvailableStatus(false);
                        SetSlot3AvailableStatus(false);
                        SetSlot4AvailableStatus(false);

                        break;
                    case 2:
                        SetImage(FirstMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
                        SetImage(SecondMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

                        SetImageFromResource(FirstMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
                        SetImageFromResource(SecondMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);

                        SetSlot3AvailableStatus(false);
                        SetSlot4AvailableStatus(false);

                        break;
                    case 3:
                        SetImage(FirstMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
                        SetImage(SecondMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
                        SetImage(ThirdMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

                        SetImageFromResource(FirstMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
                        SetImageFromResource(SecondMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
                        SetImageFromResource(ThirdMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);

                        SetSlot4AvailableStatus(false);

                        break;
                }
                // The result preview shows the same icon over the next class's background. The
                // return skips the combine setup, so the tweens stay as they were and
                // _resultMaterialCount is not set.
                SetImage(ResultMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

                SetImageFromResource(ResultMaterialClassProperty, "materialClassBackground/material_background" + (int)_resultMaterialClassType);

                return;
            }

            // Four or more units: four inputs always make one output, however many are owned. For
            // example, a count of 9 still shows x4 in and x1 out.
            _resultMaterialCount = 1;

            TitleState = TITLE_COMBINE_STATE;

            InputMaterialCountText = "x" + COMBINE_MATERIAL_COUNT;

            // The input name uses the selected class and the output name uses the next class, both
            // formatted by SetTitleResultText.
            SetTitleResultText(InputMaterialNameProperty, classtype, materialId);

            SetImage(InputMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

            SetImage(OutputMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);

            OutputMaterialCountText = "x" + _resultMaterialCount;
            SetTitleResultText(OutputMaterialNameProperty, _resultMaterialClassType, _resultMaterialId);

            // Resets both tweens and sets their alpha to 0.8 and scale to 1 before enabling them,
            // so each upgradable selection starts the animation from the same values.
            _tweenAlpha.Reset();
            _tweenScale.Reset();
            _tweenAlpha.alpha = 0.8f;
            _tweenScale.scale = new Vector3(1, 1, 1);
            _tweenAlpha.enabled = true;
            _tweenScale.enabled = true;
            SetImageFromResource(ResultMaterialClassProperty, "materialClassBackground/material_background" + (int)_resultMaterialClassType);

            SetImage(FirstMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
            SetImage(SecondMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
            SetImage(ThirdMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
            SetImage(FourthMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
            SetImage(ResultMaterialImageProperty, CoreBase.Game.Dictionary.Materials[materialId].Icon);
            // Every input slot and the input summary get the selected class's background; the
            // output summary, like the result slot, gets the next class's background.
            SetImageFromResource(FirstMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
            SetImageFromResource(SecondMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
            SetImageFromResource(ThirdMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
            SetImageFromResource(FourthMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
            SetImageFromResource(InputMaterialClassProperty, "materialClassBackground/material_background" + (int)classtype);
            SetImageFromResource(OutputMaterialClassProperty, "materialClassBackground/material_background" + (int)_resultMaterialClassType);

            CombineEnabled = true;
        }
    }
    /// <summary>
    /// Writes "name (class)" into the given property using NGUI-style color tags. The name always
    /// carries the [FFF5BB] tag, and the class label in parentheses carries a tag chosen per class.
    /// Both lookups index by integer: Materials.Name by material id and Material_Types by the enum
    /// value. A class not listed in the switch leaves the property unchanged.
    /// </summary>
    protected virtual void SetTitleResultText(EZData.Property<string> stringProperty, MaterialClassType type, int materialId)
    {


        switch (type)
        {
            case MaterialClassType.Legendary:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [efba00]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[efba00]");
                break;
            case MaterialClassType.Epic:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [84268f]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[84268f]");
                break;
            case MaterialClassType.Magic:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [1860aa]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[1860aa]");
                break;
            case MaterialClassType.Unusual:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [46870d]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[46870d]");
                break;
            case MaterialClassType.Usual:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [ffffff]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[ffffff]");
                break;
            case MaterialClassType.Simple:
                stringProperty.SetValue("[FFF5BB]" + Language.Materials.Name[materialId] + "[FFF5BB] [7d7d7d]" + "(" + Language.Forge_Dialog.Material_Types[(int)type] + ")" + "[7d7d7d]");
                break;
        }
    }
    /// <summary>
    /// Shows the result and requests the craft. It uses the id and class stored by the last
    /// SetNewMaterial call that reached the upgradable branch. The title switches to the result
    /// first, and the craft manager is called last, with _resultMaterialCount units of the next
    /// class.
    /// </summary>
    public void CraftCurrentMaterial()
    {
        CombineEnabled = false;
        TitleState = TITLE_RESULT_STATE;

        // ResultMaterialName gets the bare name; ResultText gets the same tagged format that
        // SetTitleResultText builds, here for the result class.
        ResultMaterialName = Language.Materials.Name[_resultMaterialId];

        switch (_resultMaterialClassType)
        {
            case MaterialClassType.Legendary:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [efba00]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[efba00]";
                break;
            case MaterialClassType.Epic:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [84268f]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[84268f]";
                break;
            case MaterialClassType.Magic:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [1860aa]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[1860aa]";
                break;
            case MaterialClassType.Unusual:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [46870d]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[46870d]";
                break;
            case MaterialClassType.Usual:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [ffffff]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[ffffff]";
                break;
            case MaterialClassType.Simple:
                ResultText = "[FFF5BB]" + Language.Materials.Name[_resultMaterialId] + "[FFF5BB] [7d7d7d]" + "(" + Language.Forge_Dialog.Material_Types[(int)_resultMaterialClassType] + ")" + "[7d7d7d]";
                break;
        }

        CleanTextures();

        Update();


        // Stops the tweens SetNewMaterial enabled, tints the result white and sets its local scale
        // back to 1.
        _tweenAlpha.enabled = false;
        _tweenScale.enabled = false;
        SetResultSlotAvailableStatus(true);

        if (_resultTexture != null)
        {
            _resultTexture.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }

        // Only the four input class textures are cleared; ResultMaterialClass keeps the next
        // class's background, so the result slot keeps that frame.
        FirstMaterialClass = null;
        SecondMaterialClass = null;
        ThirdMaterialClass = null;
        FourthMaterialClass = null;

  
  
        SetImage(FirstMaterialImageProperty, null);
        SetImage(SecondMaterialImageProperty, null);
        SetImage(ThirdMaterialImageProperty, null);
        SetImage(FourthMaterialImageProperty, null);
        // After the input icons are cleared, the result slot is the only one that shows the
        // material icon.
        SetImage(ResultMaterialImageProperty, CoreBase.Game.Dictionary.Materials[_resultMaterialId].Icon);


        // The craft request goes out after the view is updated; no return value is read here.
        CoreBase.Game.CraftManager.CraftMaterial(_resultMaterialId, _resultMaterialClassType, _resultMaterialCount);
    }

    /// <summary>
    /// Routes by owned count alone: below four it opens MaterialInfoPanel; otherwise it crafts.
    /// After a craft it stores the same first-combine flag that CloseInfo writes, so the info box
    /// stays hidden.
    /// </summary>
    public void CombineClick()
    {
        if (_currentMaterialCount < COMBINE_MATERIAL_COUNT)
            PanelManager.Instance.OpenPanel(typeof(MaterialInfoPanel), null);
        else
        {
            CraftCurrentMaterial();
            PlayerPrefs.SetFloat("isfirstcombine", 1);
            InfoVisibility = false;
        }
    }
    #endregion

    #endregion

}


/// <summary>
/// Immutable record of a material id, its class and a count; the setters are private, so only the
/// constructor fixes the values.
/// </summary>
public class MaterialModel
{
    public MaterialModel(int materialId, MaterialClassType material, int count)
    {
        MaterialId = materialId;
        Material = material;
        Count = count;
    }

    public MaterialClassType Material
    {
        get;
        private set;
    }
    public int MaterialId
    {
        get;
        private set;
    }

    public int Count
    {
        get;
        private set;
    }
}
