/*
 * Three empty subclasses give this module its own EventTopicNames, WorkspaceNames and CommandNames
 * types, inheriting the shared infrastructure constants and adding none.
 */
using UITestDemo.Infrastructure.Interface.Constants;

namespace UITestDemo.DatabaseManager.Constants
{
	public class EventTopicNames : UITestDemo.Infrastructure.Interface.Constants.EventTopicNames
	{
		public EventTopicNames()
		{
		}
	}

	public class WorkspaceNames : UITestDemo.Infrastructure.Interface.Constants.WorkspaceNames
	{
		public WorkspaceNames()
		{
		}
	}

	public class CommandNames : UITestDemo.Infrastructure.Interface.Constants.CommandNames
	{
		public CommandNames()
		{
		}
	}
}
