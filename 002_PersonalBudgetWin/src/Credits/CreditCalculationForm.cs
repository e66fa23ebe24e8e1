/*
 * Shows a read-only summary of one credit agreement over a date range. The caller sets
 * PeriodStartDate, PeriodEndDate, DogovorID and CurrencyABR before showing the form. On Load,
 * SetCreditCalculation scans the rows of Tables[9] in the main form's UserDatabase and keeps those
 * whose column 6 equals DogovorID. It sums column 2 of those rows by the type code in column 3 and
 * the date in column 1. The five totals are rounded to two places, suffixed with the currency text
 * and written into the read-only text boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetWin.Credits
{
	/// <summary>
	/// Summary description for CreditCalculationForm.
	/// </summary>
	public class CreditCalculationForm : System.Windows.Forms.Form
	{
		#region Зміна (установка) значення змінної класу
		/// <summary>
		/// These inputs are read only by SetCreditCalculation during Load, so they must be set
		/// before the form is shown. Both dates are parsed with Convert.ToDateTime each time a
		/// matching row is checked, so they must be strings that parse under the current culture.
		/// </summary>
		public string PeriodStartDate{ set{ m_strPeriodStartDate = value; }}
		public string PeriodEndDate{ set{ m_strPeriodEndDate = value; }}
		public int DogovorID{ set{ m_iDogovorID = value; }}
		public string CurrencyABR{ set{ m_strCurrencyABR = value; }}
		#endregion

		private string m_strPeriodStartDate = "";
		private string m_strPeriodEndDate = "";
		private int m_iDogovorID;
		private string m_strCurrencyABR = "";

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// btnClose is both the CancelButton and returns DialogResult.Cancel, so Esc or the button
		/// closes the dialog. The result boxes start at "0,00", are read-only and are skipped by
		/// Tab.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtEndSaldoSum = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPaymentPercentSum = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPaymentBodySum = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCreditSum = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtStartSaldoSum = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtEndSaldoSum
			// 
			this.txtEndSaldoSum.Location = new System.Drawing.Point(15, 238);
			this.txtEndSaldoSum.Name = "txtEndSaldoSum";
			this.txtEndSaldoSum.ReadOnly = true;
			this.txtEndSaldoSum.Size = new System.Drawing.Size(107, 20);
			this.txtEndSaldoSum.TabIndex = 0;
			this.txtEndSaldoSum.TabStop = false;
			this.txtEndSaldoSum.Text = "0,00";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 217);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(193, 18);
			this.label5.TabIndex = 0;
			this.label5.Text = "Не погашено на конец периода:";
			// 
			// txtPaymentPercentSum
			// 
			this.txtPaymentPercentSum.Location = new System.Drawing.Point(15, 192);
			this.txtPaymentPercentSum.Name = "txtPaymentPercentSum";
			this.txtPaymentPercentSum.ReadOnly = true;
			this.txtPaymentPercentSum.Size = new System.Drawing.Size(107, 20);
			this.txtPaymentPercentSum.TabIndex = 0;
			this.txtPaymentPercentSum.TabStop = false;
			this.txtPaymentPercentSum.Text = "0,00";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 171);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(193, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "Погашены проценты за период:";
			// 
			// txtPaymentBodySum
			// 
			this.txtPaymentBodySum.Location = new System.Drawing.Point(15, 146);
			this.txtPaymentBodySum.Name = "txtPaymentBodySum";
			this.txtPaymentBodySum.ReadOnly = true;
			this.txtPaymentBodySum.Size = new System.Drawing.Size(107, 20);
			this.txtPaymentBodySum.TabIndex = 0;
			this.txtPaymentBodySum.TabStop = false;
			this.txtPaymentBodySum.Text = "0,00";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 125);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(193, 18);
			this.label3.TabIndex = 0;
			this.label3.Text = "Погашен основной долг за период:";
			// 
			// txtCreditSum
			// 
			this.txtCreditSum.Location = new System.Drawing.Point(15, 100);
			this.txtCreditSum.Name = "txtCreditSum";
			this.txtCreditSum.ReadOnly = true;
			this.txtCreditSum.Size = new System.Drawing.Size(107, 20);
			this.txtCreditSum.TabIndex = 0;
			this.txtCreditSum.TabStop = false;
			this.txtCreditSum.Text = "0,00";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(194, 18);
			this.label2.TabIndex = 0;
			this.label2.Text = "Выдан кредит за период:";
			// 
			// txtStartSaldoSum
			// 
			this.txtStartSaldoSum.Location = new System.Drawing.Point(15, 54);
			this.txtStartSaldoSum.Name = "txtStartSaldoSum";
			this.txtStartSaldoSum.ReadOnly = true;
			this.txtStartSaldoSum.Size = new System.Drawing.Size(107, 20);
			this.txtStartSaldoSum.TabIndex = 0;
			this.txtStartSaldoSum.TabStop = false;
			this.txtStartSaldoSum.Text = "0,00";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(193, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Не погашено на начало периода:";
			// 
			// labelPeriod
			// 
			this.labelPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelPeriod.Location = new System.Drawing.Point(12, 9);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(251, 18);
			this.labelPeriod.TabIndex = 0;
			this.labelPeriod.Text = "Период:";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(269, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// CreditCalculationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(359, 278);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtEndSaldoSum);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPaymentPercentSum);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPaymentBodySum);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtCreditSum);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtStartSaldoSum);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreditCalculationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Расчет по кредиту";
			this.Load += new System.EventHandler(this.CreditCalculationForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Makes one pass over the rows. Rows dated before the period start give the opening
		/// balance: type 0 (issue) adds and type 1 (body payment) subtracts. Rows dated from start
		/// to end feed the issued, body-paid and interest totals by type. Example: issued 1000 and
		/// paid 200 before the start gives 800; in the period issued 0, body 300 and interest 50
		/// give an end balance of 800 + 0 - 300 = 500.
		/// </summary>
		private void SetCreditCalculation()
		{
			decimal decStartSaldoSum = 0;		// Залишок по кредиту на початок періоду
			decimal decCreditSum = 0;			// Сума наданого кредиту
			decimal decPaymentBodySum = 0;		// Сума сплаченого тіла кредиту
			decimal decPaymentPercentSum = 0;	// Сума сплачених %
			decimal decEndSaldoSum = 0;			// Залишок по кредиту на кінець періоду

			this.labelPeriod.Text = "Период: " + 
				this.m_strPeriodStartDate + " - " + 
				this.m_strPeriodEndDate;

			// Columns 6 and 3 are unboxed as int and column 2 as decimal, and column 1 is turned
			// into a date through its string form. The table must hold those types or the casts
			// throw.
			foreach (DataRow dataRowExpenseDigest in MainForm.GetMainForm().UserDatabase.Tables[9].Rows)
			{
				if((int)dataRowExpenseDigest[6] == m_iDogovorID)
				{
					#region Визначення залишку по кредиту на початок періоду
					if((int)dataRowExpenseDigest[3] == 0)
					{
						DateTime creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
						if(creditDateTime.Date < Convert.ToDateTime(this.m_strPeriodStartDate).Date)
							decStartSaldoSum += (decimal)dataRowExpenseDigest[2];
					}

					if((int)dataRowExpenseDigest[3] == 1)
					{
						DateTime creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
						if(creditDateTime.Date < Convert.ToDateTime(this.m_strPeriodStartDate).Date)
							decStartSaldoSum -= (decimal)dataRowExpenseDigest[2];
					}
					#endregion

					#region Визначення наданого по кредиту
					// Comparisons use .Date, so time of day is ignored and both period bounds are
					// inclusive.
					if((int)dataRowExpenseDigest[3] == 0)
					{
						DateTime creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
						if(creditDateTime.Date >= Convert.ToDateTime(this.m_strPeriodStartDate).Date)
						{
							creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
							if(creditDateTime.Date <= Convert.ToDateTime(this.m_strPeriodEndDate).Date)
								decCreditSum += (decimal)dataRowExpenseDigest[2];
						}
					}
					#endregion

					#region Визначення сплаченого тіла кредиту
					if((int)dataRowExpenseDigest[3] == 1)
					{
						DateTime creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
						if(creditDateTime.Date >= Convert.ToDateTime(this.m_strPeriodStartDate).Date)
						{
							creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
							if(creditDateTime.Date <= Convert.ToDateTime(this.m_strPeriodEndDate).Date)
								decPaymentBodySum += (decimal)dataRowExpenseDigest[2];
						}
					}
					#endregion

					#region Визначення сплачених %
					// Interest rows (type 2) count only toward the paid-interest total and never
					// touch the opening or closing balance.
					if((int)dataRowExpenseDigest[3] == 2)
					{
						DateTime creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
						if(creditDateTime.Date >= Convert.ToDateTime(this.m_strPeriodStartDate).Date)
						{
							creditDateTime = Convert.ToDateTime(dataRowExpenseDigest[1].ToString());
							if(creditDateTime.Date <= Convert.ToDateTime(this.m_strPeriodEndDate).Date)
								decPaymentPercentSum += (decimal)dataRowExpenseDigest[2];
						}
					}
					#endregion
				}//if DogovorID
			}

			#region Визначення залишку по кредиту на кінець періоду
			// The balance follows only issues and body payments, so interest paid does not lower
			// it.
			decEndSaldoSum = decStartSaldoSum + decCreditSum - decPaymentBodySum;
			#endregion-----------------------------------------------

			// Each total is rounded by SetRound to two places and followed by a space and the
			// currency text; an unset CurrencyABR leaves a trailing space.
			this.txtStartSaldoSum.Text = MainForm.SetRound(decStartSaldoSum, 2) + " " + this.m_strCurrencyABR;
			this.txtCreditSum.Text = MainForm.SetRound(decCreditSum, 2) + " " + this.m_strCurrencyABR;
			this.txtPaymentBodySum.Text = MainForm.SetRound(decPaymentBodySum, 2) + " " + this.m_strCurrencyABR;
			this.txtPaymentPercentSum.Text = MainForm.SetRound(decPaymentPercentSum, 2) + " " + this.m_strCurrencyABR;
			this.txtEndSaldoSum.Text = MainForm.SetRound(decEndSaldoSum, 2) + " " + this.m_strCurrencyABR;
		}//SetCreditCalculation
	
		#region Конструктор та деструктор класу
		public CreditCalculationForm(){ InitializeComponent(); }
		#endregion-----------------------------------------------

		/// <summary>
		/// The calculation runs on Load rather than in the constructor, so property values set
		/// after construction take effect.
		/// </summary>
		private void CreditCalculationForm_Load(object sender, System.EventArgs e) { SetCreditCalculation(); }

		#region Звільнення ресурсів, що використовувала форма
		/// <summary>
		/// The designer container is disposed only on explicit disposal; otherwise only the base
		/// class cleanup runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{ 
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		private System.Windows.Forms.TextBox txtEndSaldoSum;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPaymentPercentSum;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPaymentBodySum;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCreditSum;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtStartSaldoSum;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.Button btnClose;
	}
}
