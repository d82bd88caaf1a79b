/*
 * Adds no workspace names; only the inherited shared constants apply here.
 */
namespace UITestDemo.ClientModule.Constants
{
    public class WorkspaceNames: Infrastructure.Interface.Constants.WorkspaceNames
    {
    }
}
