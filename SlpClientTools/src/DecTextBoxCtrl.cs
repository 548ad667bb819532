using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edit control wrapper control that adds decimal point and hexadecimal validation
	/// </summary>
	[DefaultProperty("NumValue")]
	public class DecTextBoxCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fired when the value has changed
		/// </summary>
		[Description("Fired when the value has changed")]
		[Category("Behavior")]
		public delegate void ValueChangedDelegate(DecTextBoxCtrl sender, int nValue);
		/// <summary>
		/// Fired when the value has been validated
		/// </summary>
		[Description("Fired when the value has been validated")]
		[Category("Behavior")]
		public delegate bool ValueValidatedDelegate(DecTextBoxCtrl sender, ref int nValue);

		/// <summary>
		/// Fired when the value has changed
		/// </summary>
		public event ValueChangedDelegate ValueChanged;
		/// <summary>
		/// Fired when the value has been validated
		/// </summary>
		public event ValueValidatedDelegate ValueValidated;

		private DecTextBox textBox;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DecTextBoxCtrl()
		{
			// Runs before the edit box exists, so the designer code can only size and name the
			// wrapper.
			InitializeComponent();
			//
			// Create edit textbox control
			//
			textBox = new DecTextBox();
			//
			// Initialise the textbox properties
			//
			this.SuspendLayout();
            //
            // textBox
            // 
			textBox.Name = "textBox";     
            // Fill docking makes the edit box follow the wrapper's size, set to 144 by 24 in
            // InitializeComponent.
            textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox.TabIndex = 0;
            textBox.Text = "";
			//
			// Configure the event handlers
			//
			textBox.TextChanged += new System.EventHandler(this.NumTextValueChanged);
			// Bridges the inner box's validation callback to ValueValidated, reporting this
			// wrapper as the sender instead of the inner box.
			textBox.OnNumericValueChanged += new DecTextBox.OnNumericValueChangedDelegate(this.NumTextValueValidated);
			// Added only after the handlers are attached, so setting Text above raises no events
			// to subscribers.
			this.Controls.AddRange(new System.Windows.Forms.Control[] {textBox});
			this.ResumeLayout(false);
}

		private void NumTextValueChanged(object sender, System.EventArgs e)
		{
			// ValueChanged fires only when the text passes a quiet validation (false argument), so
			// partial or invalid input while typing raises no event.
			if (ValueChanged != null && textBox.DoOnValidating(false))
			{
				ValueChanged(this, textBox.NumValue);
			}
		}

		private bool NumTextValueValidated(object sender, ref int nValue)
		{
			if (ValueValidated != null)
			{
				// The handler may rewrite nValue through the ref parameter; its return value
				// decides whether the value is accepted.
				return ValueValidated(this, ref nValue);
			}
			// With no ValueValidated subscriber every value is accepted.
			return true;
		}

		/// <summary>
		/// Sets a value that determines whether edits are in hexadecimal or decimal
		/// </summary>
		[Description("Edit value in hexadecimal format")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool HexFormat
		{
            get { return textBox.m_bIsHex; }
            // Changing the format does not reformat the text already shown here.
            set { textBox.m_bIsHex = value; }
        }

		/// <summary>
		/// Sets the number of digits after the decimal point
		/// </summary>
		/// <remarks>
		/// Set to 0 if no decimal point support required
		/// </remarks>
		[Description("The number of digits after the decimal point - or 0 if no decimal point")]
		[Category("Appearance")]
		[DefaultValue(0)]
		public int DecPtDigits
		{
			get { return textBox.m_nDecPtDigits; }
			set { textBox.m_nDecPtDigits = value; }
        }

		/// <summary>
		/// Sets the numeric value
		/// </summary>
		[Description("The integer value (ignoring the decimal point) e.g. Specify 999 for 9.99 if DecPtDigits = 2")]
		[Category("Appearance")]
		[DefaultValue(0)]
		public int NumValue
		{
			get { return textBox.NumValue; }
			// The value is an integer scaled by DecPtDigits: with DecPtDigits = 2, 999 shows as
			// 9.99.
			set { textBox.NumValue = value; }
		}

		/// <summary>
		/// Sets a value indicating whether the value has been modified
		/// </summary>
		[Description("Flag indicating whether the field value has been modified.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool IsModified
		{
			get { return textBox.m_bIsModified; }
			// Writable so the hosting screen can clear the flag after saving.
			set { textBox.m_bIsModified = value; }
		}

		/// <summary>
		/// Sets a value indicating the minimum value for range checking
		/// </summary>
		/// <remarks>
		/// A message box is displayed if the value is invalid
		/// </remarks>
		[Description("The minimum value for range checking. A message box is displayed if the entered value is out of range.")]
		[Category("Appearance")]
		[DefaultValue(0)]
		public int MinimumValue
		{
			get { return textBox.m_nMinValue; }
			set { textBox.m_nMinValue = value; }
		}

		/// <summary>
		/// Sets a value indicating the maximum value for range checking
		/// </summary>
		/// <remarks>
		/// A message box is displayed if the value is invalid
		/// </remarks>
		[Description("The maximum value for range checking. Specify -1 to disable range validation. A message box is displayed if the entered value is out of range.")]
		[Category("Appearance")]
		[DefaultValue(-1)]
		public int MaximumValue
		{
			// -1 turns range checking off, so -1 itself can never be a real upper limit.
			get { return textBox.m_nMaxValue; }
			set { textBox.m_nMaxValue = value; }
		}

		/// <summary>
		/// Selects all characters in the edit control
		/// </summary>
		public void SelectAll()
		{
			textBox.SelectAll();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the edit box goes with the Controls
			// collection in base.Dispose.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "DecTextBoxCtrl";
            this.Size = new System.Drawing.Size(144, 24);
        }
		#endregion
	}
}
