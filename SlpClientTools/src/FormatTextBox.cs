/*
 * A masked text box where each position of the FormatTxt mask that equals ListSeparator is a fixed
 * separator cell, and every other position is a one-character cell in m_sDisTxtValue, which holds
 * the real content. InitialControl builds those cells from the mask, either blank or filled from
 * an import string, and must run before editing because it creates the cell array. A typed letter
 * or digit is stored in m_sTxtValue, and RefrashControl writes it into the cell at the tracked
 * caret m_nCursorPosition. OnTextChanged then replaces Text with DoDisplay's joined cells and
 * restores the caret. Navigation keys and clicks only move the tracked caret.
 */
using System;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// FormatTextBox ital
    /// </summary>
    public class FormatTextBox : TextBox
    {

        #region Delegate for extended TextBox control
        public delegate bool OnValueChangedDelegate(object sender, ref string sValue);
        #endregion


        /// <summary>
        ///  constructor
        /// </summary>
        public FormatTextBox()
        {
            this.SelectionLength = 0;
            this.SelectionStart = 0;
        }
        /// <summary>
        /// When true, OnKeyPress ignores letters, so only digits reach the cells.
        /// </summary>
        private bool m_bIsNumber;
        /// <summary>
        /// change input/paste string to numeric
        /// </summary>
        public bool IsNumber
        {
            get { return this.m_bIsNumber; }
            set { this.m_bIsNumber = value; }
        }

        /// <summary>
        /// Number of cells. InitialControl sets it to the mask length, and it is the upper bound of
        /// the tracked caret.
        /// </summary>
        private int m_nTxtLenght;
        /// <summary>
        /// format string lenght
        /// </summary>
        public int TxtLenght
        {
            get { return this.m_nTxtLenght; }
            set { this.m_nTxtLenght = value; }
        }

        /// <summary>
        /// One-character value waiting for RefrashControl: a typed letter or digit, or a space
        /// queued by Backspace. RefrashControl empties it after every call.
        /// </summary>
        private string m_sTxtValue;
        /// <summary>
        /// display string
        /// </summary>
        public string TxtValue
        {
            get { return this.m_sTxtValue; }
            set { this.m_sTxtValue = value; }
        }

        /// <summary>
        /// Only the characters equal to ListSeparator matter; every other character just reserves
        /// an editable cell.
        /// </summary>
        private string m_sFormatTxt;
        /// <summary>
        /// format string
        /// </summary>
        public string FormatTxt
        {
            get { return this.m_sFormatTxt; }
            set { this.m_sFormatTxt = value; }
        }

        /// <summary>
        /// It is compared with one-character substrings of the mask, so only a one-character
        /// separator can ever match.
        /// </summary>
        private string m_sListSeparator;
        /// <summary>
        /// ListSeparator string
        /// </summary>
        public string ListSeparator
        {
            get { return this.m_sListSeparator; }
            set { this.m_sListSeparator = value; }
        }

        /// <summary>
        /// OnKeyPress method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {

            base.OnKeyPress(e);
            // A selection as long as the whole mask skips the key. Otherwise RefrashControl runs
            // for every key, so the space queued by Backspace in OnKeyDown is consumed here during
            // that key's own key press.
            if (this.SelectionLength < this.m_nTxtLenght)
            {
                if (('a' <= e.KeyChar && e.KeyChar <= 'z') || ('A' <= e.KeyChar && e.KeyChar <= 'Z'))
                {
                    if (!this.m_bIsNumber)
                    {
                        this.m_sTxtValue = e.KeyChar.ToString();
                    }
                }
                // Digits are accepted whatever IsNumber says.
                if ('0' <= e.KeyChar && e.KeyChar <= '9')
                {
                    this.m_sTxtValue = e.KeyChar.ToString();
                }
                RefrashControl();
            }
        }

        /// <summary>
        /// OnKeyDown method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // These keys move only the tracked caret, kept within 0 to TxtLenght. The visible
            // caret follows it at the next text change.
            if (e.KeyCode == Keys.Right)
            {
                if (this.m_nCursorPosition < this.m_nTxtLenght)
                {
                    this.m_nCursorPosition++;
                }
            }
            else
                if (e.KeyCode == Keys.Left)
            {
                if (this.m_nCursorPosition > 0)
                {
                    this.m_nCursorPosition--;
                }
            }
            else
                    if (e.KeyCode == Keys.Home)
            {

                this.m_nCursorPosition = 0;
            }
            else
                        if (e.KeyCode == Keys.End)
            {
                this.m_nCursorPosition = this.m_nTxtLenght;
            }
            else
                            if (e.KeyCode == Keys.Back)
            {
                // Without a selection, Backspace only queues a space and raises the delete flag.
                // The cell is cleared later in RefrashControl during the following key press.
                if (this.m_nCursorPosition > 0 || this.SelectionLength > 0)
                {
                    if (this.SelectionLength == 0)
                    {
                        this.m_sTxtValue = " ";
                        this.m_bIsDelete = true;
                    }
                    else
                    {
                        // Clears the selected span from right to left, restoring separators from
                        // the mask. For example, with the selection running from 2 to 5, cells 4,
                        // 3 and 2 are cleared and the caret moves to the selection start.
                        for (int i = this.SelectionStart + this.SelectionLength; i > this.SelectionStart; i--)
                        {
                            if (this.m_sFormatTxt.Substring(i - 1, 1) == this.m_sListSeparator)
                            {
                                this.m_sDisTxtValue[i - 1] = this.m_sListSeparator;
                            }
                            else
                            {
                                this.m_sDisTxtValue[i - 1] = " ";
                            }
                        }
                        this.m_nCursorPosition = this.SelectionStart;
                    }
                }
            }
        }

        /// <summary>
        /// OnTextChanged method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);

            // Whatever changed Text, it is overwritten with the cell contents, so only what
            // RefrashControl or the Backspace branch wrote is kept. The caret is then put back at
            // the tracked position.
            this.Text = DoDisplay();
            this.SelectionStart = this.m_nCursorPosition;
            this.SelectionLength = 0;
        }

        /// <summary>
        /// OnClick method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);

            // Resyncs the tracked caret with where the user clicked, so the next write lands
            // there.
            this.m_nCursorPosition = this.SelectionStart;

        }
        /// <summary>
        /// Index into m_sDisTxtValue. A value equal to TxtLenght means the caret is past the last
        /// cell.
        /// </summary>
        private int m_nCursorPosition;
        /// <summary>
        /// Set by Backspace in OnKeyDown and cleared after RefrashControl performs one deletion.
        /// </summary>
        private bool m_bIsDelete;

        /// <summary>
        /// RefrashConrtol method
        /// </summary>
        private void RefrashControl()
        {
            // Nothing is written when the key was neither an accepted character nor a Backspace.
            if (!string.IsNullOrEmpty(this.m_sTxtValue))
            {
                if (this.m_nCursorPosition <= this.m_nTxtLenght)
                {
                    if (!this.m_bIsDelete)
                    {
                        // At the end of the mask a typed character is dropped. A separator under
                        // the caret is skipped first, and the character is dropped when no cell follows.
                        if (this.m_nCursorPosition < this.m_nTxtLenght)
                        {
                            // With FormatTxt "__/__" and separator "/", caret 2 sits on "/" and
                            // moves to 3. The character goes into cell 3 and the caret ends at 4.
                            if (this.m_sDisTxtValue[this.m_nCursorPosition] == this.m_sListSeparator)
                            {
                                this.m_nCursorPosition++;
                            }
                            if (this.m_nCursorPosition < this.m_nTxtLenght)
                            {
                                this.m_sDisTxtValue[this.m_nCursorPosition] = this.m_sTxtValue;
                                this.m_nCursorPosition++;
                            }
                        }
                    }
                    else
                    {
                        // Deletion clears the cell left of the caret, first stepping over a
                        // separator. With the same mask and caret 3, cell 2 is "/", so the caret
                        // goes to 2, cell 1 becomes a space and the caret ends at 1.
                        if (this.m_sDisTxtValue[this.m_nCursorPosition - 1] == this.m_sListSeparator)
                        {
                            this.m_nCursorPosition--;
                        }
                        this.m_sDisTxtValue[this.m_nCursorPosition - 1] = this.m_sTxtValue;
                        this.m_nCursorPosition--;
                        this.m_bIsDelete = false;
                    }
                }
            }
            // Cleared so that a later key that is not a character does not repeat the last write.
            this.m_sTxtValue = "";
        }

        /// <summary>
        /// InitialControl0 method
        /// </summary>
        public void InitialControl()
        {
            this.Text = "";
            // The cell count follows the mask, so FormatTxt and ListSeparator must be set before
            // this call.
            this.m_nTxtLenght = this.m_sFormatTxt.Length;
            this.m_sDisTxtValue = new string[this.m_nTxtLenght];

            for (int i = 0; i < this.m_sFormatTxt.Length; i++)
            {
                if (this.m_sFormatTxt.Substring(i, 1) == this.m_sListSeparator)
                {
                    this.m_sDisTxtValue[i] = this.m_sListSeparator;
                }
                else
                {
                    this.m_sDisTxtValue[i] = " ";
                }
            }
            this.Text = DoDisplay();
        }

        /// <summary>
        /// One single-character string per mask position, which DoDisplay joins into the displayed
        /// text.
        /// </summary>
        private string[] m_sDisTxtValue;

        /// <summary>
        /// initial control 1
        /// </summary>
        /// <param name="sImportString"></param>
        public void InitialControl(string sImportString)
        {

            this.m_nTxtLenght = this.m_sFormatTxt.Length;
            this.m_sDisTxtValue = new string[this.m_nTxtLenght];

            int nImportStringLenght = 0;
            for (int i = 0; i < this.m_sFormatTxt.Length; i++)
            {
                if (this.m_sFormatTxt.Substring(i, 1) == this.m_sListSeparator)
                {
                    this.m_sDisTxtValue[i] = this.m_sListSeparator;
                }
                else
                {
                    // Import characters fill the non-separator cells in order. For example, mask
                    // "__/__" with import "12" gives "12/  ", and any extra import characters are
                    // ignored.
                    if (nImportStringLenght < sImportString.Length)
                    {
                        this.m_sDisTxtValue[i] = sImportString.Substring(nImportStringLenght, 1);
                        nImportStringLenght++;
                    }
                    else
                    {
                        this.m_sDisTxtValue[i] = " ";
                    }
                }
            }
            this.Text = DoDisplay();
        }

        /// <summary>
        /// doDisplay method
        /// </summary>
        private string DoDisplay()
        {
            string DisplayValue = "";
            // Every cell holds one character, so the result has exactly one character per mask
            // position.
            for (int i = 0; i < this.m_sDisTxtValue.Length; i++)
            {
                DisplayValue = DisplayValue + this.m_sDisTxtValue[i];
            }
            return DisplayValue;
        }
    }
}
