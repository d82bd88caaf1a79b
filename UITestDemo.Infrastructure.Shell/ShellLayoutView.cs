using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;

namespace UITestDemo.Infrastructure.Shell
{
	/// <summary>
	/// The shell's layout: the main toolbar above a left and a right workspace, registered under
	/// their control names when the view is built into the root work item.
	/// </summary>
	[SmartPart]
	public class ShellLayoutView : UserControl
	{
		private ToolStrip _mainToolbar;
		private SplitContainer _splitContainer;
		private DeckWorkspace _leftWorkspace;
		private DeckWorkspace _rightWorkspace;

		public ShellLayoutView()
		{
			InitializeComponent();
		}

		public ToolStrip MainToolbar
		{
			get { return _mainToolbar; }
		}

		private void InitializeComponent()
		{
			this._mainToolbar = new ToolStrip();
			this._splitContainer = new SplitContainer();
			this._leftWorkspace = new DeckWorkspace();
			this._rightWorkspace = new DeckWorkspace();
			this.SuspendLayout();
			this._mainToolbar.Name = "MainToolbar";
			this._leftWorkspace.Dock = DockStyle.Fill;
			this._leftWorkspace.Name = "LeftWorkspace";
			this._rightWorkspace.Dock = DockStyle.Fill;
			this._rightWorkspace.Name = "RightWorkspace";
			this._splitContainer.Dock = DockStyle.Fill;
			this._splitContainer.Panel1.Controls.Add(this._leftWorkspace);
			this._splitContainer.Panel2.Controls.Add(this._rightWorkspace);
			// Added after the split container, so the toolbar is docked first, at the top.
			this.Controls.Add(this._splitContainer);
			this.Controls.Add(this._mainToolbar);
			this.Name = "ShellLayoutView";
			this.ResumeLayout(false);
		}
	}
}
