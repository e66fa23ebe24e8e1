/*
 * Shows a read-only summary of one credit contract over a date period: the unpaid balance at the
 * start, credit issued, principal and interest repaid within the period, and the unpaid balance at
 * the end. Callers set the period dates, contract ID and currency suffix through write-only
 * properties before the form loads. The Load handler then runs the whole calculation once over a
 * table of the main form's user database and writes the totals into the text boxes.
 */
namespace PersonalBudgetPPC.Credits
{
	public class CreditCalculationForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;

		private System.Windows.Forms.MenuItem MenuItem_Close;

		private System.Windows.Forms.Label labelPeriod;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.TextBox txtStartSaldoSum;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.TextBox txtCreditSum;

		private System.Windows.Forms.TextBox txtPaymentBodySum;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.TextBox txtPaymentPercentSum;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.TextBox txtEndSaldoSum;

		private System.Windows.Forms.Label label5;

		private string m_strPeriodStartDate = "";

		private string m_strPeriodEndDate = "";

		/// <summary>
		/// Compared with column 6 of each row to pick out this contract's operations.
		/// </summary>
		private int m_iDogovorID;

		private string m_strCurrencyABR = "";

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtStartSaldoSum = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCreditSum = new System.Windows.Forms.TextBox();
			this.txtPaymentBodySum = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPaymentPercentSum = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtEndSaldoSum = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			this.labelPeriod.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelPeriod.Location = new System.Drawing.Point(3, 6);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(234, 18);
			this.labelPeriod.Text = "Период:";
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.Location = new System.Drawing.Point(3, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(234, 18);
			this.label1.Text = "Не погашено на начало периода:";
			this.txtStartSaldoSum.Location = new System.Drawing.Point(3, 51);
			this.txtStartSaldoSum.Name = "txtStartSaldoSum";
			this.txtStartSaldoSum.ReadOnly = true;
			this.txtStartSaldoSum.Size = new System.Drawing.Size(107, 21);
			this.txtStartSaldoSum.TabIndex = 0;
			this.txtStartSaldoSum.TabStop = false;
			this.txtStartSaldoSum.Text = "0,00";
			this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label2.Location = new System.Drawing.Point(2, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(234, 18);
			this.label2.Text = "Выдан кредит за период:";
			this.txtCreditSum.Location = new System.Drawing.Point(3, 97);
			this.txtCreditSum.Name = "txtCreditSum";
			this.txtCreditSum.ReadOnly = true;
			this.txtCreditSum.Size = new System.Drawing.Size(107, 21);
			this.txtCreditSum.TabIndex = 0;
			this.txtCreditSum.TabStop = false;
			this.txtCreditSum.Text = "0,00";
			this.txtPaymentBodySum.Location = new System.Drawing.Point(3, 143);
			this.txtPaymentBodySum.Name = "txtPaymentBodySum";
			this.txtPaymentBodySum.ReadOnly = true;
			this.txtPaymentBodySum.Size = new System.Drawing.Size(107, 21);
			this.txtPaymentBodySum.TabIndex = 0;
			this.txtPaymentBodySum.TabStop = false;
			this.txtPaymentBodySum.Text = "0,00";
			this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label3.Location = new System.Drawing.Point(3, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(234, 18);
			this.label3.Text = "Погашен основной долг за период:";
			this.txtPaymentPercentSum.Location = new System.Drawing.Point(3, 189);
			this.txtPaymentPercentSum.Name = "txtPaymentPercentSum";
			this.txtPaymentPercentSum.ReadOnly = true;
			this.txtPaymentPercentSum.Size = new System.Drawing.Size(107, 21);
			this.txtPaymentPercentSum.TabIndex = 0;
			this.txtPaymentPercentSum.TabStop = false;
			this.txtPaymentPercentSum.Text = "0,00";
			this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label4.Location = new System.Drawing.Point(3, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(234, 18);
			this.label4.Text = "Погашены проценты за период:";
			this.txtEndSaldoSum.Location = new System.Drawing.Point(3, 235);
			this.txtEndSaldoSum.Name = "txtEndSaldoSum";
			this.txtEndSaldoSum.ReadOnly = true;
			this.txtEndSaldoSum.Size = new System.Drawing.Size(107, 21);
			this.txtEndSaldoSum.TabIndex = 0;
			this.txtEndSaldoSum.TabStop = false;
			this.txtEndSaldoSum.Text = "0,00";
			this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label5.Location = new System.Drawing.Point(3, 214);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(234, 18);
			this.label5.Text = "Не погашено на конец периода:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Расчет";
			base.ClientSize = new System.Drawing.Size(240, 268);
			base.ControlBox = false;
			base.Controls.Add(this.txtEndSaldoSum);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.txtPaymentPercentSum);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.txtPaymentBodySum);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.txtCreditSum);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtStartSaldoSum);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.labelPeriod);
			base.Menu = this.menuMain;
			base.Name = "CreditCalculationForm";
			base.Load += new System.EventHandler(this.CreditCalculationForm_Load);
			base.ResumeLayout(false);
		}

		public CreditCalculationForm()
		{
			this.InitializeComponent();
		}

		public string PeriodStartDate
		{
			set
			{
				this.m_strPeriodStartDate = value;
			}
		}

		public string PeriodEndDate
		{
			set
			{
				this.m_strPeriodEndDate = value;
			}
		}

		public int DogovorID
		{
			set
			{
				this.m_iDogovorID = value;
			}
		}

		public string CurrencyABR
		{
			set
			{
				this.m_strCurrencyABR = value;
			}
		}

		/// <summary>
		/// Makes one pass over all rows. Column 6 selects the contract, column 3 the operation kind
		/// (0 feeds the issued total, 1 the principal total, 2 the interest total), column 1 the
		/// date and column 2 the amount. Dates are compared by day only, and the period includes
		/// both its start and end days.
		/// </summary>
		private void SetCreditCalculation()
		{
			decimal startSaldo = new decimal(0);
			decimal creditSum = new decimal(0);
			decimal paymentBodySum = new decimal(0);
			decimal paymentPercentSum = new decimal(0);
			decimal endSaldo = new decimal(0);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.labelPeriod.Text = "Период: " + this.m_strPeriodStartDate + " - " + this.m_strPeriodEndDate;
			foreach (System.Data.DataRow dataRow in MainForm.GetMainForm().UserDatabase.Tables[9].Rows)
			{
				// Before the period, kind 0 raises and kind 1 lowers the opening balance, while
				// kind 2 rows never touch it.
				if ((int)dataRow[6] == this.m_iDogovorID && (int)dataRow[3] == 0 && System.Convert.ToDateTime(dataRow[1].ToString()).Date < System.Convert.ToDateTime(this.m_strPeriodStartDate).Date)
				{
					startSaldo += (decimal)dataRow[2];
				}
				if ((int)dataRow[6] == this.m_iDogovorID && (int)dataRow[3] == 1 && System.Convert.ToDateTime(dataRow[1].ToString()).Date < System.Convert.ToDateTime(this.m_strPeriodStartDate).Date)
				{
					startSaldo -= (decimal)dataRow[2];
				}
				if ((int)dataRow[6] == this.m_iDogovorID && (int)dataRow[3] == 0 && System.Convert.ToDateTime(dataRow[1].ToString()).Date >= System.Convert.ToDateTime(this.m_strPeriodStartDate).Date && System.Convert.ToDateTime(dataRow[1].ToString()).Date <= System.Convert.ToDateTime(this.m_strPeriodEndDate).Date)
				{
					creditSum += (decimal)dataRow[2];
				}
				if ((int)dataRow[6] == this.m_iDogovorID && (int)dataRow[3] == 1 && System.Convert.ToDateTime(dataRow[1].ToString()).Date >= System.Convert.ToDateTime(this.m_strPeriodStartDate).Date && System.Convert.ToDateTime(dataRow[1].ToString()).Date <= System.Convert.ToDateTime(this.m_strPeriodEndDate).Date)
				{
					paymentBodySum += (decimal)dataRow[2];
				}
				if ((int)dataRow[6] == this.m_iDogovorID && (int)dataRow[3] == 2 && System.Convert.ToDateTime(dataRow[1].ToString()).Date >= System.Convert.ToDateTime(this.m_strPeriodStartDate).Date && System.Convert.ToDateTime(dataRow[1].ToString()).Date <= System.Convert.ToDateTime(this.m_strPeriodEndDate).Date)
				{
					paymentPercentSum += (decimal)dataRow[2];
				}
			}
			// Interest is left out of the balance. For example, 1000 issued and 200 repaid before
			// the period give 800 at the start, and 100 principal plus 15 interest repaid inside
			// the period leave 700 at the end.
			endSaldo = startSaldo + creditSum - paymentBodySum;
			// Each total goes through MainForm.SetRound with 2 and is followed by a space and the
			// currency abbreviation.
			this.txtStartSaldoSum.Text = MainForm.SetRound(startSaldo, 2) + " " + this.m_strCurrencyABR;
			this.txtCreditSum.Text = MainForm.SetRound(creditSum, 2) + " " + this.m_strCurrencyABR;
			this.txtPaymentBodySum.Text = MainForm.SetRound(paymentBodySum, 2) + " " + this.m_strCurrencyABR;
			this.txtPaymentPercentSum.Text = MainForm.SetRound(paymentPercentSum, 2) + " " + this.m_strCurrencyABR;
			this.txtEndSaldoSum.Text = MainForm.SetRound(endSaldo, 2) + " " + this.m_strCurrencyABR;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void CreditCalculationForm_Load(object sender, System.EventArgs e)
		{
			this.SetCreditCalculation();
		}

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modally shown form closes it, and the caller sees Cancel.
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
