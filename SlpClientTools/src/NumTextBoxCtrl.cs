/*
 * Wraps a NumTextBox that fills the control and exposes its fields as designer properties, while
 * the inner box does parsing, range checks and key filtering. Each inner text change is validated
 * without message boxes and, if it passes, is reported through ValueChanged. The inner box's
 * validation hook is routed to ValueValidated, so the host can veto or adjust a value.
 * CreateEmptyValidNumText swaps in a NumTextBox2 that accepts blank text and wires up the same
 * handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// User control wrapping a NumTextBox.
	/// </summary>
	[DefaultProperty("NumValue")]
	public class NumTextBoxCtrl : System.Windows.Forms.UserControl
	{

		//==========================================
		/// <summary>
		/// Callback to report that the value has changed
		/// </summary>
		[Description("Fired when the value has changed")]
		[Category("Behavior")]
		public delegate void ValueChangedDelegate(NumTextBoxCtrl sender, int nValue);

		/// <summary>
		/// Event fired when the value has changed
		/// </summary>
		public event ValueChangedDelegate ValueChanged;

		//==========================================
		/// <summary>
		/// Callback to validate the value before updating
		/// </summary>
		[Description("Fired when the value has been validated")]
		[Category("Behavior")]
		public delegate bool ValueValidatedDelegate(NumTextBoxCtrl sender, ref int nValue);
		
		/// <summary>
		/// Event fired when the value has been validated
		/// </summary>
		public event ValueValidatedDelegate ValueValidated;
		
		/// <summary>
		/// Called by contained textbox when it has been validated && changed
		/// </summary>
		private void NumTextValueChanged(object sender, EventArgs e) {
			// Ensure new value is OK
			if ((ValueChanged != null) &&
				textBox.DoOnValidating(false)) {
				// DoOnValidating(false) above also invokes ValueValidated, so a host veto
				// suppresses this call. NumValue re-parses the current text.
				ValueChanged(this,textBox.NumValue);
			}

		}


		
		/// <summary>
		/// Called to by ourself to validate value - pass up to caller if request
		/// </summary>
		private bool NumTextValueValidated(
			object sender, ref int nValue) {

			// With no handler, validation passes. A handler may change nValue, but the inner box
			// writes it back to its text only when the handler also returns false.
			if (ValueValidated != null) {
				return ValueValidated(this,ref nValue);
			}
			else {
				return true;
			}
		}

		[
		Description("Edit value in hexadecimal format")
		,Category("Appearance")
		,DefaultValue(false)
		]
		public bool HexFormat	{
			get {
				return textBox.m_bIsHex;
			}
			set {
				textBox.m_bIsHex = value;
			}
		}

		[
		Description("The number of digits after the decimal point - or 0 if no decimal point")
		,Category("Appearance")
		,DefaultValue(0)
		]
		public int	DecPtDigits {
			get {
				return textBox.m_nDecPtDigits;
			}
			set {
				textBox.m_nDecPtDigits = value;
			}
		}

		[
		Description("Control of the state of importation. ")
		,Category("Appearance")
		,DefaultValue(false)
		]
		public bool	ReadOnly {
			get {
				return textBox.ReadOnly;
			}
			set {
				textBox.ReadOnly = value;
			}
		}

		[
		Description("The integer value (ignoring the decimal point) e.g. Specify 999 for 9.99 if DecPtDigits = 2")
		,Category("Appearance")
		,DefaultValue(0)
		]
		public int	NumValue {
			get {
				return textBox.NumValue;
			}
			set {
				// LimitCheck clamps the value before the text is rewritten. IsModified becomes
				// true only when clamping changed it; for example, 300 with maximum 255 shows 255.
				// A changed text raises TextChanged, so ValueChanged fires here too.
				textBox.NumValue = value;
			}
		}

		[
		Description("Flag indicating whether the field value has been modified.")
		,Category("Appearance")
		,DefaultValue(false)
		]
		public bool	IsModified {
			get {
				return textBox.m_bIsModified;
			}
			set {
				textBox.m_bIsModified = value;
			}
		}

		[
		Description("The minimum value for range checking. A message box is displayed if the entered value is out of range.")
		,Category("Appearance")
		,DefaultValue(0)
		]
		public int	MinimumValue {
			get {
				return textBox.m_nMinValue;
			}
			set {
				textBox.m_nMinValue = value;
			}
		}

		[
		Description("The maximum value for range checking. Specify -1 to disable range validation. A message box is displayed if the entered value is out of range.")
		,Category("Appearance")
		,DefaultValue(-1)
		]
		public int	MaximumValue {
			get {
				return textBox.m_nMaxValue;
			}
			set {
				textBox.m_nMaxValue = value;
				// For example, maximum 255 with 2 decimal digits gives 3 digits plus 1 for the
				// point, so MaxLength is 4. The other setters don't recompute this, although
				// SetMaxLength reads their values.
				textBox.SetMaxLength();
			}
		}
		/// <summary>
		/// Select entire contents..
		/// </summary>
		public void SelectAll() {
			textBox.SelectAll();
		}

	
		
		private System.ComponentModel.Container components = null;
		private NumTextBox textBox;

		public NumTextBoxCtrl()
		{
			InitializeComponent();
			textBox = new NumTextBox();
			this.SuspendLayout();
			// 
			// contained textBox
			// 
			this.textBox.Name = "textBox";
			this.textBox.Dock = DockStyle.Fill;

			this.textBox.TabIndex = 0;
			// Assigned before the handlers are attached, so it raises no ValueChanged.
			this.textBox.Text = "";
			this.textBox.TextChanged += new EventHandler(NumTextValueChanged);
			this.textBox.OnNumericValueChanged +=new NumTextBox.OnNumericValueChangedDelegate(NumTextValueValidated);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox});
			this.ResumeLayout(false);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		[Browsable(false)]
		public int OldValue {
			get {
				return textBox.m_nOldValue;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NumTextBoxCtrl
			// 
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Name = "NumTextBoxCtrl";
			this.Size = new System.Drawing.Size(144, 24);
			this.ResumeLayout(false);

		}
		#endregion


		public void CreateEmptyValidNumText() {
			// Settings written earlier through these properties live on the old box and are lost,
			// so call this before configuring the control.
			this.textBox.Dispose();			
			textBox = new NumTextBox2();
			this.SuspendLayout();
			// 
			// contained textBox
			// 
			this.textBox.Name = "textBox2";
			this.textBox.Dock = DockStyle.Fill;

			this.textBox.TabIndex = 0;
			this.textBox.Text = "";
			this.textBox.TextChanged += new EventHandler(NumTextValueChanged);
			this.textBox.OnNumericValueChanged +=new NumTextBox.OnNumericValueChangedDelegate(NumTextValueValidated);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox});
			this.ResumeLayout(false);
		}


		public bool IsTextEmpty {
			get {
				// NumValue has no way to report a blank box, so callers using NumTextBox2 check
				// this.
				return (textBox.Text == "");
			}
		}

		/// <summary>
		/// Forwards only to the inner box, whose Validating runs DoOnValidating(true), showing
		/// message boxes and cancelling on failure.
		/// </summary>
		public bool CausesValidation {
			get {
				return textBox.CausesValidation;
			}
			set {
				textBox.CausesValidation = value;
			}
		}

	}

}
