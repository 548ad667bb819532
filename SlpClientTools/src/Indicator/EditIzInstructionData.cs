/*
 * Lets a user view, add and edit the records of one instruction code in a two-key table held in
 * m_dataTable, one record at a time. The caller must fill m_SlpClient, m_table, m_dataTable,
 * m_nCurrentRecNoInstruction and m_nCurrentNo before the form loads, because Load reads them at
 * once. RefreshDisplay then copies the row for the current key pair into the controls and sets
 * which buttons and fields are enabled. The New, Prev, Next and Close paths first go through
 * SaveIfModified, which compares a row built from the controls with the stored row and offers to
 * save; a failed save stops the move. DoSave writes the work row into m_dataTable, logs it, pushes
 * the table to the database and redisplays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// Instructionデータの登録・修正
	/// </summary>
	public class EditIzInstructionData : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// 処理結果
		/// </summary>
		private enum SaveResult
		{
			/// <summary>処理成功</summary>
			Success,
			/// <summary>処理結果エラー：サポート/権限無し</summary>
			NotSupported,
			/// <summary>処理結果エラー：上書き拒否</summary>
			DenyOverwrite,
			/// <summary>処理結果エラー：項目サイズオーバーフロー</summary>
			ErrorOverflowOfNumber,
			/// <summary>処理結果エラー：入力エラー</summary>
			ErrorInput,
			/// <summary>処理結果エラー：DB処理エラー</summary>
			ErrorDB,
			/// <summary>処理結果エラー：秤データ送信エラー</summary>
			ErrorSendToScale
		};

		/// <summary>
		/// 多重クローズ防止フラグを返します。
		/// </summary>
		public bool IsFormClosed
		{
			get
			{
				// Set only by the FormClosed handler, so an owner can tell a closed form from one
				// whose closing was cancelled.
				return m_bIsFormClosed;
			}
		}

		/// <summary>コンテナ</summary>
		private System.ComponentModel.IContainer components;
		/// <summary>保存ボタン</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
		/// <summary>新規ボタン</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonNew;
		/// <summary>前へボタン</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrev;
		/// <summary>次へボタン</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonNext;
		/// <summary>閉じるボタン</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
		/// <summary>Instructionコードヘッダーラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderNo;
		/// <summary>Instructionコードラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelInstructionCode;
		/// <summary>入力エリア：Instructionコード</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx numLabelInstructionCode;
		/// <summary>レコードNo.ヘッダーラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderRecordNo;
		/// <summary>レコードNo.ラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelRecordNo;
		/// <summary>入力エリア：レコードNo.</summary>
		private NumTextBoxCtrl numTextRecordNo;
		/// <summary>名称ヘッダーラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderName;
		/// <summary>Instruction名称テキストボックス</summary>
		private Teltavik.Slp.SlpClientTools.Indicator.Control.IzDescTextBox descTextInstructionName;
		/// <summary>Descriptionヘッダーラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderSettings;
		/// <summary>小計種別ラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelSubtotalFlag;
		/// <summary>コンボボックス：小計種別</summary>
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboSubtotalFlag;
		/// <summary>品種NO.ラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelItemNo;
		/// <summary>入力エリア：品種NO.</summary>
		private NumTextBoxCtrl numTextItemNo;
		/// <summary>選択ボタン：品種NO.</summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectItemNo;
		/// <summary>有効Instruction数ラベル</summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelNumberOfInstruction;
		/// <summary>入力エリア：有効Instruction数</summary>
		private NumTextBoxCtrl numTextNumberOfInstruction;

		/// <summary>SLPクライアント情報</summary>
		public SlpClient m_SlpClient;

		/// <summary>テーブルオブジェクト</summary>
		public SlpDbTable m_table;
		/// <summary>テーブルデータ</summary>
		public DataTable m_dataTable;
		/// <summary>現在のレコードNo.</summary>
		public long m_nCurrentNo;

		/// <summary>テーブルオブジェクト</summary>
		public SlpDbTable m_tableInstruction;
		/// <summary>テーブルデータ</summary>
		public DataTable m_dataTableInstruction;
		/// <summary>現在のレコードNo.</summary>
		public long m_nCurrentRecNoInstruction = -1;

		/// <summary>多重クローズ防止フラグ</summary>
		private bool m_bIsFormClosed = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EditIzInstructionData()
		{
			// InitializeComponent呼び出し
			InitializeComponent();

			// リソースに合わせてテキストを変更
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// 新しいレコードNo.を発行する
		/// </summary>
		/// <returns>処理結果</returns>
		public SlpErrCode SetNewRecNo()
		{
			// Picks the next free record number for the current instruction code without touching
			// the controls; the display picks it up at Load or at the next RefreshDisplay.
			long nNewRecNo;
			SlpErrCode res = GetNewRecNo(out nNewRecNo);
			if (res != SlpErrCode.ERR_NONE)
			{
				// On failure m_nCurrentNo keeps its old value and the error code goes back to the
				// caller, which must report it.
				return res;
			}

			m_nCurrentNo = nNewRecNo;

			return SlpErrCode.ERR_NONE;
		}

		#region Form Controls Events

		/// <summary>
		/// Forms : Load
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void EditIzInstructionData_Load(object sender, EventArgs e)
		{
			// The title becomes the table's display name, then " - ", then the database name, so
			// two open editors on different databases can be told apart.
			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			this.Text += " - " + m_SlpClient.GetDBName;

			// MDIチルドレンの場合は、[戻る]に変更する。
			if (this.MdiParent != null)
			{
				// Inside an MDI parent the close button is relabelled Back with a left arrow; it
				// still just calls Close.
				this.buttonClose.Text = ResourceManage.GetString("&Back");
				this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ARRWLEFT;
			}

			// 入力フィールドを初期化
			InitializeInputField();

			// 表示更新
			RefreshDisplay();
		}

		/// <summary>
		/// Forms : Shown
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void EditIzInstructionData_Shown(object sender, EventArgs e)
		{
			// インプットフォーカス設定
			RefreshFocus();
		}

		#endregion

		#region Private Function : 初期化

		/// <summary>
		/// 入力フィールドを初期化する
		/// </summary>
		private void InitializeInputField()
		{
			// Column 2 holds the name, so the text box cannot accept more characters than the data
			// table's column allows.
			descTextInstructionName.MaxLength = m_dataTable.Columns[2].MaxLength;

			List<DictionaryEntry> dictdataSubtotalFlag = new List<DictionaryEntry>();
			// The combo's values are the stored flag numbers 0 and 1, so RefreshDisplayData and
			// GetWorkRow can pass the field value straight through SelectedValue.
			dictdataSubtotalFlag.Add(new DictionaryEntry(0, ResourceManage.GetString("SubtotalFlagItem0")));	// 非対象
			dictdataSubtotalFlag.Add(new DictionaryEntry(1, ResourceManage.GetString("SubtotalFlagItem1")));		// 集計対象
			IzUtils.InitializeComboBoxDictionaryData(this.comboSubtotalFlag, dictdataSubtotalFlag);
		}

		#endregion

		#region Private Function : 表示内容制御

		/// <summary>
		/// 表示更新
		/// </summary>
		private void RefreshDisplay()
		{
			// Data comes first, because the button and permission checks read the key through
			// GetCurrentMultiKeyList, and focus comes last so it lands on an enabled control.
			RefreshDisplayData();
			RefreshButton();
			RefreshSupported();
			RefreshFocus();
		}

		/// <summary>
		/// データ表示更新
		/// </summary>
		private void RefreshDisplayData()
		{
			// When the key pair has no stored row, this is a new detached row with defaults, so a
			// fresh record number shows its starting values.
			DataRow row = GetOriginalRow(GetCurrentMultiKeyList());

			numLabelInstructionCode.Text = m_table.GetStringValue(row, 0);
			numTextRecordNo.NumValue = m_table.GetNumericValue(row, 1);
			descTextInstructionName.Text = m_table.GetStringValue(row, 2);
			comboSubtotalFlag.SelectedValue = m_table.GetNumericValue(row, 3);
			numTextItemNo.NumValue = m_table.GetNumericValue(row, 4);
			numTextNumberOfInstruction.NumValue = m_table.GetNumericValue(row, 5);
		}

		/// <summary>
		/// ボタン表示更新
		/// </summary>
		private void RefreshButton()
		{
			// ボタン表示更新
			ArrayList filteredList = IzUtils.GetFilteredDataByCallNo(m_dataTable, m_nCurrentRecNoInstruction, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, m_SlpClient);

			// Only rows with the current instruction code are searched, along record number (key
			// position 1); a result above zero means a neighbour exists, so at the first or last
			// record the matching button is disabled.
			buttonPrev.Enabled = (IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Prev, m_table, filteredList, GetKeyFieldIdList(), 1, GetCurrentMultiKeyList()) > 0);
			buttonNext.Enabled = (IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Next, m_table, filteredList, GetKeyFieldIdList(), 1, GetCurrentMultiKeyList()) > 0);
		}

		/// <summary>
		/// サポート・権限有無による表示内容更新
		/// </summary>
		private void RefreshSupported()
		{
			// Edit permission is judged for the displayed key, while add permission depends only
			// on the table.
			bool isEditable = IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, GetCurrentMultiKeyList());
			bool isAddable = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
			m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx);

			// 操作ボタンのEnabled
			buttonSave.Enabled = isEditable;
			buttonNew.Enabled = isAddable;

			// 入力エリアのEnabled
			List<System.Windows.Forms.Control> controlsForEntry = new List<System.Windows.Forms.Control>();
			controlsForEntry.Add(numTextRecordNo);
			controlsForEntry.Add(descTextInstructionName);
			controlsForEntry.Add(comboSubtotalFlag);
			controlsForEntry.Add(numTextItemNo);
			controlsForEntry.Add(buttonSelectItemNo);
			controlsForEntry.Add(numTextNumberOfInstruction);

			foreach (System.Windows.Forms.Control ctrl in controlsForEntry)
			{
				ctrl.Enabled = (isEditable);
			}
			// Changing the record number makes DoSave write to another key, which can add a row,
			// so that box also needs add permission.
			numTextRecordNo.Enabled = (isEditable && isAddable);
		}

		/// <summary>
		/// インプットフォーカス制御
		/// </summary>
		private void RefreshFocus()
		{
			// インプットフォーカス設定
			comboSubtotalFlag.Focus();
		}

		#endregion

		#region Private Function : 汎用

		/// <summary>
		/// 現在のマルチキーを返す
		/// </summary>
		/// <returns>現在のマルチキー</returns>
		private List<long> GetCurrentMultiKeyList()
		{
			// The order matches GetKeyFieldIdList: instruction code for field 0, then record
			// number for field 1.
			List<long> retList = new List<long>();
			retList.Add(m_nCurrentRecNoInstruction);
			retList.Add(m_nCurrentNo);
			return retList;
		}

		/// <summary>
		/// キーフィールドのFieldIdリストを返す
		/// </summary>
		/// <returns>キーフィールドのFieldIdリスト</returns>
		private List<int> GetKeyFieldIdList()
		{
			List<int> retList = new List<int>();
			retList.Add(0);
			retList.Add(1);
			return retList;
		}

		/// <summary>
		/// 指定キーの元データを返す（存在しない場合は新規データ）
		/// </summary>
		/// <param name="nMultiKeyList">マルチキー</param>
		/// <returns>元データ</returns>
		private DataRow GetOriginalRow(List<long> nMultiKeyList)
		{
			// The helper's result is kept only when GetIndex finds the key; otherwise a detached
			// default row replaces it, and nothing is added to m_dataTable here.
			DataRow row = IzUtils.GetOriginalRow(m_table, m_dataTable, nMultiKeyList);

			// 該当データが無ければ新規データを作成する
			int nIndex = IzUtils.GetIndex(m_table, new ArrayList(m_dataTable.Rows), GetKeyFieldIdList(), nMultiKeyList);
			if (nIndex < 0)
			{
				row = GetNewRow(nMultiKeyList);
			}

			return row;
		}

		/// <summary>
		/// 指定キーの新規データを作成して返す
		/// </summary>
		/// <param name="nMultiKeyList">マルチキー</param>
		/// <returns>新規データ</returns>
		private DataRow GetNewRow(List<long> nMultiKeyList)
		{
			DataRow row = m_dataTable.NewRow();
			// Both key fields are set from the list before the name is filled in.
			m_table.SetDefaults(row, nMultiKeyList[0], nMultiKeyList[1]);

			// 同じInstructionコードの先頭レコードの名称を引き継ぐ
			string sName = "";
			string sKeyField1 = m_table.GetField(0).m_sName;
			string sKeyField2 = m_table.GetField(1).m_sName;
			// For instruction code 3 the filter reads "(<field 0 name> = 3)" and the sort is
			// ascending on both keys, so rows[0] is the lowest record number of that code.
			string sFilter = string.Format("({0} = {1})", sKeyField1, nMultiKeyList[0]);
			string sSort = string.Format("{0}, {1}", sKeyField1, sKeyField2);
			DataRow[] rows = m_dataTable.Select(sFilter, sSort);
			if (rows.Length != 0)
			{
				// A new record inherits the name of the first existing record of its code; with no
				// record yet the name stays empty.
				sName = m_table.GetStringValue(rows[0], 2);
			}
			m_table.SetValue(row, 2, sName);
			// Field 5, the number of instructions, starts at 1, matching the input box's minimum.
			m_table.SetValue(row, 5, 1);

			return row;
		}

		#endregion

		#region Private Function : 保存

		/// <summary>
		/// 修正があれば保存
		/// </summary>
		/// <returns>処理結果が正常かどうか</returns>
		private bool SaveIfModified()
		{
			// Stays true when editing is not allowed, nothing changed, the user answers No (the
			// edits are then dropped) or the save ends with NotSupported.
			bool isOk = true;

			// 保存ボタン有効かどうか判定
			long nCurrentValue_RecordNo = numTextRecordNo.NumValue;
			List<long> multiKeyList_Current = new List<long>();
			multiKeyList_Current.Add(m_nCurrentRecNoInstruction);
			multiKeyList_Current.Add(nCurrentValue_RecordNo);

			if (IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, multiKeyList_Current))
			{
				// 入力中のキーで元データを取得
				List<long> multiKeyList_Org = new List<long>();
				multiKeyList_Org.Add(m_nCurrentRecNoInstruction);
				// The key is taken from the record-number box, not m_nCurrentNo, so an edited
				// number is compared with the row already stored under that number, or with a
				// default row if there is none.
				multiKeyList_Org.Add(numTextRecordNo.NumValue);
				DataRow rowOrg = GetOriginalRow(multiKeyList_Org);

				// エディットボックスを通じた変更があるか
				//  入力エリアの変更の有無をチェック（変更するたびに格納されているメンバー変数とエディットボックスの値を
				//	比較するので、格納する変数とエディットボックスの型は同じにすること）
				if (IzUtils.IsModified(m_table, m_dataTable, GetWorkRow(), rowOrg))
				{
					// Asks only when the work row differs from that original row.
					if (System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
					{
						SaveResult result = DoSave();
						// An input error, a refused overwrite or a database error blocks the
						// caller, so the edits on screen are kept.
						if (result == SaveResult.ErrorInput || result == SaveResult.DenyOverwrite || result == SaveResult.ErrorDB)
						{
							isOk = false;
						}
					}
				}
			}

			return isOk;
		}

		/// <summary>
		/// 入力フィールドの保存処理
		/// </summary>
		/// <returns>処理結果</returns>
		private SaveResult DoSave()
		{
			// Digital入力値
			long nInstructionCode = m_nCurrentRecNoInstruction;
			// The typed record number can differ from m_nCurrentNo; saving then writes to the
			// typed key and leaves the row under the old number in place.
			long nRecordNo = numTextRecordNo.NumValue;

			// 保存ボタン有効かどうか判定
			List<long> multiKeyList_Current = new List<long>();
			multiKeyList_Current.Add(nInstructionCode);
			multiKeyList_Current.Add(nRecordNo);

			if (IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, multiKeyList_Current) == false)
			{
				MessageBox.Show(ResourceManage.GetString("MsgNotAuthorized"), SlpApp.theApp.sSoftName);
				// The message is shown here, so callers only check the result.
				return SaveResult.NotSupported;
			}

			// Keyに相当するフィールドが変わっていれば、変更後のキーで元データを取得
			List<object> keyList = new List<object>();
			keyList.Add(nInstructionCode);
			keyList.Add(nRecordNo);
			// Rows.Find with a key array relies on m_dataTable having a two-column primary key of
			// instruction code and record number, in that order.
			DataRow rowOrg = m_dataTable.Rows.Find(keyList.ToArray());
			bool bIsNew = (rowOrg == null);

			// フォーカス設定用
			System.Windows.Forms.Control ctrlErr;

			// 上書きの場合の判定
			if ((m_nCurrentNo != nRecordNo) && bIsNew == false)
			{
				// Asked only when the record number was changed to one that already has a row,
				// since saving would replace that row's values.
				DialogResult sure = System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, System.Windows.Forms.MessageBoxButtons.OKCancel);
				if (DialogResult.OK != sure)
				{
					return SaveResult.DenyOverwrite;
				}
			}

			// 入力チェック
			string strErrMsg;
			if (false == CheckInput(out ctrlErr, out strErrMsg))
			{
				MessageBox.Show(strErrMsg, SlpApp.theApp.sSoftName);
				// CheckInput always sets ctrlErr when it returns false, so focus can move to the
				// bad field.
				ctrlErr.Focus();		// 不正値エディットボックスへフォーカスを当てる
				return SaveResult.ErrorInput;
			}

			// 保存処理
			if (bIsNew) 
			{ 
				// A new row is filled before Rows.Add, so it enters the table with all its values
				// at once.
				rowOrg = m_dataTable.NewRow(); 
			}
			m_table.CopyRowValues(rowOrg, GetWorkRow());
			if (bIsNew)
			{
				m_dataTable.Rows.Add(rowOrg);
			}

			// ログ出力
			if (bIsNew)
			{
				// The log gets the typed key, which for a renumbered record is the new number.
				m_SlpClient.LogAddition(m_table, new ArrayList(multiKeyList_Current));
			}
			else
			{
				m_SlpClient.LogUpdate(m_table, new ArrayList(multiKeyList_Current));
			}

			// データベースに追加
			SlpErrCode sec = m_table.Update(m_dataTable, "RecordNo");
			// The row is already added to or changed in m_dataTable at this point, before the
			// database result is known.
			if (sec != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(sec);
				return SaveResult.ErrorDB;
			}

			// 表示更新
			this.m_nCurrentNo = nRecordNo;
			// m_nCurrentNo is moved to the saved number first, so the redisplay shows the saved
			// row and recomputes the Prev and Next buttons from it.
			RefreshDisplay();

			return SaveResult.Success;
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <param name="ctrlErr">エラーのあったコントロール</param>
		/// <param name="sErrMsg">エラーメッセージ</param>
		/// <returns>チェック結果</returns>
		private bool CheckInput(out System.Windows.Forms.Control ctrlErr, out string sErrMsg)
		{
			// Defaults for the success path, since out parameters must be assigned on every
			// return.
			ctrlErr = null;
			sErrMsg = "";

			// 指定品種の存在チェック
			if (!IzUtils.IsExistItem(m_SlpClient, numTextItemNo.NumValue)) 
			{
				// Only the item number is checked: it must name an item that exists for this
				// client.
				ctrlErr = numTextItemNo;
				sErrMsg = ResourceManage.GetString("MsgNotExistItemNo");
				return false;
			}

			return true;
		}

		/// <summary>
		/// 編集エリアに表示されている情報からDataRowを作成して返す
		/// </summary>
		/// <returns>ワーク用データテーブル</returns>
		private DataRow GetWorkRow()
		{
			// A detached row shaped like the table, used only for comparing and copying; it is
			// never added to m_dataTable.
			DataRow row = m_dataTable.NewRow();

			// Field 0 gets the instruction code as a decimal, while the other numeric fields get
			// the controls' longs.
			m_table.SetValue(row, 0, (decimal)m_nCurrentRecNoInstruction);
			m_table.SetValue(row, 1, numTextRecordNo.NumValue);
			// Surrounding spaces are trimmed, so changes made only of spaces do not count as
			// changes.
			m_table.SetValue(row, 2, descTextInstructionName.Text.Trim());
			m_table.SetValue(row, 3, comboSubtotalFlag.SelectedValue);
			m_table.SetValue(row, 4, numTextItemNo.NumValue);
			m_table.SetValue(row, 5, numTextNumberOfInstruction.NumValue);

			return row;
		}

		#endregion

		#region Private Function : Click

		/// <summary>
		/// 保存ボタン Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The result is ignored because DoSave already shows a message for each failure.
			DoSave();
		}

		/// <summary>
		/// 新規ボタン Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonNew_Click(object sender, EventArgs e)
		{
			// 修正があれば保存
			if (SaveIfModified() == false)
			{
				// 修正保存でエラー発生時は新規作成しない
				return;
			}

			// 新しいレコードNo.を発行する
			long nNewRecNo;
			// The search starts from the current m_nCurrentNo, so it finds the free number after
			// the record being left.
			SlpErrCode res = GetNewRecNo(out nNewRecNo);
			if (res != SlpErrCode.ERR_NONE)
			{
				// Shown here, unlike SetNewRecNo, which leaves reporting to its caller.
				ClientUtils.ShowErrorMessage(res);
				return;
			}

			// 表示更新
			this.m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		/// <summary>
		/// 新しいレコードNo.を返す
		/// </summary>
		/// <param name="nNewRecNo">新しいレコードNo.</param>
		/// <returns>処理結果</returns>
		private SlpErrCode GetNewRecNo(out long nNewRecNo)
		{
			// -1 is the out value whenever no number is found.
			nNewRecNo = -1;

			// キーフィールドの最低値・最高値をエディットボックスから取得
			long nKeyMin = numTextRecordNo.MinimumValue;
			// The range comes from the record-number box, which the designer sets to 1 through 99.
			long nKeyMax = numTextRecordNo.MaximumValue;

			// Instructionコードで絞りこまれた現在のデータを取得する
			ArrayList filteredList = IzUtils.GetFilteredDataByCallNo(m_dataTable, m_nCurrentRecNoInstruction, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, m_SlpClient);

			// 現在使われている値を取得する
			List<long> numListIs_RecordNo = IzUtils.GetNumericListSpecField(m_table, filteredList, 1);

			// 現在のキーより大きいなるべく次の未使用番号を求める
			long nKeyStart = nKeyMin;
			// Example: with range 1 to 99 and current 5, the search starts at 6; with current 0
			// (the field's default), 1 <= 0 is false and it starts at 1.
			if (nKeyMin <= m_nCurrentNo)
			{
				nKeyStart = m_nCurrentNo + 1;
			}

			// 未使用レコードNo.の算出
			//  項目No.は最大値で指定
			long newRecNo = IzUtils.FindUnusedRecordNo(numListIs_RecordNo, nKeyStart, nKeyMax);

			// 該当なしの場合、下に1から探す
			if (newRecNo < 0)
			{
				// The second search from the minimum also covers numbers below the current one,
				// such as the gaps below 99 when the current record is 99.
				newRecNo = IzUtils.FindUnusedRecordNo(numListIs_RecordNo, nKeyMin, nKeyMax);
			}

			// Every number in the range is taken, so the caller gets ERR_RECORD_NO.
			if (newRecNo < 0)
			{
				// 空いている番号なし
				return SlpErrCode.ERR_RECORD_NO;
			}

			nNewRecNo = newRecNo;

			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// 前へボタン Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonPrev_Click(object sender, EventArgs e)
		{
			// Prev and Next share one path so both save first and both move only inside the
			// current instruction code.
			DoPrevNext(IzUtils.PrevNextMode.Prev);
		}

		/// <summary>
		/// 次へボタン Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			// Same as Prev with the opposite direction.
			DoPrevNext(IzUtils.PrevNextMode.Next);
		}
		
		/// <summary>
		/// [前へ][次へ]時の処理
		/// </summary>
		/// <param name="ePrevNextMode">前へ or 次へ</param>
		private void DoPrevNext(IzUtils.PrevNextMode ePrevNextMode)
		{
			// 修正があれば保存
			if (SaveIfModified() == false)
			{
				// 修正保存でエラー発生時は前後移動しない
				return;
			}

			// Instructionコードで絞りこまれた現在のデータを取得する
			ArrayList filteredList = IzUtils.GetFilteredDataByCallNo(m_dataTable, m_nCurrentRecNoInstruction, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, m_SlpClient);

			// 前へ・次ののキーを求める
			//	１つ目のキーから検索するので 1 を渡す
			long nKey = IzUtils.GetPrevNextRecNo(ePrevNextMode, m_table, filteredList, GetKeyFieldIdList(), 1, GetCurrentMultiKeyList());
			// A negative key means no neighbour in that direction, so the current record stays on
			// screen.
			if (nKey < 0)
			{
				return;
			}

			// 表示更新
			m_nCurrentNo = nKey;
			RefreshDisplay();
		}

		/// <summary>
		/// 閉じるボタン Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			// The Closing handler runs from here, so pending edits get the same save prompt.
			this.Close();
		}

		/// <summary>
		/// 選択ボタン：品種NO. Click
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void buttonSelectItemNo_Click(object sender, EventArgs e)
		{
			// テーブルリストを表示し、選択ボタンが押された場合は、SelectedValueにテーブル項目の値を格納して返す
			IzUtils.SelectValue(IzUtils.IzSelectScene.MasterMainte, IzUtils.IzSelectValueType.ItemNo, m_SlpClient, sender as System.Windows.Forms.Control);
		}

		#endregion

		#region Closing, Closed

		#region Event

		/// <summary>
		/// Forms : Closing
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">CancelEventArgs</param>
		private void EditIzInstructionData_Closing(object sender, CancelEventArgs e)
		{
			// もし多重処理を防げなかった場合は、ここで終了
			if (true == this.m_bIsClosing)
			{
				// A second Closing while one is running, for example while SaveIfModified has a
				// message box open, returns without asking again.
				return;
			}
			this.m_bIsClosing = true;

			// 修正があれば保存
			if (SaveIfModified() == false)
			{
				// 修正保存でエラー発生時はエディットフォームを閉じない
				e.Cancel = true;
				// The flag is cleared after a cancelled close so that a later close attempt runs
				// the save check again.
				this.m_bIsClosing = false;
			}
		}

		/// <summary>
		/// Forms : FormClosed
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">FormClosedEventArgs</param>
		private void EditIzInstructionData_FormClosed(object sender, FormClosedEventArgs e)
		{
			// 多重クローズ防止フラグを立てる
			m_bIsFormClosed = true;
		}

		#endregion

		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components; it may be null when the designer added
			// none.
			if (disposing && null != components)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls in code; the name header and text box are hidden, and the Settings
		/// header sits at the same place, yet the name is still loaded and saved through them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditIzInstructionData));
			buttonSave = new ButtonEx();
			buttonNew = new ButtonEx();
			buttonPrev = new ButtonEx();
			buttonNext = new ButtonEx();
			buttonClose = new ButtonEx();
			labelHeaderNo = new LabelEx();
			labelInstructionCode = new LabelTitleEx();
			numLabelInstructionCode = new LabelTitleEx();
			labelHeaderRecordNo = new LabelEx();
			labelRecordNo = new LabelTitleEx();
			numTextRecordNo = new NumTextBoxCtrl();
			labelHeaderName = new LabelEx();
			descTextInstructionName = new Control.IzDescTextBox();
			labelHeaderSettings = new LabelEx();
			labelSubtotalFlag = new LabelTitleEx();
			comboSubtotalFlag = new ComboBoxEx();
			labelItemNo = new LabelTitleEx();
			numTextItemNo = new NumTextBoxCtrl();
			buttonSelectItemNo = new ButtonEx();
			labelNumberOfInstruction = new LabelTitleEx();
			numTextNumberOfInstruction = new NumTextBoxCtrl();
			SuspendLayout();
			// 
			// buttonSave
			// 
			buttonSave.BackImage = null;
			buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SAVEMIDOL;
			buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonSave.Image = (System.Drawing.Image)resources.GetObject("buttonSave.Image");
			buttonSave.ImageSize = new System.Drawing.Size(62, 30);
			buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonSave.Location = new System.Drawing.Point(8, 5);
			buttonSave.Name = "buttonSave";
			buttonSave.Size = new System.Drawing.Size(62, 30);
			buttonSave.TabIndex = 0;
			buttonSave.Text = "&Save";
			buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonSave.UseVisualStyleBackColor = false;
			buttonSave.Click += new System.EventHandler(buttonSave_Click);
			// 
			// buttonNew
			// 
			buttonNew.BackImage = null;
			buttonNew.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NEW;
			buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonNew.Image = (System.Drawing.Image)resources.GetObject("buttonNew.Image");
			buttonNew.ImageSize = new System.Drawing.Size(62, 30);
			buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonNew.Location = new System.Drawing.Point(76, 5);
			buttonNew.Name = "buttonNew";
			buttonNew.Size = new System.Drawing.Size(62, 30);
			buttonNew.TabIndex = 1;
			buttonNew.Text = "&New";
			buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonNew.UseVisualStyleBackColor = false;
			buttonNew.Click += new System.EventHandler(buttonNew_Click);
			// 
			// buttonPrev
			// 
			buttonPrev.BackImage = null;
			buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PGUP;
			buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonPrev.Image = (System.Drawing.Image)resources.GetObject("buttonPrev.Image");
			buttonPrev.ImageSize = new System.Drawing.Size(62, 30);
			buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonPrev.Location = new System.Drawing.Point(144, 5);
			buttonPrev.Name = "buttonPrev";
			buttonPrev.Size = new System.Drawing.Size(62, 30);
			buttonPrev.TabIndex = 2;
			buttonPrev.Text = "&Prev.";
			buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonPrev.UseVisualStyleBackColor = false;
			buttonPrev.Click += new System.EventHandler(buttonPrev_Click);
			// 
			// buttonNext
			// 
			buttonNext.BackImage = null;
			buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PGDN;
			buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonNext.Image = (System.Drawing.Image)resources.GetObject("buttonNext.Image");
			buttonNext.ImageSize = new System.Drawing.Size(62, 30);
			buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonNext.Location = new System.Drawing.Point(212, 5);
			buttonNext.Name = "buttonNext";
			buttonNext.Size = new System.Drawing.Size(62, 30);
			buttonNext.TabIndex = 3;
			buttonNext.Text = "&Next";
			buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonNext.UseVisualStyleBackColor = false;
			buttonNext.Click += new System.EventHandler(buttonNext_Click);
			// 
			// buttonClose
			// 
			buttonClose.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			buttonClose.BackImage = null;
			buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CLOSEOL;
			buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonClose.Image = (System.Drawing.Image)resources.GetObject("buttonClose.Image");
			buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonClose.Location = new System.Drawing.Point(516, 5);
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new System.Drawing.Size(62, 30);
			buttonClose.TabIndex = 5;
			buttonClose.Text = "&Close";
			buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonClose.UseVisualStyleBackColor = false;
			buttonClose.Click += new System.EventHandler(buttonClose_Click);
			// 
			// labelHeaderNo
			// 
			labelHeaderNo.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
			labelHeaderNo.BackColor = System.Drawing.Color.WhiteSmoke;
			labelHeaderNo.BaseColor = System.Drawing.Color.MidnightBlue;
			labelHeaderNo.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.ROUNDBEVEL_W2;
			labelHeaderNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			labelHeaderNo.ForeColor = System.Drawing.Color.White;
			labelHeaderNo.HighlightColor = System.Drawing.Color.AliceBlue;
			labelHeaderNo.ImageSize = new System.Drawing.Size(0, 0);
			labelHeaderNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			labelHeaderNo.KeynoteColor = System.Drawing.Color.MidnightBlue;
			labelHeaderNo.Location = new System.Drawing.Point(8, 38);
			labelHeaderNo.Name = "labelHeaderNo";
			labelHeaderNo.NormalMessage = null;
			labelHeaderNo.Size = new System.Drawing.Size(570, 20);
			labelHeaderNo.TabIndex = 10;
			labelHeaderNo.Text = "No.";
			labelHeaderNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelInstructionCode
			// 
			labelInstructionCode.BackColor = System.Drawing.Color.WhiteSmoke;
			labelInstructionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			labelInstructionCode.Location = new System.Drawing.Point(8, 58);
			labelInstructionCode.Name = "labelInstructionCode";
			labelInstructionCode.Size = new System.Drawing.Size(170, 28);
			labelInstructionCode.TabIndex = 11;
			labelInstructionCode.Text = "Instruction Code";
			labelInstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numLabelInstructionCode
			// 
			numLabelInstructionCode.BackColor = System.Drawing.Color.WhiteSmoke;
			numLabelInstructionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			numLabelInstructionCode.Location = new System.Drawing.Point(180, 63);
			numLabelInstructionCode.Name = "numLabelInstructionCode";
			numLabelInstructionCode.Size = new System.Drawing.Size(63, 19);
			numLabelInstructionCode.TabIndex = 12;
			numLabelInstructionCode.Text = "99";
			numLabelInstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHeaderRecordNo
			// 
			labelHeaderRecordNo.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
			labelHeaderRecordNo.BackColor = System.Drawing.Color.WhiteSmoke;
			labelHeaderRecordNo.BaseColor = System.Drawing.Color.MidnightBlue;
			labelHeaderRecordNo.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.ROUNDBEVEL_W2;
			labelHeaderRecordNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			labelHeaderRecordNo.ForeColor = System.Drawing.Color.White;
			labelHeaderRecordNo.HighlightColor = System.Drawing.Color.AliceBlue;
			labelHeaderRecordNo.ImageSize = new System.Drawing.Size(0, 0);
			labelHeaderRecordNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			labelHeaderRecordNo.KeynoteColor = System.Drawing.Color.MidnightBlue;
			labelHeaderRecordNo.Location = new System.Drawing.Point(8, 86);
			labelHeaderRecordNo.Name = "labelHeaderRecordNo";
			labelHeaderRecordNo.NormalMessage = null;
			labelHeaderRecordNo.Size = new System.Drawing.Size(570, 20);
			labelHeaderRecordNo.TabIndex = 20;
			labelHeaderRecordNo.Text = "Record No.";
			labelHeaderRecordNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelRecordNo
			// 
			labelRecordNo.BackColor = System.Drawing.Color.WhiteSmoke;
			labelRecordNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			labelRecordNo.Location = new System.Drawing.Point(8, 106);
			labelRecordNo.Name = "labelRecordNo";
			labelRecordNo.Size = new System.Drawing.Size(170, 28);
			labelRecordNo.TabIndex = 21;
			labelRecordNo.Text = "Record No.";
			labelRecordNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numTextRecordNo
			// 
			numTextRecordNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			numTextRecordNo.Location = new System.Drawing.Point(180, 109);
			numTextRecordNo.MaximumValue = 99;
			numTextRecordNo.MinimumValue = 1;
			numTextRecordNo.Name = "numTextRecordNo";
			numTextRecordNo.NumValue = 1;
			numTextRecordNo.Size = new System.Drawing.Size(115, 22);
			numTextRecordNo.TabIndex = 22;
			// 
			// labelHeaderName
			// 
			labelHeaderName.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
			labelHeaderName.BackColor = System.Drawing.Color.WhiteSmoke;
			labelHeaderName.BaseColor = System.Drawing.Color.MidnightBlue;
			labelHeaderName.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.ROUNDBEVEL_W2;
			labelHeaderName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			labelHeaderName.ForeColor = System.Drawing.Color.White;
			labelHeaderName.HighlightColor = System.Drawing.Color.AliceBlue;
			labelHeaderName.ImageSize = new System.Drawing.Size(0, 0);
			labelHeaderName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			labelHeaderName.KeynoteColor = System.Drawing.Color.MidnightBlue;
			labelHeaderName.Location = new System.Drawing.Point(8, 134);
			labelHeaderName.Name = "labelHeaderName";
			labelHeaderName.NormalMessage = null;
			labelHeaderName.Size = new System.Drawing.Size(570, 20);
			labelHeaderName.TabIndex = 30;
			labelHeaderName.Text = "Description";
			labelHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelHeaderName.Visible = false;
			// 
			// descTextInstructionName
			// 
			descTextInstructionName.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
			descTextInstructionName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			descTextInstructionName.Location = new System.Drawing.Point(8, 157);
			descTextInstructionName.Multiline = true;
			descTextInstructionName.Name = "descTextInstructionName";
			descTextInstructionName.Size = new System.Drawing.Size(571, 57);
			descTextInstructionName.TabIndex = 31;
			descTextInstructionName.Tag = "exception";
			descTextInstructionName.Text = "Instruction Test Data";
			descTextInstructionName.Visible = false;
			// 
			// labelHeaderSettings
			// 
			labelHeaderSettings.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
			labelHeaderSettings.BackColor = System.Drawing.Color.WhiteSmoke;
			labelHeaderSettings.BaseColor = System.Drawing.Color.MidnightBlue;
			labelHeaderSettings.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.ROUNDBEVEL_W2;
			labelHeaderSettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			labelHeaderSettings.ForeColor = System.Drawing.Color.White;
			labelHeaderSettings.HighlightColor = System.Drawing.Color.AliceBlue;
			labelHeaderSettings.ImageSize = new System.Drawing.Size(0, 0);
			labelHeaderSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			labelHeaderSettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
			labelHeaderSettings.Location = new System.Drawing.Point(8, 134);
			labelHeaderSettings.Name = "labelHeaderSettings";
			labelHeaderSettings.NormalMessage = null;
			labelHeaderSettings.Size = new System.Drawing.Size(570, 20);
			labelHeaderSettings.TabIndex = 70;
			labelHeaderSettings.Text = "Settings";
			labelHeaderSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSubtotalFlag
			// 
			labelSubtotalFlag.BackColor = System.Drawing.Color.WhiteSmoke;
			labelSubtotalFlag.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			labelSubtotalFlag.Location = new System.Drawing.Point(8, 154);
			labelSubtotalFlag.Name = "labelSubtotalFlag";
			labelSubtotalFlag.Size = new System.Drawing.Size(170, 28);
			labelSubtotalFlag.TabIndex = 71;
			labelSubtotalFlag.Text = "Subtotal Flag";
			labelSubtotalFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboSubtotalFlag
			// 
			comboSubtotalFlag.DropDownStyle = ComboBoxStyle.DropDownList;
			comboSubtotalFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			comboSubtotalFlag.FormattingEnabled = true;
			comboSubtotalFlag.Location = new System.Drawing.Point(180, 157);
			comboSubtotalFlag.Name = "comboSubtotalFlag";
			comboSubtotalFlag.Size = new System.Drawing.Size(115, 23);
			comboSubtotalFlag.TabIndex = 72;
			// 
			// labelItemNo
			// 
			labelItemNo.BackColor = System.Drawing.Color.WhiteSmoke;
			labelItemNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			labelItemNo.Location = new System.Drawing.Point(8, 185);
			labelItemNo.Name = "labelItemNo";
			labelItemNo.Size = new System.Drawing.Size(170, 28);
			labelItemNo.TabIndex = 73;
			labelItemNo.Text = "Item No.";
			labelItemNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numTextItemNo
			// 
			numTextItemNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			numTextItemNo.Location = new System.Drawing.Point(180, 188);
			numTextItemNo.MaximumValue = 99999999;
			numTextItemNo.Name = "numTextItemNo";
			numTextItemNo.Size = new System.Drawing.Size(75, 22);
			numTextItemNo.TabIndex = 74;
			// 
			// buttonSelectItemNo
			// 
			buttonSelectItemNo.BackImage = null;
			buttonSelectItemNo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LIST;
			buttonSelectItemNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			buttonSelectItemNo.Location = new System.Drawing.Point(259, 187);
			buttonSelectItemNo.Name = "buttonSelectItemNo";
			buttonSelectItemNo.Size = new System.Drawing.Size(35, 22);
			buttonSelectItemNo.TabIndex = 75;
			buttonSelectItemNo.Text = "...";
			buttonSelectItemNo.UseVisualStyleBackColor = true;
			buttonSelectItemNo.Click += new System.EventHandler(buttonSelectItemNo_Click);
			// 
			// labelNumberOfInstruction
			// 
			labelNumberOfInstruction.BackColor = System.Drawing.Color.WhiteSmoke;
			labelNumberOfInstruction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			labelNumberOfInstruction.Location = new System.Drawing.Point(8, 216);
			labelNumberOfInstruction.Name = "labelNumberOfInstruction";
			labelNumberOfInstruction.Size = new System.Drawing.Size(170, 28);
			labelNumberOfInstruction.TabIndex = 76;
			labelNumberOfInstruction.Text = "Number of Instruction";
			labelNumberOfInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numTextNumberOfInstruction
			// 
			numTextNumberOfInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			numTextNumberOfInstruction.Location = new System.Drawing.Point(180, 219);
			numTextNumberOfInstruction.MaximumValue = 999999;
			numTextNumberOfInstruction.MinimumValue = 1;
			numTextNumberOfInstruction.Name = "numTextNumberOfInstruction";
			numTextNumberOfInstruction.NumValue = 1;
			numTextNumberOfInstruction.Size = new System.Drawing.Size(115, 22);
			numTextNumberOfInstruction.TabIndex = 77;
			// 
			// EditIzInstructionData
			// 
			ClientSize = new System.Drawing.Size(587, 270);
			Controls.Add(numTextNumberOfInstruction);
			Controls.Add(labelNumberOfInstruction);
			Controls.Add(buttonSelectItemNo);
			Controls.Add(numTextItemNo);
			Controls.Add(labelItemNo);
			Controls.Add(comboSubtotalFlag);
			Controls.Add(labelSubtotalFlag);
			Controls.Add(labelHeaderSettings);
			Controls.Add(descTextInstructionName);
			Controls.Add(labelHeaderName);
			Controls.Add(numTextRecordNo);
			Controls.Add(labelRecordNo);
			Controls.Add(labelHeaderRecordNo);
			Controls.Add(numLabelInstructionCode);
			Controls.Add(labelInstructionCode);
			Controls.Add(labelHeaderNo);
			Controls.Add(buttonClose);
			Controls.Add(buttonNext);
			Controls.Add(buttonPrev);
			Controls.Add(buttonNew);
			Controls.Add(buttonSave);
			Font = new System.Drawing.Font("Tahoma", 9F);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EditIzInstructionData";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Edit InstructionData";
			Load += new System.EventHandler(EditIzInstructionData_Load);
			Shown += new System.EventHandler(EditIzInstructionData_Shown);
			FormClosed += new FormClosedEventHandler(EditIzInstructionData_FormClosed);
			Closing += new CancelEventHandler(EditIzInstructionData_Closing);
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion


	}
}
