using System;
using System.Collections;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The label format setups, one a scale model: lists the models of the site's scales and the
	/// models that have a label format setup, and opens EditLabelFormatSetup for the one chosen.
	/// EditLabelFormatSetup locks, creates and stores the model's setup itself; this list only
	/// reads the setups to show which models have one.
	/// </summary>
	public class SelectLabelFormatSetup : SelectionListFormBase
	{
		/// <summary>The models listed (SlpScaleModel), in list order</summary>
		private readonly ArrayList m_aModels = new ArrayList();
		/// <summary>The label format setups as last read</summary>
		private SlpSetupLabelList m_LabelSetups;

		public SelectLabelFormatSetup()
			: base(4, 418, 330, SelectionListMode.Edit)
		{
			AddColumn(65, "Model");
			AddColumn(32, "Set Up");
			this.Text = SlpUtils.GetSlpSetupTypeName(SlpSetupType.LabelFormat);
			this.Load += new EventHandler(this.SelectLabelFormatSetup_Load);
		}

		private void SelectLabelFormatSetup_Load(object sender, EventArgs e)
		{
			ReadSetups();
			object obj;
			if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, false, out obj) == SlpErrCode.ERR_NONE)
			{
				foreach (SlpScaleDef scale in ((SlpScaleSettings)obj).m_aScaleDefs)
				{
					AddModel(scale.m_nModel);
				}
			}
			foreach (SlpSetupLabel setup in m_LabelSetups.m_aLabelSetups)
			{
				AddModel(setup.m_nModel);
			}
			ShowItems();
		}

		private void AddModel(SlpScaleModel nModel)
		{
			if (!m_aModels.Contains(nModel))
			{
				m_aModels.Add(nModel);
			}
		}

		/// <summary>Reads the label format setups as they are stored now.</summary>
		private void ReadSetups()
		{
			object obj;
			m_LabelSetups = null;
			if (m_SlpClient.GetSetupObject(SlpSetupType.LabelFormat, false, out obj) == SlpErrCode.ERR_NONE)
			{
				m_LabelSetups = obj as SlpSetupLabelList;
			}
			if (m_LabelSetups == null)
			{
				m_LabelSetups = new SlpSetupLabelList();
			}
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx >= m_aModels.Count)
			{
				return false;
			}
			SlpScaleModel nModel = (SlpScaleModel)m_aModels[nIdx];
			aStrings[0] = SlpUtils.GetScaleModelName(nModel);
			aStrings[1] = SlpUtils.GetYesNoString(m_LabelSetups.GetSetupForScale(nModel) != null);
			listViewItemTag = nModel;
			return true;
		}

		/// <summary>Opens the model's label format setup; the list shows it set up afterwards.</summary>
		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aModels.Count)
			{
				return false;
			}
			using (EditLabelFormatSetup dlg = new EditLabelFormatSetup())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_ScaleModel = (SlpScaleModel)m_aModels[nIdx];
				dlg.ShowDialog(this);
			}
			ReadSetups();
			bIsNew = false;
			return true;
		}
	}
}
