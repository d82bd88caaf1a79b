/*
 * Adds the add and delete contact command names to the shared command-name constants.
 */
namespace UITestDemo.ClientModule.Constants
{
    public class CommandNames: UITestDemo.Infrastructure.Interface.Constants.CommandNames
    {
        public const string AddContact = "AddContact";
        public const string DeleteContact = "DeleteContact";
    }
}
