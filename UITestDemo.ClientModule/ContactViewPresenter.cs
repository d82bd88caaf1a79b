/*
 * Presenter behind the contact tree. It builds tree nodes from the injected contact manager's
 * names, republishes each selection as the global ContactSelected event carrying the name (or
 * null), and handles the delete command. It reloads the view when ContactAdded arrives and selects
 * a named contact when RefreshContact arrives, both on the UI thread. The manager must be injected
 * before Contacts or the delete handler is used.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using UITestDemo.Infrastructure.Interface;
using UITestDemo.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI.Commands;
using System.Windows.Forms;

namespace UITestDemo.ClientModule
{
    public class ContactViewPresenter: Presenter<IContactView>
    {
        [EventPublication("ContactSelected", PublicationScope.Global)]
        public event EventHandler<UITestDemo.Infrastructure.Interface.EventArgs<string>> ContactSelected;
        private IContactManager _contactManager;

        #region Overrides
        public override void OnViewReady()
        {
            base.OnViewReady();
        }
        #endregion

        #region Public Methods
        public void OnCloseView()
        {
            base.CloseView();
        }
        #endregion

        [ServiceDependency]
        public IContactManager ContactManager
        {
            set 
            {
                _contactManager = value;
            }
        }
        public TreeNode[] Contacts
        {
            get
            {
                // New nodes are built on each read, so every fill of the tree gets its own node
                // objects.
                List<TreeNode> list = new List<TreeNode>();
                foreach (string name in _contactManager.Contacts())
                {
                    list.Add(new TreeNode(name));
                }
                return list.ToArray();
            }
        }
        public void AfterSelect(string name)
        {
            OnContactSelected(new UITestDemo.Infrastructure.Interface.EventArgs<string>(name));
        }

        protected virtual void OnContactSelected(UITestDemo.Infrastructure.Interface.EventArgs<string> eventArgs)
        {
            if (ContactSelected != null)
            {
                ContactSelected(this, eventArgs);
            }
        }
        [EventSubscription("ContactAdded", ThreadOption = ThreadOption.UserInterface)]
        public void OnContactAdded(object sender, EventArgs eventArgs)
        {
            View.RefreshContacts();
        }

        [CommandHandler(Constants.CommandNames.DeleteContact)]
        public void DeleteContactHandler(object sender, EventArgs e)
        {
            String name = View.ActiveContact();
            // ActiveContact returns an empty string when no node is selected, which is the case
            // tested here.
            if (name == String.Empty)
            {
                View.ShowMessage("No contact is selected.");
            }
            else
            {
                // Only a Yes answer deletes; the view then reloads from the manager.
                if (MessageBox.Show(String.Format("Are you sure you want to delete Contact: {0}?", name),
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _contactManager.DeleteContact(name);
                    View.RefreshContacts();
                }
            }

        }
        [EventSubscription("RefreshContact", ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshContact(object sender, UITestDemo.Infrastructure.Interface.EventArgs<string> eventArgs)
        {
            // Selection goes through the view, so ContactSelected fires even when that contact is
            // already selected.
            View.SetSelectedContact(eventArgs.Data);

        }

    }
}
