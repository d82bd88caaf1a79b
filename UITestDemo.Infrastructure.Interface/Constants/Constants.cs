namespace UITestDemo.Infrastructure.Interface.Constants
{
	/// <summary>
	/// Shared bases of the modules' constant names.
	/// </summary>
	public class CommandNames
	{
	}

	public class EventTopicNames
	{
	}

	public class UIExtensionSiteNames
	{
	}

	public class WorkspaceNames
	{
	}
}
