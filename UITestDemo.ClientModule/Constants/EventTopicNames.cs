/*
 * Adds no topic names; only the inherited shared constants apply here.
 */
namespace UITestDemo.ClientModule.Constants
{
    public class EventTopicNames: Infrastructure.Interface.Constants.EventTopicNames
    {
    }
}
