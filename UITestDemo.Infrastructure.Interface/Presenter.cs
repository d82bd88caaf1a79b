using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace UITestDemo.Infrastructure.Interface
{
	/// <summary>
	/// Base of the presenters: the view sets View, the work item that builds the presenter is
	/// injected.
	/// </summary>
	public abstract class Presenter<TView> : IDisposable
	{
		[ServiceDependency]
		public WorkItem WorkItem { get; set; }

		public TView View { get; set; }

		public virtual void OnViewReady()
		{
		}

		/// <summary>
		/// Closes the view in the workspace that shows it.
		/// </summary>
		protected void CloseView()
		{
			Control view = View as Control;
			IWorkspace workspace = view == null ? null : view.Parent as IWorkspace;
			if (workspace != null)
				workspace.Close(View);
		}

		public void Dispose()
		{
			WorkItem.Items.Remove(this);
		}
	}
}
