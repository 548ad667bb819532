/*
 * A compact user control with seven checkboxes, Sunday to Saturday, that exposes its state as a
 * seven-character string of Y and N. DayOfWeek maps that state to and from one day index. With
 * MultiSelect off, each click leaves at most one box checked.
 */
using System; 
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// User control extends System.Windows.Forms.UserControl 
    /// Summary description for DayOfWeekCtrl.
    /// </summary>
    public class DayOfWeekCtrl : System.Windows.Forms.UserControl
    {
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private LabelTitleEx label3;
        private LabelTitleEx label4;
        private LabelTitleEx label5;
        private LabelTitleEx label6;
        private LabelTitleEx label7;
        private CheckBoxEx checkBoxSunday;
        private CheckBoxEx checkBoxMonday;
        private CheckBoxEx checkBoxTuesday;
        private CheckBoxEx checkBoxWednesday;
        private CheckBoxEx checkBoxThursday;
        private CheckBoxEx checkBoxFriday;
        private CheckBoxEx checkBoxSaturday;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
         private System.ComponentModel.Container components = null;

        // Variables
        private bool m_bMultiSelect = true;

        public DayOfWeekCtrl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Pass up the hierarchy ( let it clean itself up next )
            base.Dispose(disposing);
        }
 
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxSaturday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxFriday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxThursday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxWednesday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxTuesday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxSunday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.checkBoxMonday = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.SuspendLayout();
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.Location = new System.Drawing.Point(96, 17);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxSaturday.TabIndex = 12;
            this.checkBoxSaturday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.Location = new System.Drawing.Point(80, 17);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxFriday.TabIndex = 11;
            this.checkBoxFriday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.Location = new System.Drawing.Point(64, 17);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxThursday.TabIndex = 10;
            this.checkBoxThursday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.Location = new System.Drawing.Point(48, 17);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxWednesday.TabIndex = 9;
            this.checkBoxWednesday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.Location = new System.Drawing.Point(32, 17);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxTuesday.TabIndex = 8;
            this.checkBoxTuesday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.Location = new System.Drawing.Point(0, 17);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxSunday.TabIndex = 7;
            this.checkBoxSunday.Click += new System.EventHandler(this.OnCheck_Changed);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(97, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "S";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(81, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "F";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(65, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "T";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(49, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "W";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "T";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "M";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "S";
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.Location = new System.Drawing.Point(16, 17);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(16, 16);
            this.checkBoxMonday.TabIndex = 7;
            this.checkBoxMonday.Click += new System.EventHandler(this.OnCheck_Changed);
            //  
            // DayOfWeekCtrl
            //  
            this.Controls.Add(this.checkBoxMonday);
            this.Controls.Add(this.checkBoxSaturday);
            this.Controls.Add(this.checkBoxFriday);
            this.Controls.Add(this.checkBoxThursday);
            this.Controls.Add(this.checkBoxWednesday);
            this.Controls.Add(this.checkBoxTuesday);
            this.Controls.Add(this.checkBoxSunday);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "DayOfWeekCtrl";
            this.Size = new System.Drawing.Size(112, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Properties
        [System.ComponentModel.Description("The day-of-week selected represented as a string of Y's and N's"), System.ComponentModel.Category("Appearance")]
        public string Value
        {
            get
            {
                // Characters run from Sunday first to Saturday last, so Monday alone reads
                // "NYNNNNN".
                return new string(new char[] { 
                GetCharValue(checkBoxSunday.Checked), GetCharValue(checkBoxMonday.Checked), GetCharValue(checkBoxTuesday.Checked), GetCharValue(checkBoxWednesday.Checked), GetCharValue(checkBoxThursday.Checked), GetCharValue(checkBoxFriday.Checked), GetCharValue(checkBoxSaturday.Checked) });
            }
            set
            {
                // Convert string to a char array
                char[] aDays = value.ToCharArray();

                // 'Y' or 'y' checks a box; any other character, or a string too short to reach
                // that day, unchecks it.
                checkBoxSunday.Checked = SetCharValue(aDays, 0);
                checkBoxMonday.Checked = SetCharValue(aDays, 1);
                checkBoxTuesday.Checked = SetCharValue(aDays, 2);
                checkBoxWednesday.Checked = SetCharValue(aDays, 3);
                checkBoxThursday.Checked = SetCharValue(aDays, 4);
                checkBoxFriday.Checked = SetCharValue(aDays, 5);
                checkBoxSaturday.Checked = SetCharValue(aDays, 6);
            }
        }

        public int DayOfWeek
        {
            // Gives the first checked day, with 0 for Sunday, or −1 when none is checked.
            get { return Value.IndexOf("Y"); }
            set
            {
                string val = "";
                for (int i = 0; i < 7; i++)
                {
                    // Setting 3 yields "NNNYNNN" (Wednesday); a value outside 0 to 6 clears every
                    // box.
                    if (i == value) val += "Y";
                    else val += "N";
                }
                Value = val;
            }
        }

        public bool MultiSelect
        {
            get { return m_bMultiSelect; }
            set { m_bMultiSelect = value; }
        }

        // Helper Functions
        private char GetCharValue(bool bIsChecked)
        {
            if (bIsChecked) return 'Y';
            return 'N';
        }
        private bool SetCharValue(char[] aDays, int nIdx)
        {
            // A missing position counts as unchecked rather than failing.
            if (nIdx >= aDays.Length) return false;
            return ((aDays[nIdx] == 'Y') || (aDays[nIdx] == 'y'));
        }

        private void OnCheck_Changed(object sender, System.EventArgs e)
        {
            if (m_bMultiSelect) return;
            // When the click unchecked the only checked box, all stay clear, so single-select mode
            // still allows no day at all.
            if (Value == "NNNNNNN") return;
            // Clearing every box and then re-checking the clicked one leaves only that day
            // selected.
            Value = "NNNNNNN";
            ((CheckBoxEx)sender).Checked = true;
        }
    }
}
