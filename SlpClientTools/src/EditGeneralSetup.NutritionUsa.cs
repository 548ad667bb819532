/*
 * Moves the default values of the nutrition-label editor between its text boxes and two lists on
 * m_GeneralSetup: a list of 70 field strings and a list of five free-row titles, each indexed by
 * the numeric value of an enum member. The Get methods are bounds-checked and return empty text
 * for missing entries, while the Set methods rebuild their whole list in index order, so a saved
 * list can be read back by the same indexes. Before the field list is rebuilt, SqueezeInputItem
 * compacts a separate grid of header, title and content boxes so that filled columns move left and
 * filled rows move up. CreateMenuItemList builds a list of menu item identifiers from Menu.xml,
 * dropping a fixed set and filtering by the Silk and Lite flags on theApp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        /// <summary>
        /// Copies the stored defaults into the nutrition boxes of both sets (suffix 1 and 2) and
        /// the five FREE rows. Each box reads the entry whose list position equals the numeric
        /// value of its NUTRITIONUSA_FIELDS member, so the box-to-field pairing here must match the
        /// one in SetDefaultNutrUSAText; otherwise a save followed by a reload would move text
        /// between boxes.
        /// </summary>
        private void GetDefaultNutrUSATextValues()
        {
            // A list shorter than a field's index leaves that box empty instead of failing, so a
            // list saved with fewer entries still loads and the remaining boxes simply start
            // blank.
            textServeSize.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVESIZE);
            textServeSize2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVESIZE2);
            textServePerPack.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVEPERPACK);
            textNutrTitle1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_TITLE);
            textContCalories1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALORIES);
            textContTotalFat1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FAT);
            textPerTotalFat1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERTOTALFAT);
            textContSaturated1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SATURATED_FAT);
            textPerSaturated1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSATURATED_FAT);
            textContTrans1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_TRANS_FAT);
            textContCholesterol1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CHOLESTEROL);
            textPerCholesterol1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCHOLESTEROL);
            textContSodium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SODIUM);
            textPerSodium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSODIUM);
            textContCarbo1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CARBOHYDRATE);
            textPerCarbo1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCARBO);
            textContDietary1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_DIETARY_FIBER);
            textPerDietary1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERDIETARY_FIBER);
            textContTotalSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SUGAR);
            textPerTotalSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSUGAR);
            textContAddedSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_ADDED_SUGAR);
            textPerAddedSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERADDED_SUGAR);
            textContProtein1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PROTEIN);
            textContVitaminD1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_VITAMIND);
            textPerVitaminD1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERVITAMIND);
            textContCalcium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALCIUM);
            textPerCalcium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCALCIUM);
            textContIron1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_IRON);
            textPerIron1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERIRON);
            textContPotassium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_POTASSIUM);
            textPerPotassium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERPOTASSIUM);
            textNutrTitle2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_TITLE2);
            textContCalories2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALORIES2);
            textContTotalFat2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FAT2);
            textPerTotalFat2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERTOTALFAT2);
            textContSaturated2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SATURATED_FAT2);
            textPerSaturated2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSATURATED_FAT2);
            textContTrans2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_TRANS_FAT2);
            textContCholesterol2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CHOLESTEROL2);
            textPerCholesterol2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCHOLESTEROL2);
            textContSodium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SODIUM2);
            textPerSodium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSODIUM2);
            textContCarbo2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CARBOHYDRATE2);
            textPerCarbo2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCARBO2);
            textContDietary2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_DIETARY_FIBER2);
            textPerDietary2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERDIETARY_FIBER2);
            textContTotalSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_SUGAR2);
            textPerTotalSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSUGAR2);
            textContAddedSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_ADDED_SUGAR2);
            textPerAddedSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERADDED_SUGAR2);
            textContProtein2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PROTEIN2);
            textContVitaminD2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_VITAMIND2);
            textPerVitaminD2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERVITAMIND2);
            textContCalcium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALCIUM2);
            textPerCalcium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCALCIUM2);
            textContIron2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_IRON2);
            textPerIron2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERIRON2);
            textContPotassium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_POTASSIUM2);
            textPerPotassium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERPOTASSIUM2);
            // The FREE rows keep their content and percentage text in the field list, while their
            // row titles are read below from the separate free-title list through
            // GetNutrUSATitleText.
            textContFree1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE1);
            textPerFree1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE1);
            textContFree2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE2);
            textPerFree2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE2);
            textContFree3.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE3);
            textPerFree3.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE3);
            textContFree4.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE4);
            textPerFree4.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE4);
            textContFree5.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE5);
            textPerFree5.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE5);
            textFree1Title.Text = GetNutrUSATitleText(SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE1);
            textFree2Title.Text = GetNutrUSATitleText(SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE2);
            textFree3Title.Text = GetNutrUSATitleText(SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE3);
            textFree4Title.Text = GetNutrUSATitleText(SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE4);
            textFree5Title.Text = GetNutrUSATitleText(SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE5);
        }

        /// <summary>
        /// Returns the entry at the enum's numeric value, converted with ToString. Example: with 10
        /// entries in the list and a fieldId whose value is 12, the test 10 &gt; 12 fails and an
        /// empty string is returned instead of an out-of-range exception.
        /// </summary>
        private string GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS fieldId)
        {
            if (this.m_GeneralSetup.m_aDefNutritionUSAList.Count > (int)fieldId)
                return this.m_GeneralSetup.m_aDefNutritionUSAList[(int)fieldId].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the default field list from the boxes. The loop appends exactly one entry per
        /// index from 0 to 69, so the finished list has 70 entries and position N holds the text
        /// for the field whose value is N. Indexes that match no case receive an empty string,
        /// which keeps every later position aligned with its enum value.
        /// </summary>
        private void SetDefaultNutrUSAText()
        {
            bool[] bColEmptys;
            ArrayList arrayList = new ArrayList();
            // Compacts the header, title and content grid in place each time the defaults are
            // saved; this changes the visible boxes of that grid but adds nothing to the list
            // built here.
            this.SqueezeInputItem(out bColEmptys);
            // The bound 70 fixes how many positions are stored; a NUTRITIONUSA_FIELDS value of 70
            // or above is never written by this loop and so reads back as empty text through
            // GetDefaultNutrUSAText.
            for (int index = 0; index < 70; ++index)
            {
                // The order of the cases has no effect on the result, because the loop index alone
                // decides the position. Every case ends in continue, so each pass adds one entry
                // and then moves on to the next index.
                switch ((NUTRITIONUSA_FIELDS)index)
                {
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVEPERPACK:
                        arrayList.Add((object)this.textServePerPack.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVESIZE:
                        arrayList.Add((object)this.textServeSize.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SERVESIZE2:
                        arrayList.Add((object)this.textServeSize2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_TITLE:
                        arrayList.Add((object)this.textNutrTitle1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALORIES:
                        arrayList.Add((object)this.textContCalories1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FAT:
                        arrayList.Add((object)this.textContTotalFat1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERTOTALFAT:
                        arrayList.Add((object)this.textPerTotalFat1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SATURATED_FAT:
                        arrayList.Add((object)this.textContSaturated1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSATURATED_FAT:
                        arrayList.Add((object)this.textPerSaturated1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_TRANS_FAT:
                        arrayList.Add((object)this.textContTrans1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CHOLESTEROL:
                        arrayList.Add((object)this.textContCholesterol1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCHOLESTEROL:
                        arrayList.Add((object)this.textPerCholesterol1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SODIUM:
                        arrayList.Add((object)this.textContSodium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSODIUM:
                        arrayList.Add((object)this.textPerSodium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CARBOHYDRATE:
                        arrayList.Add((object)this.textContCarbo1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCARBO:
                        arrayList.Add((object)this.textPerCarbo1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_DIETARY_FIBER:
                        arrayList.Add((object)this.textContDietary1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERDIETARY_FIBER:
                        arrayList.Add((object)this.textPerDietary1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SUGAR:
                        arrayList.Add((object)this.textContTotalSugar1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_ADDED_SUGAR:
                        arrayList.Add((object)this.textContAddedSugar1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERADDED_SUGAR:
                        arrayList.Add((object)this.textPerAddedSugar1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PROTEIN:
                        arrayList.Add((object)this.textContProtein1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_VITAMIND:
                        arrayList.Add((object)this.textContVitaminD1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERVITAMIND:
                        arrayList.Add((object)this.textPerVitaminD1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALCIUM:
                        arrayList.Add((object)this.textContCalcium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCALCIUM:
                        arrayList.Add((object)this.textPerCalcium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_IRON:
                        arrayList.Add((object)this.textContIron1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERIRON:
                        arrayList.Add((object)this.textPerIron1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_POTASSIUM:
                        arrayList.Add((object)this.textContPotassium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERPOTASSIUM:
                        arrayList.Add((object)this.textPerPotassium1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_TITLE2:
                        arrayList.Add((object)this.textNutrTitle2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALORIES2:
                        arrayList.Add((object)this.textContCalories2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FAT2:
                        arrayList.Add((object)this.textContTotalFat2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERTOTALFAT2:
                        arrayList.Add((object)this.textPerTotalFat2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SATURATED_FAT2:
                        arrayList.Add((object)this.textContSaturated2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSATURATED_FAT2:
                        arrayList.Add((object)this.textPerSaturated2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_TRANS_FAT2:
                        arrayList.Add((object)this.textContTrans2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CHOLESTEROL2:
                        arrayList.Add((object)this.textContCholesterol2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCHOLESTEROL2:
                        arrayList.Add((object)this.textPerCholesterol2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SODIUM2:
                        arrayList.Add((object)this.textContSodium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSODIUM2:
                        arrayList.Add((object)this.textPerSodium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CARBOHYDRATE2:
                        arrayList.Add((object)this.textContCarbo2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCARBO2:
                        arrayList.Add((object)this.textPerCarbo2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_DIETARY_FIBER2:
                        arrayList.Add((object)this.textContDietary2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERDIETARY_FIBER2:
                        arrayList.Add((object)this.textPerDietary2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_SUGAR2:
                        arrayList.Add((object)this.textContTotalSugar2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_ADDED_SUGAR2:
                        arrayList.Add((object)this.textContAddedSugar2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERADDED_SUGAR2:
                        arrayList.Add((object)this.textPerAddedSugar2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PROTEIN2:
                        arrayList.Add((object)this.textContProtein2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_VITAMIND2:
                        arrayList.Add((object)this.textContVitaminD2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERVITAMIND2:
                        arrayList.Add((object)this.textPerVitaminD2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_CALCIUM2:
                        arrayList.Add((object)this.textContCalcium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERCALCIUM2:
                        arrayList.Add((object)this.textPerCalcium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_IRON2:
                        arrayList.Add((object)this.textContIron2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERIRON2:
                        arrayList.Add((object)this.textPerIron2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_POTASSIUM2:
                        arrayList.Add((object)this.textContPotassium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERPOTASSIUM2:
                        arrayList.Add((object)this.textPerPotassium2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE1:
                        arrayList.Add((object)this.textContFree1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE1:
                        arrayList.Add((object)this.textPerFree1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE2:
                        arrayList.Add((object)this.textContFree2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE2:
                        arrayList.Add((object)this.textPerFree2.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE3:
                        arrayList.Add((object)this.textContFree3.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE3:
                        arrayList.Add((object)this.textPerFree3.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE4:
                        arrayList.Add((object)this.textContFree4.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE4:
                        arrayList.Add((object)this.textPerFree4.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_FREE5:
                        arrayList.Add((object)this.textContFree5.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERFREE5:
                        arrayList.Add((object)this.textPerFree5.Text);
                        continue;
                    // These two cases come after the FREE cases in the switch, yet their entries
                    // still land at the positions of their own enum values, since placement is
                    // taken from the loop index.
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSUGAR:
                        arrayList.Add((object)this.textPerTotalSugar1.Text);
                        continue;
                    case NUTRITIONUSA_FIELDS.NUTRITIONUSA_PERSUGAR2:
                        arrayList.Add((object)this.textPerTotalSugar2.Text);
                        continue;
                    // Padding with an empty string keeps the count at one entry per index, so no
                    // later field shifts down a position when an index has no box.
                    default:
                        arrayList.Add((object)"");
                        continue;
                }
            }
            // The list object is emptied and refilled in place rather than replaced, and only
            // after all 70 values have been gathered, so it is never left holding a partial set
            // from this method.
            this.m_GeneralSetup.m_aDefNutritionUSAList.Clear();
            this.m_GeneralSetup.m_aDefNutritionUSAList.AddRange((ICollection)arrayList);
        }

        /// <summary>
        /// Same bounds-checked lookup as GetDefaultNutrUSAText, on the free-title list: a titleId
        /// at or beyond Count yields an empty string.
        /// </summary>
        private string GetNutrUSATitleText(SlpNutrUSATitle titleId)
        {
            if (this.m_GeneralSetup.m_aDefNutritionUSAFreeTitleList.Count > (int)titleId)
                return this.m_GeneralSetup.m_aDefNutritionUSAFreeTitleList[(int)titleId].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the free-title list from the five title boxes using the same pattern as
        /// SetDefaultNutrUSAText: one entry per index, with position N holding the box for the
        /// SlpNutrUSATitle value N.
        /// </summary>
        private void SetNutrUSATitleText()
        {
            ArrayList arrayList = new ArrayList();
            // The bound 5 matches the five title boxes; an SlpNutrUSATitle value outside 0 to 4 is
            // not saved by this loop.
            for (int index = 0; index < 5; ++index)
            {
                switch ((SlpNutrUSATitle)index)
                {
                    case SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE1:
                        arrayList.Add((object)this.textFree1Title.Text);
                        continue;
                    case SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE2:
                        arrayList.Add((object)this.textFree2Title.Text);
                        continue;
                    case SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE3:
                        arrayList.Add((object)this.textFree3Title.Text);
                        continue;
                    case SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE4:
                        arrayList.Add((object)this.textFree4Title.Text);
                        continue;
                    case SlpNutrUSATitle.SLP_NUTRITIONUSATITLE_FREE5:
                        arrayList.Add((object)this.textFree5Title.Text);
                        continue;
                    // An index with no matching title still gets an empty entry so the later
                    // positions stay aligned.
                    default:
                        arrayList.Add((object)"");
                        continue;
                }
            }
            // Replaced in place only after all five titles have been collected.
            this.m_GeneralSetup.m_aDefNutritionUSAFreeTitleList.Clear();
            this.m_GeneralSetup.m_aDefNutritionUSAFreeTitleList.AddRange((ICollection)arrayList);
        }

        /// <summary>
        /// Compacts a grid of three columns by 17 rows in two passes: first non-empty columns move
        /// left into the earliest empty columns, then non-empty rows move up into the earliest
        /// empty rows. Boxes are found by composed names through ControlCollection's string
        /// indexer, which searches only direct children and returns null for a missing key, so
        /// textContentHdr1 to 3 must sit directly on tabPage16, and textTitle1 to 17 and
        /// textContent1_1 to textContent3_17 directly on panel1. bColEmptys gives one flag per
        /// column, at index column minus one.
        /// </summary>
        private void SqueezeInputItem(out bool[] bColEmptys)
        {
            // All three columns start flagged as empty; a flag is cleared when that column's
            // header has text, or when content is moved into it.
            bColEmptys = new bool[3] { true, true, true };
            int col = 1;
            // A value of -1 means no gap has been seen yet; once the first empty column is found,
            // this holds the leftmost column that will receive the next non-empty one.
            int firstEmptyCol = -1;
            while (col < 4)
            {
                // A column counts as filled as soon as its header has text, without scanning its
                // cells; with an empty header it is filled only if one of its 17 content cells has
                // text.
                bool isEmpty = string.IsNullOrEmpty(this.tabPage16.Controls["textContentHdr" + col].Text);
                if (isEmpty)
                {
                    // Cells are numbered 1 to 17, and the scan stops at the first one that has
                    // text.
                    for (int index = 1; index < 18; ++index)
                    {
                        if (!string.IsNullOrEmpty(this.panel1.Controls["textContent" + col + "_" + index].Text))
                        {
                            isEmpty = false;
                            break;
                        }
                    }
                }
                else
                    bColEmptys[col - 1] = false;
                // A column moves only when a gap lies to its left; firstEmptyCol > 0 rules out the
                // -1 no-gap state. Example: column 1 empty, columns 2 and 3 filled. Column 1 sets
                // firstEmptyCol to 1, column 2 moves into 1 and the gap becomes 2, then column 3
                // moves into 2 and the gap becomes 3, leaving columns 1 and 2 filled and column 3
                // empty.
                if (!isEmpty && firstEmptyCol > 0 && firstEmptyCol < col)
                {
                    // The header and all 17 cells are copied to the gap and then cleared at the
                    // source, so the text ends up in exactly one column.
                    this.tabPage16.Controls["textContentHdr" + firstEmptyCol].Text = this.tabPage16.Controls["textContentHdr" + col].Text;
                    this.tabPage16.Controls["textContentHdr" + col].Text = string.Empty;
                    for (int index = 1; index < 18; ++index)
                    {
                        this.panel1.Controls["textContent" + firstEmptyCol + "_" + index].Text = this.panel1.Controls["textContent" + col + "_" + index].Text;
                        this.panel1.Controls["textContent" + col + "_" + index].Text = string.Empty;
                    }
                    // The flags follow the move: the target column is now filled and the source
                    // column is now empty.
                    bColEmptys[firstEmptyCol - 1] = false;
                    bColEmptys[col - 1] = true;
                    // Adding one finds the next gap because every column between the gap and the
                    // current one is either originally empty or was just emptied by a move. That
                    // also holds for the current column, which is why it can receive the next
                    // filled one.
                    ++firstEmptyCol;
                }
                // Only the first gap is recorded here. After a move, isEmpty is still false for
                // the column just cleared, but firstEmptyCol is already set, so nothing is lost.
                if (isEmpty && firstEmptyCol < 0)
                    firstEmptyCol = col;
                ++col;
            }
            // The row pass runs on the grid as the column pass left it and uses the same gap
            // logic. Example: rows 1 and 3 empty, rows 2 and 4 filled. Row 1 sets the gap to 1,
            // row 2 moves into 1 and the gap becomes 2, row 3 stays empty, then row 4 moves into 2
            // and the gap becomes 3, so rows 1 and 2 end up filled.
            int row = 1;
            int firstEmptyRow = -1;
            while (row < 18)
            {
                // A row is filled if its title or any of its three content cells has text; the
                // header boxes are not part of any row.
                bool isEmpty = true;
                if (!string.IsNullOrEmpty(this.panel1.Controls["textTitle" + row].Text))
                    isEmpty = false;
                if (!string.IsNullOrEmpty(this.panel1.Controls["textContent1_" + row].Text))
                    isEmpty = false;
                if (!string.IsNullOrEmpty(this.panel1.Controls["textContent2_" + row].Text))
                    isEmpty = false;
                if (!string.IsNullOrEmpty(this.panel1.Controls["textContent3_" + row].Text))
                    isEmpty = false;
                // As in the column pass, a row moves only when an earlier gap exists, and the -1
                // state is excluded.
                if (!isEmpty && firstEmptyRow > 0 && firstEmptyRow < row)
                {
                    this.panel1.Controls["textTitle" + firstEmptyRow].Text = this.panel1.Controls["textTitle" + row].Text;
                    this.panel1.Controls["textContent1_" + firstEmptyRow].Text = this.panel1.Controls["textContent1_" + row].Text;
                    this.panel1.Controls["textContent2_" + firstEmptyRow].Text = this.panel1.Controls["textContent2_" + row].Text;
                    this.panel1.Controls["textContent3_" + firstEmptyRow].Text = this.panel1.Controls["textContent3_" + row].Text;
                    this.panel1.Controls["textTitle" + row].Text = string.Empty;
                    this.panel1.Controls["textContent1_" + row].Text = string.Empty;
                    this.panel1.Controls["textContent2_" + row].Text = string.Empty;
                    this.panel1.Controls["textContent3_" + row].Text = string.Empty;
                    // After a move, every row from the new gap up to the current row is empty, so
                    // the gap can advance by one.
                    ++firstEmptyRow;
                }
                if (isEmpty && firstEmptyRow < 0)
                    firstEmptyRow = row;
                ++row;
            }
        }

        /// <summary>
        /// Keeps the extra-message combo usable only while the check box is ticked; the state is
        /// updated on every CheckedChanged event.
        /// </summary>
        private void cbxEnableVitamin_CheckedChanged(object sender, EventArgs e)
        {
            this.comboExtraMsgForNutrText.Enabled = this.cbxEnableVitamin.Checked;
        }

        /// <summary>
        /// Collects the identifiers of the usable menu items from Menu.xml into m_sMenuItemList.
        /// Items in the fixed exclusion set are skipped, and the rest are kept only if they pass
        /// the edition checks that apply.
        /// </summary>
        private void CreateMenuItemList()
        {
            // A new list is created on every call, so earlier contents are discarded. It is
            // created before the try block, so the field is an empty list rather than null even
            // when reading fails.
            this.m_sMenuItemList = new List<string>();
            try
            {
                // The path is built from Application.StartupPath, the folder of the executable,
                // and not from the current working directory.
                using (XmlTextReader xmlReader = new XmlTextReader(Path.Combine(Application.StartupPath, "Menu.xml")))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities that
                    // the file might reference.
                    xmlReader.XmlResolver = null;
                    while (xmlReader.Read())
                    {
                        // Only start tags of elements whose local name is "item", compared after
                        // ToLower, are used; all other nodes, including end tags, are passed over.
                        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName.ToLower() == "item")
                        {
                            // The identifier is taken from the first attribute by position, so
                            // attribute order in Menu.xml matters. An item element with no
                            // attributes makes GetAttribute(0) throw ArgumentOutOfRangeException,
                            // which stops the read and is handled by the catch below.
                            switch (xmlReader.GetAttribute(0))
                            {
                                // These identifiers are left out whatever the edition flags say;
                                // continue inside the switch moves on to the next node of the read
                                // loop.
                                case "TreeGroup8Item3":
                                case "TreeGroup8Item4":
                                case "TreeGroup8Item5":
                                case "TreeGroup8Item6":
                                case "TreeGroup9Item1":
                                case "TreeGroup9Item2":
                                case "TreeGroup9Item4":
                                case "TreeGroup9Item5":
                                case "TreeGroup9Item19":
                                case "TreeGroup9Item20":
                                case "TreeItemTitle0":
                                case "TreeItemTitle1":
                                case "TreeItemTitle2":
                                    continue;
                                default:
                                    // When the Silk flag is false, every remaining item passes
                                    // this test. When it is true, the item is kept only if
                                    // IsAvailableDefMenuItemForSILK accepts it.
                                    if (!theApp.m_bIsSilkVersion || this.IsAvailableDefMenuItemForSILK(xmlReader.GetAttribute(0)))
                                    {
                                        // The Lite test is applied in the same way after the Silk
                                        // test, so with both flags set an item must be accepted by
                                        // both checks before it is added.
                                        if (!theApp.m_bIsLiteVersion || this.IsAvailableDefMenuItemForLite(xmlReader.GetAttribute(0)))
                                            this.m_sMenuItemList.Add(xmlReader.GetAttribute(0));
                                        continue;
                                    }
                                    continue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading, such as a missing file, malformed XML or an attribute
                // error, is shown by its message. The list keeps whatever items were added before
                // the failure.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
