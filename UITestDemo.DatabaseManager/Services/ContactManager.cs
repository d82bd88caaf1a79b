/*
 * Keeps contacts and their projects in an XML document, with contact elements holding firstName
 * and lastName attributes and one projects child that lists project elements. Lookups split a
 * "First Last" display name into two parts and build XPath queries whose values are quoted by
 * XPathLiteral. Every mutating call rewrites the whole file through Save.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using UITestDemo.Infrastructure.Interface.Services;
using System.Xml;
using System.IO;

namespace UITestDemo.DatabaseManager.Services
{
	[Service(typeof(IContactManager))]
	public class ContactManager : IContactManager
	{
		private XmlDocument _contacts;

		[InjectionConstructor]
		public ContactManager()
		{
			_contacts = new XmlDocument();
			// The path is built from the current directory at construction, and Save recomputes
			// it, so writes go elsewhere if the directory changes in between.
			string xmlFileName = System.Environment.CurrentDirectory + "\\TestData.xml";
			if (File.Exists(xmlFileName))
				_contacts.Load(xmlFileName);
			else
				_contacts.AppendChild(_contacts.CreateElement("contacts"));
		}

		void Save()
		{
			_contacts.Save(System.Environment.CurrentDirectory + "\\TestData.xml");
		}

		/// <summary>
		/// XPath 1.0 strings have no escapes, so a value with both quote kinds becomes a concat:
		/// O'Brien"x turns into concat('O', "'", 'Brien"x'). A null value becomes ''.
		/// </summary>
		static string XPathLiteral(string value)
		{
			if (value == null)
				value = string.Empty;
			if (!value.Contains("'"))
				return "'" + value + "'";
			if (!value.Contains("\""))
				return "\"" + value + "\"";
			return "concat('" + value.Replace("'", "', \"'\", '") + "')";
		}

		public List<string> Contacts()
		{
			var result = new List<string>();
			// Each root child must carry both attributes, because GetNamedItem returns null for a
			// missing one; the single-space join produces the name the other methods split.
			for( int i = 0; i < _contacts.DocumentElement.ChildNodes.Count; i++)
			{
				XmlNode contact = _contacts.DocumentElement.ChildNodes[i];
				result.Add(contact.Attributes.GetNamedItem("firstName").Value + " " + contact.Attributes.GetNamedItem("lastName").Value);
			}
			return result;
		}

		public bool AddContact(string firstName, string lastName)
		{
			XmlNode contact = _contacts.SelectSingleNode("//contacts//contact[@firstName=" + XPathLiteral(firstName) + " and @lastName=" + XPathLiteral(lastName) + "]");
			// A contact with the same first and last name is refused without saving.
			if (contact != null)
				return false;
			contact = _contacts.CreateElement("contact");
			XmlAttribute attribute = this._contacts.CreateAttribute("firstName");

			attribute.Value = firstName;
			contact.Attributes.Append(attribute);
			attribute = _contacts.CreateAttribute("lastName");
			attribute.Value = lastName;
			contact.Attributes.Append(attribute);

			// Projects and AddProject expect this projects element to be the contact's first and
			// only child.
			contact.AppendChild(_contacts.CreateElement("projects"));
			_contacts.DocumentElement.AppendChild(contact);

			Save();
			return true;
		}

		public void DeleteContact(string name)
		{
			// The name must split into exactly two parts, so a name containing a space can't be
			// addressed; "Ann  Lee" still works because empty entries are dropped.
			string[] names = name.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			if( names.Length != 2)
				throw new Exception(string.Format("Invalid name: {0}", name));
			XmlNode contactToRemove = _contacts.SelectSingleNode("//contacts//contact[@firstName=" + XPathLiteral(names[0]) + " and @lastName=" + XPathLiteral(names[1]) + "]");
			// An unknown contact is ignored, but the file is still rewritten.
			if (contactToRemove != null)
				_contacts.DocumentElement.RemoveChild(contactToRemove);
			Save();
		}

		public List<string> Projects(string name)
		{
			string[] names = name.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			if (names.Length != 2)
				throw new Exception(string.Format("Invalid name: {0}", name));
			var contact = _contacts.SelectSingleNode("//contacts//contact[@firstName=" + XPathLiteral(names[0]) + " and @lastName=" + XPathLiteral(names[1]) + "]");
			var result = new List<string>();
			// Only a contact with exactly one child, its projects element, is accepted; any other
			// count throws.
			switch( contact.ChildNodes.Count)
			{
				case 1:
					contact = contact.ChildNodes[0];
					foreach( XmlNode project in contact.ChildNodes )
					{
						result.Add(project.Attributes.GetNamedItem("name").Value);
					}
					break;
				default:
					throw new Exception(string.Format("Invalid Xml for {0}", name));
			}
			return result;
		}

		public void AddProject(string contact, string name)
		{
			string[] names = contact.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			if (names.Length != 2)
				throw new Exception(string.Format("Invalid name: {0}", contact));

			var contactToUse = _contacts.SelectSingleNode("//contacts//contact[@firstName=" + XPathLiteral(names[0]) + " and @lastName=" + XPathLiteral(names[1]) + "]");
			var project = this._contacts.CreateElement("project");
			project.SetAttribute("name", name);

			contactToUse.ChildNodes[0].AppendChild(project);

			Save();
		}

		public void DeleteProject(string contact, string name)
		{
			string[] names = contact.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			if (names.Length != 2)
				throw new Exception(string.Format("Invalid name: {0}", contact));

			// Duplicate project names aren't blocked by AddProject, so only the first match in
			// document order is removed.
			var node = _contacts.SelectSingleNode("//contacts//contact[@firstName=" + XPathLiteral(names[0]) + " and @lastName=" + XPathLiteral(names[1]) + "]//projects//project[@name=" + XPathLiteral(name) + "]");
			node.ParentNode.RemoveChild(node);
			Save();
		}
	}
}
