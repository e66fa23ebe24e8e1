/*
 * Draws a line chart of the amounts listed in the parent report view form onto this form's client
 * area. The report period chooses the column layout, and the report type chooses whether one or
 * two series are shown. Each Paint event passes its Graphics to SetCoordinates, which fills the
 * background, draws both axes and the currency caption, and then runs the one block whose period
 * value matches the parent's ReportPeriodType. Every block lays out its columns, draws a legend
 * and finds the largest amount. It then either draws flat lines at a fixed zero level or scales
 * the amounts onto a five-band grid, dividing them by a thousand or a million when they are large.
 * Rows, period, type, currency, quarter and month are all read from the parent at paint time, so
 * nothing is cached and each repaint reflects the parent's current list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace PersonalBudgetPPC.Reports.DynamicReports
{
    // Типы динамических отчетов (ReportTypesForm)
    enum ReportTypes { Profit_and_outcome = 1, Income = 2 }
    // Типы периодов отчета (DynReportParamForm.MenuItem_OK_Click)
    enum ReportPeriodTypes { Day = 1, Month = 2, Last_3_months = 3, Month_from_year = 4, Year = 5, Quarter = 6 }

    /// <summary>
    /// Holds no report data of its own: it keeps the parent view form and rebuilds the whole
    /// picture from it on every paint. The designer sets a 240×268 client area, and the worked
    /// numbers in the comments below assume that size. The single menu item closes the form with a
    /// Cancel result.
    /// </summary>
    public class DynDiagramReportForm : System.Windows.Forms.Form
    {
        #region
        /// <summary>
        /// Menu bar assigned to the form in InitializeComponent; its only item is MenuItem_Cancel.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu;
        /// <summary>
        /// Close item captioned 'Закрыть'; clicking it runs MenuItem_Cancel_Click.
        /// </summary>
        private System.Windows.Forms.MenuItem MenuItem_Cancel;
        /// <summary>
        /// Designer component container released in Dispose. The InitializeComponent shown never
        /// assigns it, so it stays null and Dispose goes straight to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Report view form that supplies everything drawn: the listviewReportViewer rows,
        /// ReportPeriodType, ReportType, ReportCurrentCurrencyABR, Quarter and Month.
        /// SetCoordinates dereferences it without a null check, so it must be set before the first
        /// paint.
        /// </summary>
        private DynReportViewForm m_fmParent;
        #endregion

        /// <summary>
        /// Controls and the Paint handler are wired before the parent is stored. This order works
        /// because no Paint event fires until the form is shown, which happens after the
        /// constructor has returned.
        /// </summary>
        public DynDiagramReportForm(DynReportViewForm fmParent)
        {
            InitializeComponent();
            this.m_fmParent = fmParent;
        }
        /// <summary>
        /// Paints the chart straight onto g, using integer pixel positions derived from the client
        /// rectangle. Every block shares the same vertical scale: the plot floor is Bottom-20, the
        /// band height is (Bottom-25)/5 in integer division, gridlines sit at bands 1 to 4, and the
        /// largest amount is mapped to band 4. With the 268-pixel height, band 4 is 4*243/5 = 194
        /// pixels up, so gridline 4 and the tallest point both land at y = 54. The period blocks
        /// are separate if statements, but they test distinct values, so at most one runs per call.
        /// </summary>
        private void SetCoordinates(Graphics g)
        {
            // Shared loop counter. Blocks reuse it for column, grid and row loops, while nested
            // loops declare their own j.
            int i;
            // Divisor applied to every amount before it is plotted or labelled. It stays 1 unless
            // the largest amount is at least 10,000 and below ten billion. It is set at most once
            // per call, because only one period block runs.
            int Div = 1;
            // The Quarter block keeps its running maximum in i_max and the current row value in
            // i_cur. The other blocks use y_max and y_cur for these, and y1_max for label values
            // and point heights.
            decimal i_max = 0;
            decimal i_cur = 0;
            decimal y_max = 0;
            decimal y1_max = 0;
            decimal y_cur = 0;
            // Height of the previous point in a series loop, kept so that each row after the first
            // can be joined to the one before it.
            decimal y_pre = 0;

            // Amounts are parsed by replacing each comma in the list text with this separator and
            // then calling Convert.ToDecimal under the current culture. As a result, '1234,56'
            // becomes 1234.56 whether the culture uses a comma or a period. Text that still fails
            // to parse raises FormatException, which leaves this method and the Paint handler part
            // way through drawing.
            string s = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // Vertical column lines and the zero-case horizontal grid use this gray; the scaled
            // grid is drawn in black instead.
            System.Drawing.Color clGray = System.Drawing.Color.DarkGray;

            // Fill for the whole background and for the small patches placed behind Y labels, so
            // the patches blend into the background.
            System.Drawing.SolidBrush brReportBack = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
            System.Drawing.SolidBrush brReportFont = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Blue marks income and red marks outcome. In two-series reports, income is column 1
            // and outcome is column 2 of each row; single-series reports pick the colour from
            // ReportType.
            System.Drawing.SolidBrush brIncomeSymbol = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            System.Drawing.SolidBrush brOutcomeSymbol = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            // Green is used only for the currency caption at the top right.
            System.Drawing.SolidBrush brCurrencySymbol = new System.Drawing.SolidBrush(System.Drawing.Color.Green);

            // 8-point face for the legend, the currency caption, the quarter labels and the month
            // names in the Month_from_year and Last_3_months layouts.
            System.Drawing.Font ftReportFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
            // 6-point face used only for the twelve month numbers in the Year layout, where
            // columns are about 18 pixels apart.
            System.Drawing.Font ftXCoordinates = new System.Drawing.Font("Arial", 6, System.Drawing.FontStyle.Regular);
            // 7-point face for the Y labels and the 'тыс.'/'млн.' unit mark.
            System.Drawing.Font ftYCoordinates = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Regular);
            // 7-point face for the date labels in the Month and Day layouts.
            System.Drawing.Font ftDateFont = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Regular);
            
            // Covers the whole client area from the origin, so its Right and Bottom drive every
            // coordinate below, and a resized form redraws to fit on its next paint. Margins are
            // fixed: the Y axis is at x = 10, and the plot lies between y = 20 and Bottom-20.
            System.Drawing.Rectangle RepRec = new System.Drawing.Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                 
            // The background goes first so that every line and label drawn after it lies on top.
            g.FillRectangle(brReportBack, RepRec);
            // Y axis along x = 10, from y = 20 down to the plot floor at Bottom-20.
            g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 10, 20, 10, RepRec.Bottom - 20);
            // X axis along the plot floor from x = 10 to Right-10. Every point height below is
            // measured upward from this line.
            g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 10, RepRec.Bottom - 20, RepRec.Right - 10, RepRec.Bottom - 20);
            // Currency abbreviation from the parent, in parentheses, 70 pixels from the right
            // edge. It is drawn before any period check, so even an unmatched period shows it.
            g.DrawString("(" + m_fmParent.ReportCurrentCurrencyABR + ")", ftReportFont, brCurrencySymbol,
                RepRec.Right - 70, 3 );            
                
            // Quarter layout: four columns, one per quarter. The step is (Right-20)/3-7 in integer
            // division; at width 240 that is 73-7 = 66, which places the columns at 25, 91, 157
            // and 223.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Quarter)
            {
                for(i=1 ; i<5 ; i++)
                {
                    g.DrawLine(new System.Drawing.Pen(clGray),25 + (i-1)*((RepRec.Right-20)/3-7) , RepRec.Bottom-20 , 25 + (i-1)*((RepRec.Right-20)/3-7) , 20);
                    // Quarter labels '1 кв' to '4 кв' start 10 pixels left of their column and 5
                    // pixels below the floor.
                    g.DrawString(i.ToString() + " кв", ftReportFont, brReportFont, 15 + (i-1)*((RepRec.Right-20)/3-7), RepRec.Bottom-15);
                }
                // Reset before the maximum search. The Quarter block uses i_max and i_cur rather
                // than y_max.
                i_max = 0; i_cur = 0; 
                // Two-series report: column 1 of each row is plotted in blue and column 2 in red,
                // with a legend swatch for each at x = 25 and x = 90.
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    // The maximum over both columns of every row sets the scale for both lines, so
                    // they share one Y axis. It starts at 0, so negative amounts never raise it;
                    // if no amount is positive, the zero branch runs.
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        // Each row must have at least three subitems here, since columns 1 and 2
                        // are both read.
                        i_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (i_cur > i_max) i_max = i_cur;
                        i_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (i_cur > i_max) i_max = i_cur;
                    }
                    // Zero case: there is nothing to scale. Gray gridlines 1 to 4 are drawn, '0'
                    // is placed at gridline 2, and each series is shown as a flat line at that
                    // level with dots at all four columns, whatever the number of rows.
                    if (i_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        // A 20×10 background patch just above the gridline covers the Y axis at x
                        // = 10 behind the label, so the number is drawn on plain background.
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                                       
                        for(int j=1 ; j<5 ; j++)
                        {
                            // Income dots are 4×4 ellipses offset by 2 on both axes so they centre
                            // on the level. The outcome dots and line below sit 2 pixels lower, so
                            // both series remain visible when they coincide.
                            g.FillEllipse(brIncomeSymbol, 25 + (j-1)*((RepRec.Right-20)/3-7) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        // The blue line runs from the first column to the fourth, at 25 + 3 steps.
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + 3*((RepRec.Right-20)/3-7) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);
                        for(int j=1 ; j<5 ; j++)
                        {
                            g.FillEllipse(brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/3-7) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2 , 25 + 3*((RepRec.Right-20)/3-7) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2);
                    }
                    else
                    {                    
                        // Nonzero case. Y labels and point heights will be in units of Div, so the
                        // maximum is first brought into a range that fits the narrow label area.
                        y_max = 0; y_cur = 0; y_pre = 0;
                        // Thousands are used when the maximum is from 10,000 up to, but not
                        // including, 10,000,000. For a maximum of 50,000 this gives Div = 1000,
                        // i_max = 50 and the 'тыс.' mark at the top left. Maxima below 10,000 keep
                        // Div = 1.
                        if  (i_max / 1000 >= 10 && i_max / 1000000 < 10)
                        {
                            Div = 1000;
                            i_max = i_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        // Millions are used for maxima from 10,000,000 up to ten billion. At most
                        // one of the two tests passes, because after the thousand branch the
                        // maximum is below 10,000 and fails here. Maxima of ten billion or more
                        // stay unscaled; their top label then exceeds the Int32 range, so
                        // Convert.ToInt32 throws OverflowException.
                        if (i_max / 1000000 >= 10 && i_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            i_max = i_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        // Five levels: i = 0 is the X axis, so only levels 1 to 4 get a black
                        // gridline, while all five get a label of i*max/4. With a scaled maximum
                        // of 50 the labels read 0, 12, 25, 38 and 50, because Convert.ToInt32
                        // rounds halves to even (12.5 to 12, 37.5 to 38).
                        for (i = 0; i < 5; i++)
                        {
                            if (i != 0)
                            {
                                g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5, RepRec.Right - 10, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5);
                            }
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5 - 12, 20, 10);
                            // y_max is free to hold label values here, because the Quarter block
                            // keeps its maximum in i_max.
                            y_max = i * i_max / 4;
                            g.DrawString(Convert.ToInt32(y_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5 - 12);
                        }
                        // Income series: row i goes to column i. It gets a dot and, from the
                        // second row on, a segment back to the previous row. Rows beyond the
                        // fourth continue at the same step to the right of the last labelled
                        // column.
                        for (i = 0; i < m_fmParent.listviewReportViewer.Items.Count; i++)
                        {
                            // Height in pixels = amount / Div * 4 * (Bottom-25) / 5 / scaled
                            // maximum. This is computed in decimal, so nothing truncates until
                            // Convert.ToInt32 rounds it. With Bottom 268, Div 1000 and a maximum
                            // of 50, an amount of 25,000 gives 25*4*243/5/50 = 97.2, drawn at y =
                            // 268-20-97 = 151.
                            y_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s)) / Div * 4 * (RepRec.Bottom - 25) / 5 / i_max;
                            g.FillEllipse(brIncomeSymbol, 25 + i * ((RepRec.Right - 20) / 3 - 7) - 2, RepRec.Bottom - 20 - Convert.ToInt32(y_max) - 2, 4, 4);
                            // The i > 0 guard keeps the first row from drawing a segment from
                            // y_pre, which was reset to 0.
                            if (i > 0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue), 25 + (i - 1) * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_pre), 25 + i * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_max));
                            // The current height becomes the start of the next segment.
                            y_pre = y_max;
                        }
                        // Outcome series, with the same column mapping. On entry y_pre still holds
                        // the last income height, but the i > 0 guard means it is replaced before
                        // any segment uses it.
                        for (i = 0; i < m_fmParent.listviewReportViewer.Items.Count; i++)
                        {
                            y_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s)) / Div * 4 * (RepRec.Bottom - 25) / 5 / i_max;
                            // Outcome dots are not raised by 2 like the income dots, and the
                            // segments below are shifted 2 pixels down, so equal income and
                            // outcome values stay distinguishable.
                            g.FillEllipse(brOutcomeSymbol, 25 + i * ((RepRec.Right - 20) / 3 - 7) - 2, RepRec.Bottom - 20 - Convert.ToInt32(y_max), 4, 4);
                            if (i > 0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red), 25 + (i - 1) * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_pre) + 2, 25 + i * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_max) + 2);
                            y_pre = y_max;
                        }
                    }
                }
                else
                {
                    // Single-series report: a ReportType of Income gives a blue swatch and ' -
                    // доход'; any other value takes the red outcome style.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    // Only column 1 is read for a single series, whichever type it is.
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        i_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (i_cur > i_max) i_max = i_cur;
                    }
                    // Zero case for one series: the same gray grid and '0' at gridline 2, with one
                    // flat line coloured by type across the four columns.
                    if (i_max == 0)
                    {
                        for (i = 1; i < 5; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray), 7, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5, RepRec.Right - 10, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom - 20 - 2 * (RepRec.Bottom - 25) / 5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom - 20 - 2 * (RepRec.Bottom - 25) / 5 - 12);
                        
                        for (int j = 1; j < 5; j++)
                        {
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? brIncomeSymbol : brOutcomeSymbol, 25 + (j - 1) * ((RepRec.Right - 20) / 3 - 7) - 2, RepRec.Bottom - 20 - 2 * (RepRec.Bottom - 25) / 5 - 2, 4, 4);
                        }
                        g.DrawLine(((m_fmParent.ReportType == (int)ReportTypes.Income) ? new System.Drawing.Pen(System.Drawing.Color.Blue) : new System.Drawing.Pen(System.Drawing.Color.Red)), 25, RepRec.Bottom - 20 - 2 * (RepRec.Bottom - 25) / 5, 25 + 3 * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - 2 * (RepRec.Bottom - 25) / 5);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero single series: the scaling thresholds, labelled grid and point
                        // formula are the same as in the two-series branch above, applied to
                        // column 1 alone.
                        y_max = 0; y_cur = 0; y_pre = 0;
                        if (i_max / 1000 >= 10 && i_max / 1000000 < 10)
                        {
                            Div = 1000;
                            i_max = i_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (i_max / 1000000 >= 10 && i_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            i_max = i_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for (i = 0; i < 5; i++)
                        {
                            if (i != 0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5, RepRec.Right - 10, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5 - 12, 20, 10);
                            y_max = i * i_max / 4;
                            g.DrawString(Convert.ToInt32(y_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom - 20 - i * (RepRec.Bottom - 25) / 5 - 12);
                        }
                        for (i = 0; i < m_fmParent.listviewReportViewer.Items.Count; i++)
                        {
                            y_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s)) / Div * 4 * (RepRec.Bottom - 25) / 5 / i_max;
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + i * ((RepRec.Right - 20) / 3 - 7) - 2, RepRec.Bottom - 20 - Convert.ToInt32(y_max) - 2, 4, 4);
                            if (i > 0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                new System.Drawing.Pen(System.Drawing.Color.Blue) : new System.Drawing.Pen(System.Drawing.Color.Red), 25 + (i - 1) * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_pre), 25 + i * ((RepRec.Right - 20) / 3 - 7), RepRec.Bottom - 20 - Convert.ToInt32(y_max));
                            y_pre = y_max;
                        }
                    }
                }
            }            
            // Year layout: twelve columns. The step is (Right-20)/11-2, which is 20-2 = 18 at
            // width 240, so the columns run from 25 to 25 + 11*18 = 223. The numbers 1 to 12 sit 3
            // pixels left of each column in the 6-point face.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Year)//период отчета - год, выведем 12 месяцев
            {
                for(i=1 ; i<13 ; i++)
                {
                    g.DrawLine(new System.Drawing.Pen(clGray),25 + (i-1)*((RepRec.Right-20)/11-2) , RepRec.Bottom-20 , 25 + (i-1)*((RepRec.Right-20)/11-2) , 20);                
                    g.DrawString(i.ToString(), ftXCoordinates, brReportFont, 22 + (i-1)*((RepRec.Right-20)/11-2), RepRec.Bottom-15);
                }
                // From here on, the maximum lives in y_max, and y1_max carries label values and
                // point heights.
                y_max = 0; y_cur = 0; 
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    // Two-series year: the maximum is taken over columns 1 and 2 of every row,
                    // starting from 0.
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: dots at all twelve columns for each series, with blue centred on
                    // gridline 2 and red 2 pixels lower.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<13 ; j++)
                        {
                            g.FillEllipse(brIncomeSymbol, 25 + (j-1)*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + 11*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                        for(int j=1 ; j<13 ; j++)
                        {
                            g.FillEllipse(brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2 , 25 + 11*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2);//вывод гориз линии
                    }
                    else
                    {                    
                        // Nonzero case: the same thousand/million choice as the Quarter block,
                        // applied to y_max. The labels below are built in y1_max, so the maximum
                        // survives for the point loops.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            // Label value for level i is i quarters of the scaled maximum; for
                            // example, level 2 of 80 is 40.
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        // Blue series over every row at x = 25 + i*18 for width 240, so row 11
                        // lands on column 12 at x = 223.
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brIncomeSymbol, 25 + i*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 + (i-1)*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // The red series reads column 2 with the same scale, and its segments
                            // are drawn 2 pixels below the computed height.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brOutcomeSymbol, 25 + i*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max), 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 + (i-1)*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre)+2 ,25 + i*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max)+2);
                            y_pre = y1_max;
                        }
                    }
                }
                else
                {
                    // Single-series year: the legend and colour are chosen by ReportType as in the
                    // Quarter block, and only column 1 feeds the maximum and the line.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        // The zero case draws all twelve dots in the type's colour along gridline
                        // 2.
                        for(int j=1 ; j<13 ; j++)
                        {
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                             new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                            new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 
                            25 + 11*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                    }
                    else
                    {                    
                        // Scaling and labelled grid as in the two-series year, then one series
                        // from column 1.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + i*((RepRec.Right-20)/11-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                    new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                                    new System.Drawing.Pen(System.Drawing.Color.Red),
                                    25 + (i-1)*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/11-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                     }
                }
            }
            // Month_from_year layout: three columns with a step of (Right-20)/2-15, which is 95 at
            // width 240, so the columns are at 25, 120 and 215.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Month_from_year)//период отчета - месяц одного года, выведем 3 месяца, полученных в отчете счет за месяц одного года 
            {
                for(i=1 ; i<4 ; i++)
                {
                    g.DrawLine(new System.Drawing.Pen(clGray),25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20 , 25 + (i-1)*((RepRec.Right-20)/2-15) , 20);
                    // Column labels are the first-column text of rows 0 to 2, placed from x = 13
                    // with a step of (Right-20)/2-20, giving 13, 103 and 193 at width 240. At
                    // least three rows are needed; indexing a missing row throws part way through
                    // this loop.
                    g.DrawString(m_fmParent.listviewReportViewer.Items[i-1].SubItems[0].Text, ftReportFont, brReportFont, 13 + (i-1)*((RepRec.Right-20)/2-20), RepRec.Bottom-15);
                }
                y_max = 0; y_cur = 0;
                // Two-series case: the scale comes from the larger of columns 1 and 2 across all
                // rows.
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: three dots per series, with blue centred on gridline 2 and red 2
                    // pixels lower, joined by flat lines to the third column at 25 + 2 steps.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<4 ; j++)
                        {
                            g.FillEllipse(brIncomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + 2*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                        for(int j=1 ; j<4 ; j++)
                        {
                            g.FillEllipse(brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2 , 25 + 2*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero: the scale choice, labelled grid and two series follow the
                        // Quarter block, using y_max for the maximum and this layout's 95-pixel
                        // step.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Example at width 240: with a maximum of 8,000 (no scaling), a row
                            // amount of 2,000 gives 2000*4*243/5/8000 = 48.6, rounded to 49 pixels
                            // above the floor, at column x = 25 + i*95.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s)) / Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brIncomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue), 25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Column 2 amounts feed the red line, which is drawn 2 pixels lower
                            // than its computed height.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brOutcomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max), 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre)+2 ,25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max)+2);
                            y_pre = y1_max;
                        }
                    }
                }
                else
                {
                    // Single series from column 1; the colour and legend follow ReportType.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: gray grid, '0' at gridline 2, and one flat line in the type's
                    // colour from x = 25 to the third column.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<13 ; j++)
                        {
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                            new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                            new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 
                            25 + 2 * ((RepRec.Right - 20) / 2 - 15), RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero single series: the same scaling and five labelled levels, then a
                        // polyline over column 1 at the 95-pixel step.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                		for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                    new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                                    new System.Drawing.Pen(System.Drawing.Color.Red),
                                    25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                    }
                }
            }
            // Last_3_months layout: nine columns with a step of (Right-20)/8-2, which is 25 at
            // width 240, running from x = 25 to 225.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Last_3_months)
            {
                for(i=1 ; i<10 ; i++)
                {
                    g.DrawLine(new System.Drawing.Pen(clGray),25 + (i-1)*((RepRec.Right-20)/8-2) , RepRec.Bottom-20 , 25 + (i-1)*((RepRec.Right-20)/8-2) , 20);
                }
                // Three month names chosen by the parent's Quarter. For a Quarter outside 1 to 4,
                // no case matches and the entries stay null.
                string[] MonthName = new string[3];
                switch (m_fmParent.Quarter)
                {
                    case 1:
                        MonthName[0] = "январь"; MonthName[1] = "февраль"; MonthName[2] = "март";break;
                    case 2:
                        MonthName[0] = "апрель"; MonthName[1] = "май"; MonthName[2] = "июнь";break;
                    case 3:
                        MonthName[0] = "июль"; MonthName[1] = "август"; MonthName[2] = "сентябрь";break;
                    case 4:
                        MonthName[0] = "октябрь"; MonthName[1] = "ноябрь"; MonthName[2] = "декабрь";break;
                }
                // The first month name is placed at x = 23, just right of the axis and 17 pixels
                // above the bottom edge.
                g.DrawString(MonthName[0], ftReportFont, brReportFont, 23, RepRec.Bottom-17);
                // cnt indexes the second and third names for the two group boundaries.
                int cnt = 1;
                // i takes 4 and then 7, splitting the nine columns into three groups of three. At
                // width 240 the black ticks below the floor fall at 17 + 3*25 = 92 and 17 + 6*25 =
                // 167, 8 pixels left of columns 4 and 7, and the names start at 100 and 175.
                for (i = 4; i < 8; i+=3)
                {
                    g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 17 + (i - 1) * ((RepRec.Right - 20) / 8 - 2), RepRec.Bottom - 10, 17 + (i - 1) * ((RepRec.Right - 20) / 8 - 2), RepRec.Bottom - 20);
                    g.DrawString(MonthName[cnt], ftReportFont, brReportFont, 25 + (i - 1) * ((RepRec.Right - 20) / 8 - 2), RepRec.Bottom - 17);
                    cnt++;
                }                
                y_max = 0; y_cur = 0;
                // Two-series case, scaled from the larger of columns 1 and 2.
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: nine dots per series at the column positions, with flat lines
                    // ending at the ninth column, 25 + 8 steps.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<10 ; j++)
                        {
                            g.FillEllipse(brIncomeSymbol,  25 + (j-1)*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + 8*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                        for(int j=1 ; j<10 ; j++)
                        {
                            g.FillEllipse(brOutcomeSymbol,  25 + (j-1)*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5, 4, 4);
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2 , 25 + 8*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2);//вывод гориз линии
                    }
                    else
                    {
                        
                        // Nonzero case: the same thousand/million choice, grid and labels as the
                        // other layouts, then both series at the 25-pixel step.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Row i maps to column i, so nine rows fill the layout. With an
                            // unscaled maximum of 30, a value of 30 gives 30*4*243/5/30 = 194.4,
                            // rounded to 194, which reaches the top gridline.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brIncomeSymbol, 25 + i*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 + (i-1)*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // The red series reads column 2 and is drawn 2 pixels below its
                            // computed height.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse(brOutcomeSymbol, 25 + i*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max), 4, 4);
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 + (i-1)*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre)+2 ,25 + i*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max)+2);
                            y_pre = y1_max;
                        }
                    }
                }
                else
                {
                    // Single series, coloured by ReportType.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: nine dots and a flat line in the type's colour along gridline 2.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<10 ; j++)
                        {
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol,  25 + (j-1)*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                            new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                            new System.Drawing.Pen(System.Drawing.Color.Red), 25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 
                            25 + 8*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                    }
                    else
                    {
                        
                        // Nonzero single series from column 1, using the shared scaling.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + i*((RepRec.Right-20)/8-2) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                    new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                                    new System.Drawing.Pen(System.Drawing.Color.Red),
                                    25 + (i-1)*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/8-2) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                     }
                }
            
            }
            // Month layout: three columns at the same step as Month_from_year, labelled with dates
            // built from the rows.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Month)
            {
                // Abbreviations are indexed by Month-1, so the parent's Month must be 1 to 12, or
                // the lookup throws IndexOutOfRangeException.
                string[] tMonthName = new string[]    {"янв", "февр", "март", "апр", "май", "июнь", "июль", "авг", "сент", "окт", "нояб", "дек"};
                string tCoord = "";
                for(i=1 ; i<4 ; i++)
                {
                    g.DrawLine(new System.Drawing.Pen(clGray), 25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20 , 25 + (i-1)*((RepRec.Right-20)/2-15) , 20);
                    // Rows 0 to 2 are read for labels, so fewer than three rows makes this
                    // indexing throw.
                    tCoord = m_fmParent.listviewReportViewer.Items[i-1].SubItems[0].Text;
                    // Keeps the row text up to and including its first space and appends the month
                    // abbreviation; text '12 x' with Month 4 becomes '12 апр'. Without a space,
                    // IndexOf returns -1, the kept part is empty, and only the abbreviation shows.
                    tCoord = tCoord.Substring(0, tCoord.IndexOf(" ") + 1) + tMonthName[m_fmParent.Month-1];
                    // Date labels use the 7-point face at x = 10, 100 and 190 for width 240.
                    g.DrawString(tCoord, ftDateFont, brReportFont, 10 + (i-1)*((RepRec.Right-20)/2-20), RepRec.Bottom-15);
                }
                y_max = 0; y_cur = 0;
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)//если тип отчета - и то и то выведем 3 месяца с двумя линиями
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)//найдем самое большое значение из месяцев прибыль-расход
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);//выводим координатную сетку
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<4 ; j++)
                        {
                            g.FillEllipse(brIncomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);//выводим точки на синей линии
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + 2*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз синей линии
                        for(int j=1 ; j<4 ; j++)
                        {
                            g.FillEllipse(brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5, 4, 4);//выводим точки на красной линии
                        }
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2 , 25 + 2*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+2);//вывод гориз красной линии
                    }
                    else
                    {
                        //т.к. значение самого большого месяца отличны от нуля, то необходимо выводить графики на основании этого значения
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        // The thresholds match every other block: thousands from 10,000 and
                        // millions from 10,000,000.
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Example: a maximum of 1,200 stays unscaled, and an amount of 300
                            // gives 300*4*243/5/1200 = 48.6, rounded to 49 pixels above the floor.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s)) / Div * 4 * (RepRec.Bottom-25) / 5 / y_max;//определяем координаты точки на синей линии для отчета прибыль
                            g.FillEllipse(brIncomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);//выводим точку на синей линии
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue), 25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;//превращаем текущую координату в предыдущую, для того, чтобы потом правильно вывести линию
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;//определяем координаты точки на красной линии для отчета счет
                            g.FillEllipse(brOutcomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max), 4, 4);//выводим точку на красной линии
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red), 25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre)+2 ,25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max)+2);
                            y_pre = y1_max;//превращаем текущую координату в предыдущую, для того, чтобы потом правильно вывести линию
                        }
                    }
                }
                else//иначе у отчета только один параметр выбран
                {
                    // Single series: the colour and legend come from ReportType.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: gray grid, '0' at gridline 2, and a flat line in the type's
                    // colour to the third column.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        
                        for(int j=1 ; j<13 ; j++)
                        {
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + (j-1)*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 2, 4, 4);
                        }
                        g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                            new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                            new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 
                            25 + 2 * ((RepRec.Right - 20) / 2 - 15), RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero single series with the shared scaling; points come from column 1
                        // only.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            g.FillEllipse((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                brIncomeSymbol : brOutcomeSymbol, 25 + i*((RepRec.Right-20)/2-15) - 2, RepRec.Bottom-20-Convert.ToInt32(y1_max)-2, 4, 4);
                            if (i>0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                                new System.Drawing.Pen(System.Drawing.Color.Red), 25 + (i-1)*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y_pre) , 25 + i*((RepRec.Right-20)/2-15) , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                    }
                }
            }
            // Day layout: one column per row, spread over the span from first_x to last_x, so the
            // spacing adapts to the row count. Every position divides by Items.Count, so an empty
            // list throws DivideByZeroException here.
            if (m_fmParent.ReportPeriodType==(int)ReportPeriodTypes.Day)
            {
                int first_x = 25;
                // Right end of the spread, 6 pixels inside the client area. last_x - first_x
                // equals Right-31, which is 209 at width 240.
                int last_x = RepRec.Right - 6;
                for(i=1 ; i<=m_fmParent.listviewReportViewer.Items.Count ; i++)
                {
                    // Row i's column sits at first_x + (i-1)*span/count in integer arithmetic.
                    // With 30 rows at width 240, row 30 sits at 25 + 29*209/30 = 25 + 202 = 227.
                    g.DrawLine(new System.Drawing.Pen(clGray), first_x + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20 , first_x + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count, 20);
                }
                // Position of the last row's column; it carries the row count as its label, while
                // the first column carries '1'.
                int last_day_pos = first_x + (m_fmParent.listviewReportViewer.Items.Count-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count;
                // Labels are shifted 2 pixels left so their digits sit roughly over the tick.
                int date_half_length = 2;
                // Short black ticks from Bottom-20 to Bottom-16 mark the labelled days.
                g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), first_x, RepRec.Bottom-16, first_x, RepRec.Bottom-20);
                g.DrawString("1", ftDateFont, brReportFont, first_x - date_half_length, RepRec.Bottom-14);
                g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), last_day_pos, RepRec.Bottom-16, last_day_pos, RepRec.Bottom-20);
                g.DrawString(m_fmParent.listviewReportViewer.Items.Count.ToString(), ftDateFont, brReportFont, 
                    last_day_pos - date_half_length, RepRec.Bottom-14);
                // Ticks at rows 5, 10, 15, 20 and 25 use the same formula as the columns, where 25
                // equals first_x. The set of labelled days is fixed, while their positions scale
                // with the row count.
                for(i= 5; i<= 25; i+=5)
                {
                    g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 25 + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count, RepRec.Bottom-16, 25 + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count, RepRec.Bottom-20);
                    g.DrawString(i.ToString(), ftDateFont, brReportFont, 25 + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count - date_half_length, RepRec.Bottom-14);
                }
                y_max = 0; y_cur = 0;
                // Two-series day report: legend swatches at x = 25 and 90, with the scale taken
                // from the larger of columns 1 and 2.
                if (m_fmParent.ReportType == (int)ReportTypes.Profit_and_outcome)
                {
                    g.FillRectangle(brIncomeSymbol, 25, 5, 10, 10);
                    g.DrawString(" - доход", ftReportFont, brReportFont, 37, 3);
                    g.FillRectangle(brOutcomeSymbol, 90, 5, 10, 10);
                    g.DrawString(" - расход", ftReportFont, brReportFont, 102, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[2].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: this layout draws no dots. The flat blue line ends at 25 +
                    // (count-1)*(Right-31)/count, the same x as last_day_pos, and the red line
                    // sits just 1 pixel lower.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 25 + (m_fmParent.listviewReportViewer.Items.Count-1) * (RepRec.Right-31) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                        g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+1 , 25 + (m_fmParent.listviewReportViewer.Items.Count-1) * (RepRec.Right-31) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5+1);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero: the shared thousand/million choice and labelled grid.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        // Day series are drawn as plain polylines with no dots; each segment joins
                        // row i-1 to row i at the adaptive spacing.
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Blue),first_x + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y_pre) ,first_x + i*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Here the red series is drawn only 1 pixel below its computed height,
                            // not 2 as in the other layouts.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[2].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            if (i>0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red),first_x + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y_pre)+1 ,first_x + i*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y1_max)+1);
                            y_pre = y1_max;
                        }
                    }
                }
                else
                {
                    // Single-series day report: the legend and line colour follow ReportType.
                    g.FillRectangle((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                        brIncomeSymbol : brOutcomeSymbol, 25, 5, 10, 10);
                    g.DrawString((m_fmParent.ReportType == (int)ReportTypes.Income) ? " - доход" : " - расход", 
                        ftReportFont, brReportFont, 37, 3);
                    for (int j = 0; j < m_fmParent.listviewReportViewer.Items.Count; j++)
                    {
                        y_cur = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[j].SubItems[1].Text.Replace(",", s));
                        if (y_cur > y_max) y_max = y_cur;
                    }
                    // Zero case: gray grid, '0' at gridline 2, and one flat line to the last row's
                    // column.
                    if (y_max == 0)
                    {
                        for(i=1 ; i<5 ; i++)
                        {
                            g.DrawLine(new System.Drawing.Pen(clGray),7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                        }
                        g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12, 20, 10);
                        g.DrawString("0", ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 - 12);
                        g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                            new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                            new System.Drawing.Pen(System.Drawing.Color.Red),25 , RepRec.Bottom-20-2*(RepRec.Bottom-25)/5 , 
                            25 + (m_fmParent.listviewReportViewer.Items.Count-1)*(RepRec.Right-31) / m_fmParent.listviewReportViewer.Items.Count, 
                            RepRec.Bottom-20-2*(RepRec.Bottom-25)/5);//вывод гориз линии
                    }
                    else
                    {
                        // Nonzero: shared scaling and grid, then one polyline from column 1.
                        y1_max = 0; y_cur = 0; y_pre = 0;
                        if  (y_max / 1000 >= 10 && y_max / 1000000 < 10)
                        {
                            Div = 1000;
                            y_max = y_max / Div;
                            g.DrawString("тыс.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        if (y_max / 1000000 >= 10 && y_max / 1000000000 < 10)
                        {
                            Div = 1000000;
                            y_max = y_max / Div;
                            g.DrawString("млн.", ftYCoordinates, brReportFont, 4, 4);
                        }
                        for(i=0 ; i<5 ; i++)
                        {
                            if (i!=0) g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black), 7 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 , RepRec.Right-10 , RepRec.Bottom-20-i*(RepRec.Bottom-25)/5);
                            g.FillRectangle(brReportBack, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12, 20, 10);
                            y1_max = i * y_max / 4;
                            g.DrawString(Convert.ToInt32(y1_max).ToString(), ftYCoordinates, brReportFont, 4, RepRec.Bottom-20-i*(RepRec.Bottom-25)/5 - 12);
                        }
                        for(i=0 ; i<m_fmParent.listviewReportViewer.Items.Count ; i++)
                        {
                            // Same height formula as the other layouts: amount / Div * 4 *
                            // (Bottom-25) / 5 / maximum.
                            y1_max = Convert.ToDecimal(m_fmParent.listviewReportViewer.Items[i].SubItems[1].Text.Replace(",", s))/ Div * 4 * (RepRec.Bottom-25) / 5 / y_max;
                            
                            if (i>0) g.DrawLine((m_fmParent.ReportType == (int)ReportTypes.Income) ? 
                                new System.Drawing.Pen(System.Drawing.Color.Blue) : 
                                new System.Drawing.Pen(System.Drawing.Color.Red),
                                first_x + (i-1)*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y_pre) , 
                                first_x + i*(last_x - first_x) / m_fmParent.listviewReportViewer.Items.Count , RepRec.Bottom-20-Convert.ToInt32(y1_max));
                            y_pre = y1_max;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every paint of the form, including the first showing and each invalidation, and
        /// redraws the whole chart from the parent's current state.
        /// </summary>
        private void DynDiagramReportForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            SetCoordinates(e.Graphics);
        }

        /// <summary>
        /// When the form is shown modally, setting DialogResult closes it and hands Cancel back to
        /// the caller.
        /// </summary>
        private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult=DialogResult.Cancel;
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menu with its single close item and sets a 240×268 client area with scrolling
        /// on and no control box. It also wires Paint to DynDiagramReportForm_Paint, which is the
        /// path that draws the chart.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            this.mainMenu.MenuItems.Add(this.MenuItem_Cancel);
            this.MenuItem_Cancel.Text = "Закрыть";
            this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu;
            this.Name = "DynDiagramReportForm";
            this.Text = "Диаграмма";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DynDiagramReportForm_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
