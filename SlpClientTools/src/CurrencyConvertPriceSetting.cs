/*
 * Converts every stored price to a new currency once the user has passed a DbUtilities step. The
 * OK button opens that dialog, and Next is enabled only if the static bolResult is true when it
 * closes. Next reads each PLU price field's decimal digits from setup and rewrites the PLU table
 * rows through CurrencyConvert, which applies the configured rate and rounding. It then rewrites
 * the price columns of four product-database server tables. It saves those four tables first and
 * the PLU table last. FindPluSummary keeps the client's in-memory PLU summary list in step with
 * each converted row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Linq; 
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;  
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
 

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for CurrencyConvertPriceSetting.
	/// </summary>
    public class CurrencyConvertPriceSetting : FormEx
    {
        private LabelTitleEx label1;
        private ButtonEx BtnOK;
        private ButtonEx BtnNext;
        private ButtonEx BtnCel;
        /// <summary>
        /// Client whose PLU table and summary list are converted; it must be set before Next is
        /// clicked.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Static, so one value is shared by every instance of the form; this class only reads it,
        /// after the DbUtilities dialog closes, and never resets it.
        /// </summary>
        public static bool bolResult = false;
        /// <summary>
        /// Summary list taken from the client during Next; FindPluSummary expects it sorted by
        /// ascending PLU number.
        /// </summary>
        private ArrayList m_aPluSummary;
        private  System.ComponentModel.Container components = null;
        /// <summary>
        /// PLU table handle: rows are read with Get at the start of the conversion and written back
        /// with Update at its end.
        /// </summary>
        private SlpDbTable m_tablePlus;

        public CurrencyConvertPriceSetting()
        {
            InitializeComponent();
            
            ResourceManage.ChangeControlText(Controls);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrencyConvertPriceSetting));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.BtnOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.BtnNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.BtnCel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 46);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            // 
            // BtnOK
            // 
            this.BtnOK.BackImage = null;
            this.BtnOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image)));
            this.BtnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BtnOK.Image = ((System.Drawing.Image)(resources.GetObject("BtnOK.Image")));
            this.BtnOK.Location = new System.Drawing.Point(8, 5);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(62, 30);
            this.BtnOK.TabIndex = 38;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.BackImage = null;
            this.BtnNext.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Next | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image)));
            this.BtnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BtnNext.Image = ((System.Drawing.Image)(resources.GetObject("BtnNext.Image")));
            this.BtnNext.Location = new System.Drawing.Point(76, 5);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(62, 30);
            this.BtnNext.TabIndex = 39;
            this.BtnNext.Text = "Next";
            this.BtnNext.UseVisualStyleBackColor = false;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnCel
            // 
            this.BtnCel.BackImage = null;
            this.BtnCel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image)));
            this.BtnCel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BtnCel.Image = ((System.Drawing.Image)(resources.GetObject("BtnCel.Image")));
            this.BtnCel.Location = new System.Drawing.Point(322, 5);
            this.BtnCel.Name = "BtnCel";
            this.BtnCel.Size = new System.Drawing.Size(62, 30);
            this.BtnCel.TabIndex = 40;
            this.BtnCel.Text = "Cancel";
            this.BtnCel.UseVisualStyleBackColor = false;
            this.BtnCel.Visible = false;
            this.BtnCel.Click += new System.EventHandler(this.BtnCel_Click);
            // 
            // CurrencyConvertPriceSetting
            // 
            this.ClientSize = new System.Drawing.Size(392, 133);
            this.Controls.Add(this.BtnCel);
            this.Controls.Add(this.BtnNext);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurrencyConvertPriceSetting";
            this.ShowInTaskbar = false;
            this.Text = "Currency Convert Price Setting";
            this.Load += new System.EventHandler(this.CurrencyConvertPriceSetting_Load);
            this.Shown += new System.EventHandler(this.CurrencyConvertPriceSetting_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        private void CurrencyConvertPriceSetting_Load(object sender, System.EventArgs e)
        {
            label1.Text = ResourceManage.GetString("CurryConRepaly");
            // Next stays disabled until the OK step succeeds, so the conversion cannot start
            // first.
            BtnNext.Enabled = false;
           
        }

        private void BtnOK_Click(object sender, System.EventArgs e)
        {
                DbUtilities frmdbutilities = new DbUtilities();
                frmdbutilities.m_SlpClient = this.m_SlpClient;
                // opentype 1 selects the mode DbUtilities is opened in for this step; the dialog
                // is modal, so bolResult is checked only after it closes.
                frmdbutilities.opentype = 1;
                frmdbutilities.ShowDialog();
            if (bolResult == true)
            {
                this.BtnNext.Enabled = true;
            }
        }

        private void BtnCel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void BtnNext_Click(object sender, System.EventArgs e)
        {
           
            // Choosing Cancel here skips all changes but still falls through to disable Next.
            if (MessageBox.Show(ResourceManage.GetString("CurryConvIsComfirm"), "Currency Convert", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    int Units1 = 0, Units2 = 0, Units3 = 0, Units4 = 0;
                    // Each price field stores an integer with a fixed count of implied decimals; a
                    // field not found leaves its count at 0, so its values are treated as whole
                    // units.
                    ArrayList fields = SlpClient.m_Setup.m_aPluFields.m_aFields;
                    for (int i = 0; i < fields.Count; i++)
                    {
                        SlpField f = (SlpField)fields[i];
                        if (f.m_sDbName.Equals("UnitPrice"))
                        {
                            Units2 = f.m_nDecPtDigits;
                        }
                        if (f.m_sDbName.Equals("FixedPrice"))
                        {
                            Units3 = f.m_nDecPtDigits;
                        }
                        if (f.m_sDbName.Equals("CostPrice"))
                        {
                            Units4 = f.m_nDecPtDigits;
                        }
                        if (f.m_sDbName.Equals("MarkPrice"))
                        {
                            Units1 = f.m_nDecPtDigits;
                        }
                    }
                    SlpClient slpClient = new SlpClient();
                    DataTable table = null;
                    slpClient = this.m_SlpClient;
                     m_tablePlus = slpClient.GetTable(SlpDataTableId.SLP_TID_PLU);
                     m_tablePlus.Get(out table);
                    this.m_aPluSummary = slpClient.PluSummary;
                    foreach (DataRow row2 in table.Rows)
                    {

                        // Each price is scaled by its own field's decimals, so 12345 in a
                        // two-decimal field means 123.45; a null cell makes Convert.ToInt32 throw,
                        // which lands in the catch below.
                        row2["UnitPrice"] = this.CurrencyConvert(Convert.ToInt32(row2["UnitPrice"]), Units2);
                        row2["FixedPrice"] = this.CurrencyConvert(Convert.ToInt32(row2["FixedPrice"]), Units3);
                        row2["CostPrice"] = this.CurrencyConvert(Convert.ToInt32(row2["CostPrice"]), Units4);
                        int nterm = row2["MarkFlag"].ToString().IndexOf("%");                      
                        // MarkPrice is converted only when MarkFlag is neither "0" nor holds a
                        // percent sign, since a percent-based flag leaves the price unchanged.
                        if (((row2["MarkFlag"].ToString() != "0") && (nterm < 0)))
                            row2["MarkPrice"] = this.CurrencyConvert(Convert.ToInt32(row2["MarkPrice"]), Units1);
                       
                        // Copies the converted row into the matching summary entry so the
                        // in-memory list shows the new prices.
                        this.FindPluSummary(Convert.ToInt32(row2["Plu_No"])).Copy(row2, this.m_tablePlus);

                    }
                  
                    // The list must exist before AddRefForProdDbId adds database 0; the reference
                    // taken here is released after the saves.
                    if (theApp.theProdDbs == null)
                    {
                        theApp.theProdDbs = new ArrayList();
                    }
                    theApp.AddRefForProdDbId(0);
                    int irate;
                    SlpProdDb prodDb = theApp.GetProdDbById(0, out irate);
                    if (prodDb == null)
                    {
                        // Returning here, or at any of the null checks below, ends the conversion
                        // before any save call runs and leaves Next enabled.
                        return;
                    }

                    SlpDbServerTable stablePrice = (prodDb).GetServerTable((int)Teltavik.Slp.CommonUtilities.CommTableCodes.MsttPriceIndex1);
                    if (stablePrice == null) return;

                    SlpProdDb slpDb = prodDb;
                    DataTable tableServer;
                    // Only the fetch of the table data is done under the product database lock;
                    // the row edits that follow run outside it.
                    lock (slpDb)
                    {
                        tableServer = stablePrice.GetDataTable();
                    }
                    foreach (System.Data.DataRow row in tableServer.Rows)
                    {
                        // Server-table prices are treated as whole units (nIdx 0), so any decimal
                        // kept by rounding is cut off by the final integer conversion: 123 at rate
                        // 2.5 gives 49.2, stored as 49.
                        row["price"] = this.CurrencyConvert(Convert.ToInt32(row["price"]), 0);
                    }


                    SlpDbServerTable stablePriceTM = (prodDb).GetServerTable((int)Teltavik.Slp.CommonUtilities.CommTableCodes.MstsPriceLog);
                    if (stablePriceTM == null) return;
                    lock (slpDb)
                    {
                        tableServer = stablePriceTM.GetDataTable();
                    }
                    foreach (System.Data.DataRow row in tableServer.Rows)
                    {
                        row["price"] = this.CurrencyConvert(Convert.ToInt32(row["price"]), 0);
                    }
                   
                    SlpDbServerTable sOddPriceTM = (prodDb).GetServerTable((int)Teltavik.Slp.CommonUtilities.CommTableCodes.MstsOddPriceLog1);
                    if (sOddPriceTM == null) return;
                    lock (slpDb)
                    {
                        tableServer = sOddPriceTM.GetDataTable();
                    }
                    foreach (System.Data.DataRow row in tableServer.Rows)
                    {
                        row["price"] = this.CurrencyConvert(Convert.ToInt32(row["price"]), 0);
                    }

                    SlpDbServerTable sOddPriceTM2 = (prodDb).GetServerTable((int)Teltavik.Slp.CommonUtilities.CommTableCodes.MstsOddPriceLog2);
                    if (sOddPriceTM2 == null) return;
                    lock (slpDb)
                    {
                        tableServer = sOddPriceTM2.GetDataTable();
                    }
                    foreach (System.Data.DataRow row in tableServer.Rows)
                    {
                        row["price"] = this.CurrencyConvert(Convert.ToInt32(row["price"]), 0);
                        row["PurchasePrice"] = this.CurrencyConvert(Convert.ToInt32(row["PurchasePrice"]), 0);
                        row["VoidPrice"] = this.CurrencyConvert(Convert.ToInt32(row["VoidPrice"]), 0);
                        row["VoidPurchasePrice"] = this.CurrencyConvert(Convert.ToInt32(row["VoidPurchasePrice"]), 0);
                        row["SubTractionPrice"] = this.CurrencyConvert(Convert.ToInt32(row["SubTractionPrice"]), 0);

                    }

                    // Saves run in a fixed order: the four server tables, then the reference
                    // release, then the PLU table; a failure partway leaves earlier saves in
                    // place.
                    stablePrice.UpdateChanges(false, "", 0);
                    sOddPriceTM.UpdateChanges(false, "", 0);
                    stablePriceTM.UpdateChanges(false, "", 0);
                    sOddPriceTM2.UpdateChanges(false, "", 0);
                    theApp.RemoveRefForProdDbId(0);
                    m_tablePlus.Update(table);
                    m_SlpClient = slpClient;
                    MessageBox.Show(ResourceManage.GetString("CurryConvCompleted"), "Currency Convert");
                }
                catch (Exception exception1)
                {
                    // Any exception in the block, including a Copy on an unmatched PLU, shows this
                    // message and is logged.
                    MessageBox.Show(ResourceManage.GetString("CurryConDataPlu"), "Currency Convert");
                    theApp.m_EventLog.LogException(exception1);
                }
            }
            // Next is disabled after every run or cancel, so another conversion needs a new pass
            // through the OK step.
            this.BtnNext.Enabled = false;
            
        }
        /// <summary>
        /// Finds the summary entry with the given PLU number by scanning from the start and returns
        /// null when none matches.
        /// </summary>
        private PluSummary FindPluSummary(long nPluNo)
        {
            int num;
            bool flag = false;
            try
            {
                for (num = 0; (!flag && (num < this.m_aPluSummary.Count)); num++)
                {
                    PluSummary summary = (PluSummary)this.m_aPluSummary[num];
                    if (summary.m_nPluNo == nPluNo)
                    {
                        return summary;
                    }
                    // Stops early once passing the wanted number; this only gives correct misses
                    // because the list is sorted ascending.
                    if (nPluNo < summary.m_nPluNo)
                    {
                        return null;
                    }
                }
            }
            catch (System.Exception exception1)
            {
                // A failure during the scan is logged and reported as a general error, and null is
                // returned.
                SlpClient.m_EventLog.LogException(exception1);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLP_IERR_GENERAL);
            }
            return null;
        }
        /// <summary>
        /// Converts one stored amount to the new currency. nIdx is the number of decimals the
        /// stored integer carries; the result carries them too. For m_nDigitNumber of 1 or more
        /// the quotient is rounded according to m_nBackup. Example: 12345 with nIdx 2 is 123.45.
        /// With m_nChangeBefore 1 and rate "2.5" the quotient is 49.38. With 2 digits and mode 0
        /// this becomes "49.4", and the method returns 4940.
        /// </summary>
        private long CurrencyConvert(Int64 ConvertVal, int nIdx)
        { 
            // Settings are read again on every call, so a change takes effect for the very next
            // amount.
            int m_nChangeBefore = SlpClient.m_Setup.m_GeneralSettings.m_nChangeBefore;
            string m_sChangeLater = SlpClient.m_Setup.m_GeneralSettings.m_sChangeLater;
            double rate = Convert.ToDouble(m_sChangeLater);
            int m_nDigitNumber = SlpClient.m_Setup.m_GeneralSettings.m_nDigitNumber;
            int m_nBackup = SlpClient.m_Setup.m_GeneralSettings.m_nBackup;
            string sTemp = "0";

            // A zero amount, or a rate string of exactly "0", returns 0 before any division takes
            // place.
            if (ConvertVal == 0 || m_sChangeLater == "0")
            {
                return ConvertVal = 0;
            }
            double dbTemp = ConvertVal;
            for (int i = 0; i < nIdx; i++)
            {


                // Shifts the point left nIdx places: 12345 with nIdx 2 becomes about 123.45.
                dbTemp *= 0.1;
            }
           
            double dbRate;
            // Together with the next line this computes amount × m_nChangeBefore ÷ rate: 123.45 ×
            // 1 ÷ 2.5 = 49.38.
            dbRate = rate / (double)m_nChangeBefore;
            dbRate = ((double)dbTemp) / dbRate;
            sTemp = dbRate.ToString();
           int idx  = sTemp.IndexOf(".");
           // A quotient with no decimal point is already whole and is used as is.
           if (idx > 0)
           {
               if (m_nDigitNumber != 0)
               {
                   string sUp4;
                   int a = 0;
                   int b = 0;
                   int sWsize = sTemp.Length;
                   // Pads with zeros so that index idx + m_nDigitNumber exists for b: "49.2" with
                   // 2 digits becomes "49.20".
                   if (sWsize < (idx + 1 + m_nDigitNumber))
                   {
                       for (int i = 0; i < (idx + 1 + m_nDigitNumber) - sWsize; i++)
                       {

                           sTemp = sTemp.Insert(sTemp.Length, "0");
                       }

                   }
                   // With m_nDigitNumber 1 the position tested is the point itself, so a is the
                   // units digit and sUp4 stops before the point: 49.38 gives "4", a 9 and b 3,
                   // rounding to a whole number.
                   if (sTemp.Substring((idx + m_nDigitNumber -1), 1).Equals("."))
                   {
                       sUp4 = sTemp.Substring(0, (idx + m_nDigitNumber - 2));
                       a = Convert.ToInt32(sTemp.Substring((idx + m_nDigitNumber - 2), 1));
                       b = Convert.ToInt32(sTemp.Substring((idx + m_nDigitNumber), 1));
                       
                   }
                   else 
                   {
                       // Otherwise a is decimal place m_nDigitNumber − 1 and b the next one: 49.38
                       // with 2 gives "49.", a 3 and b 8.
                       sUp4 = sTemp.Substring(0, (idx + m_nDigitNumber - 1));
                       a = Convert.ToInt32(sTemp.Substring((idx + m_nDigitNumber -1), 1));
                       b = Convert.ToInt32(sTemp.Substring((idx + m_nDigitNumber), 1));
                   }
                   if (m_nBackup == 0 )
                   {
                       
                       // Mode 0 rounds half up on b: b 8 makes a 4, so the result is "49.4".
                       if (b > 4)
                       {
                           a = a + 1;
                       }
                       sTemp = AppendDigit(sUp4, a);
                   }
                   else if (m_nBackup == 2)
                   {
                      
                      
                       // Mode 2 always adds one to a, even when b is 0: 49.30 gives "49.4".
                       a = a + 1; 
                       sTemp = AppendDigit(sUp4, a);
                   }
                   else if (m_nBackup == 3)
                   {
                       // Mode 3 keeps b as an extra digit, snapped to 0 or 5: 49.35 stays "49.35",
                       // while 49.38 carries to "49.40".
                       if (b <= 2)
                       {
                           b = 0;
                       }
                       if (b <= 7 && b >= 3)
                       {
                           b = 5;
                       }
                       if (b >= 8 && b <= 9)
                       {
                           a = a + 1;
                           b = 0;
                       }
                       
                       sTemp = AppendDigit(sUp4, a);
                       sTemp = sTemp.Insert(sTemp.Length, b.ToString());
                   }
                   else if (m_nBackup == 1)
                   {
                       // Mode 1 truncates by dropping b: "49.3". Any other mode leaves the padded
                       // quotient unrounded.
                       sTemp = sUp4.Insert(sUp4.Length, a.ToString());

                   }
              }
              else
              {
                   // With no digits configured, only the integer part is kept: "49.38" becomes
                   // "49".
                   sTemp = sTemp.Substring( 0,idx);
              }

             
           }
           dbRate = Convert.ToDouble(sTemp);
           int iTemp = 1;
           // The rounded amount is stored with the nIdx decimals it was read with.
           for (int i = 0; i < nIdx; i++)
           {
               
               iTemp *= 10;
           }
           // A result beyond the Int32 range makes the next conversion throw OverflowException.
           dbRate = dbRate * iTemp;
           // Convert.ToInt32 rounds to the nearest integer, which absorbs float error from the
           // multiply, such as 4939.99999 for 4940.
           ConvertVal = Convert.ToInt32(dbRate);
           return ConvertVal;
        }

        /// <summary>
        /// Appends the kept digit a to the digits before it; an a of 10 appends 0 and carries one
        /// into them, past the point: "1." and 10 give "2.0", "9." and 10 give "10.0".
        /// </summary>
        private static string AppendDigit(string sUp4, int a)
        {
            if (a < 10)
            {
                return sUp4 + a.ToString();
            }
            // Removes the point so the carry lands on the digit before it; sPoint keeps the point
            // so it can be put back.
            string sHead = sUp4.TrimEnd('.');
            string sPoint = sUp4.Substring(sHead.Length);
            if (sHead.Length == 0 || sHead.EndsWith("-"))
            {
                return sHead + "1" + sPoint + "0";
            }
            // The last digit plus the carried one may reach 10 again, which recurses further left:
            // "19." with 10 gives "20.0".
            return AppendDigit(sHead.Substring(0, sHead.Length - 1), sHead[sHead.Length - 1] - '0' + 1) + sPoint + "0";
        }

        private void CurrencyConvertPriceSetting_Shown(object sender, EventArgs e)
        {
            // Puts focus on OK, the first step of the flow.
            this.ActiveControl = BtnOK;
        }
    }
}
