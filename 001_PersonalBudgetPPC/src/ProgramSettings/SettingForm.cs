/*
 * Edits a single default currency setting, held as the first row of Tables[12], whose column 0 is
 * a currency id referring to column 0 of Tables[5]. Loading shows the matching currency as its
 * column 2 followed by column 1 in parentheses. The browse button lets the user pick a currency in
 * CurrencyForm and then inserts or overwrites that row, and the clear button deletes it. The clear
 * button's enabled state follows the text box through its TextChanged handler, so the code changes
 * the text rather than the button directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetPPC.ProgramSettings
{
	public class SettingForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.Button btnCurrency;
		private System.Windows.Forms.TextBox txtCurrency;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btnClearDefaultCurrency;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.btnCurrency = new System.Windows.Forms.Button();
            this.txtCurrency = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClearDefaultCurrency = new System.Windows.Forms.Button();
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
            // btnCurrency
            // 
            this.btnCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCurrency.Location = new System.Drawing.Point(211, 31);
            this.btnCurrency.Name = "btnCurrency";
            this.btnCurrency.Size = new System.Drawing.Size(21, 21);
            this.btnCurrency.TabIndex = 1;
            this.btnCurrency.Text = "...";
            this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
            // 
            // txtCurrency
            // 
            this.txtCurrency.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtCurrency.Location = new System.Drawing.Point(3, 31);
            this.txtCurrency.Name = "txtCurrency";
            this.txtCurrency.ReadOnly = true;
            this.txtCurrency.Size = new System.Drawing.Size(204, 21);
            this.txtCurrency.TabIndex = 0;
            this.txtCurrency.TabStop = false;
            this.txtCurrency.TextChanged += new System.EventHandler(this.txtCurrency_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(229, 20);
            this.label3.Text = "Валюта по умолчанию:";
            // 
            // btnClearDefaultCurrency
            // 
            this.btnClearDefaultCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearDefaultCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnClearDefaultCurrency.Location = new System.Drawing.Point(3, 58);
            this.btnClearDefaultCurrency.Name = "btnClearDefaultCurrency";
            this.btnClearDefaultCurrency.Size = new System.Drawing.Size(71, 21);
            this.btnClearDefaultCurrency.TabIndex = 2;
            this.btnClearDefaultCurrency.Text = "Очистить";
            this.btnClearDefaultCurrency.Click += new System.EventHandler(this.btnClearDefaultCurrency_Click);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnClearDefaultCurrency);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCurrency);
            this.Controls.Add(this.txtCurrency);
            this.Menu = this.menuMain;
            this.Name = "SettingForm";
            this.Text = "Настройки";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.ResumeLayout(false);

		}
    public SettingForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Without a stored default the clear button is disabled. Otherwise the first currency whose id
    /// matches is shown, and setting the text enables the clear button through TextChanged. If no
    /// currency matches, the text stays empty.
    /// </summary>
    private void SettingForm_Load(object sender, System.EventArgs e)
    {
			// Устанавливаем валюту
			if (MainForm.GetMainForm().UserDatabase.Tables[12].Rows.Count == 0)
			{
				btnClearDefaultCurrency.Enabled = false;
				return;
			}

			for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
			{
				if ((int)MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
				{
					// Найдена валюта по умолчанию
					txtCurrency.Text = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString() + " (" + MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][1].ToString() + ")";
					return;
				}
			}

    }
    private void btnCurrency_Click(object sender, System.EventArgs e)
    {
			// Выбор валюты
			Currency.CurrencyForm frmCurrency = new PersonalBudgetPPC.Currency.CurrencyForm();

			// The dialog is opened in mode 1, and a Cancel result leaves the setting unchanged.
			frmCurrency.SetOpenMode(1);
			if (frmCurrency.ShowDialog() == DialogResult.Cancel)
				return;

			// An empty table gets a new row, and otherwise row 0 is overwritten, so the table
			// keeps at most one row. AcceptChanges marks the change as accepted in the in-memory
			// DataSet.
			if (MainForm.GetMainForm().UserDatabase.Tables[12].Rows.Count == 0)
			{
				DataRow newRow;

				newRow                             = MainForm.GetMainForm().UserDatabase.Tables[12].NewRow();
				newRow[0] = Convert.ToInt32(frmCurrency.CurrencyID);
				
				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[12].Rows.Add(newRow);
					MainForm.GetMainForm().UserDatabase.Tables[12].AcceptChanges();
				}
				catch (Exception)
				{
					MessageBox.Show("Ошибка при установке валюты по умолчанию!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					// A failed insert clears the text, while a failed update below keeps the
					// previous text.
					txtCurrency.Text = "";
					return;
				}
			}
			else
			{
				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0] = Convert.ToInt32(frmCurrency.CurrencyID);
					MainForm.GetMainForm().UserDatabase.Tables[12].AcceptChanges();
				}
				catch (Exception)
				{
					MessageBox.Show("Ошибка при изменении валюты по умолчанию!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			// Repeats the load-time lookup so the text shows the currency just stored. For
			// example, stored id 3 is shown as the matching Tables[5] row's column 2 with its
			// column 1 in parentheses.
			for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
			{
				if ((int)MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
				{
					// Найдена валюта по умолчанию
					txtCurrency.Text = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString() + " (" + MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][1].ToString() + ")";
					return;
				}
			}
    }
    private void btnClearDefaultCurrency_Click(object sender, System.EventArgs e)
    {
      //
      // Очистка выбранной по умолчанию валюты      
      //
			try
			{
				// Delete followed by AcceptChanges removes the row from the table rather than
				// leaving it marked deleted, so the table becomes empty and later loads see no
				// default. With no row present, indexing row 0 throws and the error message is
				// shown.
				MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[12].AcceptChanges();
			}
			catch (Exception)
			{
				MessageBox.Show("Ошибка при удалении валюты по умолчанию!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}

			// Clearing the text disables this button through TextChanged.
			txtCurrency.Text = "";
    }
    private void MenuItem_Close_Click(object sender, System.EventArgs e)
    {
			// Закрыть
			DialogResult = DialogResult.Cancel;
    }

    private void txtCurrency_TextChanged(object sender, System.EventArgs e)
    {
      //
      // Валюта по умолчанию\пустая
      //
      if (txtCurrency.Text == "")
      {
        // An empty text means no default is shown, so there is nothing to clear. The button is
        // enabled exactly when a currency is displayed.
        btnClearDefaultCurrency.Enabled = false;
        return;
      }

      btnClearDefaultCurrency.Enabled = true;
    }
  }
}
