/*
 * The base of the controllers: the building work item is injected, and Run is empty by default.
 */
using Microsoft.Practices.CompositeUI;

namespace UITestDemo.Infrastructure.Interface
{
	public abstract class WorkItemController
	{
		[ServiceDependency]
		public WorkItem WorkItem { get; set; }

		public virtual void Run()
		{
		}
	}
}
