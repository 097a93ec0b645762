/*
 * Sends hero requests (rename, skill upgrade, skin, armor, skill reset and equipment sets) and
 * converts hero, fantom and set messages from the server into events. Every request names the city
 * through "cid", and money flags are encoded as 1 or 0 under "m". HeroChanged collects add,
 * rename, level, state and last-monster-attack updates, tagging each with an UpdateTypes value;
 * armor, spell power, fantom and set messages have their own events. Some handlers are registered
 * for two message codes, so subscribers get the same event and update type for both.
 */
using System.Collections.Generic;
using SimpleJson;
using Data;
using Braredex.Vikings.Server.API;
using UnityEngine;

namespace Server
{
	public class HeroPlugin : BasePlugin
	{
		public const string HERO_ADD = "her.add";
		public const string HERO_PRF = "her.prf";
		public const string HERO_UPD = "her.lvl";		
		public const string HER_STATE_UPD = "her.stt";
		public const string HERO_ARMOR_UPD = "her.arm";
		
		public const string SUCCESS_HERO_RENAME = "act.hrn";
		public const string HERO_UPGRADE_SKILL  = "act.hru";
		public const string HERO_SPELLPOWER_UPD = "her.spl";
		public const string HERO_LAST_MONSTER_ATTACK_UPD = "her.mlt";
		public const string HERO_UPD_SKIN       = "act.hrs";
		public const string HERO_ADD_ARMOR      = "act.gaa2";
		public const string HERO_REMOVE_ARMOR   = "act.gar2";
		public const string HERO_RESET_SKILLS   = "act.hrr";

		public const string HERO_FANTOM_ADD = "fnm.add";
		public const string HERO_FANTOM_UPDATE = "fnt.upd";
		public const string HERO_FANTOM_UPDATE_STATE = "fnm.upd";
		public const string HERO_FANTOM_DELETE = "fnm.del";
		
		public const string HERO_SET_ADD					= "set.add";
		public const string HERO_SET_DELETE					= "set.del";
		public const string HERO_SET_UPDATE					= "set.upd";
		public const string HERO_SET_UPDATE_POINTS			= "set.upp";
		public const string HERO_SET_UPDATE_SELECTED_SLOT	= "set.ups";

		public const string HERO_CREATE_SET					= "act.sec";
		public const string HERO_ACTIVATE_SET				= "act.sea";
		public const string HERO_UPDATE_SET_NAME			= "act.sen";
		public const string HERO_DELETE_SET					= "act.sed";
		public const string HERO_SET_RESAVE					= "act.seu";
		
		
		
		
		public HeroPlugin(ServerController server)
		{
			server.AddServerEventListener(HERO_ADD, HeroAddHandler);
			server.AddServerEventListener(HERO_UPD, HeroUpdateHandler);
			// "her.stt" shares HeroUpdateHandler with "her.lvl", so a state update also raises
			// HeroLevelChanged.
			server.AddServerEventListener(HER_STATE_UPD, HeroUpdateHandler);
			server.AddServerEventListener(HERO_PRF, HeroRenameHandler);
			// Armor updates raise HeroArmorChanged only, not HeroChanged.
			server.AddServerEventListener(HERO_ARMOR_UPD, HeroArmorUpdate);
			server.AddServerEventListener(HERO_SPELLPOWER_UPD, HeroSpellPowerUpdate);
			server.AddServerEventListener(HERO_LAST_MONSTER_ATTACK_UPD, HeroMonsterLastAttackUpdate);

			//Fantoms
			server.AddServerEventListener(HERO_FANTOM_ADD, HeroFantomAddHandler);
			server.AddServerEventListener(HERO_FANTOM_UPDATE, HeroFantomUpdateHandler);
			// Both fantom update codes map to UpdateTypes.Update.
			server.AddServerEventListener(HERO_FANTOM_UPDATE_STATE, HeroFantomUpdateHandler);
			server.AddServerEventListener(HERO_FANTOM_DELETE, HeroFantomDeleteHandler);
			
			//Hero sets
			server.AddServerEventListener(HERO_SET_ADD,						HeroSetAddHandler);
			server.AddServerEventListener(HERO_SET_DELETE,					HeroSetDeleteHandler);
			server.AddServerEventListener(HERO_SET_UPDATE,					HeroSetUpdateHandler);
			server.AddServerEventListener(HERO_SET_UPDATE_POINTS,			HeroSetUpdatePointsHandler);
			server.AddServerEventListener(HERO_SET_UPDATE_SELECTED_SLOT,	HeroSetUpdateSelectedSlotHandler);
		}

