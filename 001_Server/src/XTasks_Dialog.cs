/*
 * Serves texts in two forms: string properties that look up their key in Language.listId on each
 * read, and one list, Task_Types, that is built into a JSONArray on first read and then reused. No
 * property depends on another.
 */
using System;
using SimpleJson;

public class XTasks_Dialog
{
	/// <summary>
	/// Null until Task_Types is first read; afterwards it holds the shared 7-entry array.
	/// </summary>
	private JSONArray _Task_Types;

	public string ToPerformThisTaskYouHaveToBuyVIP
	{
		get
		{
			return (string)Language.listId["id1162"];
		}
	}

	public string ToPerformThisTaskYouNeedAllianceJoinOneOrCreate
	{
		get
		{
			return (string)Language.listId["id1161"];
		}
	}

	public string YouCanRefreshListOfAvailableTasksUsingItemN
	{
		get
		{
			return (string)Language.listId["id7504"];
		}
	}

	public string Tab_VIP
	{
		get
		{
			return (string)Language.listId["id1148"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id1147"];
		}
	}

	public string Tab_Regular
	{
		get
		{
			return (string)Language.listId["id1150"];
		}
	}

	public string NoAvailableTasks
	{
		get
		{
			return (string)Language.listId["id2087"];
		}
	}

	public string DifficultyTask
	{
		get
		{
			return (string)Language.listId["id2583"];
		}
	}

	public string TaskIsDone
	{
		get
		{
			return (string)Language.listId["id2584"];
		}
	}

	public string Performed
	{
		get
		{
			return (string)Language.listId["id1152"];
		}
	}

	public string Type
	{
		get
		{
			return (string)Language.listId["id2579"];
		}
	}

	public string Reward
	{
		get
		{
			return (string)Language.listId["id1159"];
		}
	}

	public string TimeLeftTillUpdateTaskList
	{
		get
		{
			return (string)Language.listId["id1151"];
		}
	}

	public string AllTasksOfThisTypeAreDoneNewTasksWillBeAvailableIn
	{
		get
		{
			return (string)Language.listId["id2581"];
		}
	}

	public string Time
	{
		get
		{
			return (string)Language.listId["id2580"];
		}
	}

	public string Tab_Alliance
	{
		get
		{
			return (string)Language.listId["id1149"];
		}
	}

	public JSONArray Task_Types
	{
		get
		{
			if (_Task_Types != null)
			{
				return _Task_Types;
			}
			// Stored before filling, so a lookup that throws leaves a partly filled array cached
			// for later reads.
			_Task_Types = new JSONArray();
			// Indexes 0 to 5 come from the consecutive keys id1153 to id1158.
			_Task_Types.Add(Language.listId["id1153"]);
			_Task_Types.Add(Language.listId["id1154"]);
			_Task_Types.Add(Language.listId["id1155"]);
			_Task_Types.Add(Language.listId["id1156"]);
			_Task_Types.Add(Language.listId["id1157"]);
			_Task_Types.Add(Language.listId["id1158"]);
			// Index 6 comes from id2274, breaking the run that fills indexes 0 to 5.
			_Task_Types.Add(Language.listId["id2274"]);
			// Every later call returns this same instance, so changes a caller makes to it persist
			// for all readers.
			return _Task_Types;
		}
	}
}
