/*
 * Main shell form: the constructor renames the designer-created deck workspace to
 * "LayoutWorkspace", the key ShellApplication uses to show its layout view.
 */
using UITestDemo.Infrastructure.Library;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.Utility;
using System.Windows.Forms;

namespace UITestDemo.Infrastructure.Shell
{
	public partial class ShellForm : Form
	{
		public ShellForm()
		{
			InitializeComponent();
			_layoutWorkspace.Name = "LayoutWorkspace";
		}
	}
}
