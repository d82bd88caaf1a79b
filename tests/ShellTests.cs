using System.Windows.Forms;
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
				Assert.Equal(1, shell.Probe.SelectedCount);
				Assert.Null(shell.Probe.Selected);
				Assert.Equal("No contact is selected.", TestShell.Answer("OK", () => shell.ClickToolbar("btnDeleteContact")));
			}
		}
	}
}
