/*
 * Operations that the add-contact presenter and the module controller call on that view.
 */
namespace UITestDemo.ClientModule
{
    public interface IAddContactView
    {
        void ShowMessage(string msg);
        void Initialise();
    }
}
