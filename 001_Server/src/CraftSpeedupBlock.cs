using Data;

/// <summary>
/// The head of the craft speed-up panel: the armour the forge is making (QueueKey names it).
/// </summary>
public class CraftSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        CraftData craft;
        if (CoreBase.Game.User.CraftQueue.TryGetValue(Data.QueueKey ?? string.Empty, out craft))
        {
            DictionaryInfo.Armor armor;
            Show(Language.Armors.Armors_Name[craft.Id] + " (" + Language.Forge_Dialog.Material_Types[(int)craft.ClassType] + ")",
                CoreBase.Game.Dictionary.Armors.TryGetValue(craft.Id, out armor) ? armor.IconURL : null, craft);
        }
    }
}

/// <summary>
/// The head of the jewel fusion speed-up panel: the gem being fused (QueueKey names it).
/// </summary>
public class JewelryCraftSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        JewelCraftData craft;
        if (CoreBase.Game.User.JewelCraftQueue.TryGetValue(Data.QueueKey ?? string.Empty, out craft))
        {
            DictionaryInfo.Jewel jewel;
            Show(Language.Jewellery_Dialog.StoneName[craft.Id] + " (" + Language.Forge_Dialog.Material_Types[(int)craft.ClassType] + ")",
                CoreBase.Game.Dictionary.Jewels.TryGetValue(craft.Id, out jewel) ? jewel.GetIconByLevel((int)craft.ClassType) : null, craft);
        }
    }
}
