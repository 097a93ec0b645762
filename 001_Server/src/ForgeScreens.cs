using System.Collections.Generic;
using System.Linq;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// The forge's combine tab: the combine block above the player's materials, one row for each
/// quality held; a click on a row puts that material into the block. The rows follow the stock
/// while the tab is open.
/// </summary>
public class ForgeCombinationContent : BuildingContentControl
{
    private CombinationBlock _block;
    private Scroll _scroll;

    protected override void CreateControls()
    {
        base.CreateControls();
        _block = new CombinationBlock();
        AddChild(_block);
        _scroll = AddChild<Scroll>();
        FillMaterials();
        CoreBase.Server.Craft.MaterialChanged += MaterialChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Server.Craft.MaterialChanged -= MaterialChangedHandler;
        base.Clean();
    }

    private void MaterialChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        _scroll.CleanChilds();
        FillMaterials();
    }

    private void FillMaterials()
    {
        foreach (MaterialData material in CoreBase.Game.User.Materials.Values)
        {
            foreach (KeyValuePair<MaterialClassType, int> stack in material.Classes)
            {
                int id = material.Id;
                MaterialClassType classType = stack.Key;
                int count = stack.Value;
                HeroIconListItem item = new HeroIconListItem(CoreBase.Game.Dictionary.Materials[id].Icon,
                    Language.Materials.Name[id] + " (" + Language.Forge_Dialog.Material_Types[(int)classType] + ")", "x" + count, null,
                    "materialClassBackground/material_background" + (int)classType);
                item.Clicked += () => _block.SetNewMaterial(id, classType, count);
                _scroll.AddChild(item);
            }
        }
    }
}

/// <summary>
/// The armour the forge is making (the first entry of the craft queue), with its speed-up.
/// </summary>
public class CraftProgressBlock : ProgressBlock
{
    private string _queueKey;

    public override void BoostClick()
    {
        base.BoostClick();
        if (_queueKey != null)
        {
            PanelManager.Instance.OpenPanel(typeof(CraftSpeedupPanel), new PanelData { CityId = CoreBase.Game.User.CurrentCityId, QueueKey = _queueKey });
        }
    }

    protected override void UpdateProgressTime()
    {
        _queueKey = CoreBase.Game.User.CraftQueue.Keys.FirstOrDefault();
        Visible = _queueKey != null;
        if (_queueKey == null)
        {
            return;
        }
        CraftData craft = CoreBase.Game.User.CraftQueue[_queueKey];
        Title = Language.Armors.Armors_Name[craft.Id] + " (" + Language.Forge_Dialog.Material_Types[(int)craft.ClassType] + ")";
        Description = Language.Forge_Dialog.CraftingItemInProgress;
        TimeLeft = Helper.SecondsToString(craft.RemainingTime, " ");
        ScrollValue = craft.TotalTime > 0 ? (craft.TotalTime - craft.RemainingTime) / craft.TotalTime : 1f;
    }
}
