using System;
using System.Collections;
using System.Drawing;
using System.Text;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// One line of a description text being edited (SlpDescText): its scale font, its runs of
	/// text (SlpDescString) and the x position of each character as drawn. The cursor and the
	/// selection belong to the text (m_Parent); the line methods that take a line number apply
	/// to the part of the selection on that line, or work at the cursor when nothing is selected.
	/// </summary>
	public class SlpDescTextLine
	{
		#region Data

		/// <summary>Left margin of the text, in dots</summary>
		private const int X_MARGIN = 2;

		/// <summary>Scale font id of the line</summary>
		public int m_nFont;

		/// <summary>The runs of text (SlpDescString)</summary>
		public ArrayList m_aStrings = new ArrayList();

		/// <summary>x of each character index, and of the end (NumChars + 1 entries, int)</summary>
		public ArrayList m_aCharXPos = new ArrayList();

		/// <summary>Where the line was last drawn (empty when not visible)</summary>
		public Rectangle m_LineRect = new Rectangle(0, 0, 0, 0);

		/// <summary>The text the line belongs to</summary>
		public SlpDescText m_Parent;

		#endregion

		/// <summary>
		/// Makes an empty line.
		/// </summary>
		/// <param name="nFont">Scale font id</param>
		/// <param name="parent">The text the line belongs to</param>
		public SlpDescTextLine(int nFont, SlpDescText parent)
		{
			m_nFont = nFont;
			m_Parent = parent;
		}

		#region Properties

		/// <summary>Number of characters of the line</summary>
		public int NumChars
		{
			get
			{
				int nCount = 0;
				foreach (SlpDescString descString in m_aStrings)
				{
					nCount += descString.m_sString.Length;
				}
				return nCount;
			}
		}

		/// <summary>True when the line has no characters</summary>
		public bool IsEmpty
		{
			get { return NumChars == 0; }
		}

		/// <summary>x of the right edge of the label's description area</summary>
		public int LabelRightEdge
		{
			get { return X_MARGIN + m_Parent.m_nLabelWidthDots; }
		}

		#endregion

		#region Building

		/// <summary>
		/// Adds a run of text taken from a character array.
		/// </summary>
		/// <param name="aChars">The characters</param>
		/// <param name="nStartIdx">First character of the run</param>
		/// <param name="nEndIdx">Index past the last character of the run</param>
		/// <param name="nFont">Scale font id of the run</param>
		/// <param name="aFontAttributes">Font attributes of the run (copied)</param>
		/// <param name="aColors">Colours of the run (copied)</param>
		public void AddString(char[] aChars, int nStartIdx, int nEndIdx, int nFont, bool[] aFontAttributes, int[] aColors)
		{
			SlpDescString descString = new SlpDescString(new string(aChars, nStartIdx, nEndIdx - nStartIdx), nFont);
			Array.Copy(aFontAttributes, descString.m_aFontAttributes, Math.Min(aFontAttributes.Length, descString.m_aFontAttributes.Length));
			Array.Copy(aColors, descString.m_aColors, Math.Min(aColors.Length, descString.m_aColors.Length));
			m_aStrings.Add(descString);
		}

		/// <summary>
		/// Replaces the runs by copies of others.
		/// </summary>
		/// <param name="aStrings">The runs (SlpDescString)</param>
		public void CopyStrings(ArrayList aStrings)
		{
			m_aStrings = new ArrayList();
			foreach (SlpDescString descString in aStrings)
			{
				m_aStrings.Add(new SlpDescString(descString));
			}
		}

		/// <summary>
		/// Adds the runs of another line at the end of this one.
		/// </summary>
		/// <param name="line">The other line</param>
		public void AppendLine(SlpDescTextLine line)
		{
			AppendStrings(line.m_aStrings);
		}

		/// <summary>
		/// Adds runs at the end of the line.
		/// </summary>
		/// <param name="aStrings">The runs (SlpDescString)</param>
		public void AppendStrings(ArrayList aStrings)
		{
			foreach (SlpDescString descString in aStrings)
			{
				m_aStrings.Add(descString);
			}
			CheckStringList();
		}

		/// <summary>
		/// Puts runs at the start of the line (text wrapped down from the line above).
		/// </summary>
		/// <param name="aStrings">The runs (SlpDescString)</param>
		public void InsertAtStart(ArrayList aStrings)
		{
			m_aStrings.InsertRange(0, aStrings);
			CheckStringList();
		}

		/// <summary>
		/// Cuts the line at a character: the characters from nIdx on go, as runs, to the end of
		/// aRemainingStrings.
		/// </summary>
		/// <param name="nIdx">First character cut off</param>
		/// <param name="aRemainingStrings">Receives the runs cut off</param>
		public void SplitLine(int nIdx, ref ArrayList aRemainingStrings)
		{
			if (aRemainingStrings == null)
			{
				aRemainingStrings = new ArrayList();
			}
			int nSplit = SplitAt(nIdx);
			for (int i = nSplit; i < m_aStrings.Count; i++)
			{
				SlpDescString descString = (SlpDescString)m_aStrings[i];
				if (descString.m_sString.Length > 0)
				{
					aRemainingStrings.Add(descString);
				}
			}
			m_aStrings.RemoveRange(nSplit, m_aStrings.Count - nSplit);
		}

		/// <summary>
		/// Makes the font of the line that of its first run.
		/// </summary>
		public void ResetLineFont()
		{
			if (m_aStrings.Count > 0)
			{
				m_nFont = ((SlpDescString)m_aStrings[0]).m_nFont;
			}
		}

		/// <summary>
		/// Tidies the runs: neighbouring runs of the same style are joined, and empty runs are
		/// dropped unless the line has nothing else.
		/// </summary>
		public void CheckStringList()
		{
			ArrayList aStrings = new ArrayList();
			bool bHasText = NumChars > 0;
			foreach (SlpDescString descString in m_aStrings)
			{
				if (bHasText && descString.m_sString.Length == 0)
				{
					continue;
				}
				SlpDescString last = (aStrings.Count > 0) ? (SlpDescString)aStrings[aStrings.Count - 1] : null;
				if (last != null && SameStyle(last, descString))
				{
					last.m_sString += descString.m_sString;
				}
				else
				{
					aStrings.Add(descString);
				}
			}
			m_aStrings = aStrings;
		}

		/// <summary>
		/// The line as description text: the line start with the line's font, the codes of each
		/// run's style where it changes, and the characters. Attributes and colours are set back
		/// to their start at the end of the line, so every line starts from the same state.
		/// </summary>
		/// <returns>The coded text</returns>
		public string UnBuild()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(SlpDescTextUtils.GetScaleFontString(Ac4000Code(m_nFont)));

			SlpDescString start = new SlpDescString("", m_nFont);
			bool[] aAttributes = (bool[])start.m_aFontAttributes.Clone();
			int[] aColors = (int[])start.m_aColors.Clone();
			int nFont = m_nFont;
			bool bFirst = true;
			foreach (SlpDescString descString in m_aStrings)
			{
				// An empty run prints nothing, so its style isn't written.
				if (descString.m_sString.Length == 0)
				{
					continue;
				}
				// Codes right after the line start set an attribute; later ones switch it.
				for (int i = 0; i < aAttributes.Length && i < descString.m_aFontAttributes.Length; i++)
				{
					if (aAttributes[i] != descString.m_aFontAttributes[i])
					{
						string sCode = AttributeCode((SlpFontAttribute)i);
						if (sCode.Length > 0 && (!bFirst || descString.m_aFontAttributes[i] || IsEffect((SlpFontAttribute)i)))
						{
							sb.Append(sCode);
							aAttributes[i] = descString.m_aFontAttributes[i];
						}
					}
				}
				if (descString.m_nFont != nFont)
				{
					sb.Append(SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_FONTID)).Append(SlpDescTextUtils.ControlCode(Ac4000Code(descString.m_nFont)));
					nFont = descString.m_nFont;
				}
				AppendColors(sb, aColors, descString.m_aColors);
				sb.Append(descString.m_sString);
				bFirst = false;
			}
			for (int i = 0; i < aAttributes.Length; i++)
			{
				if (aAttributes[i])
				{
					sb.Append(AttributeCode((SlpFontAttribute)i));
				}
			}
			AppendColors(sb, aColors, start.m_aColors);
			return sb.ToString();
		}

		#endregion

		#region Positions

		/// <summary>
		/// Works out the x of every character: fixed-pitch fonts from the scale font's character
		/// width and spacing (double for two-byte characters), proportional fonts by measuring the
		/// drawn text.
		/// </summary>
		/// <param name="graphics">Graphics to measure with (may be null for fixed-pitch fonts)</param>
		public void BuildCharXPosList(Graphics graphics)
		{
			ArrayList aPos = new ArrayList();
			int nX = X_MARGIN;
			aPos.Add(nX);
			bool bMeasure = graphics != null && m_Parent.IsProportionalFont;
			foreach (SlpDescString descString in m_aStrings)
			{
				SlpScaleFont scaleFont = GetScaleFont(descString.m_nFont);
				if (bMeasure && scaleFont != null)
				{
					using (Font font = m_Parent.GetDrawingFont(scaleFont, descString))
					{
						int nStart = nX;
						for (int i = 1; i <= descString.m_sString.Length; i++)
						{
							SizeF size = graphics.MeasureString(descString.m_sString.Substring(0, i), font, PointF.Empty, StringFormat.GenericTypographic);
							nX = nStart + (int)Math.Round(size.Width);
							aPos.Add(nX);
						}
					}
				}
				else
				{
					int nCharWidth = descString.FontCharWidth(scaleFont);
					foreach (char ch in descString.m_sString)
					{
						nX += nCharWidth * m_Parent.CharNumBytes(ch);
						aPos.Add(nX);
					}
				}
			}
			m_aCharXPos = aPos;
		}

		/// <summary>
		/// Works out the x of the characters when the list doesn't match the line's characters.
		/// </summary>
		/// <param name="graphics">Graphics to measure with (may be null)</param>
		private void EnsureCharXPos(Graphics graphics)
		{
			if (m_aCharXPos.Count != NumChars + 1)
			{
				BuildCharXPosList(graphics);
			}
		}

		/// <summary>
		/// x of a character index on the screen (the horizontal scroll taken off).
		/// </summary>
		/// <param name="nIdx">Character index (NumChars: the end of the line)</param>
		/// <returns>The x</returns>
		public int IdxToX(int nIdx)
		{
			int nVScroll;
			int nHScroll;
			m_Parent.GetScrollPos(out nVScroll, out nHScroll);
			return IdxToXIgnoreScroll(nIdx) - nHScroll;
		}

		/// <summary>
		/// x of a character index in the text, whatever the scroll.
		/// </summary>
		/// <param name="nIdx">Character index (NumChars: the end of the line)</param>
		/// <returns>The x</returns>
		public int IdxToXIgnoreScroll(int nIdx)
		{
			EnsureCharXPos(null);
			nIdx = Math.Max(0, Math.Min(nIdx, m_aCharXPos.Count - 1));
			return (int)m_aCharXPos[nIdx];
		}

		/// <summary>
		/// The character index nearest to an x on the screen.
		/// </summary>
		/// <param name="nX">The x</param>
		/// <returns>The index (0 to NumChars)</returns>
		public int XToIdx(int nX)
		{
			EnsureCharXPos(null);
			int nVScroll;
			int nHScroll;
			m_Parent.GetScrollPos(out nVScroll, out nHScroll);
			nX += nHScroll;
			int nBest = 0;
			int nBestDistance = int.MaxValue;
			for (int i = 0; i < m_aCharXPos.Count; i++)
			{
				int nDistance = Math.Abs((int)m_aCharXPos[i] - nX);
				if (nDistance < nBestDistance)
				{
					nBest = i;
					nBestDistance = nDistance;
				}
			}
			return nBest;
		}

		/// <summary>
		/// Tells whether the line is wider than the label, and where it is to be cut: after the
		/// last space or hyphen that still fits, or at the first character that doesn't.
		/// </summary>
		/// <param name="bSubstituteFont">True to give runs the font cannot show a font that can</param>
		/// <param name="nIdx">The first character of the next line</param>
		/// <returns>True when the line must wrap</returns>
		public bool NeedsWordWrap(bool bSubstituteFont, out int nIdx)
		{
			nIdx = 0;
			if (bSubstituteFont)
			{
				SubstituteFonts();
			}
			EnsureCharXPos(null);
			int nRight = LabelRightEdge;
			int nCount = m_aCharXPos.Count - 1;
			if (nCount <= 0 || (int)m_aCharXPos[nCount] <= nRight)
			{
				return false;
			}
			// The first character whose right edge is past the label
			int nOver = 0;
			while (nOver < nCount && (int)m_aCharXPos[nOver + 1] <= nRight)
			{
				nOver++;
			}
			string sText = Text;
			nIdx = nOver;
			for (int i = nOver; i > 0; i--)
			{
				char ch = sText[i - 1];
				if (ch == ' ' || ch == '-')
				{
					nIdx = i;
					break;
				}
			}
			if (nIdx <= 0)
			{
				// Not even one character fits: the line keeps its first character.
				nIdx = 1;
			}
			return nIdx < nCount;
		}

		#endregion

		#region Editing at the cursor or the selection

		/// <summary>
		/// The run at the text's cursor: an empty run standing at the cursor (a style chosen for
		/// the next character), else the run holding the character before the cursor, else the
		/// first run; null for a line with no runs.
		/// </summary>
		/// <returns>The run</returns>
		public SlpDescString GetFocusString()
		{
			if (m_aStrings.Count == 0)
			{
				return null;
			}
			int nCursor = m_Parent.m_nCursorIdx;
			int n = 0;
			SlpDescString found = null;
			foreach (SlpDescString descString in m_aStrings)
			{
				int nLength = descString.m_sString.Length;
				if (nLength == 0 && n == nCursor)
				{
					return descString;
				}
				if (found == null && nCursor > n && nCursor <= n + nLength)
				{
					found = descString;
				}
				n += nLength;
			}
			if (found != null)
			{
				return found;
			}
			return (nCursor <= 0) ? (SlpDescString)m_aStrings[0] : (SlpDescString)m_aStrings[m_aStrings.Count - 1];
		}

		/// <summary>
		/// Inserts a character at the text's cursor, in the style of the run there, and moves the
		/// cursor past it.
		/// </summary>
		/// <param name="nLine">Index of this line in the text</param>
		/// <param name="ch">The character</param>
		public void InsertChar(int nLine, char ch)
		{
			SlpDescString focus = GetFocusString();
			if (focus == null)
			{
				focus = new SlpDescString("", m_nFont);
				focus.m_aFontAttributes[(int)SlpFontAttribute.BOLD] = DefaultBold;
				if (m_Parent.m_bForceReverse)
				{
					focus.m_aFontAttributes[(int)SlpFontAttribute.REVERSE] = true;
				}
				m_aStrings.Add(focus);
			}
			int nCursor = m_Parent.m_nCursorIdx;
			int nStart = StartOf(focus);
			int nOffset = Math.Max(0, Math.Min(nCursor - nStart, focus.m_sString.Length));
			focus.m_sString = focus.m_sString.Insert(nOffset, ch.ToString());
			m_Parent.m_nCursorIdx = nStart + nOffset + 1;
			BuildCharXPosList(null);
			m_Parent.InvalidateLine(this);
		}

		/// <summary>
		/// Removes this line's part of the text's selection.
		/// </summary>
		/// <param name="nLine">Index of this line in the text</param>
		public void DeleteSelection(int nLine)
		{
			int nFrom;
			int nTo;
			if (!SelectedRange(nLine, out nFrom, out nTo))
			{
				return;
			}
			int nStart = SplitAt(nFrom);
			int nEnd = SplitAt(nTo);
			// A run kept empty at the cut holds the style for what is typed there.
			if (nEnd > nStart)
			{
				SlpDescString first = (SlpDescString)m_aStrings[nStart];
				m_aStrings.RemoveRange(nStart, nEnd - nStart);
				if (m_aStrings.Count == 0)
				{
					first.m_sString = "";
					m_aStrings.Add(first);
				}
			}
			CheckStringList();
		}

		/// <summary>
		/// Copies of the runs of this line's part of the text's selection.
		/// </summary>
		/// <param name="nLine">Index of this line in the text</param>
		/// <returns>The runs (SlpDescString)</returns>
		public ArrayList GetSelectedStrings(int nLine)
		{
			ArrayList aSelected = new ArrayList();
			int nFrom;
			int nTo;
			if (!SelectedRange(nLine, out nFrom, out nTo))
			{
				return aSelected;
			}
			int n = 0;
			foreach (SlpDescString descString in m_aStrings)
			{
				int nLength = descString.m_sString.Length;
				int nCopyFrom = Math.Max(nFrom, n);
				int nCopyTo = Math.Min(nTo, n + nLength);
				if (nCopyTo > nCopyFrom)
				{
					SlpDescString copy = new SlpDescString(descString);
					copy.m_sString = descString.m_sString.Substring(nCopyFrom - n, nCopyTo - nCopyFrom);
					aSelected.Add(copy);
				}
				n += nLength;
			}
			return aSelected;
		}

		/// <summary>
		/// Switches a font attribute on or off: for this line's part of the selection, or, with
		/// nothing selected, for what is typed next at the cursor.
		/// </summary>
		/// <param name="nFontAttribute">The attribute</param>
		/// <param name="bFlag">On or off</param>
		/// <param name="nLine">Index of this line in the text</param>
		public void SetFontAttribute(SlpFontAttribute nFontAttribute, bool bFlag, int nLine)
		{
			foreach (SlpDescString descString in StringsToStyle(nLine))
			{
				descString.m_aFontAttributes[(int)nFontAttribute] = bFlag;
			}
		}

		/// <summary>
		/// Sets the colours: for this line's part of the selection, or, with nothing selected, for
		/// what is typed next at the cursor.
		/// </summary>
		/// <param name="aColors">The colours, indexed by SlpFontColorPart</param>
		/// <param name="nLine">Index of this line in the text</param>
		public void SetFontColors(int[] aColors, int nLine)
		{
			foreach (SlpDescString descString in StringsToStyle(nLine))
			{
				Array.Copy(aColors, descString.m_aColors, Math.Min(aColors.Length, descString.m_aColors.Length));
			}
		}

		/// <summary>
		/// Changes the font: of this line's part of the selection when fonts may differ within a
		/// line, otherwise of the whole line. Nothing changes when the font can't show the text.
		/// </summary>
		/// <param name="nFont">Scale font id</param>
		/// <param name="nLine">Index of this line in the text</param>
		/// <returns>False when the font can't show the text</returns>
		public bool SetFont(int nFont, int nLine)
		{
			int nFrom;
			int nTo;
			if (m_Parent.AllowDiffFontsInSameLine && SelectedRange(nLine, out nFrom, out nTo) && (nFrom > 0 || nTo < NumChars))
			{
				ArrayList aStrings = SplitRange(nFrom, nTo);
				foreach (SlpDescString descString in aStrings)
				{
					if (!IsFontAllowed(nFont, descString))
					{
						CheckStringList();
						return false;
					}
				}
				foreach (SlpDescString descString in aStrings)
				{
					descString.m_nFont = nFont;
				}
				CheckStringList();
				return true;
			}
			if (!IsFontAllowedAllLine(nFont))
			{
				return false;
			}
			m_nFont = nFont;
			foreach (SlpDescString descString in m_aStrings)
			{
				descString.m_nFont = nFont;
			}
			return true;
		}

		#endregion

		#region Fonts

		/// <summary>
		/// Tells whether a scale font can show the characters of a run: the font must be in use,
		/// two-byte characters need an Asian font, and with a national encoding every character
		/// must have a code in it.
		/// </summary>
		/// <param name="nFont">Scale font id</param>
		/// <param name="descString">The run</param>
		/// <returns>True when the font can show the run</returns>
		public bool IsFontAllowed(int nFont, SlpDescString descString)
		{
			SlpScaleFont scaleFont = GetScaleFont(nFont);
			if (scaleFont == null || !scaleFont.m_bIsEnabled)
			{
				return false;
			}
			if (descString == null || string.IsNullOrEmpty(descString.m_sString))
			{
				return true;
			}
			foreach (char ch in descString.m_sString)
			{
				if (!scaleFont.m_bIsAsian && m_Parent.CharNumBytes(ch) > 1)
				{
					return false;
				}
			}
			Encoding encoding = m_Parent.m_encoding;
			return encoding == null || SlpDescTextUtils.CanEncode(encoding, descString.m_sString);
		}

		/// <summary>
		/// Tells whether a scale font can show every run of the line.
		/// </summary>
		/// <param name="nFont">Scale font id</param>
		/// <returns>True when it can</returns>
		public bool IsFontAllowedAllLine(int nFont)
		{
			SlpScaleFont scaleFont = GetScaleFont(nFont);
			if (scaleFont == null || !scaleFont.m_bIsEnabled)
			{
				return false;
			}
			foreach (SlpDescString descString in m_aStrings)
			{
				if (!IsFontAllowed(nFont, descString))
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws the line: each run in its font, attributes and colour, the selected part
		/// highlighted. The line's rectangle is set to where it is drawn.
		/// </summary>
		/// <param name="graphics">Where to draw</param>
		/// <param name="scaleFont">The line's scale font</param>
		/// <param name="nLine">Index of this line in the text</param>
		/// <param name="nHScroll">Horizontal scroll</param>
		/// <param name="fY">y of the line below the first line shown</param>
		public void Draw(Graphics graphics, SlpScaleFont scaleFont, int nLine, int nHScroll, float fY)
		{
			int nHeight = (scaleFont != null) ? scaleFont.m_nCharDispY : 0;
			int nTop = m_Parent.m_nYMargin + (int)fY;
			Rectangle area = (m_Parent.m_DrawAreaCtrl != null) ? m_Parent.m_DrawAreaCtrl.ClientRectangle : new Rectangle(0, 0, LabelRightEdge, nHeight);
			m_LineRect = new Rectangle(0, nTop, area.Width, nHeight);
			EnsureCharXPos(graphics);

			int nSelFrom;
			int nSelTo;
			bool bSelected = SelectedRange(nLine, out nSelFrom, out nSelTo);
			int n = 0;
			foreach (SlpDescString descString in m_aStrings)
			{
				SlpScaleFont stringFont = GetScaleFont(descString.m_nFont) ?? scaleFont;
				int nLength = descString.m_sString.Length;
				if (nLength == 0 || stringFont == null)
				{
					continue;
				}
				int nLeft = (int)m_aCharXPos[n] - nHScroll;
				int nRight = (int)m_aCharXPos[n + nLength] - nHScroll;
				Rectangle rect = new Rectangle(nLeft, nTop, nRight - nLeft, nHeight);
				Color textColor = ColorOf(descString.m_aColors[(int)SlpFontColorPart.PART_TEXT], Color.Black);
				bool bReverse = descString.m_aFontAttributes[(int)SlpFontAttribute.REVERSE];
				if (bReverse)
				{
					using (Brush back = new SolidBrush(textColor))
					{
						graphics.FillRectangle(back, rect);
					}
				}
				if (bSelected && nSelTo > n && nSelFrom < n + nLength)
				{
					int nFrom = (int)m_aCharXPos[Math.Max(nSelFrom, n)] - nHScroll;
					int nTo = (int)m_aCharXPos[Math.Min(nSelTo, n + nLength)] - nHScroll;
					graphics.FillRectangle(SystemBrushes.Highlight, nFrom, nTop, nTo - nFrom, nHeight);
				}
				using (Font font = m_Parent.GetDrawingFont(stringFont, descString))
				using (Brush brush = new SolidBrush(bReverse ? Color.White : textColor))
				{
					for (int i = 0; i < nLength; i++)
					{
						int nX = (int)m_aCharXPos[n + i] - nHScroll;
						graphics.DrawString(descString.m_sString[i].ToString(), font, brush, nX, nTop, StringFormat.GenericTypographic);
					}
				}
				if (descString.m_aFontAttributes[(int)SlpFontAttribute.UNDERLINE])
				{
					using (Pen pen = new Pen(textColor))
					{
						graphics.DrawLine(pen, rect.Left, rect.Bottom - 2, rect.Right, rect.Bottom - 2);
					}
				}
				if (descString.m_aFontAttributes[(int)SlpFontAttribute.BOX])
				{
					Color borderColor = ColorOf(descString.m_aColors[(int)SlpFontColorPart.PART_BORDER], textColor);
					using (Pen pen = new Pen(borderColor))
					{
						graphics.DrawRectangle(pen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
					}
				}
				n += nLength;
			}
		}

		/// <summary>The screen colour of a description colour (SlpFontColors).</summary>
		private static Color ColorOf(int nColor, Color noColor)
		{
			switch ((SlpFontColors)nColor)
			{
				case SlpFontColors.COLOR_RED:
					return Color.Red;
				case SlpFontColors.COLOR_BLUE:
					return Color.Blue;
				default:
					return noColor;
			}
		}

		#endregion

		#region Implementation

		/// <summary>The characters of the line.</summary>
		private string Text
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (SlpDescString descString in m_aStrings)
				{
					sb.Append(descString.m_sString);
				}
				return sb.ToString();
			}
		}

		/// <summary>Bold is on by default for description texts when the setup says so.</summary>
		private static bool DefaultBold
		{
			get
			{
				return Teltavik.Slp.SlpApp.theApp.theSetup != null
					&& Teltavik.Slp.SlpApp.theApp.theSetup.m_ScaleFontSettings != null
					&& Teltavik.Slp.SlpApp.theApp.theSetup.m_ScaleFontSettings.m_bPluDefaultBold;
			}
		}

		/// <summary>A scale font of the text's font settings; null when there is none.</summary>
		private SlpScaleFont GetScaleFont(int nFont)
		{
			if (m_Parent == null || m_Parent.m_ScaleFontSettings == null)
			{
				return null;
			}
			return m_Parent.m_ScaleFontSettings.GetFont(nFont);
		}

		/// <summary>The AC-4000 code of a scale font (0 when there is no such font).</summary>
		private int Ac4000Code(int nFont)
		{
			SlpScaleFont scaleFont = GetScaleFont(nFont);
			return (scaleFont != null) ? scaleFont.m_nAc4000Code : 0;
		}

		/// <summary>The code switching a font attribute ("" for none).</summary>
		private static string AttributeCode(SlpFontAttribute nAttribute)
		{
			switch (nAttribute)
			{
				case SlpFontAttribute.BOLD:
					return SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_BOLD);
				case SlpFontAttribute.REVERSE:
					return SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_REVERSE);
				case SlpFontAttribute.ITALIC:
					return SlpDescTextUtils.ControlCode(7);
				case SlpFontAttribute.UNDERLINE:
					return SlpDescTextUtils.ControlCode(19);
				case SlpFontAttribute.BOX:
					return SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_BOX);
				case SlpFontAttribute.SHADOW:
					return SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_EFFECT) + SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_MOD_SHADOW);
				case SlpFontAttribute.OUTLINE:
					return SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_EFFECT) + SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_MOD_OUTLINE);
				default:
					return "";
			}
		}

		/// <summary>True for the attributes whose code switches even right after a line start.</summary>
		private static bool IsEffect(SlpFontAttribute nAttribute)
		{
			return nAttribute == SlpFontAttribute.SHADOW || nAttribute == SlpFontAttribute.OUTLINE;
		}

		/// <summary>Appends the colour codes that change the current colours to the wanted ones.</summary>
		private static void AppendColors(StringBuilder sb, int[] aCurrent, int[] aWanted)
		{
			for (int nPart = 0; nPart < aCurrent.Length && nPart < aWanted.Length; nPart++)
			{
				if (aCurrent[nPart] == aWanted[nPart])
				{
					continue;
				}
				int nColorCode;
				switch ((SlpFontColors)aWanted[nPart])
				{
					case SlpFontColors.COLOR_RED:
						nColorCode = SlpDescTextUtils.AC4000_COLOR_RED;
						break;
					case SlpFontColors.COLOR_BLUE:
						nColorCode = SlpDescTextUtils.AC4000_COLOR_BLUE;
						break;
					default:
						nColorCode = SlpDescTextUtils.AC4000_COLOR_NONE;
						break;
				}
				int nPartCode;
				switch ((SlpFontColorPart)nPart)
				{
					case SlpFontColorPart.PART_TITLE:
						nPartCode = SlpDescTextUtils.AC4000_PART_TITLE;
						break;
					case SlpFontColorPart.PART_TEXT:
						nPartCode = SlpDescTextUtils.AC4000_PART_TEXT;
						break;
					default:
						nPartCode = SlpDescTextUtils.AC4000_PART_BORDER;
						break;
				}
				sb.Append(SlpDescTextUtils.ControlCode(SlpDescTextUtils.AC4000_COLOR)).Append(SlpDescTextUtils.ControlCode(nColorCode)).Append(SlpDescTextUtils.ControlCode(nPartCode));
				aCurrent[nPart] = aWanted[nPart];
			}
		}

		/// <summary>True when two runs have the same font, attributes and colours.</summary>
		private static bool SameStyle(SlpDescString a, SlpDescString b)
		{
			if (a.m_nFont != b.m_nFont)
			{
				return false;
			}
			for (int i = 0; i < a.m_aFontAttributes.Length && i < b.m_aFontAttributes.Length; i++)
			{
				if (a.m_aFontAttributes[i] != b.m_aFontAttributes[i])
				{
					return false;
				}
			}
			for (int i = 0; i < a.m_aColors.Length && i < b.m_aColors.Length; i++)
			{
				if (a.m_aColors[i] != b.m_aColors[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Index of the first character of a run.</summary>
		private int StartOf(SlpDescString target)
		{
			int n = 0;
			foreach (SlpDescString descString in m_aStrings)
			{
				if (object.ReferenceEquals(descString, target))
				{
					return n;
				}
				n += descString.m_sString.Length;
			}
			return n;
		}

		/// <summary>
		/// Splits the run holding a character index so that a run starts there.
		/// </summary>
		/// <returns>Index in m_aStrings of the first run at or after the character</returns>
		private int SplitAt(int nIdx)
		{
			int n = 0;
			for (int i = 0; i < m_aStrings.Count; i++)
			{
				SlpDescString descString = (SlpDescString)m_aStrings[i];
				int nLength = descString.m_sString.Length;
				if (nIdx <= n)
				{
					return i;
				}
				if (nIdx < n + nLength)
				{
					SlpDescString tail = new SlpDescString(descString);
					tail.m_sString = descString.m_sString.Substring(nIdx - n);
					descString.m_sString = descString.m_sString.Substring(0, nIdx - n);
					m_aStrings.Insert(i + 1, tail);
					return i + 1;
				}
				n += nLength;
			}
			return m_aStrings.Count;
		}

		/// <summary>
		/// Splits the runs so that runs start at both character indexes.
		/// </summary>
		/// <returns>The runs from nFrom to nTo</returns>
		private ArrayList SplitRange(int nFrom, int nTo)
		{
			int nStart = SplitAt(nFrom);
			int nEnd = SplitAt(nTo);
			return new ArrayList(m_aStrings.GetRange(nStart, nEnd - nStart));
		}

		/// <summary>
		/// The characters of this line inside the text's selection.
		/// </summary>
		/// <returns>False when none of the line is selected</returns>
		private bool SelectedRange(int nLine, out int nFrom, out int nTo)
		{
			nFrom = 0;
			nTo = 0;
			SlpDescText parent = m_Parent;
			if (parent == null || parent.m_nSelStartLine < 0 || nLine < parent.m_nSelStartLine || nLine > parent.m_nSelEndLine)
			{
				return false;
			}
			int nCount = NumChars;
			nFrom = (nLine == parent.m_nSelStartLine) ? parent.m_nSelStartIdx : 0;
			nTo = (nLine == parent.m_nSelEndLine) ? parent.m_nSelEndIdx : nCount;
			nFrom = Math.Max(0, Math.Min(nFrom, nCount));
			nTo = Math.Max(nFrom, Math.Min(nTo, nCount));
			return nTo > nFrom;
		}

		/// <summary>
		/// The runs a style change applies to: those of this line's part of the selection, or an
		/// empty run put at the cursor (in the style there) for what is typed next.
		/// </summary>
		private ArrayList StringsToStyle(int nLine)
		{
			ArrayList aStrings = new ArrayList();
			int nFrom;
			int nTo;
			if (m_Parent.m_nSelStartLine >= 0)
			{
				if (SelectedRange(nLine, out nFrom, out nTo))
				{
					aStrings = SplitRange(nFrom, nTo);
				}
				return aStrings;
			}
			SlpDescString focus = GetFocusString();
			if (focus == null)
			{
				focus = new SlpDescString("", m_nFont);
				m_aStrings.Add(focus);
			}
			if (focus.m_sString.Length > 0)
			{
				int nIdx = SplitAt(m_Parent.m_nCursorIdx);
				SlpDescString empty = new SlpDescString(focus);
				empty.m_sString = "";
				m_aStrings.Insert(nIdx, empty);
				focus = empty;
			}
			aStrings.Add(focus);
			return aStrings;
		}

		/// <summary>
		/// Gives each run whose font can't show it the first font in use that can.
		/// </summary>
		private void SubstituteFonts()
		{
			if (m_Parent.m_ScaleFontSettings == null)
			{
				return;
			}
			bool bChanged = false;
			foreach (SlpDescString descString in m_aStrings)
			{
				if (IsFontAllowed(descString.m_nFont, descString))
				{
					continue;
				}
				foreach (SlpScaleFont scaleFont in m_Parent.m_ScaleFontSettings.m_aScaleFonts)
				{
					if (scaleFont.m_bIsEnabled && IsFontAllowed(scaleFont.m_nId, descString))
					{
						descString.m_nFont = scaleFont.m_nId;
						bChanged = true;
						break;
					}
				}
			}
			if (bChanged)
			{
				if (!m_Parent.AllowDiffFontsInSameLine && m_aStrings.Count > 0)
				{
					// One font a line: the line takes the font its text needs.
					foreach (SlpDescString descString in m_aStrings)
					{
						if (descString.m_nFont != m_nFont && IsFontAllowedAllLine(descString.m_nFont))
						{
							SetFont(descString.m_nFont, -1);
							break;
						}
					}
				}
				BuildCharXPosList(null);
			}
		}

		#endregion
	}
}
