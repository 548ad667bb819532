/*
 * A dialog that edits the price and, when the sales-mode setting is on, the sales mode of one PLU
 * at a time, stepping through a list of PLU summaries. Before the form loads, the caller sets
 * m_SlpClient, m_tablePlus, m_aPluSummary and m_nCurrentIdx. Load then reads the price and
 * sales-mode field definitions and shows the current entry. Select, Next, Prev, Save and typing a
 * listed PLU number each call SaveIfModified first, so edits are written before the view moves.
 * RefreshFromDb reloads an entry from the table and moves the current index, and RefreshDisplay
 * paints the entry at that index.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	public class PriceChangeSingle:FormEx
	{
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private NumTextBoxCtrl numTextPluNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private NumTextBoxCtrl numTextPrice;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDescription;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelOldPrice;
		private ButtonEx buttonSelect;
		private ButtonEx buttonPrev;
		private ButtonEx buttonNext;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
		public SlpDbTable m_tablePlus;

		/// <summary>
		/// Holds PluSummary objects; m_nCurrentIdx indexes into this list, and SaveIfModified casts
		/// the entry at that index without a range check.
		/// </summary>
		public ArrayList m_aPluSummary = new ArrayList();
		public int m_nCurrentIdx; //for next/prev
		public long m_nCurrentPluNo; //can be different from Summary if manually input
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		private ComboBoxEx comboSalesMode;
		private SlpField m_fieldPrice;
		private SlpField m_fieldSaleMode;
		/// <summary>
		/// When true, Load puts the caret in the price box instead of the PLU number box.
		/// </summary>
		public bool m_bSetFocusePrice;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PriceChangeSingle()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so that the controls it translates already exist.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceChangeSingle));
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextPluNo = new NumTextBoxCtrl();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextPrice = new NumTextBoxCtrl();
			this.labelDescription = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelOldPrice = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.comboSalesMode = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "PLU No";
			// 
			// numTextPluNo
			// 
			this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPluNo.Location = new System.Drawing.Point(136, 49);
			this.numTextPluNo.Name = "numTextPluNo";
			this.numTextPluNo.Size = new System.Drawing.Size(51, 22);
			this.numTextPluNo.TabIndex = 0;
			this.numTextPluNo.Validated += new System.EventHandler(this.numTextPluNo_Validated);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Price";
			// 
			// numTextPrice
			// 
			this.numTextPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice.Location = new System.Drawing.Point(136, 83);
			this.numTextPrice.Name = "numTextPrice";
			this.numTextPrice.Size = new System.Drawing.Size(51, 22);
			this.numTextPrice.TabIndex = 1;
			// 
			// labelDescription
			// 
			this.labelDescription.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDescription.Location = new System.Drawing.Point(203, 49);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(201, 17);
			this.labelDescription.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(203, 85);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Old Price";
			// 
			// labelOldPrice
			// 
			this.labelOldPrice.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice.Location = new System.Drawing.Point(306, 84);
			this.labelOldPrice.Name = "labelOldPrice";
			this.labelOldPrice.Size = new System.Drawing.Size(51, 17);
			this.labelOldPrice.TabIndex = 0;
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsGeneralButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsActuateButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AddNewButton)));
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(212, 5);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 3;
			this.buttonSelect.Text = "&Select";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackImage = null;
			this.buttonPrev.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsGeneralButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsActuateButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsToggleButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AddNewButton)));
			this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
			this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPrev.Location = new System.Drawing.Point(76, 5);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(62, 30);
			this.buttonPrev.TabIndex = 4;
			this.buttonPrev.Text = "&Prev.";
			this.buttonPrev.UseVisualStyleBackColor = false;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.BackImage = null;
			this.buttonNext.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsGeneralButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsActuateButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsToggleButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CloseButton)));
			this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(144, 5);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(62, 30);
			this.buttonNext.TabIndex = 5;
			this.buttonNext.Text = "&Next";
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsGeneralButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AddNewButton)));
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(8, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(8, 116);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(122, 25);
			this.label4.TabIndex = 0;
			this.label4.Text = "Sales Mode";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.IsGeneralButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CloseButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AddNewButton)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(351, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// comboSalesMode
			// 
			this.comboSalesMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode.ItemHeight = 15;
			this.comboSalesMode.Location = new System.Drawing.Point(136, 114);
			this.comboSalesMode.Name = "comboSalesMode";
			this.comboSalesMode.Size = new System.Drawing.Size(108, 21);
			this.comboSalesMode.TabIndex = 2;
			// 
			// PriceChangeSingle
			// 
			this.AcceptButton = this.buttonSelect;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(421, 184);
			this.Controls.Add(this.comboSalesMode);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.numTextPluNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numTextPrice);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelOldPrice);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label4);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PriceChangeSingle";
			this.ShowInTaskbar = false;
			this.Text = "Price Change";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PriceChangeSingle_FormClosing);
			this.Load += new System.EventHandler(this.PriceChangeSingle_Load);
			this.Shown += new System.EventHandler(this.PriceChangeSingle_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Compares the edited values with the current summary and writes them only when one
		/// differs. It then informs the scale client through one of two paths, chosen by whether
		/// the sales mode changed.
		/// </summary>
		private void SaveIfModified()
		{
			bool bNeedUpdate = false;
			bool bNeedDeletePluCache = false;

			PluSummary sum = (PluSummary)m_aPluSummary[m_nCurrentIdx];

			// Compared as raw integers, e.g. a NumValue of 1250 against a stored 1250 means no
			// update.
			long nNewPrice = numTextPrice.NumValue;
			if(nNewPrice != sum.m_nPrice)
				bNeedUpdate = true;
            
			// Stays 0 when the setting is off or the field is undefined; the same condition guards
			// the write below, so this 0 is never stored.
			byte nNewSalesMode = 0;

			if(SlpUtils.GetSetting(SlpSettingId.m_bShowSalesMode) && m_fieldSaleMode!=null)
			{
				nNewSalesMode = (byte)Teltavik.Slp.Setup.SlpFieldList.GetComboBoxFieldValue(m_fieldSaleMode, comboSalesMode);
				if(nNewSalesMode != sum.m_nSalesMode)
				{
					bNeedUpdate = true;
					bNeedDeletePluCache = true;
				}
			}

			if(!bNeedUpdate)
				return;			

			// Re-reads the row so the update applies to the current record; a failed read drops
			// the edit without a message.
			DataTable dt;
			if(m_tablePlus.Get(sum.m_nPluNo, out dt) != SlpErrCode.SLPERR_OK)
				return;

			if(dt.Rows.Count == 0)
			{
				MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), SlpApp.theApp.sSoftName);
				return;
			}

			m_tablePlus.SetValue(dt.Rows[0], 62/*Price*/, nNewPrice);
			// The summary is updated too, so a later comparison against it sees no change.
			sum.m_nPrice = nNewPrice;

            if(SlpUtils.GetSetting(SlpSettingId.m_bShowSalesMode) && m_fieldSaleMode != null)
			{
				m_tablePlus.SetValue(dt.Rows[0], 2/*Sales Mode*/, nNewSalesMode);
				sum.m_nSalesMode = nNewSalesMode;
			}

			m_tablePlus.Update(dt);

			// A sales-mode change sends SCALE_DELP for the range from this PLU to this same PLU,
			// so only that one PLU is affected; a price-only change goes through
			// PriceChangeOnScale.
			if(bNeedDeletePluCache)
			{
				int nRet;
				ArrayList aParamDl = new ArrayList();
				SlpScaleCmd cmd = new SlpScaleCmd(SlpScaleOp.SCALE_DELP,m_tablePlus.m_nTableIdx, sum.m_nPluNo, sum.m_nPluNo);
				cmd.m_Tag = "1";   //don't delete from DB
				aParamDl.Add(cmd); 
				m_SlpClient.RequestScaleOp(null, aParamDl, out nRet);
			}
			else
				m_SlpClient.PriceChangeOnScale(sum.m_nPluNo);

		}

		/// <summary>
		/// Sets m_nCurrentIdx only on success, so callers can try several indexes and the current
		/// one is kept if all fail.
		/// </summary>
		private bool RefreshFromDb(int nIdx)
		{
			PluSummary sum = (PluSummary)m_aPluSummary[nIdx];
			DataTable dt;
			// A failed read or a missing row (no rows returned) reports the item as not loaded.
			if(m_tablePlus.Get(sum.m_nPluNo, out dt) != SlpErrCode.SLPERR_OK)
				return false;

			if(dt.Rows.Count == 0)
				return false;

			m_nCurrentIdx = nIdx;
			sum.Copy(dt.Rows[0], m_tablePlus);
			return true;
		}

		private void RefreshDisplay()
		{
			// An empty list or an index out of range leaves every control as it is.
			if(m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count)
				return;

			PluSummary sum = (PluSummary)m_aPluSummary[m_nCurrentIdx];
			numTextPluNo.NumValue = (int)sum.m_nPluNo;
			m_nCurrentPluNo = sum.m_nPluNo;

			if(m_fieldPrice != null && SlpUtils.GetSetting(SlpSettingId.m_bShowDecMarkOfPrice))
			{
				// With 2 price decimals, mode 0 shows 3 and any other mode shows 2.
				if(sum.m_nSalesMode == 0) //weight by
					numTextPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits+1;
				else 
					numTextPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
			}

			numTextPrice.NumValue = (int)sum.m_nPrice;
			if(m_fieldPrice != null)
				labelOldPrice.Text = SlpUtils.GetFormattedPrice((int)sum.m_nPrice,(int)sum.m_nSalesMode);
			
			if(m_fieldSaleMode != null)
				SlpFieldList.RefreshComboBoxFromField(m_fieldSaleMode, (int)sum.m_nSalesMode, comboSalesMode);
			labelDescription.Text = sum.m_sDescLine1;
			// With 3 entries at index 2, Next is disabled; at index 0, Prev is disabled.
			buttonNext.Enabled = (m_nCurrentIdx < m_aPluSummary.Count-1);
			buttonPrev.Enabled = (m_nCurrentIdx > 0);
		}

		private void PriceChangeSingle_Load(object sender, System.EventArgs e)
		{
			m_fieldPrice = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField(62/*Price*/);
			m_fieldSaleMode = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField(2/*Sales Mode*/);

			// The PLU number box is limited to the table's record range.
			numTextPluNo.MaximumValue = (int)m_tablePlus.MaxRecNo;
			numTextPluNo.MinimumValue = m_tablePlus.MinRecNo;

			if(m_fieldPrice != null)
			{
				numTextPrice.MaximumValue = (int)m_fieldPrice.m_nMaxValue;
				numTextPrice.MinimumValue = 0;
				numTextPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
			}

			if(m_fieldSaleMode != null)
				Teltavik.Slp.Setup.SlpFieldList.InitComboBoxFromField(m_fieldSaleMode, 0, comboSalesMode);

			// Matches SaveIfModified, which reads the combo only when this setting is on.
			if(!SlpUtils.GetSetting(SlpSettingId.m_bShowSalesMode))
				comboSalesMode.Enabled = false;

			RefreshDisplay();

			buttonCancel.Visible = true;
			// Inside an MDI parent there is no close button, and Save also keeps the form open
			// there.
			if(this.MdiParent != null)
				buttonCancel.Visible = false;

			if(m_bSetFocusePrice)
			{
				numTextPrice.Focus();
				numTextPrice.Select();
				numTextPrice.SelectAll();			
			}
			else
			{
				numTextPluNo.Focus();
				numTextPluNo.Select();
				numTextPluNo.SelectAll();			
			}

			this.Text = this.Text + " - " + m_SlpClient.GetDBName;
		}

		/// <summary>
		/// If the typed number is the one already shown, the picker opens on the next entry
		/// instead; e.g. PLU 5 at index 3 preselects the number at index 4. At the last entry it
		/// preselects the same PLU.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();

			long nSelectedPlu = numTextPluNo.NumValue;
			if(nSelectedPlu == m_nCurrentPluNo) //already selected, so go next
			{
				if(m_nCurrentIdx < m_aPluSummary.Count-1)
				{
					PluSummary sum = (PluSummary)m_aPluSummary[m_nCurrentIdx+1];
					nSelectedPlu = sum.m_nPluNo;
				}
			}

			SelectTablePlu x = new SelectTablePlu();
			x.m_SlpClient = m_SlpClient;
			x.m_nSelectedPlu = nSelectedPlu;
			
			if(x.ShowDialog() != DialogResult.OK)
				return;

			// The picker reads the PLU list afresh and its index points into that list, so the
			// screen takes that list and finds its shown item in it again.
			m_aPluSummary = m_SlpClient.PluSummary;
			m_SlpClient.GetPluSummary(m_nCurrentPluNo, out m_nCurrentIdx);

			if(RefreshFromDb(x.m_nSelectedIndex))
			{
				RefreshDisplay();
				numTextPrice.Focus();
				numTextPrice.Select();
				numTextPrice.SelectAll();	
			}
			else
			{
				MessageBox.Show(ResourceManage.GetString("MsgPluDeletedByOther"), SlpApp.theApp.sSoftName);
				// Removes the picked entry, keeping m_nCurrentIdx on the current item. The shown
				// item itself stays listed, so the index never moves onto another.
				if(x.m_nSelectedIndex != m_nCurrentIdx)
					m_aPluSummary.RemoveAt(x.m_nSelectedIndex);
				if(x.m_nSelectedIndex < m_nCurrentIdx)
					--m_nCurrentIdx;
			}
		}

		/// <summary>
		/// Skips entries whose rows can no longer be read; if none after the current one load, the
		/// view stays put.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();
			int nIdx = m_nCurrentIdx;
			while(nIdx < m_aPluSummary.Count-1)
			{
				++nIdx;
				if(RefreshFromDb(nIdx))
				{
					RefreshDisplay();
					return;
				}
			}			
		}

		/// <summary>
		/// Mirrors Next, walking toward index 0 and skipping unreadable entries.
		/// </summary>
		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();
			int nIdx = m_nCurrentIdx;
			while(nIdx > 0)
			{
				--nIdx;
				if(RefreshFromDb(nIdx))
				{
					RefreshDisplay();
					return;
				}
			}			
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();

			// Only a standalone dialog closes here; an MDI child stays open after saving.
			if(this.MdiParent == null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Searches the list in order for the typed number. A number not in the list changes
		/// nothing, and the box keeps the typed value.
		/// </summary>
		private void numTextPluNo_Validated(object sender, System.EventArgs e)
		{
			long nSelectedPlu = numTextPluNo.NumValue;
			if(nSelectedPlu != m_nCurrentPluNo)
			{
				int nIdx=0;
				foreach(PluSummary sum in m_aPluSummary)
				{
					if(sum.m_nPluNo == nSelectedPlu)
					{
						SaveIfModified();
						if(RefreshFromDb(nIdx))
						{
							RefreshDisplay();
						}
						return;
					}
					nIdx++;
				}
			}
		}

		/// <summary>
		/// Clears the client's PLU summary list; the flag makes this happen once even if closing is
		/// raised again.
		/// </summary>
		private void PriceChangeSingle_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (m_bIsClosing) 
				return;
			m_bIsClosing = true;
			m_SlpClient.PluSummary = null;

		}

		private void PriceChangeSingle_Shown(object sender, System.EventArgs e)
		{
			numTextPluNo.Focus();
		}
	}
}
