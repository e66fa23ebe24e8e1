/*
 * Dialog for entering a new bank account or editing an existing one. The caller fills the
 * properties and the open mode before ShowDialog. In mode 1 the Load handler copies them into the
 * text boxes; otherwise the boxes start empty. Currency and bank are picked through CurrencyForm
 * and BankForm opened in mode 1: the chosen IDs go into fields, and only display text goes into
 * the read-only boxes. Any TextChanged marks the data as changed. The OK handler checks the values
 * in a fixed order and sets DialogResult.OK only when every check passes, after which the caller
 * can read the properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace PersonalBudgetPPC.BankAccounts
{
    public class NewEditBankAccountForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAccountNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCurrencyABR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCurrency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Button btnBank;
        private System.Windows.Forms.MenuItem MenuItem_Cancel;
        private System.Windows.Forms.MenuItem MenuItem_OK;

#region Реализация функционала свойств доступа
        /// <summary>
        /// Value 1 switches on edit mode (title, preloaded boxes, save confirmation). Any other
        /// value keeps the new-account behaviour.
        /// </summary>
        private int m_iOpenMode;
        private string m_strAccountName = "";  //Название счета
        public string AccountName
        {
            get
            {
                return m_strAccountName;
            }
            set
            {
                m_strAccountName = value;
            }
        }
        private string m_strAccountNumber = "";  //Номер счета
        public string AccountNumber
        {
            get
            {
                return m_strAccountNumber;
            }
            set
            {
                m_strAccountNumber = value;
            }
        }
        /// <summary>
        /// Checked for non-empty on OK and never set from a text box. In edit mode the caller has
        /// to supply it, or the user must pick a currency again before OK succeeds.
        /// </summary>
        private string m_strCurrencyID = "";  //Код валюты
        public string CurrencyID
        {
            get
            {
                return m_strCurrencyID;
            }
            set
            {
                m_strCurrencyID = value;
            }
        }
        private string m_strCurrencyABR = "";  //Аббревиатура валюты
        public string CurrencyABR
        {
            get
            {
                return m_strCurrencyABR;
            }
            set
            {
                m_strCurrencyABR = value;
            }
        }
        /// <summary>
        /// Like CurrencyID, it must be non-empty on OK. It is filled from BankForm.BankID, which is
        /// column 0 of the chosen bank row as text.
        /// </summary>
        private string m_strBankID = "";   //ID банка
        public string BankID
        {
            get
            {
                return m_strBankID;
            }
            set
            {
                m_strBankID = value;
            }
        }
        private string m_strBankName = "";   //Название банка
        public string BankName
        {
            get
            {
                return m_strBankName;
            }
            set
            {
                m_strBankName = value;
            }
        }
        /// <summary>
        /// Set by every TextChanged handler, including changes made by code. Outside callers can
        /// only read it, through DataChanged.
        /// </summary>
        private bool m_bIsDataChanged = false;  //Флаг, определяющий, были ли изменены данные
        public bool DataChanged
        {
            get
            {
                return m_bIsDataChanged;
            }
        }
#endregion

        public NewEditBankAccountForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Must be called before ShowDialog, because the mode is read only in Load and in the OK
        /// handler.
        /// </summary>
        public void SetOpenMode(int iMode)
        {
            this.m_iOpenMode = iMode;
        }

        private void NewEditBankAccountForm_Load(object sender, System.EventArgs e)
        {
            if (m_iOpenMode == 1)
            {
                this.Text = "Изменить счет";
                this.txtAccountName.Text = m_strAccountName;
                this.txtAccountNumber.Text = m_strAccountNumber;
                this.txtCurrencyABR.Text = m_strCurrencyABR;
                this.txtBankName.Text = m_strBankName;
                this.txtAccountName.SelectAll();
                // Assigning the text boxes above fires their TextChanged handlers, so the flag is
                // cleared afterwards to open edit mode as unchanged.
                m_bIsDataChanged = false;
            }
        }

        private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void MenuItem_OK_Click(object sender, System.EventArgs e) 
        {
            // Only edit mode with a change asks for confirmation. Answering No clears the flag and
            // keeps the dialog open, so a later OK without new edits skips the question and goes
            // straight to the checks.
            if ((m_iOpenMode == 1)&&(m_bIsDataChanged == true))
            {
                //Спрашиваем о сохранении изменений
                if (System.Windows.Forms.MessageBox.Show("Изменение счета приведет к изменению во всех связанных операциях. Сохранить изменения?", 
                                            "Личный бюджет", 
                                        System.Windows.Forms.MessageBoxButtons.YesNo, 
                                        System.Windows.Forms.MessageBoxIcon.Warning, 
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    m_bIsDataChanged = false;
                    return;
                }
            }
            // Values are trimmed before being stored, so input made only of spaces counts as
            // empty. Each failed check shows a message and returns, leaving the dialog open.
            m_strAccountName = txtAccountName.Text.Trim();
            if (m_strAccountName == "")
            {
                System.Windows.Forms.MessageBox.Show("Не введено название счета!", 
                                                      "Личный бюджет", 
                                                      System.Windows.Forms.MessageBoxButtons.OK, 
                                                      System.Windows.Forms.MessageBoxIcon.Error, 
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            m_strAccountNumber = txtAccountNumber.Text.Trim();
            if (m_strAccountNumber == "") 
            {
                System.Windows.Forms.MessageBox.Show("Не введен номер счета!", 
                                                      "Личный бюджет", 
                                                      System.Windows.Forms.MessageBoxButtons.OK, 
                                                      System.Windows.Forms.MessageBoxIcon.Error, 
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;                
            }
            // Currency and bank can't be typed, only chosen through the pickers, so only their ID
            // fields are checked.
            if (m_strCurrencyID == "")
            {
                System.Windows.Forms.MessageBox.Show("Не выбрана валюта счета!", 
                                                      "Личный бюджет", 
                                                      System.Windows.Forms.MessageBoxButtons.OK, 
                                                      System.Windows.Forms.MessageBoxIcon.Error, 
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;                
            }
            if (this.m_strBankID == "")
            {
                System.Windows.Forms.MessageBox.Show("Не выбран банк!", 
                                                      "Личный бюджет", 
                                                      System.Windows.Forms.MessageBoxButtons.OK, 
                                                      System.Windows.Forms.MessageBoxIcon.Error, 
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;                
            }
            // Reached only when all four checks pass. Setting DialogResult closes the modal
            // dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCurrency_Click(object sender, System.EventArgs e)
        {
            //Выбор валюты счета
            PersonalBudgetPPC.Currency.CurrencyForm frm = new PersonalBudgetPPC.Currency.CurrencyForm();
            // Mode 1 enables the picker's select command. Cancel leaves the current currency as it
            // was.
            frm.SetOpenMode(1);
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            this.m_strCurrencyID = frm.CurrencyID;
            // Writing into the read-only box fires its TextChanged, which marks the data as
            // changed.
            this.txtCurrencyABR.Text = frm.CurrencyABR;
        }

        private void btnBank_Click(object sender, System.EventArgs e)
        {
            //Выбор банка
            Banks.BankForm frm = new Banks.BankForm();
            frm.SetOpenMode(1);
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            this.m_strBankID = frm.BankID;
            // Shown as "Name (Placement)": a bank named "Central" placed in "City" appears as
            // "Central (City)".
            this.txtBankName.Text = frm.BankName + " (" + frm.BankPlacement + ")";
        }

        /// <summary>
        /// All four TextChanged handlers set the same flag. They fire for user edits and for
        /// assignments made in code.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, System.EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtAccountNumber_TextChanged(object sender, System.EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtCurrencyABR_TextChanged(object sender, System.EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtBankName_TextChanged(object sender, System.EventArgs e)
        {
            m_bIsDataChanged = true;
        }
        
#region Автоматически сгенерированный код

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Creates the controls and wires every handler. The currency and bank boxes are read-only
        /// and skipped by Tab, so they change only through the "..." buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAccountNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCurrencyABR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCurrency = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.btnBank = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Cancel);
            this.menuMain.MenuItems.Add(this.MenuItem_OK);
            // 
            // MenuItem_Cancel
            // 
            this.MenuItem_Cancel.Text = "Отмена";
            this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
            // 
            // MenuItem_OK
            // 
            this.MenuItem_OK.Text = "ОК";
            this.MenuItem_OK.Click += new System.EventHandler(this.MenuItem_OK_Click);
            // 
            // txtAccountName
            // 
            this.txtAccountName
                .Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountName.Location = new System.Drawing.Point(3, 37);
            this.txtAccountName.MaxLength = 100;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 21);
            this.txtAccountName.TabIndex = 1;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 20);
            this.label1.Text = "Название счета:";
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber
                .Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountNumber.Location = new System.Drawing.Point(3, 88);
            this.txtAccountNumber.MaxLength = 100;
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(234, 21);
            this.txtAccountNumber.TabIndex = 2;
            this.txtAccountNumber.TextChanged += new System.EventHandler(this.txtAccountNumber_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 20);
            this.label2.Text = "Номер счета:";
            // 
            // txtCurrencyABR
            // 
            this.txtCurrencyABR
                .Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrencyABR.Location = new System.Drawing.Point(96, 124);
            this.txtCurrencyABR.Name = "txtCurrencyABR";
            this.txtCurrencyABR.ReadOnly = true;
            this.txtCurrencyABR.Size = new System.Drawing.Size(116, 21);
            this.txtCurrencyABR.TabIndex = 0;
            this.txtCurrencyABR.TabStop = false;
            this.txtCurrencyABR.TextChanged += new System.EventHandler(this.txtCurrencyABR_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.Text = "Валюта счета:";
            // 
            // btnCurrency
            // 
            this.btnCurrency
                .Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCurrency.Location = new System.Drawing.Point(216, 124);
            this.btnCurrency.Name = "btnCurrency";
            this.btnCurrency.Size = new System.Drawing.Size(21, 21);
            this.btnCurrency.TabIndex = 3;
            this.btnCurrency.Text = "...";
            this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.Text = "Банк:";
            // 
            // txtBankName
            // 
            this.txtBankName
                .Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBankName.Location = new System.Drawing.Point(3, 177);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.ReadOnly = true;
            this.txtBankName.Size = new System.Drawing.Size(209, 21);
            this.txtBankName.TabIndex = 0;
            this.txtBankName.TabStop = false;
            this.txtBankName.TextChanged += new System.EventHandler(this.txtBankName_TextChanged);
            // 
            // btnBank
            // 
            this.btnBank
                .Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBank.Location = new System.Drawing.Point(216, 177);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(21, 21);
            this.btnBank.TabIndex = 4;
            this.btnBank.Text = "...";
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // NewEditBankAccountForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnBank);
            this.Controls.Add(this.txtBankName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCurrency);
            this.Controls.Add(this.txtCurrencyABR);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAccountNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "NewEditBankAccountForm";
            this.Text = "Новый счет";
            this.Load += new System.EventHandler(this.NewEditBankAccountForm_Load);
            this.ResumeLayout(false);

        }
#endregion

   

    }
}
