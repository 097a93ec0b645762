/*
 * Sends Facebook account linking, avatar and login-id requests through BasePlugin's SendAndWait,
 * and turns the server's linking outcome messages into events. The constructor registers six
 * listeners. Three outcomes (success, already associated, associated elsewhere) wrap the whole
 * message in FacebookEventData, while add, has-id and change-id pass no payload to subscribers.
 * Every handler checks for subscribers first, so a message that arrives with none attached is
 * dropped.
 */
using System;
using Data;


namespace Server
{
	public class FacebookPlugin : BasePlugin
	{
		public const string ADD = "fbc.add2";
		public const string USE_FB_AVATAR = "fba.upd";
		public const string CHANGE_USER_ID = "fba.awp";

		public const string ASSOCIATION_SUCCESS = "fbc.sca";
		public const string ALREADY_ASSOCIATED = "fbc.ara";
		public const string OTHER_ASSOCIATED = "fbc.apa";
		public const string HAS_FB_ID = "fbc.cnl";
		
		
		public FacebookPlugin(ServerController server)
		{
			server.AddServerEventListener(ADD, AddHandler);
			server.AddServerEventListener(ASSOCIATION_SUCCESS, AssociationSuccessHandler);
			server.AddServerEventListener(ALREADY_ASSOCIATED, AlreadyAssociatedHandler);
			server.AddServerEventListener(OTHER_ASSOCIATED, OtherAssociatedHandler);
			server.AddServerEventListener(HAS_FB_ID, HasFacebookIdHandler);
			server.AddServerEventListener(CHANGE_USER_ID, ChangeUserIdHandler);
		}

		public event EmptyHandler OnAdd;
		public event ParameterHandler<FacebookEventData> OnSuccessAssociation;
		public event ParameterHandler<FacebookEventData> OnAlreadyAssociated;
		public event ParameterHandler<FacebookEventData> OnOtherAssociated;
		public event EmptyHandler OnHasFacebookId;
		public event EmptyHandler ChangeUserId;
		
		
		/// <summary>
		/// Every parameter is always sent. Omitted optional ones go out as empty strings or 0, so
		/// for example "bd" is sent as 0 rather than left out.
		/// </summary>
		public void Add(string facebookId, string accessToken, string userName = "", 
						Int64 birthday = 0, string city = "", string country = "", string email = "",
						string gender = "", int friendsCount = 0, string avatarURL = "")
		{
			SendAndWait(
				RequestBuilder.Build(ADD)
				.AddParam("fid", facebookId)
				.AddParam("fat", accessToken)
				.AddParam("fn", userName)
				.AddParam("bd", birthday)
				.AddParam("ct", city)
				.AddParam("cnt", country)
				.AddParam("em", email)
				.AddParam("gr", gender)
				.AddParam("fc", friendsCount)
				.AddParam("avu", avatarURL)
				);
		}

		/// <summary>
		/// Uses the same "fba.awp" code that the constructor listens on, so a matching server
		/// message raises ChangeUserId.
		/// </summary>
		public void ChangeLoginID(string lid)
		{		
			SendAndWait(
					RequestBuilder.Build(CHANGE_USER_ID)
					.AddParam("lid", lid)
					);
		}
		
		
		/// <summary>
		/// The flag is encoded as 1 or 0 under "av"; by default the request sends 0.
		/// </summary>
		public void UseFBAvatar(string facebookId, bool useFBAvatar = false)
		{		
			SendAndWait(
					RequestBuilder.Build(USE_FB_AVATAR)
					.AddParam("av", useFBAvatar ? 1 : 0)
					.AddParam("fid", facebookId)
					);
		}
		
		private void ChangeUserIdHandler(SocketEventData data)
		{
			if(ChangeUserId != null)
			{
				ChangeUserId();
			}
		}
		
		
		/// <summary>
		/// FB Id добавлен
		/// </summary>
		private void AddHandler(SocketEventData data)
		{
			if(OnAdd != null)
			{
				OnAdd();
			}
		}
		
		private void AssociationSuccessHandler(SocketEventData data)
		{
			if (OnSuccessAssociation != null)
			{
				// A new FacebookEventData is built from the full SocketEventData, not only its
				// payload.
				OnSuccessAssociation(new FacebookEventData(data));
			}
		}
		
		private void AlreadyAssociatedHandler(SocketEventData data)
		{
			if(OnAlreadyAssociated != null)
			{
				OnAlreadyAssociated(new FacebookEventData(data));
			}
		}
		
		private void OtherAssociatedHandler(SocketEventData data)
		{
			if(OnOtherAssociated != null)
			{
				OnOtherAssociated(new FacebookEventData(data));
			}
		}

		private void HasFacebookIdHandler(SocketEventData data)
		{
			if(OnHasFacebookId != null)
			{
				OnHasFacebookId();
			}
		}
	}
}
