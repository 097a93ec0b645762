using System.Collections.Generic;
using System.Linq;
using Data;
using DictionaryInfo;
using UnityEngine;

/// <summary>
/// The fusion table of the jewellery's combination tab: four input slots and the result slot for
/// the chosen gem and class. A choice raises the event of the state it is in, which the tab shows
/// in its info area; Combine sends the fusion (four gems of a class give one of the next class).
/// While a fusion runs, the block shows its time left and a speed-up button.
/// </summary>
public class JewelryCombinationBlock : DynamicControl
{
    /// <summary>
    /// Gems of one class used for one gem of the next class.
    /// </summary>
    public const int CombineCount = 4;

    private readonly EZData.Property<bool> _privateCombineEnabledProperty = new EZData.Property<bool>();
    private readonly EZData.Property<string> _privateCombineButtonTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<bool> _privateProgressVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<string> _privateProgressTextProperty = new EZData.Property<string>();

    private readonly List<JewelryCombinationTile> _tiles = new List<JewelryCombinationTile>();
    private JewelryCombinationTile _resultTile;
    private int _type;
    private MaterialClassType _classType;

    public JewelryCombinationBlock() : base("BuildingsPanel/Jewelry/Combination/CombinationControl")
    {
    }

    public event Parameter3Handler<int, MaterialClassType, MaterialClassType> ReadyToCompineEvent;

    public event Parameter2Handler<int, MaterialClassType> NotEnoughtJewelsEvent;

    public event Parameter2Handler<int, MaterialClassType> MaxJewelClassEvent;

    public event Parameter2Handler<int, MaterialClassType> BuildingLevelErrorEvent;

    public event Parameter2Handler<int, MaterialClassType> ResultEvent;

    public EZData.Property<bool> CombineEnabledProperty
    {
        get
        {
            return _privateCombineEnabledProperty;
        }
    }

    public bool CombineEnabled
    {
        get
        {
            return CombineEnabledProperty.GetValue();
        }
        set
        {
            CombineEnabledProperty.SetValue(value);
        }
    }

    public EZData.Property<string> CombineButtonTextProperty
    {
        get
        {
            return _privateCombineButtonTextProperty;
        }
    }

