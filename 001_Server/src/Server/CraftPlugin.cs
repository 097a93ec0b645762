using Braredex.Vikings.Server.API.Dictionary;
using Data;

namespace Server
{
    /// <summary>
    /// The forge and the jewellery: armour, materials, jewels and both craft queues.
    /// Requests (each answered by a reply with its own key): "act.cma" CraftMaterial {cid, mid
    /// material id, ct MaterialClassType, c count}; "act.cda" DestroyArmor {cid, akk armour key};
    /// "act.cdh" DestoryArmorOnHero {cid, sid hero slot}; "act.cji" InsertJewel {cid, h 1 for hero
    /// armour, akk, sid armour slot, js jewel slot, ct jewel class, jt jewel type}; "act.cjr"
    /// RemoveJewel {cid, h, akk, sid, js, iid item or 0}; "act.csp" SpeedupCraft and "act.cjs"
    /// SpeedupJewelCraft {cid, k queue key, iid, m money 1/0}, whose replies raise SuccessSpeedUp.
    /// Pushes, each {lst [...]}: "arm.add" / "arm.upd" / "arm.del" (forge armour) raise
    /// ArmorChanged; "mtr.upd" (materials) raises MaterialChanged; "jwl.upd" (jewels) raises
    /// JewelChanged; "cqe.add" / "cqe.upd" / "cqe.del" (craft queue) raise QueueChanged; "jqe.add" /
    /// "jqe.upd" / "jqe.del" (jewel craft queue) raise JewelQueueChanged.
    /// </summary>
    public class CraftPlugin : BasePlugin
    {
        public const string CRAFT_MATERIAL = "act.cma";
        public const string DESTROY_ARMOR = "act.cda";
        public const string DESTROY_HERO_ARMOR = "act.cdh";
        public const string INSERT_JEWEL = "act.cji";
        public const string REMOVE_JEWEL = "act.cjr";
        public const string SPEEDUP = "act.csp";
        public const string SPEEDUP_JEWEL = "act.cjs";
        public const string CRAFT_JEWEL = "act.cjc";

        public const string ARMOR_ADD = "arm.add";
        public const string ARMOR_UPDATE = "arm.upd";
        public const string ARMOR_DELETE = "arm.del";
        public const string MATERIAL_UPDATE = "mtr.upd";
        public const string JEWEL_UPDATE = "jwl.upd";
        public const string QUEUE_ADD = "cqe.add";
        public const string QUEUE_UPDATE = "cqe.upd";
        public const string QUEUE_DELETE = "cqe.del";
        public const string JEWEL_QUEUE_ADD = "jqe.add";
        public const string JEWEL_QUEUE_UPDATE = "jqe.upd";
        public const string JEWEL_QUEUE_DELETE = "jqe.del";

        public CraftPlugin(ServerController server)
        {
            server.AddServerEventListener(ARMOR_ADD, d => ArmorChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(ARMOR_UPDATE, d => ArmorChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(ARMOR_DELETE, d => ArmorChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(MATERIAL_UPDATE, d => MaterialChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(JEWEL_UPDATE, d => JewelChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new CraftEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new CraftEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new CraftEventData(d.Data)));
            server.AddServerEventListener(JEWEL_QUEUE_ADD, d => JewelQueueChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(JEWEL_QUEUE_UPDATE, d => JewelQueueChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(JEWEL_QUEUE_DELETE, d => JewelQueueChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new CraftEventData(d.Data)));
            server.AddServerEventListener(SPEEDUP_JEWEL, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new CraftEventData(d.Data)));
        }

        public event UpdateHandler<SocketEventData> ArmorChanged;
        public event UpdateHandler<SocketEventData> MaterialChanged;
        public event UpdateHandler<SocketEventData> JewelChanged;
        public event UpdateHandler<CraftEventData> QueueChanged;
        public event UpdateHandler<SocketEventData> JewelQueueChanged;
        public event UpdateHandler<CraftEventData> SuccessSpeedUp;

        public void CraftMaterial(int cityId, int materialId, MaterialClassType classType, int count)
        {
            SendAndWait(RequestBuilder.Build(CRAFT_MATERIAL).AddParam("cid", cityId).AddParam("mid", materialId).AddParam("ct", (int)classType).AddParam("c", count));
        }

        public void DestroyArmor(int cityId, int armorKey)
        {
            SendAndWait(RequestBuilder.Build(DESTROY_ARMOR).AddParam("cid", cityId).AddParam("akk", armorKey));
        }

        public void DestoryArmorOnHero(int cityId, int slotId)
        {
            SendAndWait(RequestBuilder.Build(DESTROY_HERO_ARMOR).AddParam("cid", cityId).AddParam("sid", slotId));
        }

        public void InsertJewel(int cityId, bool heroArmor, int armorKey, int armorSlotId, int jewelSlot, MaterialClassType classType, int jewelType)
        {
            SendAndWait(RequestBuilder.Build(INSERT_JEWEL)
                .AddParam("cid", cityId)
                .AddParam("h", heroArmor)
                .AddParam("akk", armorKey)
                .AddParam("sid", armorSlotId)
                .AddParam("js", jewelSlot)
                .AddParam("ct", (int)classType)
                .AddParam("jt", jewelType));
        }

        public void RemoveJewel(int cityId, bool heroArmor, int armorKey, int armorSlotId, int jewelSlot, int itemId)
        {
            SendAndWait(RequestBuilder.Build(REMOVE_JEWEL)
                .AddParam("cid", cityId)
                .AddParam("h", heroArmor)
                .AddParam("akk", armorKey)
                .AddParam("sid", armorSlotId)
                .AddParam("js", jewelSlot)
                .AddParam("iid", itemId));
        }

        public void SpeedupCraft(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }

        public void SpeedupJewelCraft(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP_JEWEL).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }

        /// <summary>
        /// "act.cjc": fuses four gems of jewelType of the class below classType into one of
        /// classType {cid, jt jewel type, ct target class}; the fusion then runs in the jewel
        /// craft queue (jqe.* pushes).
        /// </summary>
        public void CraftJewel(int cityId, int jewelType, MaterialClassType classType)
        {
            SendAndWait(RequestBuilder.Build(CRAFT_JEWEL).AddParam("cid", cityId).AddParam("jt", jewelType).AddParam("ct", (int)classType));
        }
    }
}
