// Stand-in for the composite-UI framework (no registry serves it): a small working replacement
// written from this program's calls. A work item builds objects, holds services, workspaces and
// UI extension sites, and looks up what it lacks in its parent work items.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
	public class WorkItem
	{
		private readonly Broker _broker = new Broker();

		public WorkItem()
		{
			Items = new ManagedObjectCollection<object>(this);
			SmartParts = new ManagedObjectCollection<object>(this);
			WorkItems = new ManagedObjectCollection<WorkItem>(this);
			Services = new NamedCollection<object>(this, w => w.Services);
			Workspaces = new NamedCollection<IWorkspace>(this, w => w.Workspaces);
			UIExtensionSites = new NamedCollection<UIExtensionSite>(this, w => w.UIExtensionSites);
		}

		public WorkItem Parent { get; private set; }
		public ManagedObjectCollection<object> Items { get; private set; }
		public ManagedObjectCollection<object> SmartParts { get; private set; }
		public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }
		/// <summary>
		/// Services are keyed by the full name of the type they are registered as.
		/// </summary>
		public NamedCollection<object> Services { get; private set; }
		public NamedCollection<IWorkspace> Workspaces { get; private set; }
		public NamedCollection<UIExtensionSite> UIExtensionSites { get; private set; }
		public CommandCollection Commands { get { return new CommandCollection(Broker); } }

		/// <summary>
		/// One broker serves the whole work item tree, so every topic is global.
		/// </summary>
		internal Broker Broker { get { return Parent == null ? _broker : Parent.Broker; } }

		/// <summary>
		/// Called once this work item is built into its parent, when what it lacks can be found.
		/// </summary>
		protected virtual void OnAddedToParent()
		{
		}

		internal object Build(Type type)
		{
			ConstructorInfo constructor = type.GetConstructors().FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
				?? type.GetConstructor(Type.EmptyTypes);
			object built = constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
			WorkItem child = built as WorkItem;
			if (child != null)
				child.Parent = this;
			foreach (PropertyInfo property in type.GetProperties())
			{
				if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
					property.SetValue(built, Resolve(property.PropertyType), null);
				else if (property.IsDefined(typeof(CreateNewAttribute), true))
					property.SetValue(built, Items.AddNew(property.PropertyType), null);
			}
			Broker.Register(built);
			if (built is Control)
				AddWorkspaces((Control)built);
			if (child != null)
				child.OnAddedToParent();
			return built;
		}

		private object Resolve(Type type)
		{
			if (type == typeof(WorkItem))
				return this;
			object service = Services[type.FullName];
			if (service == null)
				throw new InvalidOperationException("No service of type " + type.FullName);
			return service;
		}

		private void AddWorkspaces(Control control)
		{
			foreach (Control inner in control.Controls)
			{
				if (inner is IWorkspace)
					Workspaces.Add(inner.Name, (IWorkspace)inner);
				AddWorkspaces(inner);
			}
		}
	}

	/// <summary>
	/// Objects built into a work item, by id.
	/// </summary>
	public class ManagedObjectCollection<T>
	{
		private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();
		private readonly WorkItem _owner;

		internal ManagedObjectCollection(WorkItem owner)
		{
			_owner = owner;
		}

		public TType AddNew<TType>() where TType : T
		{
			return (TType)AddNew(typeof(TType));
		}

		public TType AddNew<TType>(string id) where TType : T
		{
			return (TType)AddNew(typeof(TType), id);
		}

		internal object AddNew(Type type, string id = null)
		{
			object built = _owner.Build(type);
			_objects[id ?? Guid.NewGuid().ToString()] = built;
			return built;
		}

		public TType Get<TType>(string id)
		{
			object found;
			_objects.TryGetValue(id, out found);
			return (TType)found;
		}

		/// <summary>
		/// The object leaves the work item and no longer receives events or commands.
		/// </summary>
		public void Remove(object item)
		{
			foreach (string id in _objects.Where(pair => pair.Value == item).Select(pair => pair.Key).ToList())
				_objects.Remove(id);
			_owner.Broker.Unregister(item);
		}
	}

	public class ModuleInit
	{
		public virtual void Load()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
	public class ServiceDependencyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class CreateNewAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a class of a module that is registered as a service of the root work item.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ServiceAttribute : Attribute
	{
		public ServiceAttribute(Type registerAs)
		{
			RegisterAs = registerAs;
		}

		public Type RegisterAs { get; private set; }
	}
}

namespace Microsoft.Practices.ObjectBuilder
{
	[AttributeUsage(AttributeTargets.Constructor)]
	public class InjectionConstructorAttribute : Attribute
	{
	}
}
