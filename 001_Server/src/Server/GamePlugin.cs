/*
 * Sends game-level requests (daily bonus, login award, promo codes, statistics, ping,
 * authentication) and converts nine server message types into typed events. Most incoming handlers
 * only wrap the payload and raise an event when someone has subscribed. The promo award handler
 * also rewrites the user's PromoAwardPresents list before notifying, and the server-time handler
 * adds the delay since the message was received. Requests go through BasePlugin's Send or
 * SendAndWait, except Ping and Authenticate, which write raw JSON text through CoreBase.Server and
 * CoreBase.Socket. Authenticate reads balancer, dictionary and params data from shared CoreBase
 * state, so those must be populated before it is called.
 */
using System;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;
using Braredex.Vikings.Server.API;
using Data;


namespace Server
{
	public class GamePlugin : BasePlugin
	{
		public const string GAME_START = "gam.stt";
		public const string SERVER_TIME = "srv.tim";
		public const string SUCCESS_CHANGES = "act.gch";

		public const string DAILY_BONUS_UPDATED = "lct.add";
		public const string REQUEST_DAILY_BONUS = "act.lcr";
		public const string DAILY_BONUS_ADDED = "lcp.rew";

		public const string DAILY_LOGIN_BONUS_GET_AWARD = "act.dlo";
		public const string CHECK_MONEY = "act.pmn";
		
		public const string TUTORIAL_STEP = "tut.upd";
		public const string TUTORIAL_STEP_ACTION = "act.tut";

        public const string RATING_UPDATE = "rtn.upd";
		public const string RATING_GET_LIST_TOURNAMENT = "act.rtw";
        public const string RATING_GET_LIST_WINNERS = "act.rtn";
        public const string RATING_GET_LIST_TOTAL = "act.rtt";
        public const string RATING_GET_LIST_ALLIANCE = "act.rat";
        
        public const string RATING_LIST_TOURNAMENT = "rtn.rtw";
        public const string RATING_LIST_WINNERS = "rtn.rtn";
        public const string RATING_LIST_TOTAL = "rtn.rtt";
        public const string RATING_LIST_ALLIANCE = "rtn.alt";



		public const string SHOW_NEWS = "usr.nws";
		public const string NEWS_READ_IDS_BEFORE = "usr.rns";
		public const string NEWS_READ = "act.nws";

		public const string ALLOW_REINFORCE = "act.rcp";
		public const string ALLOW_REINFORCE_UPDATE = "rac.upd";
		public const string FACEBOOK_SIGNED_REQUEST = "act.fbp";

		public const string SERVER_PING = "usr.png";
		public const string USER_SESSION = "usr.sid";
		public const string USER_SESSIONS_COUNT = "usr.vsc";
		public const string DAILY_LOGIN_BONUS_ADD = "dlo.add";
		public const string STUDY_LOCATION_POINT = "std.pnt";
		public const string GAME_STEP_STATISTIC = "bot.gsp";
		public const string VISIBLE_PROPOSAL_STATISTIC = "bot.pvd";
		public const string SEND_PROMO_CODE = "act.prm";
		public const string GET_PROMO_AWARD = "prm.suc";

		public GamePlugin(ServerController server)
		{
			server.AddServerEventListener(GAME_START, GameStartedHandler);
			server.AddServerEventListener(DAILY_BONUS_UPDATED, DailyBonusUpdatedHandler);
			server.AddServerEventListener(DAILY_BONUS_ADDED, DailyBonusBonusAddedHandler);
			server.AddServerEventListener(USER_SESSION, UserSessionHandler);
			server.AddServerEventListener(STUDY_LOCATION_POINT, StudyLocationPointHandler);
			server.AddServerEventListener(DAILY_LOGIN_BONUS_ADD, DailyLoginBonusAddHandler);
			server.AddServerEventListener(USER_SESSIONS_COUNT, UserSessionsCountHandler);
			server.AddServerEventListener(SERVER_TIME, ServerTimeHandler);
			server.AddServerEventListener(GET_PROMO_AWARD, GetPromoAward);
		}
		
		
		public event EmptyHandler GameStarted;
		public event ParameterHandler<DailyBonusData> DailyBonusUpdated;
		public event ParameterHandler<SocketEventData> UserSession;
		public event ParameterHandler<DailyBonusPresentData> DailyBonusAdded;
		public event ParameterHandler<SocketEventData> UserSessionsCountRecieved;
		public event ParameterHandler<Point> StudyLocationPointRecieved;
		public event ParameterHandler<int> DailyLoginBonusAdded;
		public event ParameterHandler<int> ServerTimeRecieved;

		public event ParameterHandler<SocketEventData> PromoRewardRecieved;



		//daily bonus
		private void DailyBonusUpdatedHandler(SocketEventData data)
		{
			if(DailyBonusUpdated != null)
			{
				// DailyBonusData also gets the message's ReceiveTime, unlike the other payload
				// wrappers here.
				DailyBonusUpdated(new DailyBonusData(data.Data, data.ReceiveTime));
			}
		}
		
		private void DailyBonusBonusAddedHandler(SocketEventData data)
		{
			if(DailyBonusAdded != null)
			{
				DailyBonusAdded(new DailyBonusPresentData(data.Data));
			}
		}


