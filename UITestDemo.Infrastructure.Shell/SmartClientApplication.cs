using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

namespace UITestDemo.Infrastructure.Library
{
	/// <summary>
	/// Base of the shell application: a form shell over a root work item.
	/// </summary>
	public abstract class SmartClientApplication<TWorkItem, TShell> : FormShellApplication<TWorkItem, TShell>
		where TWorkItem : WorkItem, new()
		where TShell : Form
	{
	}
}
