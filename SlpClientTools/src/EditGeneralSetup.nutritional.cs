/*
 * Moves the nutritional-label texts of the general setup between the form's text boxes and the
 * shared list m_GeneralSetup.m_aDefCustomTextList. Each list entry sits at the index equal to the
 * numeric value of its CUSTOMTEXT_FIELDS member. GetDefaultNutrTextValues reads the list through
 * GetDefaultNutrText and fills the boxes, splitting each 27-character content row into three
 * 9-character columns. SetDefaultNutrText goes the other way: it rebuilds a 40-entry list from the
 * boxes, joins each row's three columns back into 27 characters, and then replaces the whole
 * shared list with it. Both directions use the same 27/9 layout, so a saved row splits back into
 * the same columns, apart from the trimming and truncation noted below.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        #region Nutritional
        #region Text Processing
        /// <summary>
        /// Fills every nutritional text box from the stored list. Plain fields are copied as they
        /// are, while the header row and the seventeen content rows are each cut into three
        /// columns. A field missing from the list comes back as an empty string from
        /// GetDefaultNutrText, so its box is set to empty rather than keeping earlier text.
        /// </summary>
        private void GetDefaultNutrTextValues()
        {
            var wkBuf = string.Empty;

            //--|Nutritional Information
            textNutr1.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR1);
            textNutr2.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR2);
            textNutr3.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR3);

            textTitleHdr.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_HDR);
            // Box names count from 1 while title and content field names count from 0, so
            // textTitle1 takes NUTR_TITLE_0; keep this one-higher offset when adding or moving
            // rows.
            textTitle1.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_0);
            textTitle2.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_1);
            textTitle3.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_2);
            textTitle4.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_3);
            textTitle5.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_4);
            textTitle6.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_5);
            textTitle7.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_6);
            textTitle8.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_7);
            textTitle9.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_8);
            textTitle10.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_9);
            textTitle11.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_10);
            textTitle12.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_11);
            textTitle13.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_12);
            textTitle14.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_13);
            textTitle15.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_14);
            textTitle16.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_15);
            textTitle17.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_16);

            // A content row is stored as one string of three right-aligned 9-character columns,
            // and this header row uses the same layout as the content rows below it.
            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONT_HEADER);
            // Left padding to 27 makes a shorter string right-aligned, so missing characters come
            // out of the leftmost column first. For example, a stored "12g" becomes 24 spaces plus
            // "12g", which gives empty first and second columns and "12g" in the third. A string
            // longer than 27 is not padded, and anything past its 27th character appears in no
            // box.
            wkBuf = wkBuf.PadLeft(27, ' ');
            // Each column is a fixed 9-character slice at offset 0, 9 or 18, and Trim removes the
            // alignment padding, so a column that held only spaces shows as an empty box.
            textContentHdr1.Text = wkBuf.Substring(0, 9).Trim();
            // Offsets 9 and 18 follow from three columns of 9 characters; a change of column width
            // has to change the 27, every offset here, and the matching 9s in SetDefaultNutrText
            // together.
            textContentHdr2.Text = wkBuf.Substring(9, 9).Trim();
            textContentHdr3.Text = wkBuf.Substring(18, 9).Trim();

            // The same pad, slice and trim steps repeat for each content row, NUTR_CONTENTS_0 to
            // NUTR_CONTENTS_16, each filling the three boxes whose second index is one higher than
            // the field number.
            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_0);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_1.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_1.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_1.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_1);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_2.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_2.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_2.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_2);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_3.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_3.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_3.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_3);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_4.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_4.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_4.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_4);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_5.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_5.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_5.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_5);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_6.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_6.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_6.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_6);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_7.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_7.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_7.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_7);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_8.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_8.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_8.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_8);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_9.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_9.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_9.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_9);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_10.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_10.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_10.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_10);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_11.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_11.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_11.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_11);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_12.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_12.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_12.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_12);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_13.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_13.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_13.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_13);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_14.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_14.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_14.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_14);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_15.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_15.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_15.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_15);
            wkBuf = wkBuf.PadLeft(27, ' ');
            textContent1_16.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_16.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_16.Text = wkBuf.Substring(18, 9).Trim();

            wkBuf = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_16);
            wkBuf = wkBuf.PadLeft(27, ' ');
            // The last content row, NUTR_CONTENTS_16, fills the boxes ending in _17, so seventeen
            // content rows are loaded in all.
            textContent1_17.Text = wkBuf.Substring(0, 9).Trim();
            textContent2_17.Text = wkBuf.Substring(9, 9).Trim();
            textContent3_17.Text = wkBuf.Substring(18, 9).Trim();
        }

        /// <summary>
        /// Get the text of the given field from the general setting values.
        /// </summary>
        /// <param name="fieldId">CUSTOMTEXT_FIELDS</param>
        /// <returns>String</returns>
        private string GetDefaultNutrText(CUSTOMTEXT_FIELDS fieldId)
        {
            // The enum value is used directly as the list index, so this count check is what keeps
            // a short list from being indexed past its end. For example, with 10 stored entries, a
            // field whose value is 12 returns an empty string.
            if (m_GeneralSetup.m_aDefCustomTextList.Count > (int)fieldId)
            {
                // The stored entry is converted with ToString, so the caller receives text
                // whatever type the list holds at that position.
                return m_GeneralSetup.m_aDefCustomTextList[(int)fieldId].ToString();
            }
            else
            {
                // A field beyond the end of the list therefore reads the same as a field stored
                // blank.
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the edited nutritional texts back into the stored list, producing exactly 40
        /// entries, one for each index from 0 to 39. It is the inverse of GetDefaultNutrTextValues:
        /// plain fields are copied straight from their boxes, and each content row is rebuilt from
        /// three 9-character columns.
        /// </summary>
        private void SetDefaultNutrText()
        {
            // wkBuf holds one joined row at a time and is overwritten in each content case before
            // being added.
            var wkBuf = string.Empty;
            bool[] wkNutritionalFlag;
            // New entries are collected here first and copied into the shared list only after the
            // loop, so the stored list stays unchanged while the boxes are still being read.
            System.Collections.ArrayList newItemList = new System.Collections.ArrayList();

            // SqueezeInputItem runs before any box is read, so the loop sees the boxes as they
            // stand after that call.
            SqueezeInputItem(out wkNutritionalFlag);

            // The loop index is the list position, so each value lands at the index equal to its
            // field's numeric value, which is where GetDefaultNutrText later looks for it. The
            // order of the case labels has no effect on positions. Only fields whose values lie
            // from 0 to 39 can be written by this loop.
            for (int index = 0; index < 40; index++)
            {
                switch ((CUSTOMTEXT_FIELDS)index)
                {
                    /*--|Nutritional Information|--------------------------------*/
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR1:
                        newItemList.Add(textNutr1.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR2:
                        newItemList.Add(textNutr2.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR3:
                        newItemList.Add(textNutr3.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_HDR:
                        newItemList.Add(textTitleHdr.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_0:
                        newItemList.Add(textTitle1.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_1:
                        newItemList.Add(textTitle2.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_2:
                        newItemList.Add(textTitle3.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_3:
                        newItemList.Add(textTitle4.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_4:
                        newItemList.Add(textTitle5.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONT_HEADER:
                        // Each column is left-padded to 9 and then cut to its rightmost 9
                        // characters, so every column is exactly 9 wide and the row exactly 27,
                        // the size GetDefaultNutrTextValues splits. For example, "12g" becomes six
                        // spaces plus "12g", and a 12-character entry such as "Carbohydrate" keeps
                        // only its last 9 characters, "bohydrate".
                        wkBuf = Strings.Right(textContentHdr1.Text.PadLeft(9, ' '), 9) + Strings.Right(textContentHdr2.Text.PadLeft(9, ' '), 9) + Strings.Right(textContentHdr3.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_0:
                        // Content fields read the boxes whose second index is one higher, so
                        // NUTR_CONTENTS_0 is built from the boxes ending in _1, matching how the
                        // loader fills them.
                        wkBuf = Strings.Right(textContent1_1.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_1.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_1.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_1:
                        wkBuf = Strings.Right(textContent1_2.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_2.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_2.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_2:
                        wkBuf = Strings.Right(textContent1_3.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_3.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_3.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_3:
                        wkBuf = Strings.Right(textContent1_4.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_4.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_4.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_4:
                        wkBuf = Strings.Right(textContent1_5.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_5.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_5.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    // NUTR_TITLE_5 is read from textTitle6, the same one-higher offset the loader
                    // uses for titles.
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_5:
                        newItemList.Add(textTitle6.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_6:
                        newItemList.Add(textTitle7.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_7:
                        newItemList.Add(textTitle8.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_8:
                        newItemList.Add(textTitle9.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_9:
                        newItemList.Add(textTitle10.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_10:
                        newItemList.Add(textTitle11.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_5:
                        wkBuf = Strings.Right(textContent1_6.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_6.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_6.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_6:
                        wkBuf = Strings.Right(textContent1_7.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_7.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_7.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_7:
                        wkBuf = Strings.Right(textContent1_8.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_8.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_8.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_8:
                        wkBuf = Strings.Right(textContent1_9.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_9.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_9.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_9:
                        wkBuf = Strings.Right(textContent1_10.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_10.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_10.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_10:
                        wkBuf = Strings.Right(textContent1_11.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_11.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_11.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_11:
                        newItemList.Add(textTitle12.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_12:
                        newItemList.Add(textTitle13.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_13:
                        newItemList.Add(textTitle14.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_14:
                        newItemList.Add(textTitle15.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_15:
                        newItemList.Add(textTitle16.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_TITLE_16:
                        newItemList.Add(textTitle17.Text);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_11:
                        wkBuf = Strings.Right(textContent1_12.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_12.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_12.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_12:
                        wkBuf = Strings.Right(textContent1_13.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_13.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_13.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_13:
                        wkBuf = Strings.Right(textContent1_14.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_14.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_14.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_14:
                        wkBuf = Strings.Right(textContent1_15.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_15.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_15.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_15:
                        wkBuf = Strings.Right(textContent1_16.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_16.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_16.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    case CUSTOMTEXT_FIELDS.DEF_CUSTOMTEXT_NUTR_CONTENTS_16:
                        wkBuf = Strings.Right(textContent1_17.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent2_17.Text.PadLeft(9, ' '), 9) + Strings.Right(textContent3_17.Text.PadLeft(9, ' '), 9);
                        newItemList.Add(wkBuf);
                        break;
                    // Any index from 0 to 39 that no case names still gets an entry, an empty
                    // string, so the list keeps one slot per index and the later entries stay at
                    // their own positions.
                    default:
                        newItemList.Add(string.Empty);
                        break;
                }
            }

            // Clearing and refilling replaces every stored entry, including the slots the default
            // case wrote as empty, so any text held at those indexes before this call is gone
            // afterwards.
            m_GeneralSetup.m_aDefCustomTextList.Clear();
            // Afterwards the shared list holds 40 entries, so GetDefaultNutrText finds a stored
            // value for every field whose number is below 40.
            m_GeneralSetup.m_aDefCustomTextList.AddRange(newItemList);
        }
        #endregion
        #endregion
    }
}
