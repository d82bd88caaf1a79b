/*
 * Drives the whole shell through its tree, toolbar and views, and compares what is shown with the
 * contacts in the data file. TestShell starts the application with the named contacts. Answer
 * presses the given button on the message box that an action raises and returns the box's text.
 * Probe's Selected and SelectedCount follow the selected contact that the shell publishes.
 */
using System.Windows.Forms;
using UITestDemo.ClientModule;
using Xunit;

namespace UITestDemo.Tests
{
	public class ShellTests
	{
		[Fact]
		public void StartListsTheContactsAndSelectsTheFirst()
		{
			using (TestShell shell = new TestShell("Ada Lovelace", "Alan Turing"))
			{
				Assert.Equal(new[] { "Ada Lovelace", "Alan Turing" }, shell.TreeContacts());
				Assert.Equal("Ada Lovelace", shell.Tree.SelectedNode.Text);
				Assert.Equal("Ada Lovelace", shell.Probe.Selected);
			}
		}

		[Fact]
		public void StartWithoutDataListsNothingAndDeleteSaysNoneIsSelected()
		{
			using (TestShell shell = new TestShell())
			{
				Assert.Empty(shell.Tree.Nodes);
				// Even with no contacts, one selection is published at start-up, and it carries
				// null.
				Assert.Equal(1, shell.Probe.SelectedCount);
				Assert.Null(shell.Probe.Selected);
				Assert.Equal("No contact is selected.", TestShell.Answer("OK", () => shell.ClickToolbar("btnDeleteContact")));
			}
		}

		[Fact]
		public void AddContactSavesItListsItAndCancelHidesTheView()
		{
			using (TestShell shell = new TestShell("Ada Lovelace"))
			{
				Control view = shell.AddContact("Grace", "Hopper");
				Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, shell.Folder.Contacts());
				Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, shell.TreeContacts());
				shell.ClickToolbar("btnAddContact");
				// Pressing Add Contact again reuses the same view instead of building a new one,
				// and its first-name field is empty again, as Initialise leaves it.
				Assert.Same(view, shell.Workspace("RightWorkspace").Controls[0]);
				Assert.Equal("", view.Controls["txtFirstName"].Text);
				((Button)view.Controls["btnCancel"]).PerformClick();
				// Cancel leaves the view hidden.
				Assert.False(view.Visible);
			}
		}

		[Fact]
		public void AddingAnExistingContactIsRefused()
		{
			using (TestShell shell = new TestShell("Ada Lovelace"))
			{
				Assert.Equal("Cannot add contact", TestShell.Answer("OK", () => shell.AddContact("Ada", "Lovelace")));
				Assert.Equal(new[] { "Ada Lovelace" }, shell.Folder.Contacts());
				Assert.Equal(new[] { "Ada Lovelace" }, shell.TreeContacts());
			}
		}

		[Fact]
		public void DeleteContactAsksAndRemovesOnlyOnYes()
		{
			using (TestShell shell = new TestShell("Ada Lovelace", "Alan Turing", "Grace Hopper"))
			{
				string[] all = { "Ada Lovelace", "Alan Turing", "Grace Hopper" };
				shell.Tree.SelectedNode = shell.Tree.Nodes[1];
				// Answering No must leave both the file and the tree unchanged.
				Assert.Equal("Are you sure you want to delete Contact: Alan Turing?", TestShell.Answer("No", () => shell.ClickToolbar("btnDeleteContact")));
				Assert.Equal(all, shell.Folder.Contacts());
				Assert.Equal(all, shell.TreeContacts());
				TestShell.Answer("Yes", () => shell.ClickToolbar("btnDeleteContact"));
				Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, shell.Folder.Contacts());
				Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, shell.TreeContacts());
				// After the delete, the selection falls back to the first contact, and that choice
				// is published again.
				Assert.Equal("Ada Lovelace", shell.Tree.SelectedNode.Text);
				Assert.Equal("Ada Lovelace", shell.Probe.Selected);
			}
		}

		[Fact]
		public void RefreshContactSelectsAndRepublishesTheNamedContact()
		{
			using (TestShell shell = new TestShell("Ada Lovelace", "Alan Turing"))
			{
				shell.Probe.Refresh("Alan Turing");
				Assert.Equal("Alan Turing", shell.Tree.SelectedNode.Text);
				Assert.Equal("Alan Turing", shell.Probe.Selected);
				// The count starts at 1 from start-up. Each refresh of a known name publishes
				// again, 2 and then 3, even when that contact is already selected. An unknown name
				// changes neither the tree nor the count.
				Assert.Equal(2, shell.Probe.SelectedCount);
				shell.Probe.Refresh("Alan Turing");
				Assert.Equal(3, shell.Probe.SelectedCount);
				shell.Probe.Refresh("Nobody Here");
				Assert.Equal("Alan Turing", shell.Tree.SelectedNode.Text);
				Assert.Equal(3, shell.Probe.SelectedCount);
			}
		}

		[Fact]
		public void OnCloseViewClosesThePresentersViewInItsWorkspace()
		{
			using (TestShell shell = new TestShell("Ada Lovelace"))
			{
				((ContactViewPresenter)shell.Probe.SelectedBy).OnCloseView();
				// Closing removes the view from the workspace that holds it, so the left workspace
				// ends up empty.
				Assert.Empty(shell.Workspace("LeftWorkspace").Controls);
				shell.AddContact("Grace", "Hopper");
				((AddContactViewPresenter)shell.Probe.AddedBy).OnCloseView();
				Assert.Empty(shell.Workspace("RightWorkspace").Controls);
			}
		}
	}
}
