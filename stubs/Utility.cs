// Stand-in for the composite-UI framework: a named collection of a work item that looks a name up
// in the parent work items when the work item itself lacks it.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Utility
{
	public class NamedCollection<T> where T : class
	{
		private readonly Dictionary<string, T> _items = new Dictionary<string, T>();
		private readonly WorkItem _owner;
		private readonly Func<WorkItem, NamedCollection<T>> _sameInParent;

		internal NamedCollection(WorkItem owner, Func<WorkItem, NamedCollection<T>> sameInParent)
		{
			_owner = owner;
			_sameInParent = sameInParent;
		}

		/// <summary>
		/// Null when neither this work item nor a parent holds the name.
		/// </summary>
		public T this[string name]
		{
			get
			{
				T item;
				if (!_items.TryGetValue(name, out item) && _owner.Parent != null)
					item = _sameInParent(_owner.Parent)[name];
				return item;
			}
		}

		public void Add(string name, T item)
		{
			_items[name] = item;
		}
	}
}
