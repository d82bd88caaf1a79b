using System.Drawing;
using System.Windows.Forms;
using UITestDemo.Infrastructure.Library;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.WinForms;

namespace UITestDemo.Infrastructure.Shell
{
	public partial class ShellForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._layoutWorkspace = new DeckWorkspace();
			this.SuspendLayout();
			// 
			// _layoutWorkspace
			// 
			this._layoutWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
			this._layoutWorkspace.Location = new System.Drawing.Point(0, 0);
			this._layoutWorkspace.Name = "_layoutWorkspace";
			this._layoutWorkspace.Size = new System.Drawing.Size(698, 516);
			this._layoutWorkspace.TabIndex = 0;
			this._layoutWorkspace.Text = "_layoutWorkspace";
			// 
			// ShellForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(698, 516);
			this.Controls.Add(this._layoutWorkspace);
			this.Name = "ShellForm";
			this.Text = "User Interface Test Demonstration";
			this.ResumeLayout(false);
		}
		
		#endregion

		private DeckWorkspace _layoutWorkspace;
	}
}
