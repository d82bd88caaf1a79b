// Stand-in for the composite-UI framework's event broker and commands: a small working
// replacement written from this program's calls. Events marked as publications and command
// invokers fire topics; marked methods of every object built in the work item tree receive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.CompositeUI.Commands;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
	public enum PublicationScope
	{
		Global
	}

	public enum ThreadOption
	{
		Publisher,
		UserInterface
	}

	[AttributeUsage(AttributeTargets.Event)]
	public class EventPublicationAttribute : Attribute
	{
		public EventPublicationAttribute(string topic, PublicationScope scope)
		{
			Topic = topic;
		}

		public string Topic { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class EventSubscriptionAttribute : Attribute
	{
		public EventSubscriptionAttribute(string topic)
		{
			Topic = topic;
		}

		public string Topic { get; private set; }
		public ThreadOption ThreadOption { get; set; }
	}

	internal class Broker
	{
		/// <summary>
		/// Commands share the broker under topics of their own.
		/// </summary>
		internal const string CommandPrefix = "Command:";

		private readonly List<Subscription> _subscriptions = new List<Subscription>();

		internal void Register(object item)
		{
			foreach (EventInfo e in item.GetType().GetEvents())
				foreach (EventPublicationAttribute publication in e.GetCustomAttributes(typeof(EventPublicationAttribute), true))
					e.AddEventHandler(item, Publisher(e.EventHandlerType, publication.Topic));
			foreach (MethodInfo method in item.GetType().GetMethods())
			{
				foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
					_subscriptions.Add(new Subscription(subscription.Topic, item, method,
						subscription.ThreadOption == ThreadOption.UserInterface ? SynchronizationContext.Current : null));
				foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
					_subscriptions.Add(new Subscription(CommandPrefix + handler.CommandName, item, method, null));
			}
		}

		internal void Unregister(object item)
		{
			_subscriptions.RemoveAll(s => s.Target == item);
		}

		/// <summary>
		/// A handler of the event's own delegate type that fires the topic.
		/// </summary>
		internal Delegate Publisher(Type handlerType, string topic)
		{
			EventHandler fire = (sender, e) => Fire(topic, sender, e);
			return Delegate.CreateDelegate(handlerType, fire.Target, fire.Method);
		}

		private void Fire(string topic, object sender, EventArgs e)
		{
			foreach (Subscription subscription in _subscriptions.Where(s => s.Topic == topic).ToList())
				subscription.Invoke(sender, e);
		}

		private class Subscription
		{
			public readonly string Topic;
			public readonly object Target;
			private readonly MethodInfo _method;
			private readonly SynchronizationContext _userInterface;

			public Subscription(string topic, object target, MethodInfo method, SynchronizationContext userInterface)
			{
				Topic = topic;
				Target = target;
				_method = method;
				_userInterface = userInterface;
			}

			/// <summary>
			/// A user-interface subscriber runs on the thread that built it, where its controls live.
			/// </summary>
			public void Invoke(object sender, EventArgs e)
			{
				object[] arguments = { sender, e };
				if (_userInterface == null)
					_method.Invoke(Target, arguments);
				else
					_userInterface.Send(state => _method.Invoke(Target, arguments), null);
			}
		}
	}
}

namespace Microsoft.Practices.CompositeUI.Commands
{
	using Microsoft.Practices.CompositeUI.EventBroker;

	[AttributeUsage(AttributeTargets.Method)]
	public class CommandHandlerAttribute : Attribute
	{
		public CommandHandlerAttribute(string commandName)
		{
			CommandName = commandName;
		}

		public string CommandName { get; private set; }
	}

	public class CommandCollection
	{
		private readonly Broker _broker;

		internal CommandCollection(Broker broker)
		{
			_broker = broker;
		}

		public Command this[string name]
		{
			get { return new Command(_broker, name); }
		}
	}

	public class Command
	{
		private readonly Broker _broker;
		private readonly string _name;

		internal Command(Broker broker, string name)
		{
			_broker = broker;
			_name = name;
		}

		/// <summary>
		/// The invoker's event, such as a toolbar item's Click, runs the command's handlers.
		/// </summary>
		public void AddInvoker(object invoker, string eventName)
		{
			EventInfo e = invoker.GetType().GetEvent(eventName);
			e.AddEventHandler(invoker, _broker.Publisher(e.EventHandlerType, Broker.CommandPrefix + _name));
		}
	}
}
