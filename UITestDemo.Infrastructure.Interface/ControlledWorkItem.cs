using Microsoft.Practices.CompositeUI;

namespace UITestDemo.Infrastructure.Interface
{
	/// <summary>
	/// A work item that builds its controller in itself once it is added to its parent.
	/// </summary>
	public class ControlledWorkItem<TController> : WorkItem where TController : WorkItemController
	{
		private TController _controller;

		public TController Controller
		{
			get { return _controller; }
		}

		protected override void OnAddedToParent()
		{
			base.OnAddedToParent();
			_controller = Items.AddNew<TController>();
		}
	}
}
