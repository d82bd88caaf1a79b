/*
 * Sets up the module inside its work item. Run adds toolbar buttons wired to the add and delete
 * contact commands, then shows the contact tree in the left workspace. The add command shows one
 * shared add-contact view in the right workspace and creates it on first use.
 */
using System;
using UITestDemo.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.UIElements;
using System.Windows.Forms;

namespace UITestDemo.ClientModule
{
    public class ModuleController: WorkItemController
    {
        #region Overridden Methods
        public override void Run()
        {
            AddServices();
            ExtendMenu();
            ExtendToolStrip();
            AddViews();
            
        }
        #endregion

        #region Private Methods
        private void AddServices()
        {
        }

        private void ExtendMenu()
        {
        }

        private void ExtendToolStrip()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Add Contact");
            item.Name = "btnAddContact";
            WorkItem.UIExtensionSites["MainToolbar"].Add(item);
            // Wiring Click to the named command means the handler marked with that command name
            // runs on each click; the delete handler lives in the contact presenter.
            WorkItem.Commands[Constants.CommandNames.AddContact].AddInvoker(item, "Click");

            item = new ToolStripMenuItem("Delete Contact");
            item.Name = "btnDeleteContact";
            WorkItem.UIExtensionSites["MainToolbar"].Add(item);
            WorkItem.Commands[Constants.CommandNames.DeleteContact].AddInvoker(item, "Click");
        }

        private void AddViews()
        {
            IContactView view = WorkItem.SmartParts.AddNew<ContactView>();
            WorkItem.Workspaces["LeftWorkspace"].Show(view);           
        }
        #endregion

        [CommandHandler(Constants.CommandNames.AddContact)]
        public void AddContactHandler(object sender, EventArgs e)
        {
            // Looking the view up by its id first keeps a single instance; Initialise is called on
            // every show, not only when the view is created.
            IAddContactView view = WorkItem.SmartParts.Get<AddContactView>("AddContactView");
            if (view == null)
            {
                view = WorkItem.SmartParts.AddNew<AddContactView>("AddContactView");
            }
            WorkItem.Workspaces["RightWorkspace"].Show(view);
            view.Initialise();
        }
    }
}
