/*
 * Module entry point. It receives the root work item by injection and, on Load, creates a child
 * work item controlled by ModuleController, then runs that controller, which builds the module's
 * UI.
 */
using Microsoft.Practices.CompositeUI;
using UITestDemo.Infrastructure.Interface;
using Microsoft.Practices.ObjectBuilder;

namespace UITestDemo.ClientModule
{
    public class Module: Microsoft.Practices.CompositeUI.ModuleInit
    {
        private WorkItem _rootWorkItem;

        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();

            ControlledWorkItem<ModuleController> workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();

            workItem.Controller.Run();
        }
    }
}
