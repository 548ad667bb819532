/*
 * Lets the user pick the scale to receive setup data from, with the data type fixed to
 * SETUP_DATA_ALLPARAM. On load it creates m_SlpSetupReceiveData when the caller supplied none,
 * fills the scale list from the client's scale status list, and locks the table selector. OK
 * writes the chosen scale id and table id into m_SlpSetupReceiveData, and because that button has
 * DialogResult OK, the caller reads the result after the dialog closes. m_SlpClient must be set
 * before the form loads.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;

using Microsoft.VisualBasic;
using System.Drawing;
using System.Security.Policy;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.ScaleDb;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools;

public class SetupReceiveData : Teltavik.Slp.UI.WinControls.FormEx
{
	public SetupReceiveData() : base()
	{
		InitializeComponent();

		ResourceManage.ChangeControlText(Controls);
	}

	//Form覆盖了DISPOSE以清除组件列表。
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
	public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
	public Teltavik.Slp.SlpApp.SlpSetupReceiveData m_SlpSetupReceiveData;
	private SelectSlpTableCtrl selectSlpTableCtrl1;

	private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxScale;
	private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
	private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
	private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
	private System.ComponentModel.Container components;


	//注意: 以下过程是Windows窗体设计器所必需的
	//可以使用Windows窗体设计器修改它。  
	//不要使用代码编辑器修改它。
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupReceiveData));
		this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
		this.selectSlpTableCtrl1 = new Teltavik.Slp.SlpClientTools.SelectSlpTableCtrl();
		this.comboBoxScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
		this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
		this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
		this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
		this.SuspendLayout();
		//
		//buttonCancel
		//
		this.buttonCancel.BackImage = null;
		this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		resources.ApplyResources(this.buttonCancel, "buttonCancel");
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.UseVisualStyleBackColor = false;
		this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
		//
		//selectSlpTableCtrl1
		//
		resources.ApplyResources(this.selectSlpTableCtrl1, "selectSlpTableCtrl1");
		this.selectSlpTableCtrl1.Name = "selectSlpTableCtrl1";
		this.selectSlpTableCtrl1.SelectIndex = -1;
		//
		//comboBoxScale
		//
		this.comboBoxScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		this.comboBoxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		resources.ApplyResources(this.comboBoxScale, "comboBoxScale");
		this.comboBoxScale.Name = "comboBoxScale";
		//
		//label1
		//
		this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		//
		//label4
		//
		this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
		resources.ApplyResources(this.label4, "label4");
		this.label4.Name = "label4";
		//
		//buttonOK
		//
		this.buttonOK.BackImage = null;
		this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
		this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		resources.ApplyResources(this.buttonOK, "buttonOK");
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.UseVisualStyleBackColor = false;
		this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		//
		//SetupReceiveData
		//
		this.CancelButton = this.buttonCancel;
		resources.ApplyResources(this, "$this");
		this.Controls.Add(this.buttonOK);
		this.Controls.Add(this.selectSlpTableCtrl1);
		this.Controls.Add(this.comboBoxScale);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.buttonCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SetupReceiveData";
		this.ShowInTaskbar = false;
		this.Load += new System.EventHandler(this.SetupReceiveData_Load);
		this.ResumeLayout(false);
	}

	private void SetupReceiveData_Load(object sender, EventArgs e)
	{
		if (m_SlpSetupReceiveData == null)
		{
			// The stored m_nScaleId decides which scale is preselected below.
			m_SlpSetupReceiveData = new Teltavik.Slp.SlpApp.SlpSetupReceiveData();
		}

		InitScaleList();
		selectSlpTableCtrl1.m_bIsReceiveData = true;
		// The selector checks tables against IsTableSupported; it is also disabled, so the
		// all-parameter table stays selected.
		selectSlpTableCtrl1.IsTableSupported = IsTableSupported;
		selectSlpTableCtrl1.SelectedTableId = SlpDataTableId.SETUP_DATA_ALLPARAM;
		selectSlpTableCtrl1.Enabled = false;
		selectSlpTableCtrl1.comboBackColor = System.Drawing.Color.Gainsboro;
	}
	private void buttonOK_Click(object sender, EventArgs e)
	{
		// The id is looked up again by the shown name and is -1 when the list cannot be read or no
		// name matches.
		m_SlpSetupReceiveData.m_nScaleId = GetSelScaleId();
		m_SlpSetupReceiveData.m_nDataType = Convert.ToInt32(selectSlpTableCtrl1.SelectedTableId);
	}

	private void buttonCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void InitScaleList()
	{
		// On failure the combo keeps its contents, which on first load means it stays empty.
		if (!(m_SlpClient.GetScaleStatusList(out SlpArrayList scales) == SlpErrCode.SLPERR_OK))
		{
			return;
		}

		comboBoxScale.Items.Clear();
		foreach (SlpScaleSts scale in ((ArrayList)scales))
		{
			comboBoxScale.Items.Add(scale.m_sName);
			// When several scales share the stored id, the last one stays selected.
			if (m_SlpSetupReceiveData.m_nScaleId == scale.m_nId)
			{
				comboBoxScale.SelectedIndex = comboBoxScale.Items.Count - 1;
			}
		}

		// Falls back to the first scale when the stored id is not in the list.
		if (comboBoxScale.SelectedIndex == -1 && comboBoxScale.Items.Count > 0)
		{
			comboBoxScale.SelectedIndex = 0;
		}
	}

	private int GetSelScaleId()
	{
		if (!(m_SlpClient.GetScaleStatusList(out SlpArrayList scales) == SlpErrCode.SLPERR_OK))
		{
			return -1;
		}

		string scaleName = comboBoxScale.Text;

		// Matching by display name means duplicate names resolve to the first scale with that
		// name.
		foreach (SlpScaleSts scale in ((ArrayList)scales))
		{
			if (scaleName == scale.m_sName)
			{
				return scale.m_nId;
			}
		}

		return -1;
	}


	public bool IsTableSupported(SlpDataTableId nTableId)
	{
		// Only SETUP_DATA_ALLPARAM can be supported, and only when the client reports send/receive
		// support for it.
		return nTableId switch
		{
			SlpDataTableId.SETUP_DATA_ALLPARAM => m_SlpClient.IsDataSendReceiveSupported(nTableId),
			_ => false,
		};
	}
}
