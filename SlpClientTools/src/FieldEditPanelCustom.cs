/*
 * Builds a grid of labelled editor controls for the enabled, displayed fields of an SlpFieldList
 * and moves values between those controls and either event handlers or a database row. InitFields
 * lays out one panel per field, column by column, and AddField picks the control for each field: a
 * formatted box, a MAC box, a text box, a date or time picker, a numeric box with an optional
 * browse button, or a drop-down. AddField appends the field, its control and its initial value to
 * three lists that share one index. RefreshFieldValues reloads the controls and clears the
 * modified flag. UpdateFieldValues compares the controls with the stored initial values, sets the
 * flag, and writes each value through the OnSet* handlers or, when no handler takes it, into
 * m_DbTable for m_rowData; m_FieldList and the panel size must be set before InitFields, and
 * InitFields must run before any refresh, update or lookup by field id.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Behavior;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Panel that shows editable fields in columns.
	/// </summary>
	public class FieldEditPanelCustom : System.Windows.Forms.UserControl
	{
		#region Constants & Defines
		//used for left margin between controls
		private const int nMargin = 2;
		#endregion
		
		#region Events
		/// <summary>
		/// Lets the host build the controls for a field itself: a true return means the panel adds
		/// no panel, title or control for it. bSkip is read only in that case, and true keeps the
		/// layout cursor where it is, so the next field reuses the same slot.
		/// </summary>
		public delegate bool OnAddFieldDelegate( SlpField field, Rectangle rectTitle, Rectangle rectField, out bool bSkip);
		[ Category( "Events" ), Description( "OnAddField event is fired when to field is added tothe panel." ) ]
		public event OnAddFieldDelegate OnAddField;

		/// <summary>
		/// Supplies a field's current value ahead of the database row. What a null return leads to
		/// differs by control: numeric boxes then fall back to the row, while text, array and combo
		/// refreshes leave the control as it is.
		/// </summary>
		public delegate object OnGetValueDelegate( SlpField field);
		[ Category( "Events" ), Description( "OnGetValue event is fired when a value is requested." ) ]
		public event OnGetValueDelegate OnGetValue;

		/// <summary>
		/// Called by UpdateFieldValues for numeric boxes and drop-downs; returning true marks the
		/// value as stored, so the panel skips its own m_DbTable.SetValue.
		/// </summary>
		public delegate bool OnSetNumericValueDelegate( SlpField field, int nValue);
		[ Category( "Events" ), Description( "OnSetNumericValue event is fired to set a numeric value." ) ]
		public event OnSetNumericValueDelegate OnSetNumericValue;

		/// <summary>
		/// Called by UpdateFieldValues for plain text fields; returning true stops the fallback
		/// write into m_DbTable.
		/// </summary>
		public delegate bool OnSetStringValueDelegate( SlpField field, string sValue);
		[ Category( "Events" ), Description( "OnSetStringValue event is fired to set a string value." ) ]
		public event OnSetStringValueDelegate OnSetStringValue;

		/// <summary>
		/// Wired to TextChanged only when a handler is attached at the moment AddField runs, so
		/// handlers added after InitFields get no calls for those boxes.
		/// </summary>
		public delegate void OnTextValueChangedDelegate( SlpField field, ref string sValue);
		[ Category( "Events" ), Description( "OnTextValueChanged event is fired when the text of a field has changed." ) ]
		public event OnTextValueChangedDelegate OnTextValueChanged;

		public delegate void OnDateTimeValueChangedDelegate( SlpField field, ref DateTime dateValue);
		[ Category( "Events" ), Description( "OnDateTimeValueChanged event is fired when a date/time field has changed." ) ]
		public event OnDateTimeValueChangedDelegate OnDateTimeValueChanged;

		/// <summary>
		/// Its bool result is passed back to the NumTextBox event and, for drop-downs, a false
		/// result cancels validation so focus stays on the combo box. A value changed through the
		/// ref parameter re-selects the matching combo entry.
		/// </summary>
		public delegate bool OnNumericValueChangedDelegate( SlpField field, ref int nValue);
		[ Category( "Events" ), Description( "OnNumericValueChanged event is fired when the value of a numeric field has changed." ) ]
		public event OnNumericValueChangedDelegate OnNumericValueChanged;

		/// <summary>
		/// Raised on a right mouse press over a numeric box or drop-down; when the handler changes
		/// nValue the panel shows the new value and sets the modified flag.
		/// </summary>
		public delegate void OnFieldRightClickDelegate( SlpField field, ref int nValue);
		[ Category( "Events" ), Description( "OnFieldRightClick event is fired when the user right clicks on a field." ) ]
		public event OnFieldRightClickDelegate OnFieldRightClick;

		/// <summary>
		/// Tried first when a browse button is clicked; when it returns false and m_SlpClient is
		/// set, the selection list from ClientUtils is shown instead.
		/// </summary>
		public delegate bool OnBrowseDelegate( SlpField field, int nOldValue, out int nValue);
		[ Category( "Events" ), Description( "OnBrowse event is fired when the user browses forvalues of a Select* field." ) ]
		public event OnBrowseDelegate OnBrowse;
		#endregion

		#region Global variables
		// Clientside references
		public SlpClient m_SlpClient = null;
		/// <summary>
		/// Field definitions to lay out; InitFields and DisplayFieldCount do nothing while this is
		/// null.
		/// </summary>
		public SlpFieldList m_FieldList = null;
		/// <summary>
		/// Fallback store used together with m_rowData: refreshes read from it and updates write to
		/// it only when both are non-null.
		/// </summary>
		public SlpDbTable m_DbTable = null;
		public DataRow m_rowData = null;

		//datafields
		private int m_nNumColumns = 2;
		/// <summary>
		/// Fields that received a control, in creation order. This list, m_aActiveCtrlList and
		/// m_aValuesList are index-aligned, so entry i in each refers to the same field, and every
		/// lookup by field id relies on that.
		/// </summary>
		private ArrayList m_aActiveFieldList = new ArrayList();
		/// <summary>
		/// Controls parallel to m_aActiveFieldList; a browse button is not stored here, only the
		/// numeric box beside it.
		/// </summary>
		private ArrayList m_aActiveCtrlList = new ArrayList();
		/// <summary>
		/// Value each control held after its last load, an int for numeric and combo fields, a
		/// string for text boxes and a DateTime for pickers; UpdateFieldValues compares against it
		/// to decide m_bIsModified.
		/// </summary>
		private ArrayList m_aValuesList = new ArrayList();
		/// <summary>
		/// Stays true once set by an update, a browse or a right-click change, until
		/// RefreshFieldValues resets it.
		/// </summary>
		public bool m_bIsModified = false;
		/// <summary>
		/// Consulted only for the baud rate drop-down when OnGetValue returns an array, so it must
		/// be set before such a refresh.
		/// </summary>
		public ArrayList m_aFieldOffset;  // array of SlpFieldOffset
		
		/// <summary>
		/// Only stored and returned by ControlBackColor; the layout code reads
		/// m_bIsUserDefCtrlBackColor, not this value.
		/// </summary>
		private KnownColor m_ColorType = KnownColor.Control;
		/// <summary>
		/// When true every row panel and title uses SlpColor.DefaultBackColor instead of the
		/// alternating colors.
		/// </summary>
		private bool m_bIsUserDefCtrlBackColor = false;

		public Panel panelArea;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Default constructor and destructor
		/// <summary>
		/// Creates only the empty container; no field controls exist until InitFields is called.
		/// </summary>
		public FieldEditPanelCustom()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in this class, so this branch runs only if the designer
			// code adds components later.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Sets up panelArea, the inner panel InitFields fills and resizes, inside an
		/// auto-scrolling control so a grid larger than the control can be scrolled.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelArea = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelArea
			// 
			this.panelArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelArea.BackColor = System.Drawing.SystemColors.Control;
			this.panelArea.Location = new System.Drawing.Point(0, 0);
			this.panelArea.Name = "panelArea";
			this.panelArea.Size = new System.Drawing.Size(788, 240);
			this.panelArea.TabIndex = 0;
			// 
			// FieldEditPanelCustom
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelArea);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Name = "FieldEditPanelCustom";
			this.Size = new System.Drawing.Size(788, 240);
			this.BackColor = SlpColor.DefaultBackColor;
			this.Load += new System.EventHandler(this.FieldEditPanelCustom_Load);
			this.ResumeLayout(false);
		}
		#endregion
		#region Own methods & OnPaint & OnPrint
		// calculate the real number of fields to display
		public int DisplayFieldCount
		{
			get 
			{ 
				// blijkbaar kan de designer ook al die properties aanroepen (zie 'design error!!')
				if( SlpUtils.IsInDesignMode() )
					return 0;
				if( m_FieldList == null )
					return 0;

				// Counts the same fields InitFields lays out, including fields of type UNKNOWN,
				// which get a panel and title but no editor control.
				int nCount = 0;
				foreach( SlpField @field in m_FieldList.m_aFields)
				{
					if( @field.m_bIsEnabled && @field.m_bIsDisplay)
						nCount++;
				}
				return nCount;
			}
		}
		
		// returns true when changed
		public bool IsModified
		{
			// Set by updates and user actions, cleared by RefreshFieldValues; the setter lets the
			// host clear it after saving.
			get { return this.m_bIsModified; } 
			set { m_bIsModified = value; } 
		}
		
		// sets or gets the number of columns to display
		[Category("Appearance")]
		[Description("Number of columns of fields to display")]
		[DefaultValue( 2)]
		public int NumColumns
		{
			// Read only by InitFields, so a new value takes effect on the next InitFields call;
			// zero or less makes InitFields return without building anything.
			get { return m_nNumColumns; }  
			set { m_nNumColumns = value; }
		}

        [Category("Appearance")]
        [Description("Number of columns of fields to display")]
        [DefaultValue( KnownColor.Control)]
        public System.Drawing.KnownColor ControlBackColor
        {
            // Stores the value only; no code in this class reads it.
            get { return m_ColorType; }
            set { m_ColorType = value; }
        }

        [Category("Appearance")]
        [Description("Number of columns of fields to display")]
        [DefaultValue(false)]
        public bool IsUserDefCtrlBackColor
        {
		    // Must be set before InitFields, since it is read only while the panels are created.
		    get { return m_bIsUserDefCtrlBackColor; }
		    set { m_bIsUserDefCtrlBackColor = value; }
	    }

		#endregion

		#region own functions
		public Control GetFieldControl( int nFieldId)
		{
			// nCount follows the index shared with m_aActiveCtrlList, so the control at that index
			// belongs to the matched field. Returns null when the id is not active.
			int nCount = 0;
			foreach( object fieldobj in m_aActiveFieldList)
			{
				SlpField field = (SlpField)fieldobj;
				if( field.m_nId == nFieldId)
				{
					if( nCount < m_aActiveCtrlList.Count)
						return (Control)m_aActiveCtrlList[ nCount];
				}
				nCount++;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the int shown by a numeric box or the value of the selected drop-down entry; -1
		/// when the id is unknown or its control is a text box or picker.
		/// </summary>
		public int GetNumFieldValue( int nFieldId)
		{
			int nCount = 0;
			Control control;

			foreach( SlpField field in m_aActiveFieldList)
			{
				if( field.m_nId == nFieldId)
				{
					if( nCount < m_aActiveCtrlList.Count)
					{
						control = (Control)m_aActiveCtrlList[ nCount];
						if( control is NumTextBox)
						{
							return ((NumTextBox)control).NumValue;
						}
						else if( control is ComboBoxEx)
						{
							return SlpFieldList.GetComboBoxFieldValue( field, (ComboBox)control);
						}
					}
				}
				nCount++;
			}
			return -1;
		}
		
		public void SetDecPtDigits( int nFieldId, int nDecPtDigits)
		{
			// For example a box showing 12.34 with NumValue 1234 keeps NumValue 1234 after
			// switching to 1 digit and then shows 123.4. The old value is read before the digit
			// count changes and written back afterwards so the text is re-rendered with the new
			// digits.
			Control control = GetFieldControl( nFieldId);
			if( control != null && control is NumTextBox)
			{
				NumTextBox numText = (NumTextBox) control;
				int nOldValue = numText.NumValue;
				numText.m_nDecPtDigits = nDecPtDigits;
				numText.NumValue = nOldValue;
			}
		}
		
		/// <summary>
		/// Matches by reference, not by id, so only the SlpField instance stored in the control's
		/// Tag is found; returns -1 otherwise.
		/// </summary>
		private int GetFieldIndex( SlpField field)
		{
			for( int i = 0; i < m_aActiveFieldList.Count; i++)
			{
				if( field == (SlpField)m_aActiveFieldList[i])
				{
					return i;
				}
			}
			return -1;
		}

		#endregion
		
		#region own derived graphical controls structures & string methods
		
		/// <summary>
		/// Reads the value only from OnGetValue, never from m_DbTable; without a handler or on a
		/// null result the picker keeps its current value.
		/// </summary>
		private void RefreshDateValue( DateTimePicker dateField, SlpField field)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					dateField.Value = Convert.ToDateTime( objVal);
					dateField.Text = Convert.ToString( objVal);
				}
			}
		}
		
		/// <summary>
		/// With a handler attached the table is not consulted even when the handler returns null,
		/// which leaves the text unchanged. MaxLength is set in every case from m_nEditWidth.
		/// </summary>
		private void RefreshStringValue( TextBox textField, SlpField field)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					textField.Text = (string)objVal;
				}
			}
			else if( objVal == null && m_DbTable != null && m_rowData != null)
			{
				textField.Text = m_DbTable.GetStringValue( m_rowData, field.m_nId);      
			}
			else
			{
				textField.Text = "";
			}
			textField.MaxLength = field.m_nEditWidth;
		}
		
		/// <summary>
		/// Used for formatted boxes with the mask 000.000.000.000.
		/// </summary>
		private void RefreshStringValue( FormatTextBox fmtTextField, SlpField field)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					// The handler value is converted to Int64 and split by SlpConvert.Long2nl into
					// four bytes, each printed as a decimal right-padded to three characters.
					// Bytes 10, 0, 0, 1 give " 10  0  0  1", twelve characters that fill the
					// twelve digit slots of the mask.
					byte[] bytes = new byte[4];
					SlpConvert.Long2nl( bytes, Convert.ToInt64( objVal), 0);
					fmtTextField.InitialControl( bytes[0].ToString().PadLeft(3, (char)32 ) + bytes[1].ToString().PadLeft(3, (char)32) + bytes[2].ToString().PadLeft(3, (char)32) + bytes[3].ToString().PadLeft(3, (char)32));
				}
				// Returning here means a handler that yields null leaves the box untouched rather
				// than falling back to the table.
				return;
			}

			if( objVal == null && m_DbTable != null && m_rowData != null)
			{
				fmtTextField.InitialControl( m_DbTable.GetStringValue( m_rowData, field.m_nId));
			}
			else
			{
				fmtTextField.InitialControl( " ");
			}
		}
				
		/// <summary>
		/// Joins the bytes of the array with '-', so bytes 1, 2, 3 show as "1-2-3"; the value from
		/// OnGetValue must be an array of bytes or the foreach cast fails.
		/// </summary>
		private void RefreshArrayValue( TextBox textField, SlpField field)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					textField.Text = "";
					int i = 0;
					foreach( byte byResult in (Array)objVal)
					{
						if( i != 0)
						{
							textField.Text += "-";
						}
						textField.Text += byResult.ToString();
						i++;
					}
				}
			}
			else if( objVal == null && m_DbTable != null && m_rowData != null)
			{
				textField.Text = m_DbTable.GetStringValue( m_rowData, field.m_nId);     
			}
			else
			{
				textField.Text = "";
			}
			textField.MaxLength = field.m_nEditWidth;
		}

		/// <summary>
		/// Rebuilds both the mask and the content from the array, so the element count decides the
		/// mask length.
		/// </summary>
		private void RefreshArrayValue( FormatTextBox fmtTextField, SlpField field, int nLen)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				
				if( objVal != null)
				{
					string sValues = "";
                    string format_string = "";
					// For each element the mask gets nLen spaces and a '-' between elements, and
					// the value gets lowercase hex left-padded with zeros to nLen digits. With
					// nLen 2 and elements 10 and 255 the mask is "  -  " and the content "0aff". A
					// value wider than nLen is appended in full, not cut.
					if( objVal.GetType().IsArray)
					{
						int i = 0;
						Array valuesArray = (Array)objVal;
						fmtTextField.ListSeparator = "-";
						foreach( object result in valuesArray)
						{
							if( i != 0)
							{
								format_string += "-";
							}
							for( int j = 0; j < nLen; ++j)
								format_string += (char)32;
							
							int nValue = Convert.ToInt32( result);
							if( nValue.ToString("x").Length < nLen)
							{
								for( int k = nValue.ToString("x").Length; k < nLen; k++)
									sValues += "0";
								sValues += nValue.ToString("x");
							}
							else
							 sValues += nValue.ToString("x");
							i++;
						}	
					}

                    // A non-array value leaves both strings empty, giving a zero-length mask and
                    // empty content.
                    fmtTextField.FormatTxt = format_string;

					fmtTextField.TxtLenght = fmtTextField.FormatTxt.Length;
					// The parameterless call re-initialises the control for the new mask before
					// the hex digits are loaded into it.
					fmtTextField.InitialControl();
					fmtTextField.InitialControl( sValues);
				}
				return;
			}

			if( objVal == null && m_DbTable != null && m_rowData != null)
			{
				fmtTextField.InitialControl( m_DbTable.GetStringValue( m_rowData, field.m_nId));
			}
			else
			{
    			fmtTextField.InitialControl();
			}
		}

		/// <summary>
		/// Unlike the text refresh, a null handler result falls through to the table row, and to 0
		/// when no row is bound. The (int) cast requires the handler to return a boxed int.
		/// </summary>
		private int RefreshNumericValue( NumTextBox numTextField, SlpField field)
		{
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					numTextField.NumValue = (int)objVal;
				}
			}

			if( objVal == null)
			{
				if( m_DbTable != null && m_rowData != null)
				{
					numTextField.NumValue = m_DbTable.GetNumericValue( m_rowData, field.m_nId);      
				}
				else
				{
					numTextField.NumValue = 0;
				}
			}
			// Returns the box's stored integer so AddField and RefreshField can record it as the
			// initial value.
			return numTextField.m_nValue;
		}

		private int RefreshComboValue( ComboBoxEx comboBoxField, SlpField field)
		{
			// internally retrieved value
			int nValue = 0;
			// externally retrieved value
			object objVal = null;
			if( OnGetValue != null)
			{
				objVal = OnGetValue( field);
				if( objVal != null)
				{
					// An array result holds several values, one of which belongs to this field,
					// picked by position m_nSeqNo minus an offset. For the baud rate field the
					// offset comes from the entry in m_aFieldOffset with the same id, otherwise it
					// is 0; with m_nSeqNo 5 and offset 3 the element at index 2 is used. If the
					// index is past the end nValue stays 0.
					if( objVal.GetType().IsArray)
					{
						Array valuesArray = (Array)objVal;
						int offset = 0;
						if( field.m_nId == (int)CONFIG_FIELDS.Baudrate)
						{
							foreach( SlpFieldOffset fldOff in m_aFieldOffset)
								if( fldOff.m_nId == field.m_nId)
								{
									offset = fldOff.m_nOffset;
									break;
								}
						}
 						int i = 0;
						foreach( object result in valuesArray)
						{							
							if( i == (field.m_nSeqNo - offset))
							{
								nValue = Convert.ToInt32( result);
								break;
							}
							i++;
						}
					}
					else
					{
						nValue = (int)objVal;
					}
				}
			}
			else if( objVal == null && m_DbTable != null && m_rowData != null)
			{
				nValue = m_DbTable.GetNumericValue( m_rowData, field.m_nId);
			}
			else
			{
				nValue = 0;
			}
			
			// only one time fill with the elements
			bool bFirstFill = comboBoxField.Items.Count == 0;
			for( int i = 0; i < field.m_aValues.Count; i++)
			{
				SlpFieldValue value = (SlpFieldValue)field.m_aValues[i];
				if( bFirstFill)
					comboBoxField.Items.Add( value.m_sName);
				if( value.m_nValue == nValue)
					comboBoxField.SelectedIndex = i;
			}
			return nValue;
		}

		/// <summary>
		/// The label is 4 pixels taller than rectTitle and its Tag is the string "exception", so it
		/// is not mistaken for a field control by handlers that check Tag for SlpField.
		/// </summary>
		private void AddTitle( SlpField field, Rectangle rectTitle, Panel panel, Color bkgColor)
		{
			LabelTitleEx lblTitle = new LabelTitleEx();
			System.Drawing.Font font = new System.Drawing.Font( "Tahoma", 8, FontStyle.Bold);
			lblTitle.Tag = "exception";
			lblTitle.Location = rectTitle.Location;
			lblTitle.Font = font;
			lblTitle.Size = new Size( rectTitle.Size.Width, rectTitle.Size.Height+4);
			lblTitle.Text = ResourceManage.GetString( field.m_sName);
			lblTitle.BackColor = bkgColor;
			panel.Controls.Add( lblTitle);
		}

		/// <summary>
		/// These Is*Field tests compare the first flag byte of the field with a table id to tell
		/// which table the field comes from.
		/// </summary>
		private bool IsPluFileField( SlpField field)
		{
			if( field.GetFlag(0) == (byte)SlpDataTableId.EdtPlu)
				return true;

			return false;
		}

		private bool IsCassetteField( SlpField field)
		{
			if( field.GetFlag(0) == (byte)SlpDataTableId.EdtCassette)
				return true;

			return false;
		}

		private bool IsModeSetting1Field( SlpField field)
		{
			if( field.GetFlag(0) == (byte)SlpDataTableId.EdtModeSetting1)
				return true;

			return false;
		}

		private bool IsRomSwitchField( SlpField field)
		{
			if( field.GetFlag(0) == (byte)SlpDataTableId.EdtRomSw)
				return true;

			return false;
		}

		/// <summary>
		/// Everything except PLU, cassette and ROM switch fields counts as general, including
		/// ModeSetting1 fields, so "general or cassette" elsewhere means any field that is neither
		/// PLU nor ROM switch.
		/// </summary>
		private bool IsGeneralField( SlpField field)
		{
			if( IsPluFileField(field) || IsCassetteField(field) || IsRomSwitchField(field) )
				return false;

			return true;
		}

		/// <summary>
		/// A text field is a BYTESTRING or CHAR field, other than the baud rate, that is a general
		/// or cassette field. It is shown and stored through a TextBox.
		/// </summary>
		private bool IsTextField( SlpField field)
		{
			return (field.m_nType == dbType.BYTESTRING ||
					field.m_nType == dbType.CHAR ) &&
					field.m_nId != (int)CONFIG_FIELDS.Baudrate &&
					( IsGeneralField( field) ||
					  IsCassetteField( field) );
		}

		/// <summary>
		/// True when the CONFIG_FIELDS member name for the field id equals the name of one of
		/// FormatDisFields values 0 to 4; ROM switch and PLU fields are excluded first.
		/// </summary>
		private bool IsFormatDisplay( SlpField field)
		{
			bool ret = false;
			if( IsRomSwitchField(field) || IsPluFileField(field))
				return ret;

			for( int i = 0; i < 5; ++i)
			{
				if( Enum.GetName( typeof( FormatDisFields), i) == Enum.GetName( typeof( CONFIG_FIELDS), field.m_nId))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// The order of the branches decides the control type; RefreshField casts the stored
		/// control by the same tests, so a change to one chain must be mirrored in the other.
		/// Fields of type UNKNOWN get no control and no list entries, which shifts no indices
		/// because all three lists skip them together.
		/// </summary>
		private void AddField( SlpField field, Rectangle rectField, Panel panel)
		{
			int height = 22;
			int width = rectField.Width;
			System.Drawing.Font font = new System.Drawing.Font( "Arial", 8);
			if( field.m_nType != dbType.UNKNOWN)  // no SKIP field, this are no read values
			{
				// Formatted display is tested before the MAC address test, so a field matching
				// both gets the dotted mask.
				if( IsFormatDisplay( field))
				{
					FormatTextBox fmtTextField = new FormatTextBox();
					fmtTextField.Location = rectField.Location;
					fmtTextField.Size = new Size( width, height);
					fmtTextField.IsNumber = true;
					fmtTextField.Tag = field;
					fmtTextField.Font = font;
					fmtTextField.ListSeparator = ".";
					fmtTextField.FormatTxt = "000.000.000.000";
					fmtTextField.InitialControl();
					RefreshStringValue( fmtTextField, field);
					if( this.OnTextValueChanged != null)
	                    fmtTextField.TextChanged += new EventHandler(textField_TextChanged);

					fmtTextField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( fmtTextField);
					m_aActiveCtrlList.Add( fmtTextField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( (object)fmtTextField.Text);
				}
				else if( field.m_nId == (int)CONFIG_FIELDS.MacAddress &&
						( IsGeneralField( field) ||
						  IsCassetteField( field) ) )
				{
					FormatTextBox fmtTextField = new FormatTextBox();
					fmtTextField.Location = rectField.Location;
					fmtTextField.Size = new Size( width, height);
					fmtTextField.Tag = field;
					fmtTextField.Font = font;
					fmtTextField.ListSeparator = "-";
					fmtTextField.FormatTxt = "00-00-00-00-00-00";
					fmtTextField.InitialControl();
					RefreshArrayValue( fmtTextField, field, 2);
					if( this.OnTextValueChanged != null)
	                    fmtTextField.TextChanged += new EventHandler(textField_TextChanged);

					fmtTextField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( fmtTextField);
					m_aActiveCtrlList.Add( fmtTextField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( (object)fmtTextField.Text);
				}
				else if( IsTextField( field))
				{
					TextBox textField = new TextBox();
					textField.Location = rectField.Location;
					textField.Size = new Size( width, height);
					textField.Tag = field;
					textField.Font = font;
					RefreshStringValue( textField, field);
					if( this.OnTextValueChanged != null)
	                    textField.TextChanged += new EventHandler(textField_TextChanged);

					textField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( textField);
					m_aActiveCtrlList.Add( textField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( (object)textField.Text);
				}
				else if( FieldIsYearTrue( field) )
				{
					DateTimePicker dateField = new DateTimePicker();
					dateField.Format = DateTimePickerFormat.Short;
					dateField.Location = rectField.Location;
					dateField.Size = new Size( width, height);
					dateField.Font = font;
					RefreshDateValue( dateField, field);
					if( this.OnDateTimeValueChanged != null)
						dateField.ValueChanged += new EventHandler(dateField_ValueChanged);
					dateField.Tag = field;

					dateField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( dateField);
					m_aActiveCtrlList.Add( dateField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( dateField.Value);
				}
				else if( FieldIsTimeTrue( field) )
				{
					DateTimePicker timeField = new DateTimePicker();
					timeField.Format = DateTimePickerFormat.Time;
					timeField.ShowUpDown = true;
					timeField.Location = rectField.Location;
					timeField.Size = new Size( width, height);
					timeField.Font = font;
					RefreshDateValue( timeField, field);
					if( this.OnDateTimeValueChanged != null)
						timeField.ValueChanged += new EventHandler(dateField_ValueChanged);
					timeField.Tag = field;

					timeField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( timeField);
					m_aActiveCtrlList.Add( timeField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( timeField.Value);
				}
				else if( !field.HasValueList)
				{
					// A numeric field without a value list gets a NumTextBox; a field with a value
					// list falls through to the drop-down branch below.
					NumTextBox numTextField = new NumTextBox();
					if( this.OnNumericValueChanged != null)
						numTextField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate( numTextField_ValueChanged);
					numTextField.Tag = field;
					if( this.OnFieldRightClick != null)
						numTextField.MouseDown += new MouseEventHandler( field_MouseDown);
					numTextField.Location = rectField.Location;
					
					numTextField.Font = font;
					// A positive m_nSelectId adds a browse button. rectField is a copy, so halving
					// and shifting it here moves only the button. With a width of 145 the button
					// lands at the field's x plus 74, while the text box keeps the full width
					// saved in width.
					if( field.m_nSelectId > 0)
					{									
                        rectField.Width = rectField.Width / 2; //width box
						rectField.Offset( rectField.Width + 2, 0);
						numTextField.Size = new Size( width, height);							
						
						ButtonEx buttonBrowse = new ButtonEx();
						buttonBrowse.Location = rectField.Location;
                        buttonBrowse.ButtonType = ButtonEx.ButtonTypes.Browse;
						buttonBrowse.Size = ButtonEx.GetSize( buttonBrowse);
						buttonBrowse.BackColor = System.Drawing.SystemColors.Control;
						buttonBrowse.Text = ResourceManage.GetString( "TitleBrowse");
						buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
						panel.Controls.Add( buttonBrowse);
						buttonBrowse.Tag = field;
					}
					else
					{
						numTextField.Size = rectField.Size;
					}
					// Limits and decimal digits are set before RefreshNumericValue so the loaded
					// value is shown with the field's digits.
					numTextField.m_nDecPtDigits = field.m_nDecPtDigits;
					numTextField.m_nMaxValue = (int)field.m_nMaxValue;
					numTextField.m_nMinValue = (int)field.m_nMinValue;
					int nValue = RefreshNumericValue( numTextField, field);
					
					numTextField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( numTextField);
					m_aActiveCtrlList.Add( numTextField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( nValue);
				}
				else // combobox
				{
					ComboBoxEx comboBoxField = new ComboBoxEx();
					comboBoxField.Location = rectField.Location;
					comboBoxField.Size = new Size( width, height+1);
					comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
					comboBoxField.Font = font;
					int nValue = RefreshComboValue( comboBoxField, field);
					if( this.OnFieldRightClick != null)
						comboBoxField.MouseDown += new MouseEventHandler( field_MouseDown);
					// Validating is hooked for every combo, unlike the other handlers;
					// comboBoxField_Validating itself returns when no OnNumericValueChanged
					// handler exists.
					comboBoxField.Validating += new CancelEventHandler( comboBoxField_Validating);
					comboBoxField.Tag = field;
				
					comboBoxField.Enabled = field.m_bIsEdit;
					panel.Controls.Add( comboBoxField);
					m_aActiveCtrlList.Add( comboBoxField);
					m_aActiveFieldList.Add( field);
					m_aValuesList.Add( nValue);
				}
			}	 	
		}

		private bool FieldIsYearTrue( SlpField field)
		{
			// && binds tighter than ||, so this is (config year id and not a PLU or ROM switch
			// field) or (ModeSetting1 year id and a ModeSetting1 field).
			if(( (field.m_nId == (int)CONFIG_FIELDS.HardCurrentYear) || (field.m_nId == (int)CONFIG_FIELDS.SettingYear) ) &&
			   ( IsGeneralField( field) ||
				 IsCassetteField( field) ) || 
				( (field.m_nId == (int)ModeSetting1.PackYear) || (field.m_nId == (int)ModeSetting1.HardYear) ) &&
				IsModeSetting1Field( field) )
			{
				return true;
			}
			return false;
		}

		private bool FieldIsTimeTrue( SlpField field)
		{
			// Same shape as FieldIsYearTrue, with the time ids in place of the year ids.
			if(( (field.m_nId == (int)CONFIG_FIELDS.HardCurrentTime) || (field.m_nId == (int)CONFIG_FIELDS.SettingTime) ) &&
			   ( IsGeneralField( field) ||
				 IsCassetteField( field) ) || 
				( (field.m_nId == (int)ModeSetting1.PackTime) || (field.m_nId == (int)ModeSetting1.HardTime) ) &&
				IsModeSetting1Field( field) )
			{
				return true;
			}
			return false;
		}

		// Add all fields
		public void InitFields()
		{
			if( SlpUtils.IsInDesignMode())
				return;

			if( m_FieldList == null)
				return;

			// Layout needs at least one column and a panelArea of at least 100 pixels width;
			// otherwise nothing is built.
			if( m_nNumColumns <= 0)
				return;

			Size area = panelArea.Size;
			if( area.Width < 100)
				return;

			int rowHeight = 28; // height of field display
			// rowsColumns is the number of rows per column, rounded up: 7 fields in 2 columns give
			// (7 + 1) / 2 = 4 rows.
			int rows = DisplayFieldCount;  // how many active fields
			int fieldCount = 0;
			int rowsColumns = (rows + m_nNumColumns - 1) / m_nNumColumns;
			// Each column is two groupSize units wide, the title taking a quarter more than one
			// unit and the field a quarter less. With a width of 788 and 2 columns groupSize is
			// (788 - 2) / 4 = 196, then 195, so the title is 241 wide, the field starts at x 242
			// and is 145 wide, and the row panel is 390 wide.
			int groupSize = (area.Width - m_nNumColumns) / (2 * m_nNumColumns);
			groupSize--;
			Color[] aBackColors = new Color[] { Color.WhiteSmoke, Color.WhiteSmoke };
			Color defaultBackColor = SlpColor.DefaultBackColor;
			int nColorIdx = 0;

			Rectangle rectTitle = new Rectangle( 1, 2, groupSize + groupSize/4 - 2, rowHeight);
			Rectangle rectField = new Rectangle( rectTitle.Right, 1, groupSize - groupSize/4 - 2, rowHeight);
			Rectangle rectPanel = new Rectangle( 0, 2, groupSize*2, rowHeight);

			panelArea.SuspendLayout();
			// Fields go down a column, one 30 pixel step per row, and the next column starts at
			// the top once rowsColumns fields are placed.
			foreach( SlpField field in m_FieldList.m_aFields)
			{
				if( field.m_bIsEnabled && field.m_bIsDisplay)
				{
					bool bSkip = false;
					bool bUserAdd = false;
					if( OnAddField != null)
						bUserAdd = OnAddField( field, rectTitle, rectField, out bSkip);
					if( !bUserAdd)
					{
						Panel panel = new Panel();
						panel.Location = rectPanel.Location;
						panel.Size = rectPanel.Size;
                        if (m_bIsUserDefCtrlBackColor)
                        {
						    panel.BackColor = defaultBackColor;
                            AddTitle( field, rectTitle, panel, defaultBackColor );
                        }
                        else
                        {
						    // The index moves on before AddTitle, so the title uses the next color
						    // in aBackColors rather than the panel's.
						    panel.BackColor = aBackColors[nColorIdx];
						    nColorIdx = (nColorIdx + 1) % aBackColors.Length;
                            AddTitle( field, rectTitle, panel, aBackColors[nColorIdx] );
                        }
						
						AddField( field, rectField, panel);
						// A panel built here always takes a layout slot, whatever the handler left
						// in bSkip.
						bSkip = false;
						panelArea.Controls.Add( panel);
					}
					if( !bSkip)
					{
						fieldCount++;
						// Reaching rowsColumns moves rectPanel to the top of the next column and
						// restarts the color alternation.
						if( fieldCount == rowsColumns)
						{
							rectPanel.Location = new Point( rectPanel.Left + groupSize*2, 2); // next column
							fieldCount = 0;
							nColorIdx = 0;
						}
						else
						{
							rectPanel.Offset( 0, rowHeight + 2);
						}
					}
				}
			}
			
			// add remaining fields
			for( ;fieldCount < rowsColumns; fieldCount++)
			{
				Panel panel = new Panel();
				panel.Location = rectPanel.Location;
				panel.Size = rectPanel.Size;
                if (m_bIsUserDefCtrlBackColor)
                {
				    panel.BackColor = defaultBackColor;
                }
                else
                {
				    panel.BackColor = aBackColors[nColorIdx];
                }
				
				panelArea.Controls.Add( panel);
				nColorIdx = (nColorIdx + 1) % aBackColors.Length;
				rectPanel.Offset( 0, rowHeight + 2);
			}
			panelArea.BackColor = defaultBackColor;
			panelArea.ResumeLayout();
			// The inner panel is sized to the whole grid, 4 rows and 2 columns of 390 giving 784
			// by 122, so the auto-scrolling outer control can scroll when it is larger than the
			// view.
			panelArea.Size = new Size( groupSize*2*m_nNumColumns + 4, rowsColumns * (rowHeight+2) + 2);
		}

		/// <summary>
		/// Reloads every control through the same paths AddField used and stores the new values as
		/// the baseline, then clears the modified flag so a following update compares against what
		/// was just loaded.
		/// </summary>
		public void RefreshFieldValues()
		{
			for (int i = 0; i < m_aActiveFieldList.Count; i++)
			{
				SlpField field = (SlpField)m_aActiveFieldList[i];
				RefreshField( field, i);
			}
			m_bIsModified = false;
		}

		/// <summary>
		/// Refreshes only the first active field with this id and leaves m_bIsModified as it is.
		/// </summary>
		public void RefreshFieldValue( int nFieldId)
		{
			for (int i = 0; i < m_aActiveFieldList.Count; i++)
			{
				SlpField field = (SlpField)m_aActiveFieldList[i];
				if( field.m_nId == nFieldId)
				{
					RefreshField( field, i);
					break;
				}
			}
		}

		/// <summary>
		/// nIdx must be the field's index in the shared lists; each branch casts the stored
		/// control, which holds only while the tests pick the same control type that AddField
		/// created.
		/// </summary>
		private void RefreshField( SlpField field, int nIdx)
		{
			if( field.m_nType != dbType.UNKNOWN)
			{
				if( field.m_nId == (int)CONFIG_FIELDS.MacAddress &&
						( IsGeneralField( field) ||
						  IsCassetteField( field) ) )
				{
					FormatTextBox fmtTextField = (FormatTextBox)m_aActiveCtrlList[nIdx];
					RefreshArrayValue( fmtTextField, field, 2);
					m_aValuesList[nIdx] = (object)fmtTextField.Text;
				}
				else if( IsFormatDisplay( field))
				{
					FormatTextBox fmtTextField = (FormatTextBox)m_aActiveCtrlList[nIdx];
					RefreshStringValue( fmtTextField, field);
					m_aValuesList[nIdx] = (object)fmtTextField.Text;
				}
				else if( IsTextField( field))
				{
					TextBox textField = (TextBox)m_aActiveCtrlList[nIdx];
					RefreshStringValue( textField, field);
					m_aValuesList[nIdx] = (object)textField.Text;
				}
				else if( FieldIsDateTimeTrue( field) )
				{
					DateTimePicker dateField = (DateTimePicker)m_aActiveCtrlList[nIdx];
					RefreshDateValue( dateField, field);
					m_aValuesList[nIdx] = dateField.Value;
				}
				else if( !field.HasValueList)
				{
					NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[nIdx];
					int nValue = RefreshNumericValue( numTextField, field);
					m_aValuesList[nIdx] = (object)nValue;
				}
				else // combobox
				{
					ComboBoxEx comboBoxField = (ComboBoxEx)m_aActiveCtrlList[nIdx];
					int nValue = RefreshComboValue( comboBoxField, field);
					m_aValuesList[nIdx] = (object)nValue;
				}
			}
		}

		/// <summary>
		/// Covers both year and time ids with the same precedence as FieldIsYearTrue, since both
		/// are backed by a DateTimePicker.
		/// </summary>
		private bool FieldIsDateTimeTrue( SlpField field)
		{
			if( ( (field.m_nId == (int)CONFIG_FIELDS.HardCurrentYear) ||
				  (field.m_nId == (int)CONFIG_FIELDS.SettingYear)     ||
				  (field.m_nId == (int)CONFIG_FIELDS.HardCurrentTime) ||
				  (field.m_nId == (int)CONFIG_FIELDS.SettingTime) )   && 
			      ( IsGeneralField( field)  ||
				    IsCassetteField( field) ) ||
				( (field.m_nId == (int)ModeSetting1.PackYear) ||
				  (field.m_nId == (int)ModeSetting1.HardYear) ||
				  (field.m_nId == (int)ModeSetting1.PackTime) ||
				  (field.m_nId == (int)ModeSetting1.HardTime) ) &&
				IsModeSetting1Field( field))
			{
				return true;
			}
			return false;
		}
		
		public void UpdateFieldValues()
		{
			for (int i = 0; i < m_aActiveFieldList.Count; i++)
			{
				SlpField field = (SlpField)m_aActiveFieldList[i];
				// MAC-address, formatted-display and date/time fields are skipped, so their edits are
				// never written back by this method. Only text, numeric and drop-down fields are stored.
				if( field.m_nType != dbType.UNKNOWN &&
					field.m_nId != (int)CONFIG_FIELDS.MacAddress &&
					!IsFormatDisplay( field) &&
					!FieldIsDateTimeTrue( field) )
				{
					if( IsTextField( field))
					{
						TextBox textField = (TextBox)m_aActiveCtrlList[i];
						// m_bIsModified is only ever raised here, never lowered, so one changed
						// field is enough for the whole panel.
						if( !m_bIsModified)
						{
							m_bIsModified = (string)m_aValuesList[i] != textField.Text;
						}
						// The handler goes first; the row is written only when no handler reports
						// the value as stored and both m_DbTable and m_rowData are set.
						bool bHandled = false;
						if( OnSetStringValue != null)
							bHandled = OnSetStringValue( field, textField.Text);
						if( !bHandled && m_DbTable != null && m_rowData != null)
						{
								m_DbTable.SetValue( m_rowData, field.m_nId, textField.Text);
						}
					}
					else if( !field.HasValueList)
					{
						NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[i];
						int nValue = numTextField.NumValue;
						if( !m_bIsModified)
						{
							m_bIsModified = (int)m_aValuesList[i] != nValue;
						}
						bool bHandled = false;
						if( OnSetNumericValue != null)
							bHandled = OnSetNumericValue( field, nValue);
						if( !bHandled && m_DbTable != null && m_rowData != null)
						{
							m_DbTable.SetValue( m_rowData, field.m_nId, nValue);
						}
					}
					else  // combobox
					{
						ComboBoxEx comboBoxField = (ComboBoxEx)m_aActiveCtrlList[i];
						// A combo with no selection, index -1, is neither compared nor written.
						int nIdx = comboBoxField.SelectedIndex;
						if( nIdx >= 0 && nIdx < field.m_aValues.Count)
						{
							SlpFieldValue fieldValue = (SlpFieldValue)field.m_aValues[nIdx];
							if( !m_bIsModified)
							{
								m_bIsModified = (int)m_aValuesList[i] != fieldValue.m_nValue;
							}
							bool bHandled = false;
							if( OnSetNumericValue != null)
								bHandled = OnSetNumericValue( field, fieldValue.m_nValue);
							if( !bHandled && m_DbTable != null && m_rowData != null)
							{
								m_DbTable.SetValue( m_rowData, field.m_nId, fieldValue.m_nValue);
							}
						}
					}
				}
			}					
		}
		#endregion

		private void FieldEditPanelCustom_Load(object sender, System.EventArgs e)
		{
		
		}

		#region event handlers
		/// <summary>
		/// Relays the change from a NumTextBox to the panel's event with the field taken from Tag;
		/// returning true without a handler or field lets the change stand.
		/// </summary>
		private bool numTextField_ValueChanged( object sender, ref int nValue)
		{
			if( OnNumericValueChanged == null)
				return true;
			NumTextBox tb = (NumTextBox)sender;
			if( ! (tb.Tag is SlpField) )
				return true;
			SlpField field = (SlpField)tb.Tag;

			return OnNumericValueChanged( field, ref nValue);
		}

		/// <summary>
		/// Passes the text as a ref copy, so a value changed by the handler does not reach the box.
		/// </summary>
		private void textField_TextChanged(object sender, EventArgs e)
		{
			if( OnTextValueChanged == null)
				return;
			TextBox tb = (TextBox)sender;
			if( ! (tb.Tag is SlpField) )
				return;
			string sValue = tb.Text;
			SlpField field = (SlpField)tb.Tag;

			OnTextValueChanged( field, ref sValue);
		}

		/// <summary>
		/// After the handler runs, Text is reset from Value so the shown text matches the picker's
		/// value.
		/// </summary>
		private void dateField_ValueChanged(object sender, EventArgs e)
		{
			if( OnDateTimeValueChanged == null)
				return;
			DateTimePicker dtp = (DateTimePicker)sender;
			if( ! (dtp.Tag is SlpField) )
				return;
			DateTime dateValue = dtp.Value;
			SlpField field = (SlpField)dtp.Tag;

			OnDateTimeValueChanged( field, ref dateValue);

			((DateTimePicker)sender).Text = ((DateTimePicker)sender).Value.ToString();
		}

		private void comboBoxField_Validating(object sender, CancelEventArgs e)
		{
			if( OnNumericValueChanged == null)
				return;
			ComboBoxEx cb = (ComboBoxEx)sender;
			if( ! (cb.Tag is SlpField) )
				return;
			SlpField field = (SlpField)cb.Tag;

			int nValue;
			int nIdx = cb.SelectedIndex;
			// Without a valid selection validation passes unchanged.
			if( nIdx >= 0 && nIdx < field.m_aValues.Count)
			{
				SlpFieldValue fieldValue = (SlpFieldValue)field.m_aValues[nIdx];
				nValue = fieldValue.m_nValue;
			}
			else
				return;
			int nOldValue = nValue;
			// A false result cancels validation; a value the handler changed is then shown by
			// reselecting the matching entry through SlpFieldList.
			e.Cancel = !OnNumericValueChanged( field, ref nValue);
			if( nOldValue != nValue)
				SlpFieldList.RefreshComboBoxFromField( field, nValue, cb);
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			if( ! (((ButtonEx)sender).Tag is SlpField) )
				return;
			SlpField field = (SlpField)((ButtonEx)sender).Tag;
			// A field without a positive select id has no browse button, so there is nothing to
			// select from.
			if( field == null || field.m_nSelectId <= 0) // 0 is set to PLU's
				return;
			int nFieldIdx = GetFieldIndex( field);
			if( !(m_aActiveCtrlList[nFieldIdx] is NumTextBox) )
				return;
			NumTextBox numField = (NumTextBox)m_aActiveCtrlList[nFieldIdx];
			// nIndRes starts equal to the current value, so when neither OnBrowse nor the client
			// selection list supplies a result, no change is applied.
			int nNewValue = numField.NumValue, nIndRes = nNewValue;
			bool bHandled = false;
			if( OnBrowse != null)
				bHandled = OnBrowse( field, nNewValue, out nIndRes);
			if( !bHandled && m_SlpClient != null)
				ClientUtils.SelectRecNoFromTable( m_SlpClient, (SlpDataTableId)field.m_nSelectId, nNewValue, 
												   SelectionListMode.Select, out nIndRes);
			// A different selection marks the panel modified, shows the new value and raises
			// OnNumericValueChanged, whose return value is not used here.
			if( nIndRes != nNewValue)
			{
				m_bIsModified = true;
				numField.NumValue = nIndRes;

				if( OnNumericValueChanged != null)
					OnNumericValueChanged( field, ref nIndRes);
			}
		}

		private void field_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a right button press is handled, and only for numeric boxes and drop-downs
			// whose Tag holds an SlpField.
			if( e.Button != MouseButtons.Right)
				return;
			SlpField field = null;
			if( sender is NumTextBox)
			{
				if( !(((NumTextBox)sender).Tag is SlpField) )
					return;
				field = (SlpField)((NumTextBox)sender).Tag;
			}
			else if( sender is ComboBoxEx)
			{
				if( ! (((ComboBoxEx)sender).Tag is SlpField) )
					return;
				field = (SlpField)((ComboBoxEx)sender).Tag;
			}
			if( field == null)
				return;

			int nFieldIdx = GetFieldIndex( field);
			if( m_aActiveCtrlList[nFieldIdx] is NumTextBox)
			{
				NumTextBox numField = (NumTextBox)m_aActiveCtrlList[nFieldIdx];
				int nOldValue = numField.NumValue;
				int nNewValue = nOldValue;
				if( OnFieldRightClick != null)
					OnFieldRightClick( field, ref nNewValue);
				if( nOldValue != nNewValue)
				{
					m_bIsModified = true;
					numField.NumValue = nNewValue;
				}
			}
			else if( m_aActiveCtrlList[nFieldIdx] is ComboBoxEx)
			{
				ComboBoxEx comboField = (ComboBoxEx)m_aActiveCtrlList[nFieldIdx];
				// The current value is that of the selected entry, or the stored initial value
				// when nothing is selected.
				int nOldValue = comboField.SelectedIndex >= 0 ?
					((SlpFieldValue)field.m_aValues[comboField.SelectedIndex]).m_nValue :
					(int)m_aValuesList[nFieldIdx];
				int nNewValue = nOldValue;
				if( OnFieldRightClick != null)
					OnFieldRightClick( field, ref nNewValue);
				// The modified flag is set once the handler changes the value, but the selection
				// moves only when an entry with that value exists; if several match, the last one
				// wins.
				if( nNewValue != nOldValue)
				{
					m_bIsModified = true;
					for( int i = 0; i < field.m_aValues.Count; i++)
						if( ((SlpFieldValue)field.m_aValues[i]).m_nValue == nNewValue)
							comboField.SelectedIndex = i;
				}
			}
		}
		#endregion
	}
}
