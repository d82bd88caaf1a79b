// Stand-in for the composite-UI framework's Windows Forms parts: a small working replacement
// written from this program's calls.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
	[AttributeUsage(AttributeTargets.Class)]
	public class SmartPartAttribute : Attribute
	{
	}

	public interface IWorkspace
	{
		void Show(object smartPart);
		void Hide(object smartPart);
		void Close(object smartPart);
	}
}

namespace Microsoft.Practices.CompositeUI.UIElements
{
	/// <summary>
	/// A place in the shell, here a tool strip, that modules add their items to.
	/// </summary>
	public class UIExtensionSite
	{
		private readonly ToolStrip _toolStrip;

		public UIExtensionSite(ToolStrip toolStrip)
		{
			_toolStrip = toolStrip;
		}

		public void Add(ToolStripItem item)
		{
			_toolStrip.Items.Add(item);
		}
	}
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
	/// <summary>
	/// Shows one smart part at a time, filling the workspace, over the others it holds.
	/// </summary>
	public class DeckWorkspace : Control, IWorkspace
	{
		public void Show(object smartPart)
		{
			Control control = (Control)smartPart;
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
			control.Show();
			control.BringToFront();
		}

		public void Hide(object smartPart)
		{
			((Control)smartPart).Hide();
		}

		public void Close(object smartPart)
		{
			Controls.Remove((Control)smartPart);
		}
	}

	public abstract class FormShellApplication<TWorkItem, TShell>
		where TWorkItem : WorkItem, new()
		where TShell : Form
	{
		public TWorkItem RootWorkItem { get; private set; }
		public TShell Shell { get; private set; }

		public void Run()
		{
			RootWorkItem = new TWorkItem();
			Shell = RootWorkItem.Items.AddNew<TShell>();
			AfterShellCreated();
			LoadModules();
			Start();
		}

		protected virtual void AfterShellCreated()
		{
		}

		protected virtual void Start()
		{
			Application.Run(Shell);
		}

		/// <summary>
		/// Loads the assemblies that ProfileCatalog.xml in the current folder lists, in its order:
		/// their services first, then each module's Load.
		/// </summary>
		private void LoadModules()
		{
			XmlDocument catalog = new XmlDocument();
			catalog.Load(Path.Combine(Environment.CurrentDirectory, "ProfileCatalog.xml"));
			foreach (XmlElement module in catalog.GetElementsByTagName("ModuleInfo"))
			{
				Type[] types = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.GetAttribute("AssemblyFile"))).GetTypes();
				foreach (Type type in types)
					foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
						RootWorkItem.Services.Add(service.RegisterAs.FullName, RootWorkItem.Items.AddNew(type));
				foreach (Type type in types.Where(t => typeof(ModuleInit).IsAssignableFrom(t)))
					((ModuleInit)RootWorkItem.Items.AddNew(type)).Load();
			}
		}
	}
}