		/// <summary>
		/// Raised with Add for "her.add" and with Update for rename, level, state and
		/// last-monster-attack messages.
		/// </summary>
		public event UpdateHandler<HeroEventData> HeroChanged;
		/// <summary>
		/// Fantom subscribers get the raw SocketEventData, not a parsed HeroEventData.
		/// </summary>
		public event UpdateHandler<SocketEventData> HeroFantomChanged;
		public event UpdateHandler<HeroEventData> HeroLevelChanged;
		public event UpdateHandler<HeroEventData> HeroArmorChanged;
		/// <summary>
		/// Carries only the data, with no UpdateTypes value.
		/// </summary>
		public event ParameterHandler<HeroEventData> HeroSpellPowerChanged;

		/// <summary>
		/// Carries Add, Remove or Update from the three set codes; point and selected-slot changes
		/// go to their own events instead.
		/// </summary>
		public event UpdateHandler<HeroSetEventData> HeroSetChanged;
		public event ParameterHandler<HeroSetEventData> HeroSetUpdatePointsChanged;
		public event ParameterHandler<HeroSetEventData> HeroSetUpdateSelectedSlotChanged;

		/// <summary>
		/// The money flag goes out as "m" 1 or 0; the new name is sent as given, with no check
		/// here.
		/// </summary>
		public void RenameHero(int cityId, string name, bool money)
		{
			SendAndWait(RequestBuilder.Build(SUCCESS_HERO_RENAME)
				.AddParam("cid", cityId)
				.AddParam("n", name)
				.AddParam("m", money ? 1 : 0)
                );
		}
		
		
		public void UpgradeHeroSkill(int cityId, int skillId)
		{
			SendAndWait(RequestBuilder.Build(HERO_UPGRADE_SKILL)
				.AddParam("cid", cityId)
				.AddParam("sid", skillId)
				);
		}

		/// <summary>
		/// The hero sex enum is sent as its integer under "hid".
		/// </summary>
		public void UpdateSkin(int cityId, int skinId, HeroSexType heroSex, bool forMoney)
		{
			SendAndWait(RequestBuilder.Build(HERO_UPD_SKIN)
				.AddParam("cid", cityId)
				.AddParam("sid", skinId)
				.AddParam("hid", (int)heroSex)
				.AddParam("m", forMoney ? 1 : 0)
				);
		}
		
		/// <summary>
		/// The slot id goes out under "sid", the key that skin, skill and set requests also use for
		/// their own ids.
		/// </summary>
		public void AddArmor(int cityId, int armorKey, int slotId)
		{
			SendAndWait(RequestBuilder.Build(HERO_ADD_ARMOR)
				.AddParam("cid", cityId)
				.AddParam("akk", armorKey)
				.AddParam("sid", slotId)
				);
		}
		
		
		
		public void RemoveArmor(int cityId, int slotId)
		{
			SendAndWait(RequestBuilder.Build(HERO_REMOVE_ARMOR)
				.AddParam("cid", cityId)
				.AddParam("sid", slotId)
				);
		}
		
		/// <summary>
		/// With the default, "m" is sent as 0.
		/// </summary>
		public void ResetSkills(int cityId, bool forMoney = false)
		{
			SendAndWait(RequestBuilder.Build(HERO_RESET_SKILLS)
				.AddParam("cid", cityId)
				.AddParam("m", forMoney ? 1 : 0)
				);
		}
		
		/// <summary>
		/// The caller chooses the set id; nothing here checks that it is unused.
		/// </summary>
		public void CreateSet(int cityId, int setId, string setName)
		{
			SendAndWait(RequestBuilder.Build(HERO_CREATE_SET)
						.AddParam("cid", cityId)
						.AddParam("sid", setId)
						.AddParam("n", setName)
						);
		}
		
		public void ActivateSet(int cityId, int setId, bool forMoney)
		{
			SendAndWait(RequestBuilder.Build(HERO_ACTIVATE_SET)
						.AddParam("cid", cityId)
						.AddParam("sid", setId)
						.AddParam("m", forMoney ? 1 : 0)
						);
		}
		
		/// <summary>
		/// The new name goes under "n", the same key RenameHero uses.
		/// </summary>
		public void UpdateSetName(int cityId, int setId, string setName)
		{
			SendAndWait(RequestBuilder.Build(HERO_UPDATE_SET_NAME)
						.AddParam("cid", cityId)
						.AddParam("sid", setId)
						.AddParam("n", setName)
						);
		}
		
