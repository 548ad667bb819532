/*
 * Lets the user edit PLU records on the EditPlu form: it builds the field lists from the setup's
 * PLU fields, sets up the FieldEditPanels, steps between records, picks a free PLU number and
 * saves the edited values. Navigation and creation share state: m_nCurrentPluNo, m_nCurrentIdx
 * into m_aPluSummary, and the single m_dataRow that every load and save works on through
 * m_tablePlus. DoNext, DoPrev and DoNewPlu first call SaveIfModified and stop if it returns false.
 * They then load or default m_dataRow, refresh the related price and zone data, and finish with
 * RefreshDisplay. DoSave copies the panel and description values into m_dataRow and then calls
 * SaveChanges.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditPlu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gathers the ids of every field in the panel's list that the client says should not be
		/// shown, and passes them to DisableFields in a single call. Both panel setups call this
		/// after InitFields.
		/// </summary>
		private void DisableFieldsForUser( FieldEditPanel panel )
		{
			ArrayList aIds = new ArrayList();

			foreach( SlpField	field in (ArrayList)panel.m_FieldList.m_aFields )
			{
				if( ! m_SlpClient.IsDisplayPluField(field.m_nId) )
				{
					aIds.Add( field.m_nId );
				}
			}

			panel.DisableFields( aIds );
		}


		/// <summary>
		/// Sets up one price panel using panelPlu as the template, binds it to the given table and
		/// row, and marks price-zone fields. The order matters: the list is modified and sorted,
		/// then data is bound, then InitFields runs, then read-only and disabled states are
		/// applied.
		/// </summary>
		private void InitPanel( FieldEditPanel panel, SlpArrayList aFields, SlpDbTable tablePrice, DataRow rowPrice )
		{
			ArrayList aIds = new ArrayList();

			panel.m_nOpenForm = 1;
			// Size, area size and font come from panelPlu, so every panel set up here matches the
			// main panel's layout.
			panel.Size = this.panelPlu.Size;
			panel.panelArea.Size = this.panelPlu.panelArea.Size;
			panel.Font = this.panelPlu.Font;
			panel.Location = new System.Drawing.Point(0,0);

			// The new SlpFieldList holds aFields itself, so the entry replacement in the zone loop
			// below also changes the list the caller passed in.
			panel.m_FieldList = new SlpFieldList();
			panel.m_FieldList.m_aFields = aFields;

			// When general setting 32 is on, the panel's m_bDisplayImageNo flag is cleared.
			if( SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(32) )
			{
				panel.m_bDisplayImageNo = false;
			}

			if( IsPriceZonesEnabled )
			{
				//
				// Add price zone fields
				//
				if( panel == panelPlu || panel == m_panelPrice1 )
				{
					// Only panelPlu and m_panelPrice1 get the right-click handler and the zone
					// marking. Other price panels keep their field names unchanged.
					panel.OnFieldRightClick += new FieldEditPanel.OnFieldRightClickDelegate(panelPlu_OnFieldRightClick);

					for( int i = 0; i < panel.m_FieldList.m_aFields.Count; i++ )
					{
						SlpField	field = (SlpField)panel.m_FieldList.m_aFields[i];
						if( IsZoneField(field) )
						{
							// The asterisk is added to a new SlpField built from the zone field,
							// and that new object replaces the list entry. The instance read from
							// the list is left unmodified.
							SlpField	newfield = new SlpField(field);

							// The asterisk is added only if the name does not already end with
							// "*". A list that has already been through this loop keeps "Price*"
							// rather than becoming "Price**".
							if( newfield.m_sName.Substring(newfield.m_sName.Length-1,1) != "*" )
								newfield.m_sName += "*";

							panel.m_FieldList.m_aFields[i] = newfield;

							// A zone field is made read-only only when it is displayed for this
							// user and IsDisplayPriceZones(0) is false. Fields that are not
							// displayed are handled by DisableFieldsForUser instead.
							if( m_SlpClient.IsDisplayPluField(field.m_nId) )
							{
								if( ! m_SlpClient.IsDisplayPriceZones(0) )
								{
									aIds.Add( field.m_nId );
								}
							}
						}
					}
				}
			}

			// This is the panel's final position: the form's stored field-panel origin replaces
			// the (0,0) set above.
			panel.Location = new System.Drawing.Point(this.m_nFieldEditPanel_X, this.m_nFieldEditPanel_Y);

			// Sort Fields based on FieldId
			SlpFieldComparer comparer = new SlpFieldComparer();
			((System.Collections.ArrayList)panel.m_FieldList.m_aFields).Sort(comparer);

			panel.NumColumns = 3;

			// The table and row are assigned before InitFields so the fields it builds are linked
			// to this price record.
			panel.m_DbTable = tablePrice;
			panel.m_rowData = rowPrice;
			panel.m_SlpClient = m_SlpClient;

			panel.panelArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));

			panel.InitFields();

			// Applied after InitFields, which builds the fields. A field can end up both read-only
			// here and disabled by the next call.
			panel.ReadOnlyField( aIds );	// sets read-only for the collected price zone fields

			DisableFieldsForUser( panel );

			// If field value is modified, some fields must be updated. panelPlu has the handler
			// from the designer already.
			if( panel != panelPlu )
				panel.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate( panelPlu_OnNumericValueChanged );
		}


		/// <summary>
		/// Sets up a panel for the WPL field lists. It mirrors InitPanel but has no price-zone
		/// handling. It also clears IsModified, turns on scrolling, and sends value changes to
		/// panelWPL_OnNumericValueChanged.
		/// </summary>
		private void InitWPLPanel(FieldEditPanel panel, SlpArrayList aFields, SlpDbTable tablePrice, DataRow rowPrice){

			panel.m_nOpenForm = 1;
			panel.Size = this.panelPlu.Size;
			panel.Location = new System.Drawing.Point(0,0);
			panel.Font = this.panelPlu.Font;
			// Clearing IsModified before the fields are loaded means a freshly set-up panel starts
			// out unmodified.
			panel.IsModified = false;

			panel.m_FieldList = new SlpFieldList();
			panel.m_FieldList.m_aFields = aFields;

			// AutoScroll lets the panel scroll when the field grid is larger than the template
			// size.
			panel.AutoScroll = true;
			panel.panelArea.Size = this.panelPlu.panelArea.Size;

			if( SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(32) )
			{
				panel.m_bDisplayImageNo = false;
			}

			panel.Location = new System.Drawing.Point(this.m_nFieldEditPanel_X, this.m_nFieldEditPanel_Y);

			// Sort Fields based on FieldId
			SlpFieldComparer comparer = new SlpFieldComparer();
			((System.Collections.ArrayList)panel.m_FieldList.m_aFields).Sort(comparer);

			panel.NumColumns = 3;

			panel.m_DbTable = tablePrice;
			panel.m_rowData = rowPrice;
			panel.m_SlpClient = m_SlpClient;

			panel.panelArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));

			panel.InitFields();
			DisableFieldsForUser(panel);
			// Every panel set up here is subscribed, panelPlu included, which differs from
			// InitPanel.
			panel.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate(panelWPL_OnNumericValueChanged);
		}


		/// <summary>
		/// Sorts the setup's PLU fields into three lists (WPL delivery, WPL price and general)
		/// according to m_nWPLMode. One field can meet several conditions below, so Contains checks
		/// keep it from being added to the general list twice.
		/// </summary>
		private void CreateWPLFiledList() {
			//2016SpecUp
			this.m_aWPLDeliveryFields = new SlpArrayList();
			this.m_aWPLPriceFields = new SlpArrayList();
			this.m_aGeneralFields = new SlpArrayList();

			for( int i = 0; i < SlpClient.m_Setup.m_aPluFields.m_aFields.Count; i++ )
			{
				SlpField field = (SlpField)SlpClient.m_Setup.m_aPluFields.m_aFields[i];

				// Id 94 is the field DoSave writes the description text to; it is left out of
				// every list here.
				if( 94 == field.m_nId ) continue;

				//add WPLDelivery Fields
				if(field.IsWPLDeliveryFields()){
					/*WPLに配信した商品の項目は一部を除き商品情報とは紐づいていないため、Scale->Pcの場合は一覧詳細に表示項目から省く*/
					if(m_nWPLMode == (int)WPLMode.NEW_PLU || m_nWPLMode == (int)WPLMode.UPDATE_PLU){
						// Delivery fields are collected only in NEW_PLU and UPDATE_PLU modes.
						m_aWPLDeliveryFields.Add(field);
					}
				}

				// In CONFIRM_PLU mode, field 130 is skipped before the general and price checks.
				// Delivery fields are not collected in that mode, so skipping at this point drops
				// it from every list.
				if( (130 == field.m_nId) && 
					(m_nWPLMode == (int)WPLMode.CONFIRM_PLU) )
				{
					continue;
				}

				if( m_nWPLMode == (int)WPLMode.CONFIRM_PLU )
				{
					// In CONFIRM_PLU mode, fields 5 and 46 go into the general list.
					if( (5 == field.m_nId || 46 == field.m_nId) && !m_aGeneralFields.Contains(field) )
					{
						m_aGeneralFields.Add(field);
					}
				}

				// In every mode except CONFIRM_PLU, field 18 goes into the general list.
				if( m_nWPLMode != (int)WPLMode.CONFIRM_PLU && 18 == field.m_nId && !m_aGeneralFields.Contains(field) )
				{
					m_aGeneralFields.Add(field);
				}

				//add WPLGeneral Fields
				if( field.IsWPL5000GeneralFields() && !m_aGeneralFields.Contains(field) ){
					m_aGeneralFields.Add(field);
				}

				//add WPLPrice Fields
				if( field.IsWPLPriceMasterFields() ){
					if( m_nWPLMode == (int)WPLMode.NEW_PLU || m_nWPLMode == (int)WPLMode.UPDATE_PLU )
					{
						// In NEW_PLU and UPDATE_PLU, only group price-master fields are added, to
						// both lists. The continue skips the CONFIRM_PLU block. Price-master
						// fields that are not group fields are not added to either list in these
						// modes.
						if( field.IsWPLGroupPriceMasterFields() )
						{
							m_aWPLPriceFields.Add(field);
							if( !m_aGeneralFields.Contains(field) )
							{
								m_aGeneralFields.Add(field);
							}
							continue;
						}
					}

					// In CONFIRM_PLU mode, every price-master field is added to the price list and
					// to the general list.
					if( m_nWPLMode == (int)WPLMode.CONFIRM_PLU )
					{
						m_aWPLPriceFields.Add(field);
						if( !m_aGeneralFields.Contains(field) )
						{
							m_aGeneralFields.Add(field);
						}
					}
				}
			}
		}

		/// <summary>
		/// Splits the setup's PLU fields into general, not-general and price lists. When
		/// m_bIncludeWPL5000 is set, the general list is not recreated, so the list built by
		/// CreateWPLFiledList is kept and added to. In that case, that method is expected to have
		/// run first.
		/// </summary>
		private void CreateFieldList() {
			m_aNotGeneralFields = new SlpArrayList();
			m_aPriceFields = new SlpArrayList();
			if (!this.m_bIncludeWPL5000)
			{
				m_aGeneralFields = new SlpArrayList();
			}

			for (int i = 0; i < SlpClient.m_Setup.m_aPluFields.m_aFields.Count; i++)
			{
				SlpField field = (SlpField)SlpClient.m_Setup.m_aPluFields.m_aFields[i];

				if (94 == field.m_nId) continue;

				// Added General Data Field
				if (0 == field.m_nId)
				{
					// Id 0 is added to the general list whatever the WPL flag is.
					m_aGeneralFields.Add(field);
				}
				else if (field.IsInPriceMaster())
				{
					// Every price-master field goes into both the not-general list and the price
					// list.
					this.m_aNotGeneralFields.Add(field);
					m_aPriceFields.Add(field);

					//WPLに配信しない金額項目は金額詳細に移動せず、一覧詳細に表示。ただし1000F?0000専用商品項目のratioだけは除く。
					if ((62 == field.m_nId || 2 == field.m_nId) 
						&& !this.m_bIncludeWPL5000)
					{
						// Without WPL, price fields 62 and 2 are also shown in the general list.
						this.m_aGeneralFields.Add(field);
					}
				}
				else
				{
					// The remaining fields go to the general list only when WPL is off. With WPL
					// on, the general list is the one CreateWPLFiledList built.
					if (!m_bIncludeWPL5000)
					{
						m_aGeneralFields.Add(field);
					}
				}
			}
		}

		//------------------------
		/// <summary>
		/// 端数処理区分が部門単位でプロファイルＮＧならばTRUE
		/// </summary>
		/// <param name="nRecNo"></param>
		/// <returns></returns>
		private bool IsDeptFilterPluNo( long nRecNo )
		{
			// Returns true only when a child row exists and IsPermittedByProfile rejects it. A
			// failed lookup, a null table or an empty table all return false, which means the
			// number is not refused.
			DataTable	tableDept;

			if( m_tablePlus.GetChildRows( nRecNo, out tableDept ) != SlpErrCode.ERR_NONE )
				return false;

			if( tableDept == null ){ return false; }	// no child row
			if( tableDept.Rows.Count <= 0 ){ return false; }		// no child row
			DataRow	dataDept = tableDept.Rows[0];	// only one record (reference only first row)

			// Field 71 of the first child row is passed, with the record number, to the profile
			// check.
			int	nFractionFlag = m_tablePlus.GetNumericValue( dataDept, 71 );	// 端数処理区分
			if( ! m_SlpClient.IsPermittedByProfile( nRecNo, nFractionFlag ) ){ return true;	}

			return false;
		}
		//------------------------
		/// <summary>
		/// 使われていないPLU番号を取得する。
		/// </summary>
		/// <param name="nStartPluNo"></param>
		/// <returns>使われていないPLU番号</returns>	
		//------------------------
		public long FindUnusedPluNo( long nStartPluNo, ref int nIdx )
		{
			// The search starts one above nStartPluNo. nIdx is the summary index at or below the
			// start, and it is advanced in place when a gap is found.
			long nNextPluNo = nStartPluNo+1;

			try
			{
				long nMaxRecNo = m_tablePlus.MaxRecNo;
				// Both values are passed by ref, so the permitted range can move the candidate up
				// and lower the upper bound for this pass.
				m_SlpClient.GetNextPermittedPluRecRange( ref nNextPluNo, ref nMaxRecNo );

				// Walks the summary list and the candidate number together, from nIdx+1. Example:
				// start 10, nIdx 2, summaries 11, 12, 15 at indexes 3 to 5. 11 and 12 match and
				// push the candidate to 13. At index 5, 15 differs, so nIdx becomes 5 and 13 is
				// returned. If the list ends with no gap, nIdx stays the same and the candidate is
				// one past the last matched number.
				for( int i = nIdx + 1; i < m_aPluSummary.Count; ++ i )
				{
					if( ((PluSummary)m_aPluSummary[i]).m_nPluNo != nNextPluNo && !IsDeptFilterPluNo(nNextPluNo) )
					{
						// success
						nIdx = i;
						break;
					}

					// A free number refused by the filter does not consume the summary entry.
					if( ((PluSummary)m_aPluSummary[i]).m_nPluNo != nNextPluNo ) -- i;

					// A candidate is reached here either because it is already in use or because
					// IsDeptFilterPluNo refused it. When it was refused, i was stepped back, so
					// the same summary entry is compared against the next candidate.
					++ nNextPluNo;

					// Once the candidate passes the current upper bound, the permitted range is
					// read again starting from the new candidate.
					if( nMaxRecNo < nNextPluNo )
					{
						nMaxRecNo = m_tablePlus.MaxRecNo;
						m_SlpClient.GetNextPermittedPluRecRange( ref nNextPluNo, ref nMaxRecNo );
					}
				}

				// If the forward search ran past MaxRecNo, the search wraps: it starts at 0,
				// adjusted by the permitted range, and rescans the summaries from index 0. This
				// pass compares only against summary numbers.
				if( m_tablePlus.MaxRecNo < nNextPluNo )
				{
					nNextPluNo = 0;
					nMaxRecNo = m_tablePlus.MaxRecNo;
					m_SlpClient.GetNextPermittedPluRecRange( ref nNextPluNo, ref nMaxRecNo );

					for( int i = 0; i < m_aPluSummary.Count; ++ i )
					{
						if( ((PluSummary)m_aPluSummary[i]).m_nPluNo != nNextPluNo )
						{
							// success
							nIdx = i;
							break;
						}

						++ nNextPluNo;

						if( nMaxRecNo < nNextPluNo )
						{
							nMaxRecNo = m_tablePlus.MaxRecNo;
							m_SlpClient.GetNextPermittedPluRecRange( ref nNextPluNo, ref nMaxRecNo );
						}
					}

					// Find Finish
					if( m_tablePlus.MaxRecNo < nNextPluNo )
					{
						// it use max number.
						MessageBox.Show(ResourceManage.GetString("MsgMaxPlusExceeded"),SlpApp.theApp.sSoftName);
						// -1 means no free number was found after the wrap. An exception gives 0,
						// and any other value is the free number. Callers act only on values
						// greater than 0.
						return -1;
					}
				}
			}
			catch( Exception e )
			{
				SlpClient.m_EventLog.LogException( e );
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM_ERROR);
				// 0 is returned after the error has been logged and shown.
				nNextPluNo = 0;
			}
			return nNextPluNo;
		}


		/// <summary>
		/// Puts a new record with default values, numbered with the next free PLU number after the
		/// current one, into m_dataRow. Nothing is written to the table until DoSave.
		/// </summary>
		private void DoNewPlu()
		{
			// Log
			SlpClient.m_EventLog.LogMessage( string.Format("[EditPlu] Clicked New button.") );

			// 変更のある商品はチェック
			if( ! this.SaveIfModified() ) return;

			try
			{
				//
				// Promotion PLU cannot be created.
				//
				if( this.labelPromotionStatus.Visible )
				{
					// A new PLU is never treated as a promotion, so the promotion state is cleared
					// and the controls are redrawn.
					m_bPromotionActive = false;
					this.RefreshControls();
				}

				//
				// Same as DoNext().
				// We should find next PLU from current PLU No.
				// Not PLU summary index.
				//
				for( long nPluNo = m_nCurrentPluNo; (long)0 < nPluNo; nPluNo -- )
				{
					// Steps down from the current number to the nearest one that appears in the
					// summary. Example: current 20 is unsaved and 18 is at index 7, so
					// m_nCurrentIdx becomes 7 and the search for a free number starts after that
					// entry.
					int nIdx = GetPluSummaryIndex(m_aPluSummary, nPluNo);
					if( 0 <= nIdx )
					{
						m_nCurrentIdx = nIdx;
						break;
					}
				}

				// m_nCurrentIdx is passed by ref and moves to the summary index where the gap was
				// found.
				long nNewPluNo = FindUnusedPluNo( m_nCurrentPluNo, ref m_nCurrentIdx );	// exception


				// Both the -1 (exhausted) and 0 (error) results leave the current record
				// unchanged.
				if( 0<nNewPluNo )
				{
					m_nCurrentPluNo = nNewPluNo;

					// This method has no return value.
					m_tablePlus.SetDefaults( m_dataRow, m_nCurrentPluNo );	// exception

					//2007 PriceZones
					if( m_aZoneValues != null ) m_aZoneValues.Clear();

					//商品バーコードNoを自動発印機能
					if(SlpUtils.GetSetting(SlpSettingId.SLPSET_PLUBCNO_AUTO_SEQUENCE))
					{
						// With automatic barcode numbering on, the PLU number is copied into field
						// 92 as text and into field 67 as a decimal. For PLU 125 that gives "125"
						// and 125.
						m_tablePlus.SetValue(m_dataRow, 92, m_nCurrentPluNo.ToString());
						m_tablePlus.SetValue(m_dataRow, 67, (decimal)m_nCurrentPluNo);
					}

					//
					// ver6000.002 ラベルフォーマットNoをデフォルトに従って登録する設定で、
					// 絞込みグループを有効にした時は、商品に登録するラベルフォ＾マットNoをフローデターの設定値にする。
					//
					if( SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(23) 
						&& SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(45) )
					{
						// Only when settings 23 and 45 are both on does field 59 take the label
						// format number from m_DbDef.
						m_tablePlus.SetValue( m_dataRow, 59, m_SlpClient.m_DbDef.m_nLabelFormatNo );
					}

					// Set before RefreshDisplay so the display treats the record as new. DoSave
					// clears it.
					m_bIsNewPlu = true;
					RefreshDisplay();
				}
			}
			catch( Exception e )
			{
				SlpClient.m_EventLog.LogException( e );
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM_ERROR);
			}

		}

		// Exception Handling.
		private void DoSave()
		{
			// Two branches depend on m_bCreateBitmap. One handles text descriptions with allergen
			// decoration and optional extra languages; the other handles a bitmap description.
			// Both check the time field before anything is stored.
			try
			{
				if( ! this.m_bCreateBitmap )	// not illust matching
				{
					if( ! this.descTextBox1.m_DescText.IsTextValid() )
					{
						// Answering Yes continues the save even though the text is invalid.
						if( MessageBox.Show(ResourceManage.GetString("MsgBadDescText"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No ) return;
					}

					string sAllergenDecoratedDescText = this.descTextBox1.DescText;

					// The decorated text is what gets checked and stored. If decoration fails, the
					// error is shown and nothing further is written.
					SlpErrCode nRes = m_SlpClient.DecorateDescriptionForAllergen( SlpDataTableId.SLPTBL_PLU, this.descTextBox1.DescText, out sAllergenDecoratedDescText );

					if (nRes != SlpErrCode.ERR_NONE)
					{
						ClientUtils.ShowErrorMessage(nRes);
						return;
					}

					int nMaxLength;

					// The length check runs on the decorated text, because decoration can change
					// its length.
					if( ! PluTable.IsTextLengthOk(sAllergenDecoratedDescText, out nMaxLength) )
					{
						if( MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No ) return;
					}

					SlpClient.m_EventLog.LogMessage( string.Format("[EditPlu] Clicked PLU Save button. (PLU No. = {0})", m_nCurrentPluNo) );

					// Get changed values from fields
					panelPlu.UpdateFieldValues();

					// chk value
					int nFlag = panelPlu.m_nExpFlag;

					// Read after UpdateFieldValues, so the check sees the value the user just
					// edited.
					int nValue = m_tablePlus.GetNumericValue(m_dataRow, 45);

					// chk time
					if( nFlag == 2 )
					{
						// When the flag is 2, field 45 is treated as HHMM. For example, 2359
						// passes, 2460 fails because 24 is over 23, and 1275 fails because 75 is
						// over 59.
						if( nValue % 100 > 59 || nValue / 100 > 23  )
						{
							MessageBox.Show( ResourceManage.GetString("MsgBadTimeValue"), SlpApp.theApp.sSoftName);
							return;
						}
					}

					// change multi-language
					// do not save if no multi-language
					if( m_bMultiLanguage )
					{
						// No.2 Language
						m_tablePlus.SetValue( m_dataRow, 159, m_sMultiLanguage[this.comboLanguage.SelectedIndex] );
					}

					// The decorated text goes back into the text box and then into field 94, so
					// the display and the row hold the same text.
					this.descTextBox1.DescText = sAllergenDecoratedDescText;
					m_tablePlus.SetValue( m_dataRow, 94, this.descTextBox1.DescText );
					m_tablePlus.SetValue( m_dataRow, 51, this.descTextBox1.LabelNo );

					// When setting 23 is on, field 59 also receives the label number (the same
					// field DoNewPlu can fill).
					if( SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting(23) )
					{
						m_tablePlus.SetValue( m_dataRow, 59, this.descTextBox1.LabelNo );
					}

					// Remembers the label number that was just saved.
					m_nOldLabelNo = this.descTextBox1.LabelNo;

					if( m_bMultiDesc )
					{
						// If any of the four extra boxes is invalid, one prompt covers all of
						// them.
						if( ! this.descTextBox2.m_DescText.IsTextValid() 
							|| ! this.descTextBox3.m_DescText.IsTextValid()
							|| ! this.descTextBox4.m_DescText.IsTextValid()
							|| ! this.descTextBox5.m_DescText.IsTextValid() 
							)
						{
							if( MessageBox.Show(ResourceManage.GetString("MsgBadDescText"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No ) return;
						}

						string sNewDescText = this.descTextBox2.DescText;
						string sNewDescText2 = this.descTextBox3.DescText;
						string sNewDescText3 = this.descTextBox4.DescText;
						string sNewDescText4 = this.descTextBox5.DescText;

						// Each extra text is decorated separately, and the first failure returns.
						// By then fields 94, 51 and possibly 59 have already been set in
						// m_dataRow, but SaveChanges is not called.
						nRes = m_SlpClient.DecorateDescriptionForAllergen( SlpDataTableId.SLPTBL_PLU, this.descTextBox2.DescText
							, out sNewDescText );

						if (nRes != SlpErrCode.ERR_NONE)
						{
							ClientUtils.ShowErrorMessage(nRes);
							return;
						}

						nRes = m_SlpClient.DecorateDescriptionForAllergen( SlpDataTableId.SLPTBL_PLU, this.descTextBox3.DescText
							, out sNewDescText2 );

						if (nRes != SlpErrCode.ERR_NONE)
						{
							ClientUtils.ShowErrorMessage(nRes);
							return;
						}

						nRes = m_SlpClient.DecorateDescriptionForAllergen( SlpDataTableId.SLPTBL_PLU, this.descTextBox4.DescText
							, out sNewDescText3 );

						if (nRes != SlpErrCode.ERR_NONE)
						{
							ClientUtils.ShowErrorMessage(nRes);
							return;
						}

						nRes = m_SlpClient.DecorateDescriptionForAllergen( SlpDataTableId.SLPTBL_PLU, this.descTextBox5.DescText
							, out sNewDescText4 );

						if (nRes != SlpErrCode.ERR_NONE)
						{
							ClientUtils.ShowErrorMessage(nRes);
							return;
						}

						int nTextLength2;
						int nTextLength3;
						int nTextLength4;
						int nTextLength5;

						if( ! PluTable.IsTextLengthOk(sNewDescText, out nTextLength2)
							|| ! PluTable.IsTextLengthOk(sNewDescText2, out nTextLength3)
							|| ! PluTable.IsTextLengthOk(sNewDescText3, out nTextLength4)
							|| ! PluTable.IsTextLengthOk(sNewDescText4, out nTextLength5)
							)
						{
							if( MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No ) return;
						}

						// Each box is paired with two fields: box 2 uses 160 for the language and
						// 161 for the text, box 3 uses 162 and 163, box 4 uses 164 and 165, and
						// box 5 uses 166 and 167.
						m_tablePlus.SetValue( m_dataRow, 160, m_sMultiLanguage[this.comboLanguage2.SelectedIndex] );
						m_tablePlus.SetValue( m_dataRow, 162, m_sMultiLanguage[this.comboLanguage3.SelectedIndex] );
						m_tablePlus.SetValue( m_dataRow, 164, m_sMultiLanguage[this.comboLanguage4.SelectedIndex] );
						m_tablePlus.SetValue( m_dataRow, 166, m_sMultiLanguage[this.comboLanguage5.SelectedIndex] );

						this.descTextBox2.DescText = sNewDescText;
						this.descTextBox3.DescText = sNewDescText2;
						this.descTextBox4.DescText = sNewDescText3;
						this.descTextBox5.DescText = sNewDescText4;

						m_tablePlus.SetValue( m_dataRow, 161, this.descTextBox2.DescText );
						m_tablePlus.SetValue( m_dataRow, 163, this.descTextBox3.DescText );
						m_tablePlus.SetValue( m_dataRow, 165, this.descTextBox4.DescText );
						m_tablePlus.SetValue( m_dataRow, 167, this.descTextBox5.DescText);

					}
				}
				else
				{
					// The bitmap branch checks only the text length. It skips the validity check
					// and allergen decoration.
					string sDescText = descBitmap.DescText;
					int nMaxLength;
					if( ! PluTable.IsTextLengthOk(sDescText, out nMaxLength) )
					{
						if( MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No ) return;
					}

					// Get changed values from fields
					panelPlu.UpdateFieldValues();

					// chk value
					int nFlag = panelPlu.m_nExpFlag;
					int nValue = m_tablePlus.GetNumericValue(m_dataRow , 45);
					if( nFlag == 2 )
					{
						if( nValue % 100 > 59 || nValue / 100 > 23  )
						{
							MessageBox.Show( ResourceManage.GetString("MsgBadTimeValue"), SlpApp.theApp.sSoftName);
							return;
						}
					}

					int nMonochrome = descBitmap.FontId;
					m_tablePlus.SetValue( m_dataRow, 94, sDescText );
					// The bitmap's FontId is stored in field 185 next to the description in field
					// 94.
					m_tablePlus.SetValue( m_dataRow, 185, nMonochrome );
				}

				if (panelLock.Visible)
				{
					// Field 173 is written only when the lock panel is shown. Otherwise the row
					// keeps its existing value.
					m_tablePlus.SetValue(m_dataRow, 173, radioLock.Checked);
				}

				// SaveChanges runs only after all the SetValue calls above, so it sees the
				// complete row.
				SaveChanges();

				m_bIsNewPlu = false;
				// Both flags are cleared only after a successful save, before the display is
				// refreshed.
				m_bIsPluNutritionSaved = false;
				RefreshDisplay();
			}
			catch( Exception e )
			{
				SlpClient.m_EventLog.LogException( e );
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM_ERROR);
			}
		}

		/// <summary>
		/// Moves to the next PLU number in the summary, based on m_nCurrentPluNo rather than
		/// m_nCurrentIdx. It then reloads m_dataRow, the price-master and WPL rows, and the zone
		/// data.
		/// </summary>
		private void DoNext()
		{
			// Log
			SlpClient.m_EventLog.LogMessage( string.Format("[EditPlu] Clicked Next button.") );

			// 変更のある商品はチェック
			if( ! this.SaveIfModified() ) return;

			try
			{
				PluSummary	row = GetNextPluSummary(m_aPluSummary, m_nCurrentPluNo);
				if( row != null )
				{
					// RefreshControls is called only when the promotion state differs between the
					// old and the new PLU.
					bool bOldActive = this.IsPluPromotionActive(m_nCurrentPluNo);
					m_nCurrentPluNo = row.m_nPluNo;

					// Check promotion status
					bool bNewActive = this.IsPluPromotionActive(m_nCurrentPluNo);
					if( bOldActive != bNewActive )
					{
						m_bPromotionActive = bNewActive;
						this.RefreshControls();
					}

					DataTable	rowSelPlu;
					// nRes is checked further down, after the price-master rows have been
					// reloaded.
					SlpErrCode	nRes = m_tablePlus.Get( m_nCurrentPluNo, out rowSelPlu );
//############################################
//#### 3g  更新フィールドの初期化
					if( !this.m_bSinglePriceMaster )
					{
						// 金額マスター２
						GetPriceMasterRow( this.m_tablePrice2, ref this.m_rowPrice2 );
						// 金額マスター３
						GetPriceMasterRow( this.m_tablePrice3, ref this.m_rowPrice3 );
						// 金額マスター４
						GetPriceMasterRow( this.m_tablePrice4, ref this.m_rowPrice4 );
						// 金額マスター５
						GetPriceMasterRow( this.m_tablePrice5, ref this.m_rowPrice5 );
					}

					//2016SpecUp
					if (m_nWPLMode == (int)WPLMode.NEW_PLU && m_bIncludeWPL5000)
					{
						// GetData From WPLDelivery
						GetWPLPriceMasterRow(m_tableWPLDelivery2, ref m_WPLrowDelivery2);
						GetWPLPriceMasterRow(m_tableWPLDelivery3, ref m_WPLrowDelivery3);
						GetWPLPriceMasterRow(m_tableWPLDelivery4, ref m_WPLrowDelivery4);

						// GetData From WPLPriceMaster
						GetWPLPriceMasterRow(this.m_tableWPLPrice2, ref m_WPLrowPrice2);
						GetWPLPriceMasterRow(this.m_tableWPLPrice3, ref m_WPLrowPrice3);
						GetWPLPriceMasterRow(this.m_tableWPLPrice4, ref m_WPLrowPrice4);
						GetWPLPriceMasterRow(this.m_tableWPLPrice5, ref m_WPLrowPrice5);
					}
					else if (m_nWPLMode == (int)WPLMode.CONFIRM_PLU && m_bIncludeWPL5000)
					{
						// CONFIRM_PLU reloads WPL price rows 2 to 15. NEW_PLU reloads delivery
						// rows 2 to 4 and price rows 2 to 5.
						GetWPLPriceMasterRow(this.m_tableWPLPrice2, ref m_WPLrowPrice2);
						GetWPLPriceMasterRow(this.m_tableWPLPrice3, ref m_WPLrowPrice3);
						GetWPLPriceMasterRow(this.m_tableWPLPrice4, ref m_WPLrowPrice4);
						GetWPLPriceMasterRow(this.m_tableWPLPrice5, ref m_WPLrowPrice5);
						GetWPLPriceMasterRow(this.m_tableWPLPrice6, ref m_WPLrowPrice6);
						GetWPLPriceMasterRow(this.m_tableWPLPrice7, ref m_WPLrowPrice7);
						GetWPLPriceMasterRow(this.m_tableWPLPrice8, ref m_WPLrowPrice8);
						GetWPLPriceMasterRow(this.m_tableWPLPrice9, ref m_WPLrowPrice9);
						GetWPLPriceMasterRow(this.m_tableWPLPrice10, ref m_WPLrowPrice10);
						GetWPLPriceMasterRow(this.m_tableWPLPrice11, ref m_WPLrowPrice11);
						GetWPLPriceMasterRow(this.m_tableWPLPrice12, ref m_WPLrowPrice12);
						GetWPLPriceMasterRow(this.m_tableWPLPrice13, ref m_WPLrowPrice13);
						GetWPLPriceMasterRow(this.m_tableWPLPrice14, ref m_WPLrowPrice14);
						GetWPLPriceMasterRow(this.m_tableWPLPrice15, ref m_WPLrowPrice15);
					}
//#### 3g
//############################################

					if( nRes != SlpErrCode.ERR_NONE )
					{
						// A failed lookup leaves m_dataRow and the display as they were.
						return;
					}

					// Only the first returned row is copied into m_dataRow. The zone data is read
					// after that copy and before the display is refreshed.
					if( rowSelPlu.Rows.Count > 0 )
					{
						m_tablePlus.CopyRowValues( m_dataRow, rowSelPlu.Rows[0] );
						GetZoneData();

						RefreshDisplay();
					}
				}
			}
			catch( Exception e )
			{
				SlpClient.m_EventLog.LogException( e );
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM_ERROR);
			}
		}

		/// <summary>
		/// The same as DoNext but in the previous direction. Here a failed lookup returns before
		/// the price-master rows are reloaded.
		/// </summary>
		private void DoPrev()
		{
			// Log
			SlpClient.m_EventLog.LogMessage( string.Format("[EditPlu] Clicked Prev button.") );

			// 変更のある商品はチェック
			if( ! this.SaveIfModified() ) return;

			try
			{
				PluSummary	row = GetPrevPluSummary(m_aPluSummary, m_nCurrentPluNo);
				if( row != null )
				{
					bool bOldActive = this.IsPluPromotionActive(m_nCurrentPluNo);
					m_nCurrentPluNo = row.m_nPluNo;

					// Check promotion status
					bool bNewActive = this.IsPluPromotionActive(m_nCurrentPluNo);
					if( bOldActive != bNewActive )
					{
						m_bPromotionActive = bNewActive;
						this.RefreshControls();
					}

					DataTable	rowSelPlu;
					if( m_tablePlus.Get( m_nCurrentPluNo, out rowSelPlu ) != SlpErrCode.ERR_NONE )
					{
						return;
					}
//############################################
//#### 3g  更新フィールドの初期化
					if( !this.m_bSinglePriceMaster )
					{
						// 金額マスター２
						GetPriceMasterRow( this.m_tablePrice2, ref this.m_rowPrice2 );
						// 金額マスター３
						GetPriceMasterRow( this.m_tablePrice3, ref this.m_rowPrice3 );
						// 金額マスター４
						GetPriceMasterRow( this.m_tablePrice4, ref this.m_rowPrice4 );
						// 金額マスター５
						GetPriceMasterRow( this.m_tablePrice5, ref this.m_rowPrice5 );
					}

					//2016SpecUp
					if (m_nWPLMode == (int)WPLMode.NEW_PLU && m_bIncludeWPL5000)
					{
						// GetData From WPLDelivery
						GetWPLPriceMasterRow(m_tableWPLDelivery2, ref m_WPLrowDelivery2);
						GetWPLPriceMasterRow(m_tableWPLDelivery3, ref m_WPLrowDelivery3);
						GetWPLPriceMasterRow(m_tableWPLDelivery4, ref m_WPLrowDelivery4);

						// GetData From WPLPriceMaster
						GetWPLPriceMasterRow(this.m_tableWPLPrice2, ref m_WPLrowPrice2);
						GetWPLPriceMasterRow(this.m_tableWPLPrice3, ref m_WPLrowPrice3);
						GetWPLPriceMasterRow(this.m_tableWPLPrice4, ref m_WPLrowPrice4);
						GetWPLPriceMasterRow(this.m_tableWPLPrice5, ref m_WPLrowPrice5);
					}
					else if (m_nWPLMode == (int)WPLMode.CONFIRM_PLU && m_bIncludeWPL5000)
					{
						GetWPLPriceMasterRow(this.m_tableWPLPrice2, ref m_WPLrowPrice2);
						GetWPLPriceMasterRow(this.m_tableWPLPrice3, ref m_WPLrowPrice3);
						GetWPLPriceMasterRow(this.m_tableWPLPrice4, ref m_WPLrowPrice4);
						GetWPLPriceMasterRow(this.m_tableWPLPrice5, ref m_WPLrowPrice5);
						GetWPLPriceMasterRow(this.m_tableWPLPrice6, ref m_WPLrowPrice6);
						GetWPLPriceMasterRow(this.m_tableWPLPrice7, ref m_WPLrowPrice7);
						GetWPLPriceMasterRow(this.m_tableWPLPrice8, ref m_WPLrowPrice8);
						GetWPLPriceMasterRow(this.m_tableWPLPrice9, ref m_WPLrowPrice9);
						GetWPLPriceMasterRow(this.m_tableWPLPrice10, ref m_WPLrowPrice10);
						GetWPLPriceMasterRow(this.m_tableWPLPrice11, ref m_WPLrowPrice11);
						GetWPLPriceMasterRow(this.m_tableWPLPrice12, ref m_WPLrowPrice12);
						GetWPLPriceMasterRow(this.m_tableWPLPrice13, ref m_WPLrowPrice13);
						GetWPLPriceMasterRow(this.m_tableWPLPrice14, ref m_WPLrowPrice14);
						GetWPLPriceMasterRow(this.m_tableWPLPrice15, ref m_WPLrowPrice15);
					}
//#### 3g
//############################################

					if( rowSelPlu.Rows.Count > 0 )
					{
						m_tablePlus.CopyRowValues( m_dataRow, rowSelPlu.Rows[0] );
						GetZoneData();

						RefreshDisplay();
					}
				}
			}
			catch( Exception e )
			{
				SlpClient.m_EventLog.LogException( e );
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM_ERROR);
			}
		}

		/// <summary>
		/// Returns false when data permission 112 is off, when the promotion price table is not
		/// available, or when the PLU has no child row. Otherwise the result depends on the first
		/// child row.
		/// </summary>
		private bool IsPluPromotionActive(long nPluNo)
		{
			// Not Valid...
			if( ! SlpClient.m_Setup.m_GeneralSettings.m_aDataPermissions.GetSetting(112) )
			{
				return false;
			}

			SlpDbTable	table = m_SlpClient.GetTable(SlpDataTableId.SLPTBL_PROMOTIONPRICE);
			if( table == null ){ return false; }
			DataTable	tableChild;
			if( table.GetChildRows(nPluNo, out tableChild) != SlpErrCode.ERR_NONE )
			{
				return false;
			}
			if( tableChild == null ){ return false; }	// no child row
			if( tableChild.Rows.Count <= 0 ){ return false; }		// no child row
			DataRow	rowChild = tableChild.Rows[0];	// only one record (reference only first row)
			// Only the value 2 in field 7 of the first child row counts as active.
			if( table.GetNumericValue(rowChild, 7) == 2 )
			{
				return true;
			}

			return false;
		}
	}
}
