/*
 * Prepares the current directory for a UI test run. Initialise first writes the embedded
 * TestData.xml resource to TestData.xml, then copies ProfileCatalogUITesting.xml over
 * ProfileCatalog.xml. Any failure shows a message box and kills the process at once, so the shell
 * never starts with partial files. Dispose does nothing and only allows use in a using block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace UITestDemo.Infrastructure.Shell
{
	public class UITestInitialiser : IDisposable
	{
		public void Initialise()
		{
			InitialiseDBs();
			CopyProfileCatalog( Environment.CurrentDirectory + @"\ProfileCatalogUITesting.xml", Environment.CurrentDirectory + @"\ProfileCatalog.xml" );
		}

		private void InitialiseDBs()
		{			
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string testData;

				// An unknown resource name yields a null stream, so the StreamReader constructor
				// throws and control reaches the catch below.
				using ( Stream testStream = assembly.GetManifestResourceStream( "UITestDemo.Infrastructure.Shell.TestData.xml" ) )
				using ( StreamReader streamReader = new StreamReader( testStream ) )
					testData = streamReader.ReadToEnd();

				string dataStorePath = Environment.CurrentDirectory + @"\TestData.xml";

				using ( StreamWriter streamWriter = new StreamWriter( dataStorePath ) )
					streamWriter.Write( testData );
			}
			catch
			{
				MessageBox.Show( "Unable to initialise test - UITest will close" );
				Process.GetCurrentProcess().Kill();
			}
		}

		private void CopyProfileCatalog(string source, string destination)
		{
			if ( File.Exists( source ) )
			{
				try
				{
					// Overwrite is true, so an existing ProfileCatalog.xml is replaced.
					File.Copy( source, destination, true );
				}
				catch ( Exception )
				{
					MessageBox.Show( "Unable to copy some critical system files - UITest will close" ); 
					Process.GetCurrentProcess().Kill();
				}
			}
			else
			{
				MessageBox.Show( String.Format( "Profile Catalog is missing: {0}.", Path.GetFileNameWithoutExtension( source ) ), "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				Process.GetCurrentProcess().Kill();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
