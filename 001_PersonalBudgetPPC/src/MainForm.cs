/*
 * Builds and owns the program's in-memory data and sends the main menu and buttons to the other
 * forms. The constructor stores this instance in a static field that GetMainForm returns, so other
 * forms can reach the shared DataSet through UserDatabase. The Load event records the program
 * folder and calls CreateDatabase, which adds thirteen DataTables and fills them with a year of
 * sample entries. The budget, report and journal handlers first refuse to run on an empty Currency
 * table, then chain a parameter dialog into a result dialog. SetRound is a static helper that
 * formats decimals with a comma.
 */
using PersonalBudgetPPC.Articles;
using PersonalBudgetPPC.Banks;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Budget;
using PersonalBudgetPPC.Business;
using PersonalBudgetPPC.Costs;
using PersonalBudgetPPC.Credits;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.Profits;
using PersonalBudgetPPC.ProgramSettings;
using PersonalBudgetPPC.Reports.DynamicReports;
using PersonalBudgetPPC.Reports.TotalReports;
using PersonalBudgetPPC.Rolls;
using System.Windows.Forms;
using PersonalBudgetPPC.Money;
using PersonalBudgetPPC.CurrencyConvert;

namespace PersonalBudgetPPC
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// The one DataSet that holds every table. The constructor creates it empty, and it only
		/// gets its tables when CreateDatabase runs from the Load event. Code that reads a table by
		/// name before Load finds none, and the name indexer of the Tables collection then returns
		/// null.
		/// </summary>
		private System.Data.DataSet m_dsUserDBase;
		/// <summary>
		/// Returns the DataSet object held by the form, not a copy. Rows that other forms add, edit
		/// or delete through it are the same rows that the Currency row-count checks in the
		/// handlers below look at.
		/// </summary>
		public System.Data.DataSet UserDatabase
		{
			get
			{
				return m_dsUserDBase;
			}
		}

		/// <summary>
		/// The constructor sets this to the newest MainForm, and GetMainForm returns it. It stays
		/// null until the first MainForm is constructed, and a second MainForm would replace the
		/// stored reference.
		/// </summary>
		private static MainForm m_fmMain;

        /// <summary>
        /// Starts empty. MainForm_Load sets it to the folder of the running program's first module,
        /// before CreateDatabase runs. CreateDatabase does not read it.
        /// </summary>
        private string m_strDBaseFilePath = "";

		/// <summary>
		/// Holds the default date ranges for the budget dialog and the two journal dialogs. The
		/// handlers read StartBudgetDate/EndBudgetDate, StartProfitDate/EndProfitDate and
		/// StartCostDate/EndCostDate from it, and none of them writes the chosen dates back.
		/// </summary>
		private PeriodStore m_clPeriodRollsStore = new PeriodStore();

		/// <summary>
		/// The public setter lets other code replace the whole store. Handlers read through this
		/// property each time, so after a replacement they take their default dates from the new
		/// object.
		/// </summary>
		public PeriodStore PeriodRollsStore
		{
			get
			{
				return m_clPeriodRollsStore;
			}
			set
			{
				m_clPeriodRollsStore = value;
			}
		}

		/// <summary>
		/// Builds the designer controls and then the empty DataSet, and records this instance. The
		/// schema and the sample rows come later, when the Load event calls CreateDatabase.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			m_dsUserDBase = new System.Data.DataSet();
			// Publishes this instance for GetMainForm. From here on, other forms can reach
			// UserDatabase and PeriodRollsStore without being handed a reference.
			m_fmMain = this;

        }

		/// <summary>
		/// Builds the schema first and the sample data second. Every table gets its columns, keys
		/// and constraints, all thirteen are added, and only then are rows inserted. So a failed
		/// insert, which shows a message and returns, still leaves the full schema with part of the
		/// sample rows. The method must run once per DataSet, because adding a table whose name is
		/// already in the collection throws.
		/// </summary>
		private void CreateDatabase()
		{	// Формирование структуры базы данных

			// Business table: a generated integer key and a name that must be unique. Articles,
			// credit contracts and currency conversions store its BusinessID.
			System.Data.DataTable dtBusiness = new System.Data.DataTable("Business");
			// Type.GetType with a full core type name such as System.Int32 gives the same Type as
			// typeof(int). Every column in this method is typed this way.
			System.Data.DataColumn dcBusinessID = new System.Data.DataColumn("BusinessID", System.Type.GetType("System.Int32"));
			// With seed 1 and step 1, the first row added gets 1, the second 2, and so on. The
			// sample rows below hard-code IDs such as CurrencyID 1, BankID 1 and AccountID 2, and
			// these depend on this numbering and on rows being added in the order written.
			dcBusinessID.AutoIncrement = true;
			dcBusinessID.AutoIncrementSeed = 1;
			dcBusinessID.AutoIncrementStep = 1;
			dtBusiness.Columns.Add(dcBusinessID);
			System.Data.DataColumn dcBusinessName = new System.Data.DataColumn("BusinessName", System.Type.GetType("System.String"));
			// Because the name is unique, adding a second business with the same BusinessName
			// makes Rows.Add throw a ConstraintException. The sample code's catch blocks would
			// then report it as a sample-data failure.
			dcBusinessName.Unique = true;
			dtBusiness.Columns.Add(dcBusinessName);
			// A primary key on the generated ID rejects duplicate IDs and lets callers look rows
			// up with Rows.Find by BusinessID.
			dtBusiness.PrimaryKey = new System.Data.DataColumn[] { dtBusiness.Columns["BusinessID"] };

			// Income article table. Unlike Business, the name alone is not unique; only the pair
			// of name and BusinessID is. So two different businesses may each have an article with
			// the same name.
			System.Data.DataTable dtProfitArticles = new System.Data.DataTable("ProfitArticles");
			System.Data.DataColumn dcProfitArticleID = new System.Data.DataColumn("ArticleID", System.Type.GetType("System.Int32"));
			dcProfitArticleID.AutoIncrement = true;
			dcProfitArticleID.AutoIncrementSeed = 1;
			dcProfitArticleID.AutoIncrementStep = 1;
			dtProfitArticles.Columns.Add(dcProfitArticleID);
			System.Data.DataColumn dcProfitArticleName = new System.Data.DataColumn("ArticleName", System.Type.GetType("System.String"));
			dtProfitArticles.Columns.Add(dcProfitArticleName);
			// BusinessID here is a plain Int32. This method creates no DataRelation or
			// ForeignKeyConstraint, so nothing checks that the value names an existing Business
			// row, and nothing stops a Business row that articles still use from being deleted.
			System.Data.DataColumn dcProfitArticlePID = new System.Data.DataColumn("BusinessID", System.Type.GetType("System.Int32"));
			dtProfitArticles.Columns.Add(dcProfitArticlePID);
			dtProfitArticles.PrimaryKey = new System.Data.DataColumn[] { dtProfitArticles.Columns["ArticleID"] };
			// A two-column UniqueConstraint. Adding a name twice under BusinessID 1 throws, while
			// the same name under BusinessID 1 and BusinessID 2 is accepted.
			System.Data.UniqueConstraint uniqueProArticles = new System.Data.UniqueConstraint(
				new System.Data.DataColumn[] { dtProfitArticles.Columns["ArticleName"], dtProfitArticles.Columns["BusinessID"] });
			dtProfitArticles.Constraints.Add(uniqueProArticles);

			// Income entries: one row per received amount, with date, sum, free text, and the IDs
			// of its article, currency and account. Like the other link columns, these IDs are not
			// tied to their tables by relations.
			System.Data.DataTable dtProfitItem = new System.Data.DataTable("ProfitItems");
			System.Data.DataColumn dcProfitItemID = new System.Data.DataColumn("ItemID", System.Type.GetType("System.Decimal"));
			dcProfitItemID.AutoIncrement = true;
			dcProfitItemID.AutoIncrementSeed = 1;
			dcProfitItemID.AutoIncrementStep = 1;
			dtProfitItem.Columns.Add(dcProfitItemID);
			// The date is stored as a DateTime value. The sample rows give each entry a calendar
			// date, and several entries may share the same date because only ItemID is a key.
			System.Data.DataColumn dcProfitItemDate = new System.Data.DataColumn("ItemDate", System.Type.GetType("System.DateTime"));
			dtProfitItem.Columns.Add(dcProfitItemDate);
			// Amounts are Decimal. The sample code assigns int literals such as 1300, and the
			// DataRow converts them to the column type on assignment.
			System.Data.DataColumn dcProfitSumm = new System.Data.DataColumn("ItemSum", System.Type.GetType("System.Decimal"));
			dtProfitItem.Columns.Add(dcProfitSumm);
			// A free-text note for income rows. The sample rows store an empty string or a short
			// label, never DBNull.
			System.Data.DataColumn dcProfitInformation = new System.Data.DataColumn("ItemAddInfo", System.Type.GetType("System.String"));
			dtProfitItem.Columns.Add(dcProfitInformation);
			System.Data.DataColumn dcProfitArticle = new System.Data.DataColumn("ArticleID", System.Type.GetType("System.Int32"));
			dtProfitItem.Columns.Add(dcProfitArticle);
			System.Data.DataColumn dcProfitCurrencyID = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dtProfitItem.Columns.Add(dcProfitCurrencyID);
			// AccountID accepts any Int32. The sample rows often use -1, a value the BankAccount
			// key (seed 1, step 1) never produces, so those rows match no account row.
			System.Data.DataColumn dcProfitAccountID = new System.Data.DataColumn("AccountID", System.Type.GetType("System.Int32"));
			dtProfitItem.Columns.Add(dcProfitAccountID);
			dtProfitItem.PrimaryKey = new System.Data.DataColumn[] { dtProfitItem.Columns["ItemID"] };

			// Cost articles have the same three columns and the same name-plus-business uniqueness
			// as income articles, but in a separate table. Cost ArticleID 1 and income ArticleID 1
			// are therefore different articles, numbered independently.
			System.Data.DataTable dtCostArticles = new System.Data.DataTable("CostArticles");
			System.Data.DataColumn dcCostArticleID = new System.Data.DataColumn("ArticleID", System.Type.GetType("System.Int32"));
			dcCostArticleID.AutoIncrement = true;
			dcCostArticleID.AutoIncrementSeed = 1;
			dcCostArticleID.AutoIncrementStep = 1;
			dtCostArticles.Columns.Add(dcCostArticleID);
			System.Data.DataColumn dcCostArticleName = new System.Data.DataColumn("ArticleName", System.Type.GetType("System.String"));
			dtCostArticles.Columns.Add(dcCostArticleName);
			System.Data.DataColumn dcCostArticlePID = new System.Data.DataColumn("BusinessID", System.Type.GetType("System.Int32"));
			dtCostArticles.Columns.Add(dcCostArticlePID);
			dtCostArticles.PrimaryKey = new System.Data.DataColumn[] { dtCostArticles.Columns["ArticleID"] };
			System.Data.UniqueConstraint uniqueCosArticles = new System.Data.UniqueConstraint(
				new System.Data.DataColumn[] { dtCostArticles.Columns["ArticleName"], dtCostArticles.Columns["BusinessID"] });
			dtCostArticles.Constraints.Add(uniqueCosArticles);

			// Cost entries match income entries except for the text column. They have ItemName
			// where income rows have ItemAddInfo, and the column sits before ItemSum, so code that
			// handles both tables must pick the text column by table.
			System.Data.DataTable dtCostItem = new System.Data.DataTable("CostItems");
			System.Data.DataColumn dcCostItemID = new System.Data.DataColumn("ItemID", System.Type.GetType("System.Decimal"));
			dcCostItemID.AutoIncrement = true;
			dcCostItemID.AutoIncrementSeed = 1;
			dcCostItemID.AutoIncrementStep = 1;
			dtCostItem.Columns.Add(dcCostItemID);
			System.Data.DataColumn dcCostItemDate = new System.Data.DataColumn("ItemDate", System.Type.GetType("System.DateTime"));
			dtCostItem.Columns.Add(dcCostItemDate);
			// ItemName holds the purchase description. The sample costs use it for shop or item
			// names such as the fuel grade.
			System.Data.DataColumn dcCostItemName = new System.Data.DataColumn("ItemName", System.Type.GetType("System.String"));
			dtCostItem.Columns.Add(dcCostItemName);
			System.Data.DataColumn dcCostSumm = new System.Data.DataColumn("ItemSum", System.Type.GetType("System.Decimal"));
			dtCostItem.Columns.Add(dcCostSumm);
			System.Data.DataColumn dcCostArticle = new System.Data.DataColumn("ArticleID", System.Type.GetType("System.Int32"));
			dtCostItem.Columns.Add(dcCostArticle);
			System.Data.DataColumn dcCostCurrencyID = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dtCostItem.Columns.Add(dcCostCurrencyID);
			System.Data.DataColumn dcCostAccountID = new System.Data.DataColumn("AccountID", System.Type.GetType("System.Int32"));
			dtCostItem.Columns.Add(dcCostAccountID);
			dtCostItem.PrimaryKey = new System.Data.DataColumn[] { dtCostItem.Columns["ItemID"] };

			// Currency has two independent unique columns. Both the full name and the abbreviation
			// must differ from every existing row, so a new currency that repeats only one of them
			// is still rejected.
			System.Data.DataTable dtCurrency = new System.Data.DataTable("Currency");
			System.Data.DataColumn dcCurrencyID = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dcCurrencyID.AutoIncrement = true;
			dcCurrencyID.AutoIncrementSeed = 1;
			dcCurrencyID.AutoIncrementStep = 1;
			dtCurrency.Columns.Add(dcCurrencyID);
			System.Data.DataColumn dcCurrencyName = new System.Data.DataColumn("CurrencyName", System.Type.GetType("System.String"));
			dcCurrencyName.Unique = true;
			dtCurrency.Columns.Add(dcCurrencyName);
			// The abbreviation column. The sample fills it with three-letter codes, and uniqueness
			// is checked on its own, apart from CurrencyName.
			System.Data.DataColumn dcCurrencyABR = new System.Data.DataColumn("CurrencyABR", System.Type.GetType("System.String"));
			dcCurrencyABR.Unique = true;
			dtCurrency.Columns.Add(dcCurrencyABR);
			dtCurrency.PrimaryKey = new System.Data.DataColumn[] { dtCurrency.Columns["CurrencyID"] };

			// Bank: a generated BankID, a unique BankName, and a free-text placement that may
			// repeat across banks.
			System.Data.DataTable dtBank = new System.Data.DataTable("Bank");
			System.Data.DataColumn dcBankID = new System.Data.DataColumn("BankID", System.Type.GetType("System.Int32"));
			dcBankID.AutoIncrement = true;
			dcBankID.AutoIncrementSeed = 1;
			dcBankID.AutoIncrementStep = 1;
			dtBank.Columns.Add(dcBankID);
			System.Data.DataColumn dcBankName = new System.Data.DataColumn("BankName", System.Type.GetType("System.String"));
			dcBankName.Unique = true;
			dtBank.Columns.Add(dcBankName);
			// BankPlacement has no constraint and may be empty or repeated.
			System.Data.DataColumn dcBankPlacement = new System.Data.DataColumn("BankPlacement", System.Type.GetType("System.String"));
			dtBank.Columns.Add(dcBankPlacement);
			dtBank.PrimaryKey = new System.Data.DataColumn[] { dtBank.Columns["BankID"] };

			// Bank accounts link an account to a currency and a bank by ID. Neither AccountName
			// nor AccountNumber is unique, so two accounts may share a number.
			System.Data.DataTable dtBankAccount = new System.Data.DataTable("BankAccount");
			System.Data.DataColumn dcAccountID = new System.Data.DataColumn("AccountID", System.Type.GetType("System.Int32"));
			dcAccountID.AutoIncrement = true;
			dcAccountID.AutoIncrementSeed = 1;
			dcAccountID.AutoIncrementStep = 1;
			dtBankAccount.Columns.Add(dcAccountID);
			System.Data.DataColumn dcAccountName = new System.Data.DataColumn("AccountName", System.Type.GetType("System.String"));
			dtBankAccount.Columns.Add(dcAccountName);
			System.Data.DataColumn dcAccountNumber = new System.Data.DataColumn("AccountNumber", System.Type.GetType("System.String"));
			dtBankAccount.Columns.Add(dcAccountNumber);
			// The account's currency as a CurrencyID. The sample gives account 1 currency 1 and
			// account 2 currency 2, and the income rows in currency 2 use account 2, so the two
			// agree.
			System.Data.DataColumn dcAccountCurrencyID = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dtBankAccount.Columns.Add(dcAccountCurrencyID);
			System.Data.DataColumn dcAccountBankID = new System.Data.DataColumn("BankID", System.Type.GetType("System.Int32"));
			dtBankAccount.Columns.Add(dcAccountBankID);
			dtBankAccount.PrimaryKey = new System.Data.DataColumn[] { dtBankAccount.Columns["AccountID"] };

			// Credit contracts: date, number, bank, currency, term, payment day, amount, rate,
			// description and owning business. Only DogovorID is constrained, through the primary
			// key.
			System.Data.DataTable dtCreditDogovors = new System.Data.DataTable("CreditDogovors");
			System.Data.DataColumn dcDogovorID = new System.Data.DataColumn("DogovorID", System.Type.GetType("System.Int32"));
			dcDogovorID.AutoIncrement = true;
			dcDogovorID.AutoIncrementSeed = 1;
			dcDogovorID.AutoIncrementStep = 1;
			dtCreditDogovors.Columns.Add(dcDogovorID);
			System.Data.DataColumn dcDogovorDate = new System.Data.DataColumn("DogovorDate", System.Type.GetType("System.DateTime"));
			dtCreditDogovors.Columns.Add(dcDogovorDate);
			System.Data.DataColumn dcDogovorNumber = new System.Data.DataColumn("DogovorNumber", System.Type.GetType("System.String"));
			dtCreditDogovors.Columns.Add(dcDogovorNumber);
			System.Data.DataColumn dcCreditBankID = new System.Data.DataColumn("BankID", System.Type.GetType("System.Int32"));
			dtCreditDogovors.Columns.Add(dcCreditBankID);
			System.Data.DataColumn dcCreditCurrencyID = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dtCreditDogovors.Columns.Add(dcCreditCurrencyID);
			// CreditPeriod and MonthDayPayment are plain integers with no range check. The sample
			// contract stores 12 and 10 in them, and the sample payment rows come in twelve
			// monthly pairs.
			System.Data.DataColumn dcCreditPeriod = new System.Data.DataColumn("CreditPeriod", System.Type.GetType("System.Int32"));
			dtCreditDogovors.Columns.Add(dcCreditPeriod);
			System.Data.DataColumn dcCreditMonthDayPayment = new System.Data.DataColumn("MonthDayPayment", System.Type.GetType("System.Int32"));
			dtCreditDogovors.Columns.Add(dcCreditMonthDayPayment);
			System.Data.DataColumn dcCreditSumma = new System.Data.DataColumn("CreditSum", System.Type.GetType("System.Decimal"));
			dtCreditDogovors.Columns.Add(dcCreditSumma);
			// CreditPercent is Decimal. The sample stores 15, and every sample type 2 payment
			// equals the balance left after the earlier type 1 payments times 15 / 12 / 100; for
			// example, 10000 × 0.0125 = 125.
			System.Data.DataColumn dcCreditPercent = new System.Data.DataColumn("CreditPercent", System.Type.GetType("System.Decimal"));
			dtCreditDogovors.Columns.Add(dcCreditPercent);
			System.Data.DataColumn dcCreditDescription = new System.Data.DataColumn("CreditDescription", System.Type.GetType("System.String"));
			dtCreditDogovors.Columns.Add(dcCreditDescription);
			System.Data.DataColumn dcCreditPID = new System.Data.DataColumn("BusinessID", System.Type.GetType("System.Int32"));
			dtCreditDogovors.Columns.Add(dcCreditPID);

			// Only the generated ID is a key. DogovorNumber is not unique, so two contracts may
			// carry the same number.
			dtCreditDogovors.PrimaryKey = new System.Data.DataColumn[] { dtCreditDogovors.Columns["DogovorID"] };

			// Payments against a credit contract, linked by DogovorID. Each row has a date, a sum,
			// an integer type, a text description and an account ID.
			System.Data.DataTable dtCreditPayments = new System.Data.DataTable("CreditPayments");
			System.Data.DataColumn dcPaymentID = new System.Data.DataColumn("PaymentID", System.Type.GetType("System.Decimal"));
			dcPaymentID.AutoIncrement = true;
			dcPaymentID.AutoIncrementSeed = 1;
			dcPaymentID.AutoIncrementStep = 1;
			dtCreditPayments.Columns.Add(dcPaymentID);
			System.Data.DataColumn dcPaymentDate = new System.Data.DataColumn("PaymentDate", System.Type.GetType("System.DateTime"));
			dtCreditPayments.Columns.Add(dcPaymentDate);
			System.Data.DataColumn dcPaymentSumm = new System.Data.DataColumn("PaymentSum", System.Type.GetType("System.Decimal"));
			dtCreditPayments.Columns.Add(dcPaymentSumm);
			// An integer code. The sample uses 0 for a single row equal to the full credit sum,
			// and 1 and 2 for the pairs recorded each month.
			System.Data.DataColumn dcPaymentType = new System.Data.DataColumn("PaymentType", System.Type.GetType("System.Int32"));
			dtCreditPayments.Columns.Add(dcPaymentType);
			System.Data.DataColumn dcPaymentDescription = new System.Data.DataColumn("PaymentDescription", System.Type.GetType("System.String"));
			dtCreditPayments.Columns.Add(dcPaymentDescription);
			System.Data.DataColumn dcPaymentAccountID = new System.Data.DataColumn("AccountID", System.Type.GetType("System.Int32"));
			dtCreditPayments.Columns.Add(dcPaymentAccountID);
			// DogovorID links a payment to its contract. All sample payments use 1, the only
			// sample contract.
			System.Data.DataColumn dcPaymentDogovorID = new System.Data.DataColumn("DogovorID", System.Type.GetType("System.Int32"));
			dtCreditPayments.Columns.Add(dcPaymentDogovorID);
			dtCreditPayments.PrimaryKey = new System.Data.DataColumn[] { dtCreditPayments.Columns["PaymentID"] };

			// Currency conversions. Each operation has an outgoing side and an incoming side, each
			// given as an account ID and a currency ID, plus the amount, a rate and the business.
			System.Data.DataTable dtCurrencyConvert = new System.Data.DataTable("CurrencyConvert");
			System.Data.DataColumn dcCurrencyConvertID = new System.Data.DataColumn("ConvertID", System.Type.GetType("System.Decimal"));
			dcCurrencyConvertID.AutoIncrement = true;
			dcCurrencyConvertID.AutoIncrementSeed = 1;
			dcCurrencyConvertID.AutoIncrementStep = 1;
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertID);
			System.Data.DataColumn dcCurrencyConvertDate = new System.Data.DataColumn("ConvertDate", System.Type.GetType("System.DateTime"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertDate);
			// An integer code. The sample uses 1 for currency 1 out and currency 2 in, and 0 for
			// the opposite direction.
			System.Data.DataColumn dcCurrencyConvertType = new System.Data.DataColumn("OperationType", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertType);
			// The sample rows fill either the account or the currency on a side and put -1 in the
			// other. Code reading this table has to check which of the two is set.
			System.Data.DataColumn dcCurrencyConvertOutAccountID = new System.Data.DataColumn("OutAccountID", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertOutAccountID);
			System.Data.DataColumn dcCurrencyConvertOutCurrencyID = new System.Data.DataColumn("OutCurrencyID", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertOutCurrencyID);
			System.Data.DataColumn dcCurrencyConvertInAccountID = new System.Data.DataColumn("InAccountID", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertInAccountID);
			System.Data.DataColumn dcCurrencyConvertInCurrencyID = new System.Data.DataColumn("InCurrencyID", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertInCurrencyID);
			System.Data.DataColumn dcCurrencyConvertSumm = new System.Data.DataColumn("CurrencySum", System.Type.GetType("System.Decimal"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertSumm);
			// Kurs is Decimal. The sample assigns double literals such as 5.1, which the row
			// converts to the column type when the value is set.
			System.Data.DataColumn dcCurrencyConvertKurs = new System.Data.DataColumn("Kurs", System.Type.GetType("System.Decimal"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertKurs);
			System.Data.DataColumn dcCurrencyConvertPID = new System.Data.DataColumn("BusinessID", System.Type.GetType("System.Int32"));
			dtCurrencyConvert.Columns.Add(dcCurrencyConvertPID);
			dtCurrencyConvert.PrimaryKey = new System.Data.DataColumn[] { dtCurrencyConvert.Columns["ConvertID"] };

			// Transfers between accounts or currencies. It has the same out/in pairs as
			// conversions but a single PaymentSum and no rate or business. CreateDatabase adds no
			// sample rows, so this table starts empty.
			System.Data.DataTable dtPaymentMoneyStore = new System.Data.DataTable("PaymentMoneyStores");
			System.Data.DataColumn dcMoneyPaymentID = new System.Data.DataColumn("PaymentID", System.Type.GetType("System.Decimal"));
			dcMoneyPaymentID.AutoIncrement = true;
			dcMoneyPaymentID.AutoIncrementSeed = 1;
			dcMoneyPaymentID.AutoIncrementStep = 1;
			dtPaymentMoneyStore.Columns.Add(dcMoneyPaymentID);
			System.Data.DataColumn dcMoneyPaymentDate = new System.Data.DataColumn("PaymentDate", System.Type.GetType("System.DateTime"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyPaymentDate);
			System.Data.DataColumn dcMoneyOutAccountID = new System.Data.DataColumn("OutAccountID", System.Type.GetType("System.Int32"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyOutAccountID);
			System.Data.DataColumn dcMoneyOutCurrencyID = new System.Data.DataColumn("OutCurrencyID", System.Type.GetType("System.Int32"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyOutCurrencyID);
			System.Data.DataColumn dcMoneyInAccountID = new System.Data.DataColumn("InAccountID", System.Type.GetType("System.Int32"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyInAccountID);
			System.Data.DataColumn dcMoneyInCurrencyID = new System.Data.DataColumn("InCurrencyID", System.Type.GetType("System.Int32"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyInCurrencyID);
			System.Data.DataColumn dcMoneyInSumma = new System.Data.DataColumn("PaymentSum", System.Type.GetType("System.Decimal"));
			dtPaymentMoneyStore.Columns.Add(dcMoneyInSumma);
			dtPaymentMoneyStore.PrimaryKey = new System.Data.DataColumn[] { dtPaymentMoneyStore.Columns["PaymentID"] };

			// Holds the ID of the main currency. There is no key or unique constraint, so the
			// schema would accept several rows; the sample adds exactly one.
			System.Data.DataTable dtMainCurrency = new System.Data.DataTable("MainCurrency");
			System.Data.DataColumn dcMainCurrency = new System.Data.DataColumn("CurrencyID", System.Type.GetType("System.Int32"));
			dtMainCurrency.Columns.Add(dcMainCurrency);

			// Добавление таблиц к объекту-набору данных (базе)

			m_dsUserDBase.Tables.Add(dtBusiness);
			// The order of these Add calls fixes each table's index: Business 0, ProfitArticles 1,
			// ProfitItems 2, CostArticles 3, CostItems 4, Currency 5, Bank 6, BankAccount 7,
			// CreditDogovors 8, CreditPayments 9, CurrencyConvert 10, PaymentMoneyStores 11,
			// MainCurrency 12. DataTablesID relies on indices 5 and 12, so inserting or reordering
			// a table here shifts them.
			m_dsUserDBase.Tables.Add(dtProfitArticles);
			m_dsUserDBase.Tables.Add(dtProfitItem);
			m_dsUserDBase.Tables.Add(dtCostArticles);
			m_dsUserDBase.Tables.Add(dtCostItem);
			// Currency lands at index 5, the value of DataTablesID.CURRENCY_LIST.
			m_dsUserDBase.Tables.Add(dtCurrency);
			m_dsUserDBase.Tables.Add(dtBank);
			m_dsUserDBase.Tables.Add(dtBankAccount);
			m_dsUserDBase.Tables.Add(dtCreditDogovors);
			m_dsUserDBase.Tables.Add(dtCreditPayments);
			m_dsUserDBase.Tables.Add(dtCurrencyConvert);
			m_dsUserDBase.Tables.Add(dtPaymentMoneyStore);
			// MainCurrency lands at index 12, the value of DataTablesID.MAIN_CURRENCY, and must
			// stay the thirteenth table added.
			m_dsUserDBase.Tables.Add(dtMainCurrency);

			// Формирование части базы данных для демонстрации

			// Business
			System.Data.DataRow row = m_dsUserDBase.Tables["Business"].NewRow();
			// The first Business row, so its generated BusinessID is 1. Every sample article below
			// takes its BusinessID from this row through Rows[0].
			row["BusinessName"] = "Личные финансы";
			// Every sample insert follows the same steps: add the row, commit it, and on any
			// exception show an error and leave the method. Rows already added and committed
			// before a failure stay in their tables.
			try
			{
				m_dsUserDBase.Tables["Business"].Rows.Add(row);
				// AcceptChanges marks the new row Unchanged. Sample rows therefore show no Added
				// state to later RowState checks or GetChanges calls.
				m_dsUserDBase.Tables["Business"].AcceptChanges();
			}
			catch (System.Exception)
			{
				// The return skips every later sample insert in every table, so a failure here
				// also leaves the accounts, items and credit tables empty.
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// The second business gets BusinessID 2. No sample article, contract or conversion
			// refers to it, so it starts with no data.
			row = m_dsUserDBase.Tables["Business"].NewRow();
			row["BusinessName"] = "Командировки";
			try
			{
				m_dsUserDBase.Tables["Business"].Rows.Add(row);
				m_dsUserDBase.Tables["Business"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ProfitArticles
			int iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			// This income article gets ArticleID 1 and BusinessID 1, read from Rows[0]. The (int)
			// unboxing works because BusinessID is an Int32 column. The 2007-12-31 income row
			// below points at this article.
			row = m_dsUserDBase.Tables["ProfitArticles"].NewRow();
			row["ArticleName"] = "Средства на начало 2008 г";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["ProfitArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Re-reads the same Rows[0] value, so every sample article belongs to BusinessID 1.
			// This row becomes income ArticleID 2, which the monthly income rows use.
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["ProfitArticles"].NewRow();
			row["ArticleName"] = "Основная зарплата";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["ProfitArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// Income ArticleID 3. The rows whose ItemAddInfo names a firm, in both currencies, use
			// it.
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["ProfitArticles"].NewRow();
			row["ArticleName"] = "Совместительство";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["ProfitArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Income ArticleID 4. A single sample income row uses it.
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["ProfitArticles"].NewRow();
			row["ArticleName"] = "Дополнительные доходы";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["ProfitArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// CostArticles
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			// Cost ArticleID 1, used by the grocery rows. Duplicate checks for cost articles run
			// only within this table, so repeating an income article's name here would be
			// accepted.
			row = m_dsUserDBase.Tables["CostArticles"].NewRow();
			row["ArticleName"] = "Продукты";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["CostArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["CostArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Cost ArticleID 2, used by every row named "A-95".
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["CostArticles"].NewRow();
			row["ArticleName"] = "Бензин";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["CostArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["CostArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Cost ArticleID 3, used by four one-off purchases.
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["CostArticles"].NewRow();
			row["ArticleName"] = "Промтовары";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["CostArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["CostArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Cost ArticleID 4, used by the monthly housing and utility rows.
			iBusinessID = (int)m_dsUserDBase.Tables["Business"].Rows[0]["BusinessID"];
			row = m_dsUserDBase.Tables["CostArticles"].NewRow();
			row["ArticleName"] = "Коммунальные платежи";
			row["BusinessID"] = iBusinessID;
			try
			{
				m_dsUserDBase.Tables["CostArticles"].Rows.Add(row);
				m_dsUserDBase.Tables["CostArticles"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Currency
			row = m_dsUserDBase.Tables["Currency"].NewRow();
			// The first currency, so CurrencyID 1. The accounts, items, credit contract,
			// conversions and MainCurrency below use 1 to refer to it.
			row["CurrencyName"] = "Украинская гривня";
			row["CurrencyABR"] = "UAH";
			try
			{
				m_dsUserDBase.Tables["Currency"].Rows.Add(row);
				m_dsUserDBase.Tables["Currency"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			row = m_dsUserDBase.Tables["Currency"].NewRow();
			// The second currency, CurrencyID 2. The second account and the income rows with iCost
			// 2 refer to it.
			row["CurrencyName"] = "Американский доллар";
			row["CurrencyABR"] = "USD";
			try
			{
				m_dsUserDBase.Tables["Currency"].Rows.Add(row);
				m_dsUserDBase.Tables["Currency"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Bank
			row = m_dsUserDBase.Tables["Bank"].NewRow();
			// The only bank, BankID 1, which both accounts and the credit contract reference.
			row["BankName"] = "УкрБанк";
			row["BankPlacement"] = "Украина, г. Киев";
			try
			{
				m_dsUserDBase.Tables["Bank"].Rows.Add(row);
				m_dsUserDBase.Tables["Bank"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// BankAccount
			row = m_dsUserDBase.Tables["BankAccount"].NewRow();
			// The first account, AccountID 1, in CurrencyID 1 at BankID 1. Income and cost rows
			// with iAccount 1 point here.
			row["AccountName"] = "Текущий (UAH)";
			row["AccountNumber"] = "1234";
			row["CurrencyID"] = 1;
			row["BankID"] = 1;
			try
			{
				m_dsUserDBase.Tables["BankAccount"].Rows.Add(row);
				m_dsUserDBase.Tables["BankAccount"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// The second account, AccountID 2, in CurrencyID 2. Only income rows in currency 2 use
			// it.
			row = m_dsUserDBase.Tables["BankAccount"].NewRow();
			row["AccountName"] = "Текущий (USD)";
			row["AccountNumber"] = "56789";
			row["CurrencyID"] = 2;
			row["BankID"] = 1;
			try
			{
				m_dsUserDBase.Tables["BankAccount"].Rows.Add(row);
				m_dsUserDBase.Tables["BankAccount"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}


			// ProfitItem
			int iArticleID = 1;
			// iCost is written to the CurrencyID column, not to a sum, while iArticleID and
			// iAccount fill ArticleID and AccountID. All three are reassigned before every row, so
			// each block stands on its own.
			int iCost = 1;
			int iAccount = -1;
			// ItemID 1: 1300 dated 2007-12-31 under income article 1. It is the only sample income
			// dated before 2008, and with AccountID -1 it matches no account.
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			System.DateTime date = new System.DateTime(2007, 12, 31);
			row["ItemDate"] = date;
			row["ItemSum"] = 1300;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Income article 2 starts here with ItemID 2. It alternates a 1000 on the 5th with
			// AccountID -1 and a smaller sum near month end paid into account 1.
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 1, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 3, 500 into account 1. Over the year the account-1 sums grow from 500 to 800
			// and add up to 7980, while the twelve 1000 rows add up to 12000.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 1, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 500;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 4, the February 1000. Only the date and sum change between these blocks, so
			// changing one month means editing both of its rows.
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 2, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 5 on 2008-02-29. The date is valid because 2008 is a leap year; the DateTime
			// constructor throws ArgumentOutOfRangeException for February 29 in other years.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 2, 29);
			row["ItemDate"] = date;
			row["ItemSum"] = 600;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 3, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 7, 600 on 2008-03-30. The month-end day varies between 29, 30 and 31, while
			// the 1000 rows always fall on the 5th.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 3, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 600;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 8, the April 1000 without an account.
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 4, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 4, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 600;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 5, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 11. From May the account-1 amount rises to 650.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 5, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 650;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 6, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 6, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 650;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 7, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 15, 680 on 2008-07-30.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 7, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 680;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 8, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 17. From August the account-1 amount is 700.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 8, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 700;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 9, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 9, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 700;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 10, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 21. From October the account-1 amount is 750.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 10, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 750;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 11, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 11, 30);
			row["ItemDate"] = date;
			row["ItemSum"] = 750;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 2;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 12, 5);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 25 and the last row of income article 2: 800 on 2008-12-31. Article 2 then
			// totals 12000 + 7980 = 19980 over 24 rows.
			iArticleID = 2;
			iCost = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 12, 31);
			row["ItemDate"] = date;
			row["ItemSum"] = 800;
			row["ItemAddInfo"] = "";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Income article 3 starts at ItemID 26. Rows naming firm A are in CurrencyID 1 with no
			// account; rows naming firm B are in CurrencyID 2 on account 2. The escaped quotes put
			// literal quote marks into the stored text.
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 1, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "Фирма \"А\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 2, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1000;
			row["ItemAddInfo"] = "Фирма \"А\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 3, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1100;
			row["ItemAddInfo"] = "Фирма \"А\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 29, the first firm B row: 200 in currency 2 on account 2. The January to
			// March A rows were added first, so ItemID order differs from date order here.
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 1, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 200;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 2, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 200;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 3, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 200;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 32. From April the A and B rows alternate month by month. For the year, firm
			// A totals 15000 in currency 1 and firm B totals 2710 in currency 2.
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 4, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1150;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 33, the April firm B row, 220 on account 2.
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 4, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 220;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 5, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1150;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 5, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 220;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 6, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1200;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 37, firm B's June 230.
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 6, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 230;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 7, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1250;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 7, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 230;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 8, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1400;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 8, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 230;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 9, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1400;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 43, firm B's September 240.
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 9, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 240;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 10, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1400;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 10, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 240;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 11, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1450;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 11, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 250;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iArticleID = 3;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 12, 10);
			row["ItemDate"] = date;
			row["ItemSum"] = 1500;
			row["ItemAddInfo"] = "Фирма \"A\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 49, the last firm B row, 250 on 2008-12-15.
			iArticleID = 3;
			iCost = 2;
			iAccount = 2;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 12, 15);
			row["ItemDate"] = date;
			row["ItemSum"] = 250;
			row["ItemAddInfo"] = "Фирма \"B\"";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 50 and the last income row: a one-off 600 under article 4, with a text note
			// and no account.
			iArticleID = 4;
			iCost = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["ProfitItems"].NewRow();
			date = new System.DateTime(2008, 1, 25);
			row["ItemDate"] = date;
			row["ItemSum"] = 600;
			row["ItemAddInfo"] = "Продан старый телевизор";
			row["ArticleID"] = iArticleID;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["ProfitItems"].Rows.Add(row);
				m_dsUserDBase.Tables["ProfitItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// CostItems
			iCost = 1;
			// iArticle is declared apart from iArticleID but plays the same role, filling the cost
			// row's ArticleID, and iCost again fills CurrencyID. Every sample cost uses CurrencyID
			// 1.
			int iArticle = 1;
			iAccount = -1;
			// ItemID 1 of CostItems, which numbers independently of ProfitItems and so starts
			// again at 1. January has eight grocery rows totalling 535, all with AccountID -1.
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 2);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 105;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 7);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 25;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 10);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 120;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 14);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 18;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 17);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 100;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 30;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 25);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 110;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 28);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 27;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 9. From February the larger grocery amounts go to account 1 and the smaller
			// ones keep AccountID -1. February totals 545 and March 532.
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 1);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 150;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 5);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 30;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 11);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 160;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 40;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 140;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 25);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 25;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 1);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 170;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 5);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 25;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 11);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 150;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 30;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 130;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 25);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркет";
			row["ItemSum"] = 27;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 21. From April a single monthly row with the plural name replaces the many
			// small ones, and its 530 is close to January's total of 535. These monthly rows then
			// alternate between AccountID -1 and account 1.
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 4, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 530;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 5, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 540;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 6, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 550;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 7, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 550;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 8, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 560;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 9, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 580;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 10, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 570;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 1;
			iAccount = 1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 11, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 570;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 29, the last grocery row, 600 on 2008-12-15.
			iCost = 1;
			iArticle = 1;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 12, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Супермаркеты";
			row["ItemSum"] = 600;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}



			// Cost article 2 starts at ItemID 30, and every fuel row has AccountID -1. January has
			// six rows totalling 220, February three totalling 210, March three totalling 220, and
			// from April there is one row per month.
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 1);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 40;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 5);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 40;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 11);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 30;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 16);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 50;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 20;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 27);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 40;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 1);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 70;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 12);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 80;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 60;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 1);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 70;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 12);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 70;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 21);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 80;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ItemID 42, the first single monthly fuel row: 220 on 2008-04-15. The later months
			// range from 220 to 250.
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 4, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 220;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 5, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 230;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 6, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 240;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 7, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 220;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 8, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 250;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 9, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 230;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 10, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 220;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 11, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 240;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 2;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 12, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "A-95";
			row["ItemSum"] = 240;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}



			// Cost article 3 has four one-off purchases, ItemIDs 51 to 54. This 10000 on
			// 2008-01-05 has the same date, amount and description as the sample credit contract
			// below.
			iCost = 1;
			iArticle = 3;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 5);
			row["ItemDate"] = date;
			row["ItemName"] = "Ноутбук";
			row["ItemSum"] = 10000;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 52: 1200 on 2008-01-15.
			iCost = 1;
			iArticle = 3;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Телевизор";
			row["ItemSum"] = 1200;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 53: 2400 on 2008-03-28.
			iCost = 1;
			iArticle = 3;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 28);
			row["ItemDate"] = date;
			row["ItemName"] = "Мебель";
			row["ItemSum"] = 2400;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 54: 3000 on 2008-10-15, the largest purchase after ItemID 51.
			iCost = 1;
			iArticle = 3;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 10, 15);
			row["ItemDate"] = date;
			row["ItemName"] = "Замена окон на металлопластиковые";
			row["ItemSum"] = 3000;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}




			// Cost article 4: January to March each have three rows on the same date, ItemIDs 55
			// to 63. Shared dates are allowed because only ItemID is a key. January sums to 200 +
			// 20 + 50 = 270.
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира";
			row["ItemSum"] = 200;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Кабельное ТВ";
			row["ItemSum"] = 20;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 1, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Городской телефон";
			row["ItemSum"] = 50;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// The February set, ItemIDs 58 to 60, totalling 200 + 20 + 40 = 260.
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира";
			row["ItemSum"] = 200;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Кабельное ТВ";
			row["ItemSum"] = 20;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 2, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Городской телефон";
			row["ItemSum"] = 40;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// The March set, ItemIDs 61 to 63, totalling 200 + 20 + 45 = 265.
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира";
			row["ItemSum"] = 200;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Кабельное ТВ";
			row["ItemSum"] = 20;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 3, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Городской телефон";
			row["ItemSum"] = 45;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 64. From April one row with a combined name replaces the three, and its 270
			// equals January's three-row total.
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 4, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 270;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 5, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 265;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 6, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 270;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 7, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 275;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 8, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 260;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 9, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 270;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 10, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 270;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 11, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 265;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ItemID 72, the last cost row.
			iCost = 1;
			iArticle = 4;
			iAccount = -1;
			row = m_dsUserDBase.Tables["CostItems"].NewRow();
			date = new System.DateTime(2008, 12, 20);
			row["ItemDate"] = date;
			row["ItemName"] = "Квартира, кабельное ТВ, городской телефон";
			row["ItemSum"] = 270;
			row["ArticleID"] = iArticle;
			row["CurrencyID"] = iCost;
			row["AccountID"] = iAccount;
			try
			{
				m_dsUserDBase.Tables["CostItems"].Rows.Add(row);
				m_dsUserDBase.Tables["CostItems"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// CreditDogovor
			row = m_dsUserDBase.Tables["CreditDogovors"].NewRow();
			// The only credit contract, DogovorID 1, dated the same day as cost ItemID 51. BankID
			// 1, CurrencyID 1 and BusinessID 1 point at the first sample rows of those tables.
			date = new System.DateTime(2008, 1, 5);
			row["DogovorDate"] = date;
			row["DogovorNumber"] = "123";
			row["BankID"] = 1;
			row["CurrencyID"] = 1;
			// 12 fills CreditPeriod and 10 fills MonthDayPayment; the payment rows below come in
			// twelve monthly pairs.
			row["CreditPeriod"] = 12;
			row["MonthDayPayment"] = 10;
			// With 10000 and 15, the first monthly type 2 payment is 10000 × 15 / 12 / 100 = 125.
			row["CreditSum"] = 10000;
			row["CreditPercent"] = 15;
			row["CreditDescription"] = "Ноутбук";
			row["BusinessID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditDogovors"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditDogovors"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// CreditPayment
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			// PaymentID 1, with PaymentType 0, records the full 10000 on the contract date. It is
			// the only type 0 row.
			date = new System.DateTime(2008, 1, 5);
			row["PaymentDate"] = date;
			row["PaymentSum"] = 10000;
			row["PaymentType"] = 0;
			row["PaymentDescription"] = "";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// 833.33 is 10000 / 12 rounded to cents. Eleven type 1 rows use it, giving 9166.63,
			// and the last one's 833.37 brings the type 1 total to exactly 10000.00.
			decimal dSumm = 833.33m;
			// PaymentIDs 2 and 3 form the first monthly pair. Both are dated 2008-02-09, and their
			// description names the preceding month.
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 2, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "январь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 125 = 10000 × 0.0125, the type 2 amount on the full balance before any type 1
			// payment.
			dSumm = 125m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 2, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "январь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// PaymentIDs 4 and 5. The type 1 amount stays at 833.33 every month.
			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 3, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "февраль 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 114.58 = (10000 − 833.33) × 0.0125 = 9166.67 × 0.0125, rounded to cents. Each later
			// type 2 sum falls by about 10.42 as another 833.33 is taken off the balance.
			dSumm = 114.58m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 3, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "февраль 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 4, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "март 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 104.17 = 8333.34 × 0.0125, rounded.
			dSumm = 104.17m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 4, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "март 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 5, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "апрель 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 93.75 = 7500.01 × 0.0125, rounded.
			dSumm = 93.75m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 5, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "апрель 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 6, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "май 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 83.33 = 6666.68 × 0.0125, rounded.
			dSumm = 83.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 6, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "май 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 7, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "июнь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 72.92 = 5833.35 × 0.0125, rounded.
			dSumm = 72.92m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 7, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "июнь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 8, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "июль 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 62.5 = 5000.02 × 0.0125, rounded.
			dSumm = 62.5m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 8, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "июль 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 9, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "август 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 52.08 = 4166.69 × 0.0125, rounded.
			dSumm = 52.08m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 9, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "август 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 10, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "сентябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 41.67 = 3333.36 × 0.0125, rounded.
			dSumm = 41.67m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 10, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "сентябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 11, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "октябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 31.25 = 2500.03 × 0.0125, rounded.
			dSumm = 31.25m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 11, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "октябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			dSumm = 833.33m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 12, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "ноябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 20.83 = 1666.70 × 0.0125, rounded.
			dSumm = 20.83m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2008, 12, 9);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "ноябрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// PaymentIDs 24 and 25, dated 2009-01-05, later than every other sample row. 833.37
			// takes up the cents left by the eleven 833.33 rows.
			dSumm = 833.37m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2009, 1, 5);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 1;
			row["PaymentDescription"] = "декабрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// 10.42 = 833.37 × 0.0125, rounded. The twelve type 2 sums add up to 812.50.
			dSumm = 10.42m;
			row = m_dsUserDBase.Tables["CreditPayments"].NewRow();
			date = new System.DateTime(2009, 1, 5);
			row["PaymentDate"] = date;
			row["PaymentSum"] = dSumm;
			row["PaymentType"] = 2;
			row["PaymentDescription"] = "декабрь 2008";
			row["AccountID"] = -1;
			row["DogovorID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CreditPayments"].Rows.Add(row);
				m_dsUserDBase.Tables["CreditPayments"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// CurrencyConvert
			row = m_dsUserDBase.Tables["CurrencyConvert"].NewRow();
			// ConvertID 1: 150 from CurrencyID 1 into CurrencyID 2 at 5.1, with OperationType 1
			// and both account IDs -1.
			date = new System.DateTime(2008, 1, 6);
			row["ConvertDate"] = date;
			row["OperationType"] = 1;
			row["OutAccountID"] = -1;
			row["OutCurrencyID"] = 1;
			row["InAccountID"] = -1;
			row["InCurrencyID"] = 2;
			row["CurrencySum"] = 150;
			row["Kurs"] = 5.1;
			row["BusinessID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CurrencyConvert"].Rows.Add(row);
				m_dsUserDBase.Tables["CurrencyConvert"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ConvertID 2: another type 1 operation, 50 at 5.09.
			row = m_dsUserDBase.Tables["CurrencyConvert"].NewRow();
			date = new System.DateTime(2008, 2, 9);
			row["ConvertDate"] = date;
			row["OperationType"] = 1;
			row["OutAccountID"] = -1;
			row["OutCurrencyID"] = 1;
			row["InAccountID"] = -1;
			row["InCurrencyID"] = 2;
			row["CurrencySum"] = 50;
			row["Kurs"] = 5.09;
			row["BusinessID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CurrencyConvert"].Rows.Add(row);
				m_dsUserDBase.Tables["CurrencyConvert"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// ConvertID 3 reverses the direction: currency 2 out, currency 1 in, OperationType 0,
			// 70 at 5.04. It is dated a day before ConvertID 2, so IDs follow the order rows were
			// added, not their dates.
			row = m_dsUserDBase.Tables["CurrencyConvert"].NewRow();
			date = new System.DateTime(2008, 2, 8);
			row["ConvertDate"] = date;
			row["OperationType"] = 0;
			row["OutAccountID"] = -1;
			row["OutCurrencyID"] = 2;
			row["InAccountID"] = -1;
			row["InCurrencyID"] = 1;
			row["CurrencySum"] = 70;
			row["Kurs"] = 5.04;
			row["BusinessID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CurrencyConvert"].Rows.Add(row);
				m_dsUserDBase.Tables["CurrencyConvert"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// ConvertID 4 uses accounts instead of currencies: account 2 out, account 1 in, both
			// currency IDs -1, 30 at 5.06.
			row = m_dsUserDBase.Tables["CurrencyConvert"].NewRow();
			date = new System.DateTime(2008, 1, 31);
			row["ConvertDate"] = date;
			row["OperationType"] = 0;
			row["OutAccountID"] = 2;
			row["OutCurrencyID"] = -1;
			row["InAccountID"] = 1;
			row["InCurrencyID"] = -1;
			row["CurrencySum"] = 30;
			row["Kurs"] = 5.06;
			row["BusinessID"] = 1;
			try
			{
				m_dsUserDBase.Tables["CurrencyConvert"].Rows.Add(row);
				m_dsUserDBase.Tables["CurrencyConvert"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// BusinessConstant
			row = m_dsUserDBase.Tables["MainCurrency"].NewRow();
			// The single MainCurrency row points at CurrencyID 1, the first sample currency.
			row["CurrencyID"] = 1;
			try
			{
				m_dsUserDBase.Tables["MainCurrency"].Rows.Add(row);
				m_dsUserDBase.Tables["MainCurrency"].AcceptChanges();
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Ошибка при формировании демонстрационной базы данных!\nПерезапустите программу",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
		}

		// Номера таблиц базы данных (порядок добавления в CreateDatabase)
		public enum DataTablesID { CURRENCY_LIST = 5, MAIN_CURRENCY = 12 }
		// Режимы открытия форм (SetOpenMode)
		public enum AddEditDelete { EDIT_MODE = 1 }
		/// <summary>
		/// SELECT_MODE is this enum's only named member. The handlers below pass the literal 0 to
		/// SetOpenMode rather than a member of these enums.
		/// </summary>
		public enum ViewOrSelect { SELECT_MODE = 1 }

		/// <summary>
		/// Returns the instance stored by the constructor, so other forms can reach UserDatabase
		/// and PeriodRollsStore without a reference being passed in. It returns null until a
		/// MainForm has been constructed.
		/// </summary>
		public static MainForm GetMainForm()
		{
			return m_fmMain;
		}

		/// <summary>
		/// Public so other forms can turn the income journal menu item on again. It only ever sets
		/// Enabled to true.
		/// </summary>
		public void SetEnableProfitRollMenuItem()
		{   // Журнал доходов закрыт
			MenuItem_ProfitRoll.Enabled = true;
		}

		/// <summary>
		/// The cost journal counterpart of SetEnableProfitRollMenuItem.
		/// </summary>
		public void SetEnableCostRollMenuItem()
		{   // Журнал расходов закрыт
			MenuItem_CostRoll.Enabled = true;
		}

		/// <summary>
		/// Rounds with Decimal.Round, which rounds midpoints to the even digit, then formats with a
		/// comma and exactly iDigits digits after it. With iDigits 2: 2.345 gives "2,34", 2.355
		/// gives "2,36", 1.5 gives "1,50" and 7 gives "7,00". Decimal.Round throws for iDigits
		/// below 0 or above 28.
		/// </summary>
		public static string SetRound(decimal fValue, int iDigits)
		{   // Округление значения и приведение значения к строковому типу
			string strResult = "";
			// Decimal.Round keeps a smaller existing scale, so 1.5m rounded to 2 digits stays 1.5.
			// The padding below adds the missing zero.
			fValue = System.Decimal.Round(fValue, iDigits);
			// ToString uses the current culture's decimal separator, which may be a point or a
			// comma.
			strResult = fValue.ToString();
			// Turning a point into a comma lets the IndexOf below find the separator whichever
			// culture produced the text. A leading minus sign is left in place.
			strResult = strResult.Replace('.', ',');
			int iCh = strResult.IndexOf(",");
			int iDigCh = 0;
			// No separator means the rounded value is whole. For 7 with iDigits 2 this gives "7,"
			// and then "7,00".
			if (iCh == -1)
			{// На все случаи жизни
				strResult += ",";
				for (int i = 0; i < iDigits; i++)
				{
					strResult += "0";
				}
			}
			else
			{
				// Counts the digits after the comma. For "1,5", iCh is 1 and the length is 3, so
				// iDigCh = 3 − 1 − 1 = 1.
				iDigCh = strResult.Length - iCh - 1;
				if (iDigCh < iDigits)
				{
					// Appends iDigits − iDigCh zeros; for "1,5" with iDigits 2 that is one zero,
					// giving "1,50".
					for (int i = 0; i < (iDigits - iDigCh); i++)
					{
						strResult += "0";
					}
				}
				else
				{
					// Reached when there are already at least iDigits digits. After rounding there
					// are at most iDigits, so for "1,50" the substring of length iCh + 1 + iDigits
					// = 4 is the whole string.
					strResult = strResult.Substring(0, iCh + 1 + iDigits);
				}
			}
			return strResult;
		}	

		/// <summary>
		/// Wired to the form's Load event by the designer code, so the tables exist only from this
		/// point on. The folder is computed before CreateDatabase, and an early return there does
		/// not affect it.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
            // GetModules()[0] is the first module of the running assembly. GetDirectoryName strips
            // the file name from its FullyQualifiedName, leaving the folder path.
            m_strDBaseFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Формирование структуры базы данных

            CreateDatabase();
		}

		#region Menu_Handlers

		/// <summary>
		/// Application.Exit closes the application's forms and ends its message loop. This handler
		/// writes the in-memory DataSet nowhere before exiting.
		/// </summary>
		private void MenuItem_Exit_Click(object sender, System.EventArgs e)
		{   // Выход из программы
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Opens the business dialog modally after SetOpenMode(0). The currency, bank, account and
		/// credit contract handlers follow the same pattern with 0; the other dialogs are opened
		/// without a mode call.
		/// </summary>
		private void MenuItem_Business_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Business.BusinessForm form = new BusinessForm();
            form.SetOpenMode(0);
            form.ShowDialog();
		}

		/// <summary>
		/// The article dialog has no mode call, and ShowDialog blocks until it closes.
		/// </summary>
		private void MenuItem_Articles_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Articles.ArticleForm form = new PersonalBudgetPPC.Articles.ArticleForm();
            form.ShowDialog();
		}

		/// <summary>
		/// Currency list in mode 0. Rows removed here can make the Currency count checks below
		/// fail.
		/// </summary>
		private void MenuItem_Currency_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Currency.CurrencyForm form = new PersonalBudgetPPC.Currency.CurrencyForm();
            form.SetOpenMode(0);
            form.ShowDialog();
		}

		/// <summary>
		/// Bank list, modal, mode 0.
		/// </summary>
		private void MenuItem_Bank_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Banks.BankForm form = new PersonalBudgetPPC.Banks.BankForm();
            form.SetOpenMode(0);
            form.ShowDialog();
		}

		/// <summary>
		/// Bank account list, modal, mode 0.
		/// </summary>
		private void MenuItem_BankAccount_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.BankAccounts.BankAccountForm form = new PersonalBudgetPPC.BankAccounts.BankAccountForm();
            form.SetOpenMode(0);
            form.ShowDialog();
		}

		/// <summary>
		/// The designer code also wires this handler to btnProfit, so the menu item and the button
		/// open the same income article selection dialog.
		/// </summary>
		private void MenuItem_Profit_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Profits.SelectProfitArticleForm form = new PersonalBudgetPPC.Profits.SelectProfitArticleForm();
            form.ShowDialog();
		}

		/// <summary>
		/// The designer code also wires this handler to btnCost, so both controls open the cost
		/// article selection dialog.
		/// </summary>
		private void MenuItem_Cost_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Costs.SelectCostArticleForm form = new PersonalBudgetPPC.Costs.SelectCostArticleForm();
            form.ShowDialog();
		}

		/// <summary>
		/// Credit contract list, modal, mode 0.
		/// </summary>
		private void MenuItem_CreditDogovor_Click(object sender, System.EventArgs e)
		{
            PersonalBudgetPPC.Credits.CreditDogovorForm form = new PersonalBudgetPPC.Credits.CreditDogovorForm();
            form.SetOpenMode(0);
            form.ShowDialog();
		}

        /// <summary>
        /// Credit payment dialog, opened without a mode call.
        /// </summary>
        private void MenuItem_CreditPayment_Click(object sender, System.EventArgs e)
        {
            PersonalBudgetPPC.Credits.CreditPaymentForm form = new PersonalBudgetPPC.Credits.CreditPaymentForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Currency conversion dialog, opened modally.
        /// </summary>
        private void MenuItem_CurrencyConvert_Click(object sender, System.EventArgs e)
        {
            PersonalBudgetPPC.CurrencyConvert.CurrencyConvertForm form = new PersonalBudgetPPC.CurrencyConvert.CurrencyConvertForm();
            form.ShowDialog();
        }

        private void MenuItem_SaldoMoney_Click(object sender, System.EventArgs e)
        {
            //Денежные средства
            PersonalBudgetPPC.Money.SaldoMoneyForm form = new PersonalBudgetPPC.Money.SaldoMoneyForm();
            // ShowDialog blocks here until the balances dialog closes.
            form.ShowDialog();
        }

        private void MenuItem_TransferMoney_Click(object sender, System.EventArgs e)
        {
            //Перевод денежных средств
            PersonalBudgetPPC.Money.TransferMoneyForm form = new PersonalBudgetPPC.Money.TransferMoneyForm();
            // ShowDialog blocks here until the transfer dialog closes.
            form.ShowDialog();
        }

		/// <summary>
		/// The designer code also wires this handler to btnBudget. The Currency check stops an
		/// empty currency table from reaching the budget form; the sample data has two rows, so the
		/// check passes unless the user deletes both.
		/// </summary>
		private void MenuItem_Budget_Click(object sender, System.EventArgs e)
		{
			// Бюджет
			if (this.UserDatabase.Tables["Currency"].Rows.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("Справочник валют пуст. Невозможно посчитать бюджет.",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// Параметры бюджета

			PersonalBudgetPPC.Budget.BudgetParamForm pform = new PersonalBudgetPPC.Budget.BudgetParamForm();
			// The dialog starts from the stored budget period. This handler does not save the
			// user's choices back to PeriodRollsStore, so the next call starts from the stored
			// values again.
			pform.StartDate = this.PeriodRollsStore.StartBudgetDate;
			pform.EndDate = this.PeriodRollsStore.EndBudgetDate;
			// Only Cancel stops the chain; any other dialog result goes on to BudgetForm.
			if (pform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}
            // BudgetForm gets the business ID, business name and period confirmed in the parameter
            // dialog before it is shown.
            PersonalBudgetPPC.Budget.BudgetForm form = new PersonalBudgetPPC.Budget.BudgetForm();
            form.BusinessID = pform.BusinessID;
            form.BusinessName = pform.BusinessName;
            form.StartDate = pform.StartDate;
            form.EndDate = pform.EndDate;
            form.ShowDialog();
		}

		/// <summary>
		/// The designer code also wires this handler to btnReport. Up to three modal dialogs run in
		/// turn: report type, then parameters for that family of reports, then the view. Cancelling
		/// either of the first two ends the chain.
		/// </summary>
		private void MenuItem_Report_Click(object sender, System.EventArgs e)
		{
			// Отчеты
            if (this.UserDatabase.Tables["Currency"].Rows.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("Справочник валют пуст. Невозможно составить отчеты.",
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
            PersonalBudgetPPC.Reports.ReportTypesForm form1 = new PersonalBudgetPPC.Reports.ReportTypesForm();
            if (form1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {   // Определение типа отчета
                return;
            }
            // Report types 1 to 3 take the dynamic branch, which passes a period type plus year,
            // quarter and month. The two ifs test disjoint values, so at most one branch runs, and
            // a type outside 1 to 5 opens nothing more.
            if (form1.ReportType == 1 || form1.ReportType == 2 || form1.ReportType == 3)
            {   // Динамические отчеты (Доходы, Расходы, Статистика доходов/расходов)
                // Both report branches pass this MainForm to the constructors of their parameter
                // and view forms, unlike the other dialogs opened here.
                PersonalBudgetPPC.Reports.DynamicReports.DynReportParamForm pform = new DynReportParamForm(this);
                pform.ReportType = form1.ReportType;
                if (pform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {   // Определение параметров отчета
                    return;
                }
                PersonalBudgetPPC.Reports.DynamicReports.DynReportViewForm form = new DynReportViewForm(this);
                // Every property is copied from the confirmed parameter dialog, including the
                // report type it was given from form1.
                form.ReportType = pform.ReportType;
                form.BusinessID = pform.BusinessID;
                form.BusinessName = pform.BusinessName;
                form.ArticleID = pform.ArticleID;
                form.ArticleName = pform.ArticleName;
                form.ReportPeriodType = pform.ReportPeriodType;
                form.Year = pform.Year;
                form.Quarter = pform.Quarter;
                form.Month = pform.Month;
                form.ShowDialog();
            }
            // Types 4 and 5 open the total reports, which also receive explicit start and end
            // dates and a period code instead of a period type.
            if (form1.ReportType == 4 || form1.ReportType == 5)
            {   // Итоговые отчеты
                PersonalBudgetPPC.Reports.TotalReports.TotalReportParamForm pform = new TotalReportParamForm(this);
                pform.ReportType = form1.ReportType;
                if (pform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {   // Определение параметров отчета
                    return;
                }
                PersonalBudgetPPC.Reports.TotalReports.TotalReportViewForm form = new TotalReportViewForm(this);
                form.ReportType = pform.ReportType;
                form.BusinessID = pform.BusinessID;
                form.BusinessName = pform.BusinessName;
                form.ArticleID = pform.ArticleID;
                form.ArticleName = pform.ArticleName;
                form.ReportPeriodCode = pform.ReportPeriodCode;
                form.Year = pform.Year;
                form.Quarter = pform.Quarter;
                form.Month = pform.Month;
                form.StartPeriodDate = pform.StartPeriodDate;
                form.EndPeriodDate = pform.EndPeriodDate;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The income journal gets its default dates from the income range of PeriodRollsStore and
        /// applies the same empty-Currency guard as the budget handler.
        /// </summary>
        private void MenuItem_ProfitRoll_Click(object sender, System.EventArgs e)
        {   // ЖУРНАЛ ДОХОДОВ
            if (this.UserDatabase.Tables["Currency"].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Справочник валют пуст. Невозможно отобразить журнал доходов.",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Параметры журнала

            PersonalBudgetPPC.Rolls.RollParamForm pform = new PersonalBudgetPPC.Rolls.RollParamForm();
            pform.StartDate = this.PeriodRollsStore.StartProfitDate;
            pform.EndDate = this.PeriodRollsStore.EndProfitDate;
            if (pform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            PersonalBudgetPPC.Rolls.RollForm form = new PersonalBudgetPPC.Rolls.RollForm();
            // 0 selects the income journal here, and 1 the cost journal in
            // MenuItem_CostRoll_Click. Both use the same RollParamForm and RollForm classes.
            form.SetRollType(0);
            form.BusinessID = pform.BusinessID;
            form.BusinessName = pform.BusinessName;
            form.StartDate = pform.StartDate;
            form.EndDate = pform.EndDate;
            form.ShowDialog();
        }

        /// <summary>
        /// Mirrors the income journal handler, with the cost date range and roll type 1.
        /// </summary>
        private void MenuItem_CostRoll_Click(object sender, System.EventArgs e)
        {   // ЖУРНАЛ РАСХОДОВ
            if (this.UserDatabase.Tables["Currency"].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Справочник валют пуст. Невозможно отобразить журнал расходов.",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Параметры журнала
            PersonalBudgetPPC.Rolls.RollParamForm pform = new PersonalBudgetPPC.Rolls.RollParamForm();
            pform.StartDate = this.PeriodRollsStore.StartCostDate;
            pform.EndDate = this.PeriodRollsStore.EndCostDate;
            if (pform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            PersonalBudgetPPC.Rolls.RollForm form = new PersonalBudgetPPC.Rolls.RollForm();
            // Roll type 1 tells the shared RollForm to show the cost journal.
            form.SetRollType(1);
            form.BusinessID = pform.BusinessID;
            form.BusinessName = pform.BusinessName;
            form.StartDate = pform.StartDate;
            form.EndDate = pform.EndDate;
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the settings dialog modally; it has no mode or parameter setup.
        /// </summary>
        private void MenuItem_Settings_Click(object sender, System.EventArgs e)
		{   // Параметры программы

            PersonalBudgetPPC.ProgramSettings.SettingForm form = new SettingForm();
            form.ShowDialog();
		}

        /// <summary>
        /// Opens the about dialog modally.
        /// </summary>
        private void MenuItem_About_Click(object sender, System.EventArgs e)
        {   // О программе
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }
		#endregion

    }
}
