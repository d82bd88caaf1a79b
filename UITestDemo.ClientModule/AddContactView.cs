/*
 * Collects a first and last name and hands both to the injected presenter on Save. Cancel and the
 * first load are forwarded to the presenter as well. When the work item builds this view, the
 * [CreateNew] property creates the presenter and links it back, so this must happen before OnLoad
 * or either button runs. The presenter answers through ShowMessage and Initialise, and it is
 * disposed together with the view.
 */
using System;
using Microsoft.Practices.CompositeUI;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.Drawing;

namespace UITestDemo.ClientModule
{
    /// <summary>
    /// Form for a new contact's first and last name; Save and Cancel are forwarded to the presenter.
    /// </summary>
    [SmartPart]
    public class AddContactView : UserControl, IAddContactView
    {
        private Label lblFirstName;
        private TextBox txtFirstName;
        private Label lblLastName;
        private TextBox txtLastName;
        private Button btnSave;
        private Button btnCancel;
        private AddContactViewPresenter _presenter = null;

        #region Constructors and Destructor
        public AddContactView()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            // The base presenter's Dispose removes it from its work item, which also unregisters
            // it from the broker, so it stops receiving topics.
            if (disposing && _presenter != null) _presenter.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Private Methods
        private void InitializeComponent()
        {
            this.lblFirstName = new Label();
            this.txtFirstName = new TextBox();
            this.lblLastName = new Label();
            this.txtLastName = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFirstName.Location = new Point(8, 11);
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Text = "First name";
            this.txtFirstName.Location = new Point(90, 8);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new Size(160, 20);
            this.txtFirstName.TabIndex = 0;
            this.lblLastName.Location = new Point(8, 37);
            this.lblLastName.AutoSize = true;
            this.lblLastName.Text = "Last name";
            this.txtLastName.Location = new Point(90, 34);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new Size(160, 20);
            this.txtLastName.TabIndex = 1;
            this.btnSave.Location = new Point(90, 62);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(175, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { this.lblFirstName, this.txtFirstName, this.lblLastName, this.txtLastName, this.btnSave, this.btnCancel });
            this.Name = "AddContactView";
            this.Size = new Size(270, 100);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Injection creates the presenter and links it back to this view.
        /// </summary>
        [CreateNew]
        public AddContactViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Linking back is what lets the presenter call ShowMessage and Initialise on this
                // view.
                _presenter.View = this;
            }
        }
        #endregion

        #region Event Handlers
        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The text goes through exactly as typed, with no trimming or checks here; the
            // presenter decides whether the contact is accepted.
            _presenter.Save(txtFirstName.Text, txtLastName.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _presenter.Cancel();
        }
        #endregion

        #region IAddContactView Members
        public void ShowMessage(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// Empties both fields, so the reused form is ready for a new entry.
        /// </summary>
        public void Initialise()
        {
            txtFirstName.Text = string.Empty;
            txtLastName.Text = string.Empty;
        }
        #endregion
    }
}
