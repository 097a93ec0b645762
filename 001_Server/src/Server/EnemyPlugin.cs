/*
 * Requests one user's statistics by id. When a "usr.stt" message arrives, it parses the payload
 * into a UserStatistic and raises UserStatisticReceivedEvent.
 */
using SimpleJson;
using Data;

namespace Server
{
	public class EnemyPlugin : BasePlugin
	{
		public const string REQUEST_USER_STATISTIC = "act.stt";
		public const string USER_STATISTIC = "usr.stt";
		
		public EnemyPlugin(ServerController server)
		{
			server.AddServerEventListener(USER_STATISTIC, UserStatisticReceived);
		}
		public event ParameterHandler<UserStatistic> UserStatisticReceivedEvent;


		private void UserStatisticReceived(SocketEventData data)
		{
			if(UserStatisticReceivedEvent != null)
			{
				UserStatisticReceivedEvent(new UserStatistic(data.Data));
			}
		}


		public void RequestUserStatistic(int userId)
		{
			// Nothing is returned here; any statistics arrive only through
			// UserStatisticReceivedEvent.
			SendAndWait(RequestBuilder.Build(REQUEST_USER_STATISTIC).AddParam("uid", userId));
		}
	}
}
