/*
 * Presenter for the add-contact view. Save trims both names and passes them to the injected
 * contact manager, then either asks the view to show an error or raises the globally published
 * ContactAdded event so other parts can react. Cancel hides the view in the right workspace
 * without touching the manager. The contact manager arrives through the service-dependency setter,
 * so Save needs that injection to have happened first.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using UITestDemo.Infrastructure.Interface.Services;
using UITestDemo.Infrastructure.Interface;

namespace UITestDemo.ClientModule
{
    public class AddContactViewPresenter : Presenter<IAddContactView>
    {
        [EventPublication("ContactAdded", PublicationScope.Global)]
        public event EventHandler<EventArgs> ContactAdded;
        private IContactManager _contactManager;
        #region Overrides
        public override void OnViewReady()
        {
            base.OnViewReady();

        }
        #endregion

        #region Methods
        public void OnCloseView()
        {
            base.CloseView();
        }
        [ServiceDependency]
        public IContactManager ContactManager
        {
            set
            {
                _contactManager = value;
            }
        }
        #endregion
        public void Save(string firstName, string lastName)
        {
            // Trim throws on a null name, so callers must pass non-null strings; a false return
            // from AddContact means no event is raised.
            if (!_contactManager.AddContact(firstName.Trim(), lastName.Trim()))
            {
                View.ShowMessage("Cannot add contact");
            }
            else
            {
                OnContactAdded(new EventArgs());
            }
        }

        public void Cancel()
        {
            WorkItem.Workspaces["RightWorkspace"].Hide(View);
        }
        protected virtual void OnContactAdded(EventArgs eventArgs)
        {
            if (ContactAdded != null)
            {
                ContactAdded(this, eventArgs);
            }
        }

    }
}
