/*
 * Shows a fixed-size about dialog with the program title and the running assembly's version, and
 * closes itself from its one menu item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC
{
	/// <summary>
	/// Окно "О программе"
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;

		public AboutForm()
		{
			InitializeComponent();
			// This runs after InitializeComponent, which creates labelVersion. The label shows
			// whatever version the executing assembly carries, so the form needs no editing when
			// it changes.
			labelVersion.Text = "Версия " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.labelName.ForeColor = System.Drawing.Color.Blue;
			this.labelName.Location = new System.Drawing.Point(3, 18);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(234, 27);
			this.labelName.Text = "Личный бюджет";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(3, 60);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(234, 20);
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelName);
			this.Menu = this.menuMain;
			this.Name = "AboutForm";
			this.Text = "О программе";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
