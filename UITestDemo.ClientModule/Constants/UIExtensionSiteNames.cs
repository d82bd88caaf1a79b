/*
 * Adds no extension-site names; only the inherited shared constants apply here.
 */
namespace UITestDemo.ClientModule.Constants
{
    public class UIExtensionSiteNames: Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
}
