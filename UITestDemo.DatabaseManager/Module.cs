/*
 * A module initializer receives the root WorkItem through constructor injection and keeps it in a
 * field; Load only runs the base ModuleInit behaviour and adds nothing of its own.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

using UITestDemo.Infrastructure.Interface.Services;
using UITestDemo.Infrastructure.Interface.Constants;
using UITestDemo.DatabaseManager.Constants;

namespace UITestDemo.DatabaseManager
{
	public class Module : ModuleInit
	{
		WorkItem _rootWorkItem;

		[InjectionConstructor]
		public Module([ServiceDependency] WorkItem rootWorkItem)
		{
			this._rootWorkItem = rootWorkItem;
		}

		public override void Load()
		{
			base.Load();
		}
	}
}