		/// <summary>
		/// Registered for "prm.suc" in the constructor even though it is public. The list is
		/// cleared first, so each award message replaces earlier presents rather than adding to
		/// them.
		/// </summary>
		public void GetPromoAward(SocketEventData data)
		{
			CoreBase.Game.User.PromoAwardPresents.Clear();

			JSONArray presentsArray = data.Data["prs"].AsArray;
			
			// If AsArray gives null, the list stays empty and subscribers are still notified with
			// the raw message.
			if(presentsArray != null)
			{
				foreach(JSONNode pNode in presentsArray)
				{
					CoreBase.Game.User.PromoAwardPresents.Add(new PresentData(pNode));
				}
			}

			// Subscribers receive the unwrapped SocketEventData, after the shared list has already
			// been updated.
			if(PromoRewardRecieved != null)
				PromoRewardRecieved(data);
		}
		//end of daily bonus

		private void ServerTimeHandler(SocketEventData data)
		{
			int time = data.Data["t"].AsInt;
			// Time elapsed from arrival to now, so the reported server time includes how long the
			// message waited before being handled.
			TimeSpan offset = DateTime.Now.Subtract(data.ReceiveTime);
			if(ServerTimeRecieved != null)
			{
				// TotalSeconds is cast to int, which drops the fraction: a "t" of 1000 handled 2.7
				// seconds after arrival gives 1002.
				ServerTimeRecieved((time + (int)offset.TotalSeconds));
			}

		}
		
		private void DailyLoginBonusAddHandler(SocketEventData data)
		{
			if(DailyLoginBonusAdded != null)
			{
				DailyLoginBonusAdded(data.Data["bid"].AsInt);
			}
		}
		
		public void Ping()
		{
			// Bypasses RequestBuilder and sends a hand-written one-element JSON array with event
			// "usr.png", the value of SERVER_PING.
			CoreBase.Server.SendGameMessage("[{'e':'usr.png'}]");
		}

		public void SendGameStep(int value)
		{
			// Uses Send, as does SendVisibleOffer, whereas the other BasePlugin requests in this
			// class use SendAndWait.
			Send(RequestBuilder.Build(GAME_STEP_STATISTIC).AddParam("gsp", value));
		}

		public void SendVisibleOffer(int value)
		{
			Send(RequestBuilder.Build(VISIBLE_PROPOSAL_STATISTIC).AddParam("pid", value));	
		}
		
		public void SendPromoCode(string value)
		{
			SendAndWait(RequestBuilder.Build(SEND_PROMO_CODE).AddParam("p", value));
		}
		
		
		private void GameStartedHandler(SocketEventData data)
		{
			if(GameStarted != null)
			{
				GameStarted();
			}
			
		}
		
		public void RequestDailyBonus(CityType type)
		{
			// The city type goes out as its integer enum value under "cid".
			SendAndWait(RequestBuilder.Build(REQUEST_DAILY_BONUS).AddParam("cid", (int)type));
		}
		
		private void DailyBonusGetAwardHandler(SocketEventData data)
		{
			
		}

		public void DailyLognBonusGetAward()
		{
			SendAndWait(RequestBuilder.Build(DAILY_LOGIN_BONUS_GET_AWARD));
		}
		
		public void RequestChanges()
		{
			SendAndWait(RequestBuilder.Build(SUCCESS_CHANGES));
		}


		private void UserSessionHandler(SocketEventData data)
		{
			if(UserSession != null)
			{
				UserSession(data);
			}
		}

		private void StudyLocationPointHandler(SocketEventData data)
		{
			if(StudyLocationPointRecieved != null)
			{
				// The z coordinate is always 0; only "x" and "y" are read.
				StudyLocationPointRecieved(new Point(data.Data["x"].AsInt, data.Data["y"].AsInt, 0));
			}
		}
		
		private void UserSessionsCountHandler(SocketEventData data)
		{
			if(UserSessionsCountRecieved != null)
			{
				UserSessionsCountRecieved(data);
			}
		}

        public void Authenticate()
        {
            // Built as a JSONClass instead of through RequestBuilder; the "e" key carries the
            // event name, the same key Ping writes.
            var d = new JSONClass();
            d["e"] = "usr.atn";
            d["uid"] = CoreBase.Game.BalancerData.UserId;
            d["tn"] = CoreBase.Game.BalancerData.Token;
            d["d"] = CoreBase.Game.Dictionary.Version;
            d["nid"] = "AN";
			d["loc"] = DataHelper.GetLanguage();
			d["dli"] = SystemInfo.deviceUniqueIdentifier;
			// When no BackofficeTracker instance exists, an empty string is sent, so the key is
			// still present.
			d["dai"] = BackofficeTracker.instance != null ? BackofficeTracker.instance.AdvetisingId : string.Empty;
			d["pv"] = SystemInfo.operatingSystem;
			d["dn"] = SystemInfo.deviceModel;
			d["dc"] = LanguageInitializer.systemLanguage();

            string appId = string.Empty;
			// Overwrites the empty initial value immediately, so "cn" is always this fixed string.
			appId = "com.braredex.vikings";
			d["cn"] = appId;
			
			d["cv"] = CoreBase.Params.VersionValue;

            string domain = "com.google";
            d["gpa"] = BackofficeTracker.GetAndroidAccounts(domain);
            // Wraps the object in brackets to send a one-element JSON array, the same shape Ping
            // uses.
            CoreBase.Socket.Send(0, "[" + d + "]");

        }
	}
}
