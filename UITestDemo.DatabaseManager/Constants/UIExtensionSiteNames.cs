/*
 * An empty subclass gives this module its own UIExtensionSiteNames type, carrying only the
 * inherited infrastructure members.
 */
using UITestDemo.Infrastructure.Interface.Constants;

namespace UITestDemo.DatabaseManager.Constants
{
	public class UIExtensionSiteNames : UITestDemo.Infrastructure.Interface.Constants.UIExtensionSiteNames
	{
		public UIExtensionSiteNames()
		{
		}
	}
}
