/*
 * Carries one value of any type with an event, read back through Data.
 */
using System;

namespace UITestDemo.Infrastructure.Interface
{
	public class EventArgs<T> : EventArgs
	{
		private readonly T _data;

		public EventArgs(T data)
		{
			_data = data;
		}

		public T Data
		{
			get { return _data; }
		}
	}
}
