/*
 * Entry point of the smart client shell. Main reads the IsTestingUserInterface app setting and,
 * when it is "true", prepares test files through UITestInitialiser before starting. Main then
 * starts the shell through RunInDebugMode, which adds no exception handling. RunInReleaseMode
 * routes failures from both an AppDomain handler and a try/catch into HandleException. Once the
 * shell form exists, AfterShellCreated puts the layout view into "LayoutWorkspace" and registers
 * its toolbar as the "MainToolbar" site.
 */
using System;
using System.Windows.Forms;
using UITestDemo.Infrastructure.Library;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Configuration;

namespace UITestDemo.Infrastructure.Shell
{
	/// <summary>
	/// This class represents the Application for the aggregate application
	/// </summary>
	class ShellApplication : SmartClientApplication<WorkItem, ShellForm>
	{
		[STAThread]
		static void Main()
		{
			string isTestingUserInterface = ConfigurationManager.AppSettings["IsTestingUserInterface"];

			// The comparison is case-sensitive, so "True" or "TRUE" leaves test setup off.
			if (!string.IsNullOrEmpty(isTestingUserInterface) && isTestingUserInterface == "true")
				using ( UITestInitialiser testInit = new UITestInitialiser() )
				{
					testInit.Initialise();
				}

			RunInDebugMode();
		}

		/// <summary>
		/// Shows the layout in the shell and registers its toolbar as the site MainToolbar.
		/// </summary>
		protected override void AfterShellCreated()
		{
			base.AfterShellCreated();
			ShellLayoutView layout = RootWorkItem.SmartParts.AddNew<ShellLayoutView>();
			RootWorkItem.UIExtensionSites.Add("MainToolbar", new UIExtensionSite(layout.MainToolbar));
			// The lookup by this key works because the ShellForm constructor renames its
			// designer-created workspace to "LayoutWorkspace".
			RootWorkItem.Workspaces["LayoutWorkspace"].Show(layout);
		}

		static void RunInDebugMode()
		{
			Application.SetCompatibleTextRenderingDefault( false );

			ShellApplication app = new ShellApplication();
			app.Run();
		}

		static void RunInReleaseMode()
		{
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler( AppDomainUnhandledException );

			Application.SetCompatibleTextRenderingDefault( false );

			try
			{
				ShellApplication app = new ShellApplication();
				app.Run();
			}
			catch ( Exception ex )
			{
				HandleException( ex );
			}
		}

		static void AppDomainUnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			HandleException( e.ExceptionObject as Exception );
		}

		static void HandleException( Exception ex )
		{
			// ex is null when the unhandled exception object is not an Exception, because of the
			// as cast in AppDomainUnhandledException.
			if ( ex == null )
				return;

			ExceptionPolicy.HandleException( ex, "Default Policy" );

			MessageBox.Show( "An unhandled exception occurred, and the application is terminating. " +
				"For more information, see your Application event log." );

			Application.Exit();
		}
	}
}
