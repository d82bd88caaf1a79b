/*
 * Test helpers that start the shell program in a temporary folder of its own and drive its
 * controls from tests. WorkFolder creates the folder, makes it current and can write TestData.xml
 * with "first last" contacts. TestShell copies ProfileCatalog.xml there before Run, because
 * LoadModules reads it from the current folder. It then overrides Start to build a Probe and show
 * the form without Application.Run. Tests run one at a time because the current folder belongs to
 * the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Practices.CompositeUI.EventBroker;
using UITestDemo.Infrastructure.Interface;
using UITestDemo.Infrastructure.Shell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UITestDemo.Tests
{
	/// <summary>
	/// A folder of the test's own, made the current folder while the test runs.
	/// </summary>
	class WorkFolder : IDisposable
	{
		private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public WorkFolder(params string[] contacts)
		{
			Directory.CreateDirectory(_path);
			Environment.CurrentDirectory = _path;
			// With no contacts, no TestData.xml is written. Each contact is split at spaces: "Ann
			// Lee" gives firstName Ann and lastName Lee, and a name without a space throws.
			if (contacts.Length > 0)
				new XElement("contacts", contacts.Select(c => new XElement("contact", new XAttribute("firstName", c.Split(' ')[0]),
					new XAttribute("lastName", c.Split(' ')[1]), new XElement("projects")))).Save(this["TestData.xml"]);
		}

		public string this[string file]
		{
			get { return Path.Combine(_path, file); }
		}

		public void Copy(string file, string name)
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), this[name]);
		}

		public string[] Contacts()
		{
			return XDocument.Load(this["TestData.xml"]).Root.Elements().Select(c => c.Attribute("firstName").Value + " " + c.Attribute("lastName").Value).ToArray();
		}

		public void Dispose()
		{
			// The folder stops being the current one before it is deleted.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			Directory.Delete(_path, true);
		}
	}

	/// <summary>
	/// Built into the work item tree: records ContactSelected and ContactAdded, publishes RefreshContact.
	/// </summary>
	public class Probe
	{
		public object SelectedBy;
		public string Selected;
		public int SelectedCount;
		public object AddedBy;

		[EventPublication("RefreshContact", PublicationScope.Global)]
		public event EventHandler<EventArgs<string>> RefreshContact;

		[EventSubscription("ContactSelected")]
		public void OnContactSelected(object sender, EventArgs<string> e)
		{
			SelectedBy = sender;
			Selected = e.Data;
			SelectedCount++;
		}

		[EventSubscription("ContactAdded")]
		public void OnContactAdded(object sender, EventArgs e)
		{
			AddedBy = sender;
		}

		public void Refresh(string name)
		{
			// Build registered a broker publisher on this event, so raising it fires
			// RefreshContact to every subscriber in the tree. On a Probe created with new, no
			// handler is attached and this line throws.
			RefreshContact(this, new EventArgs<string>(name));
		}
	}

	/// <summary>
	/// The program's shell started in a work folder; the form is shown without a blocking message loop.
	/// </summary>
	class TestShell : ShellApplication, IDisposable
	{
		public readonly WorkFolder Folder;
		public Probe Probe;

		public TestShell(params string[] contacts)
		{
			Folder = new WorkFolder(contacts);
			Folder.Copy("ProfileCatalog.xml", "ProfileCatalog.xml");
			Run();
		}

		protected override void Start()
		{
			// Building the probe through the root work item registers its subscriptions with the
			// shared broker. This happens after the modules have loaded.
			Probe = RootWorkItem.Items.AddNew<Probe>();
			Shell.Show();
			Application.DoEvents();
		}

		public Control Workspace(string name)
		{
			return (Control)RootWorkItem.Workspaces[name];
		}

		public TreeView Tree
		{
			// The first control is the view shown in the left workspace, and the tree must be that
			// view's first child.
			get { return (TreeView)Workspace("LeftWorkspace").Controls[0].Controls[0]; }
		}

		public string[] TreeContacts()
		{
			return Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		public void ClickToolbar(string item)
		{
			((ToolStrip)Shell.Controls.Find("MainToolbar", true)[0]).Items[item].PerformClick();
		}

		/// <summary>
		/// Clicks Add Contact, fills the view in RightWorkspace and clicks its Save.
		/// </summary>
		public Control AddContact(string firstName, string lastName)
		{
			ClickToolbar("btnAddContact");
			// DeckWorkspace.Show calls BringToFront, which moves the newest view to index 0, so
			// this is the view the click just opened.
			Control view = Workspace("RightWorkspace").Controls[0];
			view.Controls["txtFirstName"].Text = firstName;
			view.Controls["txtLastName"].Text = lastName;
			((Button)view.Controls["btnSave"]).PerformClick();
			return view;
		}

		/// <summary>
		/// Runs the action, answers the message box it opens with the button and returns its text.
		/// </summary>
		public static string Answer(string button, Action action)
		{
			string text = null;
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					// Ticks run only while a message loop runs, such as the modal box's own loop.
					// The first modal form found is taken as the box.
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
					if (box == null)
						return;
					// Stopping first means the box is answered only once.
					timer.Stop();
					text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
				};
				timer.Start();
				action();
			}
			return text;
		}

		public void Dispose()
		{
			Shell.Dispose();
			Folder.Dispose();
		}
	}
}
