using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// Keeps the forge's armour, the materials, the jewels and both craft queues up to date from the
/// "arm.*", "mtr.upd", "jwl.upd", "cqe.*" and "jqe.*" pushes.
/// </summary>
public class CraftManager : BaseManager
{
    public CraftManager()
    {
        CoreBase.Server.Craft.ArmorChanged += ArmorChangedHandler;
        CoreBase.Server.Craft.MaterialChanged += (type, data) => Apply(User.Materials, type, Items(data, n => new MaterialData(n)), m => m.Id);
        CoreBase.Server.Craft.JewelChanged += JewelChangedHandler;
        CoreBase.Server.Craft.QueueChanged += (type, data) => Apply(User.CraftQueue, type, data.List, c => c.Key);
        CoreBase.Server.Craft.JewelQueueChanged += JewelQueueChangedHandler;
    }

    /// <summary>
    /// An armour piece in the forge was added, changed or removed.
    /// </summary>
    public event UpdateHandler<ArmorData> ArmorChanged;

    /// <summary>
    /// The jewel stocks changed.
    /// </summary>
    public event EmptyHandler JewelChanged;

    /// <summary>
    /// A jewel fusion was queued, changed or finished; its queue key.
    /// </summary>
    public event UpdateHandler<string> JewelCraftChanged;

    /// <summary>
    /// Fuses materials of the class below into count pieces of the given class, in the current
    /// town's forge.
    /// </summary>
    public void CraftMaterial(int materialId, MaterialClassType classType, int count)
    {
        CoreBase.Server.Craft.CraftMaterial(User.CurrentCityId, materialId, classType, count);
    }

    protected override IEnumerable<string> ExpiredKeys()
    {
        foreach (string key in Expired(User.CraftQueue))
        {
            yield return key;
        }
        foreach (string key in Expired(User.JewelCraftQueue))
        {
            yield return key;
        }
    }

    private void ArmorChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        List<ArmorData> armors = Items(data, n => new ArmorData(n));
        Apply(User.Armor, type, armors, a => a.Key);
        if (ArmorChanged != null)
        {
            foreach (ArmorData armor in armors)
            {
                ArmorChanged(type, armor);
            }
        }
    }

    private void JewelChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        Apply(User.Jewels, type, Items(data, n => new JewelData(n)), j => j.Id);
        if (JewelChanged != null)
        {
            JewelChanged();
        }
    }

    private void JewelQueueChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        List<string> keys = Apply(User.JewelCraftQueue, type, Items(data, n => new JewelCraftData(n)), c => c.Key);
        if (JewelCraftChanged != null)
        {
            foreach (string key in keys)
            {
                JewelCraftChanged(type, key);
            }
        }
    }
}