		public void DeleteSet(int cityId, int setId)
		{
			SendAndWait(RequestBuilder.Build(HERO_DELETE_SET)
						.AddParam("cid", cityId)
						.AddParam("sid", setId)
						);
		}
		
		/// <summary>
		/// Sends only the city and set ids, with no name or contents.
		/// </summary>
		public void ResaveSet(int cityId, int setId)
		{			
			SendAndWait(RequestBuilder.Build(HERO_SET_RESAVE)
						.AddParam("cid", cityId)
						.AddParam("sid", setId)
						);
		}

		#region Player fantom data constant commands
		
		//Удаление фантома героя
		private void HeroFantomDeleteHandler(SocketEventData data)
		{
			if(HeroFantomChanged != null)
			{
				// Passes the raw message through with UpdateTypes.Remove; parsing is left to
				// subscribers.
				HeroFantomChanged(UpdateTypes.Remove, data);
			}
		}

		//Обновление данных фантома героя
		private void HeroFantomUpdateHandler(SocketEventData data)
		{
			if(HeroFantomChanged != null)
			{
				HeroFantomChanged(UpdateTypes.Update, data);
			}
		}

		//Добавление фантома героя
		private void HeroFantomAddHandler(SocketEventData data)
		{
			if(HeroFantomChanged != null)
			{
				HeroFantomChanged(UpdateTypes.Add, data);
			}
		}
		#endregion

		private void HeroMonsterLastAttackUpdate(SocketEventData data)
        {
            // Shares HeroChanged and UpdateTypes.Update with the rename handler, so subscribers
            // see both kinds of message the same way.
            if (HeroChanged != null)
            {
                HeroChanged(UpdateTypes.Update, new HeroEventData(data.Data));
            }
		}

		private void HeroRenameHandler(SocketEventData data)
        {
            if (HeroChanged != null)
            {
                HeroChanged(UpdateTypes.Update, new HeroEventData(data.Data));
            }
        }

        private void HeroUpdateHandler(SocketEventData data)
		{
            // HeroLevelChanged is raised before HeroChanged, each with its own HeroEventData built
            // from the same payload, so a level or state message notifies both.
            if (HeroLevelChanged != null)
            {
                HeroLevelChanged(UpdateTypes.Update, new HeroEventData(data.Data));
            }
            if (HeroChanged != null)
            {
                HeroChanged(UpdateTypes.Update, new HeroEventData(data.Data));
            }
        }

        private void HeroAddHandler(SocketEventData data)
        {
            if (HeroChanged != null)
            {
                // The only path that reports UpdateTypes.Add on HeroChanged.
                HeroChanged(UpdateTypes.Add, new HeroEventData(data.Data));
            }
        }
		

		private void HeroArmorUpdate(SocketEventData data)
		{
            if (HeroArmorChanged != null)
		    {
                HeroArmorChanged(UpdateTypes.Update, new HeroEventData(data.Data));
			}
        }

        private void HeroSpellPowerUpdate(SocketEventData data)
        {
            if (HeroSpellPowerChanged != null)
            {
                HeroSpellPowerChanged(new HeroEventData(data.Data));
            }
        }
		
		//Методы для работы с сетами для героя
		
		private void HeroSetAddHandler(SocketEventData data)
		{
			if(HeroSetChanged != null)
			{
				// HeroSetEventData wraps the full SocketEventData, whereas hero events wrap only
				// data.Data.
				HeroSetChanged(UpdateTypes.Add, new HeroSetEventData(data));
			}
		}
		
		private void HeroSetDeleteHandler(SocketEventData data)
		{
			if(HeroSetChanged != null)
			{
				HeroSetChanged(UpdateTypes.Remove, new HeroSetEventData(data));
			}
		}
		
		private void HeroSetUpdateHandler(SocketEventData data)
		{
			if(HeroSetChanged != null)
			{				
				HeroSetChanged(UpdateTypes.Update, new HeroSetEventData(data));
			}
		}
		
		private void HeroSetUpdatePointsHandler(SocketEventData data)
		{
			if(HeroSetUpdatePointsChanged != null)
			{
				// Points changes do not raise HeroSetChanged, so listeners on that event alone
				// miss them.
				HeroSetUpdatePointsChanged(new HeroSetEventData(data));
			}
		}
		
		private void HeroSetUpdateSelectedSlotHandler(SocketEventData data)
		{
			if(HeroSetUpdateSelectedSlotChanged != null)
			{
				// Likewise for the selected slot: only this event is raised.
				HeroSetUpdateSelectedSlotChanged(new HeroSetEventData(data));
			}
		}
	}
}
