/*
 * A modal dialog that creates or edits one profit entry: its date, sum, note, and whether the
 * money is cash in a chosen currency or goes to a bank account. The caller calls SetOpenMode and,
 * when editing, fills the string properties before showing the form. Load copies those properties
 * into the controls, or for a new entry takes a default currency from the main form's user
 * database. Control changes raise a dirty flag. OK validates the input, normalizes the decimal
 * separator and writes the results back into the same properties for the caller to read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using PersonalBudgetPPC.UserControls;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.Money;

namespace PersonalBudgetPPC.Profits
{
  public class NewEditProfitItemForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;

    public NewEditProfitItemForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Mode 1 means editing an existing entry, and any other value means a new one. Load reads the
    /// mode only once, so it must be set before the form is shown.
    /// </summary>
    public void SetOpenMode(int iMode)
    {
      m_iOpenMode = iMode;
    }

    /// <summary>
    /// These strings are the input when editing and the output after OK; the date and sum are kept
    /// as text, not parsed values.
    /// </summary>
    private String m_strProfitDate = "";
    private String m_strProfitSum = "";
    private String m_strProfitAddInfo = "";

    private String m_strCurrencyID = "";
    private String m_strCurrencyABR = "";
    private String m_strBankAccountID = "";
    private String m_strBankAccountName = "";

    public String ProfitDate
    {
      set
      {
        m_strProfitDate = value;
      }
      get
      {
        return m_strProfitDate;
      }
    }

    public String ProfitSum
    {
      set
      {
        m_strProfitSum = value;
      }
      get
      {
        return m_strProfitSum;
      }
    }

    public String ProfitAddInfo
    {
      set
      {
        m_strProfitAddInfo = value;
      }
      get
      {
        return m_strProfitAddInfo;
      }
    }

    public String CurrencyID
    {
      set
      {
        m_strCurrencyID = value;
      }
      get
      {
        return m_strCurrencyID;
      }
    }

    public String CurrencyABR
    {
      set
      {
        m_strCurrencyABR = value;
      }
      get
      {
        return m_strCurrencyABR;
      }
    }

    public String BankAccountID
    {
      set
      {
        m_strBankAccountID = value;
      }
      get
      {
        return m_strBankAccountID;
      }
    }

    public String BankAccountName
    {
      set
      {
        m_strBankAccountName = value;
      }
      get
      {
        return m_strBankAccountName;
      }
    }

    /// <summary>
    /// Every change handler sets this flag. Edit-mode Load clears it after filling the controls,
    /// because those assignments fire the same change events.
    /// </summary>
    bool m_bIsDataChanged = false;
    public bool DataChanged
    {
      get
      {
        return m_bIsDataChanged;
      }
    }

    int m_iOpenMode;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DateTimePicker datetimeDate;
    private System.Windows.Forms.Label label2;
    private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSum;
    private System.Windows.Forms.Label labelCurrency;
    private System.Windows.Forms.TextBox txtAddInfo;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtCurrencyABR;
    private System.Windows.Forms.TextBox txtBankAccountName;
    private System.Windows.Forms.RadioButton radbtnBankAccount;
    private System.Windows.Forms.RadioButton radbtnCash;
    private System.Windows.Forms.Button btnCurrency;
    private System.Windows.Forms.Button btnBankAccount;
    private System.Windows.Forms.Button btnMoneyState;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEditProfitItemForm));
      this.label1 = new System.Windows.Forms.Label();
      this.datetimeDate = new System.Windows.Forms.DateTimePicker();
      this.label2 = new System.Windows.Forms.Label();
      this.decimalinputSum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
      this.labelCurrency = new System.Windows.Forms.Label();
      this.txtAddInfo = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.txtCurrencyABR = new System.Windows.Forms.TextBox();
      this.txtBankAccountName = new System.Windows.Forms.TextBox();
      this.radbtnBankAccount = new System.Windows.Forms.RadioButton();
      this.radbtnCash = new System.Windows.Forms.RadioButton();
      this.btnCurrency = new System.Windows.Forms.Button();
      this.btnBankAccount = new System.Windows.Forms.Button();
      this.btnMoneyState = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 22);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(36, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Дата:";
      // 
      // datetimeDate
      // 
      this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.datetimeDate.Location = new System.Drawing.Point(56, 20);
      this.datetimeDate.Name = "datetimeDate";
      this.datetimeDate.Size = new System.Drawing.Size(93, 20);
      this.datetimeDate.TabIndex = 1;
      this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 62);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(44, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Сумма:";
      // 
      // decimalinputSum
      // 
      this.decimalinputSum.BackColor = System.Drawing.SystemColors.Window;
      this.decimalinputSum.DecimalCount = 2;
      this.decimalinputSum.IntegerCount = 10;
      this.decimalinputSum.Location = new System.Drawing.Point(62, 59);
      this.decimalinputSum.Name = "decimalinputSum";
      this.decimalinputSum.Size = new System.Drawing.Size(100, 20);
      this.decimalinputSum.TabIndex = 2;
      this.decimalinputSum.Text = "0,00";
      this.decimalinputSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.decimalinputSum.TextChanged += new System.EventHandler(this.decimalinputSum_TextChanged);
      // 
      // labelCurrency
      // 
      this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.labelCurrency.Location = new System.Drawing.Point(168, 62);
      this.labelCurrency.Name = "labelCurrency";
      this.labelCurrency.Size = new System.Drawing.Size(66, 18);
      this.labelCurrency.TabIndex = 0;
      this.labelCurrency.Text = "UAH";
      // 
      // txtAddInfo
      // 
      this.txtAddInfo.Location = new System.Drawing.Point(15, 114);
      this.txtAddInfo.MaxLength = 100;
      this.txtAddInfo.Name = "txtAddInfo";
      this.txtAddInfo.Size = new System.Drawing.Size(281, 20);
      this.txtAddInfo.TabIndex = 3;
      this.txtAddInfo.TextChanged += new System.EventHandler(this.txtAddInfo_TextChanged);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(12, 96);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(115, 13);
      this.label3.TabIndex = 9;
      this.label3.Text = "Примечание:";
      // 
      // txtCurrencyABR
      // 
      this.txtCurrencyABR.Location = new System.Drawing.Point(157, 156);
      this.txtCurrencyABR.Name = "txtCurrencyABR";
      this.txtCurrencyABR.ReadOnly = true;
      this.txtCurrencyABR.Size = new System.Drawing.Size(68, 20);
      this.txtCurrencyABR.TabIndex = 0;
      this.txtCurrencyABR.TabStop = false;
      this.txtCurrencyABR.TextChanged += new System.EventHandler(this.txtCurrencyABR_TextChanged);
      // 
      // txtBankAccountName
      // 
      this.txtBankAccountName.Location = new System.Drawing.Point(77, 184);
      this.txtBankAccountName.Name = "txtBankAccountName";
      this.txtBankAccountName.ReadOnly = true;
      this.txtBankAccountName.Size = new System.Drawing.Size(148, 20);
      this.txtBankAccountName.TabIndex = 0;
      this.txtBankAccountName.TabStop = false;
      this.txtBankAccountName.TextChanged += new System.EventHandler(this.txtBankAccountName_TextChanged);
      // 
      // radbtnBankAccount
      // 
      this.radbtnBankAccount.Location = new System.Drawing.Point(15, 184);
      this.radbtnBankAccount.Name = "radbtnBankAccount";
      this.radbtnBankAccount.Size = new System.Drawing.Size(57, 20);
      this.radbtnBankAccount.TabIndex = 6;
      this.radbtnBankAccount.Text = "Счет";
      this.radbtnBankAccount.Click += new System.EventHandler(this.radbtnBankAccount_Click);
      // 
      // radbtnCash
      // 
      this.radbtnCash.Checked = true;
      this.radbtnCash.Location = new System.Drawing.Point(15, 156);
      this.radbtnCash.Name = "radbtnCash";
      this.radbtnCash.Size = new System.Drawing.Size(136, 20);
      this.radbtnCash.TabIndex = 4;
      this.radbtnCash.Text = "Наличные (валюта)";
      this.radbtnCash.Click += new System.EventHandler(this.radbtnCash_Click);
      // 
      // btnCurrency
      // 
      this.btnCurrency.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrency.Image")));
      this.btnCurrency.Location = new System.Drawing.Point(230, 156);
      this.btnCurrency.Name = "btnCurrency";
      this.btnCurrency.Size = new System.Drawing.Size(19, 20);
      this.btnCurrency.TabIndex = 5;
      this.btnCurrency.UseVisualStyleBackColor = true;
      this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
      // 
      // btnBankAccount
      // 
      this.btnBankAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnBankAccount.Image")));
      this.btnBankAccount.Location = new System.Drawing.Point(230, 184);
      this.btnBankAccount.Name = "btnBankAccount";
      this.btnBankAccount.Size = new System.Drawing.Size(19, 20);
      this.btnBankAccount.TabIndex = 7;
      this.btnBankAccount.UseVisualStyleBackColor = true;
      this.btnBankAccount.Click += new System.EventHandler(this.btnBankAccount_Click);
      // 
      // btnMoneyState
      // 
      this.btnMoneyState.Location = new System.Drawing.Point(15, 225);
      this.btnMoneyState.Name = "btnMoneyState";
      this.btnMoneyState.Size = new System.Drawing.Size(122, 23);
      this.btnMoneyState.TabIndex = 8;
      this.btnMoneyState.Text = "Денежные средства";
      this.btnMoneyState.UseVisualStyleBackColor = true;
      this.btnMoneyState.Click += new System.EventHandler(this.btnMoneyState_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(313, 41);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "Отмена";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(313, 12);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 9;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // NewEditProfitItemForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(400, 271);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnMoneyState);
      this.Controls.Add(this.btnBankAccount);
      this.Controls.Add(this.btnCurrency);
      this.Controls.Add(this.txtCurrencyABR);
      this.Controls.Add(this.txtBankAccountName);
      this.Controls.Add(this.radbtnBankAccount);
      this.Controls.Add(this.radbtnCash);
      this.Controls.Add(this.txtAddInfo);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.labelCurrency);
      this.Controls.Add(this.decimalinputSum);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.datetimeDate);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewEditProfitItemForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Доходы - (Новый)";
      this.Load += new System.EventHandler(this.NewEditProfitItemForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// In edit mode an empty BankAccountID means a cash entry, so only the currency box is filled;
    /// otherwise the account radio button is checked and currency picking is disabled.
    /// </summary>
    private void NewEditProfitItemForm_Load(object sender, System.EventArgs e)
    {
      if(m_iOpenMode == 1)
      {
        // Convert.ToDateTime parses with the current culture, so ProfitDate must be in a form it
        // accepts, such as the picker text that OK stores.
        datetimeDate.Value = Convert.ToDateTime(m_strProfitDate);
    
        if(m_strBankAccountID == "")
        {
          txtCurrencyABR.Text     = m_strCurrencyABR;
          btnBankAccount.Enabled  = false;
        }
        else
        {
          txtBankAccountName.Text = m_strBankAccountName; 
          btnCurrency.Enabled     = false;
          radbtnBankAccount.Checked = true;
          btnBankAccount.Enabled  = true;
        }

        decimalinputSum.Text = m_strProfitSum;
        txtAddInfo.Text      = m_strProfitAddInfo;
        labelCurrency.Text   = m_strCurrencyABR; 

        this.Text = "Доходы - (Изменение)";

        // Without this reset the form would always look changed, because filling the controls
        // above fires the change events.
        m_bIsDataChanged = false;
        return;
      }
  
      // New-entry path: the account button is disabled because the form starts with the cash radio
      // button checked.
      btnBankAccount.Enabled = false;
      labelCurrency.Text = "";

      // With no row in table 12, the currency stays empty, and OK rejects a cash entry until one
      // is picked.
      if (MainForm.GetMainForm().UserDatabase.Tables[12].Rows.Count == 0)
        return;

      m_strCurrencyID = MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0].ToString();

      for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
      {
        // Compares the default currency ID with column 0 of each row in table 5 and uses column 2
        // of the first match as the abbreviation; with no match, the ID is kept but no
        // abbreviation is shown.
        if((int)MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0] ==
          (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
        {
          m_strCurrencyABR        = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
          txtCurrencyABR.Text     = m_strCurrencyABR;
          labelCurrency.Text      = m_strCurrencyABR;
          break;
        }
      }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // Answering No closes with OK and clears the flag, so the properties keep their old values
      // and DataChanged tells the caller there is nothing to save.
      if (m_iOpenMode == 1 && m_bIsDataChanged == true)
      {
        if (MessageBox.Show("Информация о доходе была изменена. Сохранить изменения?", "Личный бюджет",
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
          {
            m_bIsDataChanged = false;
            DialogResult = DialogResult.OK;
            return;
          }
      }

      // The date and sum are stored before validation, so a rejected attempt already overwrites
      // them while the form stays open.
      m_strProfitDate = datetimeDate.Text;
      m_strProfitSum  = decimalinputSum.Text;

      // A zero check by exact text: it matches only the literal that the sum box starts with.
      if(m_strProfitSum == "0,00")
      {
        MessageBox.Show("Не введена сумма дохода!", "Личный бюджет",
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        // Setting None cancels the close that the OK click would cause, so the user can correct
        // the input.
        DialogResult = DialogResult.None;
        decimalinputSum.SelectAll();
        decimalinputSum.Focus();
        return;
      }

      if(radbtnCash.Checked == true && txtCurrencyABR.Text == "")
      {
        MessageBox.Show("Не выбрана валюта наличных средств!", "Личный бюджет",
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        DialogResult = DialogResult.None;
        btnCurrency.Focus();
        return;        
      }

      if(radbtnBankAccount.Checked == true && txtBankAccountName.Text == "")
      {
        MessageBox.Show("Не выбран банковский счет!", "Личный бюджет",
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        DialogResult = DialogResult.None;
        btnBankAccount.Focus();
        return;        
      }

      // The sum box uses a comma, so under a dot-separator culture "125,50" becomes "125.50" and
      // the caller can parse it with the current culture.
      if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
      { 
        m_strProfitSum = m_strProfitSum.Replace(',', '.');
      }
      m_strProfitAddInfo = txtAddInfo.Text.Trim();
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Picking a currency implies cash, so any chosen account is cleared; Cancel leaves all fields
    /// unchanged.
    /// </summary>
    private void btnCurrency_Click(object sender, System.EventArgs e)
    {
      CurrencyForm f = new CurrencyForm();
      f.SetOpenMode(1);

      if(f.ShowDialog() == DialogResult.Cancel)
        return;

      m_strCurrencyID     = f.CurrencyID;
      m_strCurrencyABR    = f.CurrencyABR;
    
      txtCurrencyABR.Text = m_strCurrencyABR;
      labelCurrency.Text  = m_strCurrencyABR;
      m_strBankAccountID  = "";
      m_strBankAccountName = "";
      txtBankAccountName.Text = "";
    }

    /// <summary>
    /// The account picker also supplies that account's currency: labelCurrency shows it, while the
    /// cash currency box is emptied.
    /// </summary>
    private void btnBankAccount_Click(object sender, System.EventArgs e)
    {
      BankAccountForm f = new BankAccountForm();
      f.SetOpenMode(1);

      if(f.ShowDialog() == DialogResult.Cancel)
        return;
      m_strCurrencyID     = f.CurrencyID;
      m_strCurrencyABR    = f.CurrencyABR;

      txtCurrencyABR.Text = "";
      labelCurrency.Text  = m_strCurrencyABR;
      m_strBankAccountID  = f.AccountID;
      m_strBankAccountName= f.AccountName;
      txtBankAccountName.Text = m_strBankAccountName;    
    }

    /// <summary>
    /// Clears the account but keeps m_strCurrencyID and m_strCurrencyABR; the currency box is not
    /// refilled, so OK demands a new currency pick unless the box still holds text.
    /// </summary>
    private void radbtnCash_Click(object sender, System.EventArgs e)
    {
      btnCurrency.Enabled     = true;
      m_strBankAccountID      = "";
      m_strBankAccountName    = "";
      txtBankAccountName.Text = "";
      btnBankAccount.Enabled  = false;
      labelCurrency.Text      = "";
    }

    /// <summary>
    /// Emptying the currency box means only an account selection can now satisfy OK's check; the
    /// stored currency fields are left as they are.
    /// </summary>
    private void radbtnBankAccount_Click(object sender, System.EventArgs e)
    {
      btnBankAccount.Enabled  = true;
      txtCurrencyABR.Text     = "";
      btnCurrency.Enabled     = false;
      labelCurrency.Text      = "";
    }

    /// <summary>
    /// Like the handlers below, this fires for programmatic changes as well as user edits.
    /// </summary>
    private void datetimeDate_ValueChanged(object sender, System.EventArgs e)
    {
      m_bIsDataChanged = true;
    }

    private void decimalinputSum_TextChanged(object sender, System.EventArgs e)
    {
      m_bIsDataChanged = true;
    }

    private void txtAddInfo_TextChanged(object sender, System.EventArgs e)
    {
      m_bIsDataChanged = true;
    }

    private void txtCurrencyABR_TextChanged(object sender, System.EventArgs e)
    {
      m_bIsDataChanged = true;
    }

    private void txtBankAccountName_TextChanged(object sender, System.EventArgs e)
    {
      m_bIsDataChanged = true;
    }

    /// <summary>
    /// Shows another modal dialog and ignores its result; nothing on this form changes.
    /// </summary>
    private void btnMoneyState_Click(object sender, System.EventArgs e)
    {
      SaldoMoneyForm f = new SaldoMoneyForm();
      f.ShowDialog();
    }
  }
}