    public string CombineButtonText
    {
        get
        {
            return CombineButtonTextProperty.GetValue();
        }
        set
        {
            CombineButtonTextProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> ProgressVisibleProperty
    {
        get
        {
            return _privateProgressVisibleProperty;
        }
    }

    public bool ProgressVisible
    {
        get
        {
            return ProgressVisibleProperty.GetValue();
        }
        set
        {
            ProgressVisibleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ProgressTextProperty
    {
        get
        {
            return _privateProgressTextProperty;
        }
    }

    public string ProgressText
    {
        get
        {
            return ProgressTextProperty.GetValue();
        }
        set
        {
            ProgressTextProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The gem type and class chosen now (0 when none).
    /// </summary>
    public int SelectedType
    {
        get { return _type; }
    }

    public MaterialClassType SelectedClass
    {
        get { return _classType; }
    }

    /// <summary>
    /// Shows the choice of count gems of type and class in the slots (the missing ones red, the
    /// result slot with the next class) and raises the event of its state: MaxJewelClass for the
    /// top class, BuildingLevelError (with the result class) when the building's level does not
    /// allow the result class, NotEnoughtJewels under four gems, otherwise ReadyToCompine.
    /// </summary>
    public void UpdateJewels(int type, MaterialClassType classType, int count)
    {
        _type = type;
        _classType = classType;
        MaterialClassType result = classType + 1;
        bool enough = count >= CombineCount;
        for (int i = 0; i < _tiles.Count; i++)
        {
            _tiles[i].SetEnabled(enough || i < count, i < count ? type : 0, classType);
        }
        bool topClass = classType == MaterialClassType.Legendary;
        _resultTile.SetEnabled(true, topClass ? 0 : type, topClass ? classType : result);
        CombineEnabled = false;

        if (topClass)
        {
            Raise(MaxJewelClassEvent, type, classType);
        }
        else if (MaxQuality() < (int)result)
        {
            Raise(BuildingLevelErrorEvent, type, result);
        }
        else if (!enough)
        {
            Raise(NotEnoughtJewelsEvent, type, classType);
        }
        else
        {
            CombineEnabled = CoreBase.Game.User.JewelCraftQueue.Count == 0;
            if (ReadyToCompineEvent != null)
            {
                ReadyToCompineEvent(type, classType, result);
            }
        }
    }

    /// <summary>
    /// Empties the slots and forgets the choice.
    /// </summary>
    public void ResetValues()
    {
        _type = 0;
        _classType = default(MaterialClassType);
        CombineEnabled = false;
        foreach (JewelryCombinationTile tile in _tiles)
        {
            tile.SetEnabled(true, 0, _classType);
        }
        if (_resultTile != null)
        {
            _resultTile.SetEnabled(true, 0, _classType);
        }
    }

    /// <summary>
    /// Sends the fusion of the chosen gems, empties the slots and raises ResultEvent with the gem
    /// that comes out.
    /// </summary>
    public void CombineClick()
    {
        if (!CombineEnabled)
        {
            return;
        }
        SoundManager.Instance.PlaySoundByName("click_base");
        int type = _type;
        MaterialClassType result = _classType + 1;
        CoreBase.Server.Craft.CraftJewel(CoreBase.Game.User.CurrentCityId, type, result);
        ResetValues();
        Raise(ResultEvent, type, result);
    }

    /// <summary>
    /// Opens the speed-up of the running fusion.
    /// </summary>
    public void SpeedupClick()
    {
        string key = CoreBase.Game.User.JewelCraftQueue.Keys.FirstOrDefault();
        if (key == null)
        {
            return;
        }
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.Instance.OpenPanel(typeof(JewleryCraftSpeedupPanel), new PanelData { CityId = CoreBase.Game.User.CurrentCityId, QueueKey = key });
    }

    public override void Clean()
    {
        CoreBase.Game.CraftManager.JewelCraftChanged -= JewelCraftChangedHandler;
        CoreBase.Game.CraftManager.JewelChanged -= JewelChangedHandler;
        _tiles.Clear();
        _resultTile = null;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CombineButtonText = Language.Common.Combine;
        for (int i = 0; i < CombineCount; i++)
        {
            _tiles.Add((JewelryCombinationTile)AddChild(new JewelryCombinationTile(new Vector3(-270 + 120 * i, 0))));
        }
        _resultTile = (JewelryCombinationTile)AddChild(new JewelryCombinationTile(new Vector3(270, 0)));
        CoreBase.Game.CraftManager.JewelCraftChanged += JewelCraftChangedHandler;
        CoreBase.Game.CraftManager.JewelChanged += JewelChangedHandler;
        ResetValues();
        FrameUpdate();
    }

    /// <summary>
    /// Counts down the running fusion.
    /// </summary>
    protected override void FrameUpdate()
    {
        JewelCraftData craft = CoreBase.Game.User.JewelCraftQueue.Values.FirstOrDefault();
        ProgressVisible = craft != null;
        ProgressText = craft != null ? Language.Jewellery_Dialog.ProcessCombineGems + " " + Helper.SecondsToString(craft.RemainingTime) : string.Empty;
    }

    /// <summary>
    /// A fusion that starts or ends changes whether the chosen gems can be combined.
    /// </summary>
    private void JewelCraftChangedHandler(UpdateTypes type, string key)
    {
        FrameUpdate();
        JewelChangedHandler();
    }

    /// <summary>
    /// Looks at the chosen gems again with the count the player has now.
    /// </summary>
    private void JewelChangedHandler()
    {
        if (_type != 0)
        {
            int count;
            JewelData jewel;
            CoreBase.Game.User.Jewels.TryGetValue(_type, out jewel);
            UpdateJewels(_type, _classType, jewel != null && jewel.Classes.TryGetValue(_classType, out count) ? count : 0);
        }
    }

    /// <summary>
    /// The best class the city's jewellery makes at its level (0 without a jewellery).
    /// </summary>
    private static int MaxQuality()
    {
        BuildingData building = CoreBase.Game.User.CurrentCity.Buildings.Values.FirstOrDefault(b => b.Building != null && b.Building.Type == BuildingType.Jewelry);
        BuildingLevel level;
        float quality;
        return building != null && building.Building.Levels.TryGetValue(building.Level, out level) && level.Bonuses.TryGetValue(BuildingBonusType.JewelryMaxQuality, out quality) ? (int)quality : 0;
    }

    private static void Raise(Parameter2Handler<int, MaterialClassType> handler, int type, MaterialClassType classType)
    {
        if (handler != null)
        {
            handler(type, classType);
        }
    }
}
