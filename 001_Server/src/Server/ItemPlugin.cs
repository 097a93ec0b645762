/*
 * Sends item purchase, use and skin requests through SendAndWait, and turns item add, update and
 * delete messages into one ItemsChanged notification tagged with an UpdateTypes value. Each
 * handler wraps the whole SocketEventData in ItemEventData and does nothing when no delegate is
 * attached.
 */
using System.Collections.Generic;
using SimpleJson;
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

namespace Server
{
	public class ItemPlugin : BasePlugin
	{
        public const string ITEM_ADD = "itm.add";
        public const string ITEM_UPDATE = "itm.upd";
        public const string ITEM_DELETE = "itm.del";
		
		public const string SUCCUSS_ITEM_BUY = "act.itb";
		public const string SUCCUSS_ITEM_BUY_AND_USE = "act.itbu";
		public const string SUCCESS_ITEM_USE = "act.itu";

		public const string SUCCESS_APPLY_SKIN = "act.cts";
        public const string ITEM_CHEST_APPLY = "itm.chs";
        public const string ITEM_EVENT_BUY = "itm.chs";
		
		public const string SKINS_UPDATE = "cty.csu";
		
		//Request Events		
		public UpdateHandler<ItemEventData> ItemsChanged;
		
	    public ItemPlugin(ServerController server)
		{
            server.AddServerEventListener(ITEM_ADD, ItemAddHandler);
            server.AddServerEventListener(ITEM_UPDATE, ItemUpdateHandler);
            server.AddServerEventListener(ITEM_DELETE, ItemDeleteHandler);
		}
		
		
		private void ItemAddHandler(SocketEventData data)
        {
            if (ItemsChanged != null)
            {
                ItemsChanged(UpdateTypes.Add, new ItemEventData(data));
            }
        }

        private void ItemUpdateHandler(SocketEventData data)
        {
            if (ItemsChanged != null)
            {
                ItemsChanged(UpdateTypes.Update, new ItemEventData(data));
            }
        }

        private void ItemDeleteHandler(SocketEventData data)
        {
            if (ItemsChanged != null)
            {
                ItemsChanged(UpdateTypes.Remove, new ItemEventData(data));
            }
        }


		/// <summary>
		/// Purchases and applies in one request that names the city; BuyItem sends no city.
		/// </summary>
		public void BuyAndUseItem(int id, int cityId)
		{
			
			SendAndWait(
					RequestBuilder.Build(SUCCUSS_ITEM_BUY_AND_USE)
						.AddParam("iid", id)
						.AddParam("cid", cityId)
				
			        );
		}

		/// <summary>
		/// The money flag defaults to true and is sent as "m" 1 or 0.
		/// </summary>
		public void BuyItem(int id, bool money = true)
		{
			SendAndWait(
				RequestBuilder.Build(SUCCUSS_ITEM_BUY)
				.AddParam("iid", id)
				.AddParam("m", money ? 1 : 0));
			
		}
		
		
		public void UseItem(int cityId, int id)
		{
			SendAndWait(
					RequestBuilder.Build(SUCCESS_ITEM_USE)
					.AddParam("cid", cityId)
					.AddParam("iid", id));
		}


		/// <summary>
		/// The skin id goes under "sid", not "iid" as in the other item requests.
		/// </summary>
		public void ApplySkin(int cityId, int id)
		{
			SendAndWait(
					RequestBuilder.Build(SUCCESS_APPLY_SKIN)
					.AddParam("cid", cityId)
					.AddParam("sid", id));
		}
	}
}
