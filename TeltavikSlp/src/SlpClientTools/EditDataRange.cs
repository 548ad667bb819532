using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a PLU range of a user profile: the first and the last number (1 to m_nMaxRecNo) of
	/// the records of the kind m_nFilterType names (a data table). The caller sets m_nFilterType,
	/// m_nStartRecNo, m_nEndRecNo, m_nMaxRecNo and m_nSetupType and reads the range back after OK;
	/// it checks the range against the profile's others. EditDataRangeItem is the same dialog for
	/// the item ranges.
	/// </summary>
	public class EditDataRange : FormEx
	{
		/// <summary>What the numbers are: the data table whose records the range holds</summary>
		public int m_nFilterType;
		/// <summary>First number of the range</summary>
		public long m_nStartRecNo = 1;
		/// <summary>Last number of the range</summary>
		public long m_nEndRecNo = 1;
		/// <summary>Highest number allowed</summary>
		public long m_nMaxRecNo = 99999999;
		/// <summary>The setup the range belongs to</summary>
		public SlpSetupType m_nSetupType;

		private LabelTitleEx labelKind;
		private NumTextBoxCtrl numTextStart;
		private NumTextBoxCtrl numTextEnd;

		public EditDataRange()
			: this(1, "PLU", "PLU Range")
		{
		}

		/// <summary>
		/// The dialog for the range of another kind of records.
		/// </summary>
		/// <param name="nFilterType">The data table the range holds unless the caller sets another</param>
		/// <param name="sKind">Name of the kind shown when the table has none</param>
		/// <param name="sCaption">The caption</param>
		protected EditDataRange(int nFilterType, string sKind, string sCaption)
		{
			m_nFilterType = nFilterType;
			InitializeComponent(sKind, sCaption);
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent(string sKind, string sCaption)
		{
			this.labelKind = new LabelTitleEx();
			this.numTextStart = new NumTextBoxCtrl();
			this.numTextEnd = new NumTextBoxCtrl();
			this.SuspendLayout();

			this.labelKind.Location = new Point(12, 12);
			this.labelKind.Size = new Size(300, 20);
			this.labelKind.Text = sKind;
			this.Controls.Add(this.labelKind);

			DialogLayout.AddTitledBox(this, "From No.", 90, this.numTextStart, 42, new Size(100, 22), 0);
			DialogLayout.AddTitledBox(this, "To No.", 90, this.numTextEnd, 72, new Size(100, 22), 1);
			DialogLayout.AddWideOkCancel(this, 130, 110, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(324, 152);
			this.Name = GetType().Name;
			DialogLayout.SetDialogFrame(this, sCaption);
			this.Load += new EventHandler(this.EditDataRange_Load);
			this.ResumeLayout(false);
		}

		private void EditDataRange_Load(object sender, EventArgs e)
		{
			string sKind = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_nFilterType);
			if (!string.IsNullOrEmpty(sKind))
			{
				labelKind.Text = sKind;
			}
			int nMax = (int)Math.Min(int.MaxValue, Math.Max(1, m_nMaxRecNo));
			numTextStart.MinimumValue = 1;
			numTextStart.MaximumValue = nMax;
			numTextEnd.MinimumValue = 1;
			numTextEnd.MaximumValue = nMax;
			numTextStart.NumValue = (int)Math.Max(1, Math.Min(nMax, m_nStartRecNo));
			numTextEnd.NumValue = (int)Math.Max(1, Math.Min(nMax, m_nEndRecNo));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_nStartRecNo = numTextStart.NumValue;
			m_nEndRecNo = numTextEnd.NumValue;
			DialogResult = DialogResult.OK;
		}
	}
}
