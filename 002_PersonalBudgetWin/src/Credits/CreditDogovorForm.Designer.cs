namespace PersonalBudgetWin.Credits
{
    partial class CreditDogovorForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        
        private System.ComponentModel.IContainer components = null;
    
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        
        private void InitializeComponent()
        {
            this.btnDelDogovor = new System.Windows.Forms.Button();
            this.clmnCurrency = new System.Windows.Forms.ColumnHeader();
            this.btnEditDogovor = new System.Windows.Forms.Button();
            this.btnNewDogovor = new System.Windows.Forms.Button();
            this.lbDogovorParam = new System.Windows.Forms.ListBox();
            this.listviewDogovors = new System.Windows.Forms.ListView();
            this.clmnDogovorDate = new System.Windows.Forms.ColumnHeader();
            this.clmnDogovorNumber = new System.Windows.Forms.ColumnHeader();
            this.clmnBank = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDelDogovor
            // 
            this.btnDelDogovor.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnDelDogovor.Location = new System.Drawing.Point(170, 369);
            this.btnDelDogovor.Name = "btnDelDogovor";
            this.btnDelDogovor.Size = new System.Drawing.Size(68, 23);
            this.btnDelDogovor.TabIndex = 4;
            this.btnDelDogovor.Text = "Удалить";
            this.btnDelDogovor.Click += new System.EventHandler(this.btnDelDogovor_Click);
            // 
            // clmnCurrency
            // 
            this.clmnCurrency.Text = "Валюта";
            this.clmnCurrency.Width = 96;
            // 
            // btnEditDogovor
            // 
            this.btnEditDogovor.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnEditDogovor.Location = new System.Drawing.Point(86, 369);
            this.btnEditDogovor.Name = "btnEditDogovor";
            this.btnEditDogovor.Size = new System.Drawing.Size(78, 23);
            this.btnEditDogovor.TabIndex = 3;
            this.btnEditDogovor.Text = "Изменить...";
            this.btnEditDogovor.Click += new System.EventHandler(this.btnEditDogovor_Click);
            // 
            // btnNewDogovor
            // 
            this.btnNewDogovor.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnNewDogovor.Location = new System.Drawing.Point(12, 369);
            this.btnNewDogovor.Name = "btnNewDogovor";
            this.btnNewDogovor.Size = new System.Drawing.Size(68, 23);
            this.btnNewDogovor.TabIndex = 2;
            this.btnNewDogovor.Text = "Новый...";
            this.btnNewDogovor.Click += new System.EventHandler(this.btnNewDogovor_Click);
            // 
            // lbDogovorParam
            // 
            this.lbDogovorParam.BackColor = System.Drawing.SystemColors.Control;
            this.lbDogovorParam.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbDogovorParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbDogovorParam.Location = new System.Drawing.Point(12, 252);
            this.lbDogovorParam.Name = "lbDogovorParam";
            this.lbDogovorParam.Size = new System.Drawing.Size(560, 108);
            this.lbDogovorParam.TabIndex = 1;
            this.lbDogovorParam.TabStop = false;
            // 
            // listviewDogovors
            // 
            this.listviewDogovors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.clmnDogovorDate,
                        this.clmnDogovorNumber,
                        this.clmnBank,
                        this.clmnCurrency});
            this.listviewDogovors.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewDogovors.FullRowSelect = true;
            this.listviewDogovors.HideSelection = false;
            this.listviewDogovors.Location = new System.Drawing.Point(12, 9);
            this.listviewDogovors.MultiSelect = false;
            this.listviewDogovors.Name = "listviewDogovors";
            this.listviewDogovors.Size = new System.Drawing.Size(560, 237);
            this.listviewDogovors.TabIndex = 0;
            this.listviewDogovors.UseCompatibleStateImageBehavior = false;
            this.listviewDogovors.View = System.Windows.Forms.View.Details;
            this.listviewDogovors.DoubleClick += new System.EventHandler(this.listviewDogovors_DoubleClick);
            this.listviewDogovors.SelectedIndexChanged += new System.EventHandler(this.listviewDogovors_SelectedIndexChanged);
            // 
            // clmnDogovorDate
            // 
            this.clmnDogovorDate.Text = "Дата";
            this.clmnDogovorDate.Width = 85;
            // 
            // clmnDogovorNumber
            // 
            this.clmnDogovorNumber.Text = "Номер";
            this.clmnDogovorNumber.Width = 120;
            // 
            // clmnBank
            // 
            this.clmnBank.Text = "Банк";
            this.clmnBank.Width = 253;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(497, 402);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(416, 402);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "Выбрать";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // CreditDogovorForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 437);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelDogovor);
            this.Controls.Add(this.btnEditDogovor);
            this.Controls.Add(this.btnNewDogovor);
            this.Controls.Add(this.lbDogovorParam);
            this.Controls.Add(this.listviewDogovors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreditDogovorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Кредитные договора";
            this.Load += new System.EventHandler(this.CreditDogovorForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDelDogovor;
        private System.Windows.Forms.ColumnHeader clmnCurrency;
        private System.Windows.Forms.Button btnEditDogovor;
        private System.Windows.Forms.Button btnNewDogovor;
        private System.Windows.Forms.ListBox lbDogovorParam;
        private System.Windows.Forms.ListView listviewDogovors;
        private System.Windows.Forms.ColumnHeader clmnDogovorDate;
        private System.Windows.Forms.ColumnHeader clmnDogovorNumber;
        private System.Windows.Forms.ColumnHeader clmnBank;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
    }
}
