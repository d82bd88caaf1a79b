/*
 * Checks the data layer against files on disk: what the test initialiser writes, the project calls
 * of the contact service, and how the contact manager handles quoted, unknown and repeated names.
 * Each test works inside a WorkFolder or TestShell that its using block disposes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UITestDemo.DatabaseManager.Services;
using UITestDemo.Infrastructure.Interface.Services;
using UITestDemo.Infrastructure.Shell;
using Xunit;

namespace UITestDemo.Tests
{
	public class DataTests
	{
		[Fact]
		public void UITestInitialiserWritesTheEmbeddedDataAndTheTestingCatalog()
		{
			using (WorkFolder folder = new WorkFolder())
			{
				folder.Copy("ProfileCatalogUITesting.xml", "ProfileCatalogUITesting.xml");
				new UITestInitialiser().Initialise();
				using (StreamReader embedded = new StreamReader(typeof(UITestInitialiser).Assembly.GetManifestResourceStream("UITestDemo.Infrastructure.Shell.TestData.xml")))
					Assert.Equal(embedded.ReadToEnd(), File.ReadAllText(folder["TestData.xml"]));
				// The testing catalog becomes ProfileCatalog.xml, the file that LoadModules reads
				// from the current folder at start-up.
				Assert.Equal(File.ReadAllText(folder["ProfileCatalogUITesting.xml"]), File.ReadAllText(folder["ProfileCatalog.xml"]));
			}
		}

		[Fact]
		public void ProjectCallsOfTheServiceAreSavedToTheFile()
		{
			using (TestShell shell = new TestShell("Ada Lovelace"))
			{
				IContactManager manager = (IContactManager)shell.RootWorkItem.Services[typeof(IContactManager).FullName];
				manager.AddProject("Ada Lovelace", "Engine");
				manager.AddProject("Ada Lovelace", "Notes");
				manager.DeleteProject("Ada Lovelace", "Engine");
				Assert.Equal(new[] { "Notes" }, manager.Projects("Ada Lovelace"));
				// The file itself must hold only Notes, so each add and each delete has to be
				// written through to TestData.xml.
				Assert.Equal(new[] { "Notes" }, XDocument.Load(shell.Folder["TestData.xml"]).Descendants("project").Select(p => p.Attribute("name").Value));
			}
		}

		[Fact]
		public void ContactManagerFindsQuotedNamesAndRejectsBadNamesAndDuplicates()
		{
			using (WorkFolder folder = new WorkFolder())
			{
				ContactManager manager = new ContactManager();
				Assert.True(manager.AddContact("O'Brien", "Smith"));
				// Names with single and double quotes must be stored and found again, as the later
				// delete and the contact list show.
				Assert.True(manager.AddContact("Ma'r\"k", "Twain"));
				Assert.Empty(manager.Projects("O'Brien Smith"));
				manager.DeleteContact("Ma'r\"k Twain");
				Assert.Equal(new[] { "O'Brien Smith" }, folder.Contacts());
				// Unknown names, whether one word or three, must throw exactly the base Exception
				// type, because Assert.Throws does not accept a derived type.
				Assert.Throws<Exception>(() => manager.DeleteContact("Cher"));
				Assert.Throws<Exception>(() => manager.Projects("Mary Ann Evans"));
				// With the data file deleted, adding returns false and does not create the file
				// again.
				File.Delete(folder["TestData.xml"]);
				Assert.False(manager.AddContact("O'Brien", "Smith"));
				Assert.False(File.Exists(folder["TestData.xml"]));
			}
		}
	}
}
