using System.Collections.Generic;

namespace UITestDemo.Infrastructure.Interface.Services
{
	/// <summary>
	/// The contacts and their projects; contacts are named "first last".
	/// </summary>
	public interface IContactManager
	{
		List<string> Contacts();
		bool AddContact(string firstName, string lastName);
		void DeleteContact(string name);
		List<string> Projects(string name);
		void AddProject(string contact, string name);
		void DeleteProject(string contact, string name);
	}
}
