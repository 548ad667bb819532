/*
 * Edits one exchange-rate record, a rate and its decimal position, kept as the first row of
 * m_dataTable, while m_table copies rows, reads values and writes the table back. On load the
 * first row, if any, is copied into a detached row and its values fill the two number boxes. Save
 * builds a detached row from the entered values with the id forced to 1. Only when the client
 * supports updating EXCHANGE_RATE does it add or overwrite the first row, call Update and send
 * record 1 to the scale. The caller must set m_SlpClient, m_table and m_dataTable before the form
 * loads.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    public class ExchangeRate : Teltavik.Slp.UI.WinControls.FormEx
    {
        #region Fields

        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        public SlpDbTable m_table;
        public DataTable m_dataTable;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private NumTextBoxCtrl numTextExchangeRate;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private NumTextBoxCtrl numTextDecimalPosition;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private System.ComponentModel.Container components;

        #endregion

        #region Constructor

        public ExchangeRate()
        {
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
        }

        #endregion

        #region Override Method

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeRate));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextExchangeRate = new NumTextBoxCtrl();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextDecimalPosition = new NumTextBoxCtrl();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Exchange Rate";
            // 
            // numTextExchangeRate
            // 
            this.numTextExchangeRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextExchangeRate.Location = new System.Drawing.Point(136, 49);
            this.numTextExchangeRate.MaximumValue = 99999999;
            this.numTextExchangeRate.Name = "numTextExchangeRate";
            this.numTextExchangeRate.Size = new System.Drawing.Size(100, 22);
            this.numTextExchangeRate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Decimal Position";
            // 
            // numTextDecimalPosition
            // 
            this.numTextDecimalPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextDecimalPosition.Location = new System.Drawing.Point(136, 83);
            this.numTextDecimalPosition.MaximumValue = 9;
            this.numTextDecimalPosition.Name = "numTextDecimalPosition";
            this.numTextDecimalPosition.Size = new System.Drawing.Size(30, 22);
            this.numTextDecimalPosition.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CommonNavi;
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
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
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
            // ExchangeRate
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(421, 184);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numTextExchangeRate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numTextDecimalPosition);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeRate";
            this.ShowInTaskbar = false;
            this.Text = "Exchange Rate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExchangeRate_FormClosing);
            this.Load += new System.EventHandler(this.ExchangeRate_Load);
            this.Shown += new System.EventHandler(this.ExchangeRate_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Method

        private void SaveIfModified()
        {
            // The new values go into a detached row so the table stays untouched when updates are
            // unsupported; copying from row 0 keeps columns this form does not edit, but only when
            // the table holds exactly one row.
            DataRow row = m_dataTable.NewRow();
            if (m_dataTable.Rows.Count == 1)
            {
                DataRow rowSrc = m_dataTable.Rows[0];
                m_table.CopyRowValues(row, rowSrc);
            }

            // The id is fixed at 1, the same record number sent to the scale at the end.
            m_table.SetValue(row, (int)ExchangeRateIndex.exc_id, 1);
            m_table.SetValue(row, (int)ExchangeRateIndex.exc_exc_rate, this.numTextExchangeRate.NumValue);
            m_table.SetValue(row, (int)ExchangeRateIndex.exc_dec_pos, this.numTextDecimalPosition.NumValue);

            // Returning here leaves the table unchanged, and nothing is saved or sent.
            if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.EXCHANGE_RATE))
            {
                return;
            }

            // An empty table gets the new row; otherwise its values overwrite row 0, so the table
            // keeps a single record.
            if (m_dataTable.Rows.Count == 0)
            {
                m_dataTable.Rows.Add(row);
            }
            else
            {
                DataRow rowDst = m_dataTable.Rows[0];
                m_table.CopyRowValues(rowDst, row);
            }
            m_table.Update(m_dataTable);

            m_SlpClient.SendToScale(SlpDataTableId.EXCHANGE_RATE, 1);
        }

        private void ExchangeRate_Load(object sender, EventArgs e)
        {
            #region - Init DataTable -

            // With an empty table the boxes show the values read from a fresh, unfilled row.
            DataRow row = m_dataTable.NewRow();
            if (m_dataTable.Rows.Count >= 1)
            {
                DataRow rowSrc = m_dataTable.Rows[0];
                m_table.CopyRowValues(row, rowSrc);
            }

            this.numTextExchangeRate.NumValue = m_table.GetNumericValue(row, (int)ExchangeRateIndex.exc_exc_rate);
            this.numTextDecimalPosition.NumValue = m_table.GetNumericValue(row, (int)ExchangeRateIndex.exc_dec_pos);

            #endregion

            this.buttonCancel.Visible = true;
            // As an MDI child the form stays open after saving, so there is no Close button.
            if (this.MdiParent != null)
            {
                this.buttonCancel.Visible = false;
            }
            this.numTextExchangeRate.Focus();
            this.numTextExchangeRate.Select();
            this.numTextExchangeRate.SelectAll();

            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveIfModified();
            // Only a standalone dialog returns OK and closes; an MDI child stays open.
            if (this.MdiParent == null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void ExchangeRate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Guards the cleanup so it runs once per form.
            if (m_bIsClosing)
            {
                return;
            }
            m_bIsClosing = true;

            #region Release PLU Summary cache

            m_SlpClient.PluSummary = null;

            #endregion
        }

        private void ExchangeRate_Shown(object sender, EventArgs e)
        {
            this.numTextExchangeRate.Focus();
        }
        #endregion
    }
}
