/*
 * Windows Forms control that lists contact names in a fill-docked tree and forwards each selection
 * to its presenter. The presenter is injected through the Presenter setter, which also links it
 * back to this view. OnLoad and RefreshContacts fill the tree from the presenter's Contacts and
 * select the first node, which fires AfterSelect and so the presenter's ContactSelected event.
 * With no contacts they call AfterSelect(null) directly, so listeners still learn that nothing is
 * selected.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using System.ComponentModel;
using System.Drawing;
namespace UITestDemo.ClientModule
{
    [SmartPart]
    public class ContactView : UserControl, IContactView
    {
        private TreeView trvContacts;
        private ContactViewPresenter _presenter = null;
        private IContainer components = null;

        #region Constructors and Destructor
        public ContactView()
        {
            InitializeComponent();
            
        }
        #endregion

        #region Methods
        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view owns its presenter, so disposing the control disposes the presenter
                // too.
                if (_presenter != null) _presenter.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Private Methods
        private void InitializeComponent()
        {
            this.trvContacts = new TreeView();
            this.SuspendLayout();
            // 
            // trvContacts
            // 
            this.trvContacts.Dock = DockStyle.Fill;
            this.trvContacts.Location = new Point(0, 0);
            this.trvContacts.Name = "trvContacts";
            this.trvContacts.Size = new Size(572, 355);
            this.trvContacts.TabIndex = 0;
            this.trvContacts.AfterSelect += new TreeViewEventHandler(this.trvContacts_AfterSelect);
            // 
            // ContactView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.trvContacts);
            this.Name = "ContactView";
            this.Size = new Size(572, 355);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        #region Properties
        [CreateNew]
        public ContactViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }
        #endregion
        #region Members

        #region Overidden Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            trvContacts.Nodes.AddRange(_presenter.Contacts);
            // An empty tree raises no AfterSelect, so the presenter is told directly with null.
            if (trvContacts.Nodes.Count == 0)
                _presenter.AfterSelect(null);
            else
                trvContacts.SelectedNode = trvContacts.Nodes[0];
                
        }
        #endregion
        
        #region Event Handlers
        private void trvContacts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Runs on each selection change, including the first node chosen in OnLoad and
            // RefreshContacts.
            _presenter.AfterSelect(trvContacts.SelectedNode.Text);
        }
        #endregion

        #endregion

        #region IContactView Members


        public void RefreshContacts()
        {
            // Clearing first prevents duplicate nodes; the selection then goes back to the first
            // node.
            trvContacts.Nodes.Clear();
            trvContacts.Nodes.AddRange(_presenter.Contacts);
            if (trvContacts.Nodes.Count == 0)
                _presenter.AfterSelect(null);
            else
                trvContacts.SelectedNode = trvContacts.Nodes[0];
        }

        public string ActiveContact()
        {
            if(trvContacts.SelectedNode!=null)
                return trvContacts.SelectedNode.Text;
            else return string.Empty;
        }

        public void ShowMessage(string msg)
        {
            MessageBox.Show(msg);
        }

        public void SetSelectedContact(string name)
        {
            // Reselecting the node that is already selected raises no AfterSelect, so the
            // presenter is told directly. Otherwise the matching node is selected and AfterSelect
            // does the notifying. If no node matches, nothing happens; if several match, the last
            // one wins.
            if (trvContacts.SelectedNode != null && trvContacts.SelectedNode.Text == name)
                _presenter.AfterSelect(name);
            else
            {
                foreach (TreeNode node in trvContacts.Nodes)
                {
                    if (node.Text == name)
                        trvContacts.SelectedNode = node;
                }
            }

        }
        #endregion
    }
}
