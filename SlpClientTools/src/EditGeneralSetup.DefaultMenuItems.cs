namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : Teltavik.Slp.UI.WinControls.FormEx
    {
        /// <summary>
        /// Returns whether a menu tree node is on by default for the SILK edition. Node names that
        /// are not listed fall through to false. This list is a superset-style list compared with
        /// the Lite one: it adds the [Product Management] and [SKU Management] nodes
        /// TreeGroup3Item6, 7, 9, 10, 11, 13 and 14, the TreeGroup5Item5, 7, 8 and 9 information
        /// nodes, and TreeGroup7Item3 and 5. It does not include TreeGroup3Item12.
        /// </summary>
        private bool IsAvailableDefMenuItemForSILK(string sNodeItemName)
        {
            bool bAvailable = false;

            // The case labels are matched by exact, case-sensitive string comparison against the
            // tree node name. Renaming a node in the tree therefore silently drops it from this
            // default list.
            switch (sNodeItemName)
            {
                case "TreeGroup1Item1":             // [Machine] -> [Skew / Bias]
                case "TreeGroup1Item2":             // [Machine] -> [Backup/Restore]
                case "TreeGroup2Item1":             // [Label format] -> [All Label Format]
                case "TreeGroup2Item2":             // [Label format] -> [Label Format Edit]
                case "TreeGroup2Item3":             // [Label format] -> [Label Format Save]
                case "TreeGroup3Item10":            // [Product Management] -> [Master Product]
                case "TreeGroup3Item6":             // [SKU Management] -> [Store SKU Label Format]
                case "TreeGroup3Item7":             // [SKU Management] -> [SKU Defaults]
                case "TreeGroup3Item9":             // [SKU Management] -> [Master SKU Comment]
                case "TreeGroup3Item14":            // [Product Management] -> [Master Variable SKU]
                case "TreeGroup3Item11":            // [Product Management] -> [Nutrition data import]
				case "TreeGroup3Item13":            // [Label Format Management] -> [SKU to Label Format Mapping]
                case "TreeGroup4Item1":             // [Print] -> [Piece Weight Label]
                case "TreeGroup4Item2":             // [Print] -> [Weigh Price Label]
                case "TreeGroup4Item3":             // [Print] -> [Quantity/Weight Label]
                case "TreeGroup4Item4":             // [Print] -> [Per Unit Label] 
                case "TreeGroup4Item6":             // [Print] -> [Preprint Label]
                case "TreeGroup4Item7":             // [Print] -> [Date Label]
                case "TreeGroup4Item8":             // [Print] -> [Random weight Piece Label]
                case "TreeGroup4Item9":             // [Print] -> [Product Label]
                case "TreeGroup4Item10":            // [Print] -> [Barcode Data for Customer]
                case "TreeGroup4Item11":            // [Print] -> [Tare Notch Sorting Report]
                case "TreeGroup4Item12":            // [Print] -> [Item Name Sorting Report]
                case "TreeGroup4Item13":            // [Print] -> [Piece Weight Label Wide]
                case "TreeGroup4Item14":            // [Print] -> [Weigh Price Label Wide]
                case "TreeGroup4Item15":            // [Print] -> [Quantity/Weight Label Wide]
                case "TreeGroup4Item16":            // [Print] -> [Per Unit Label Wide]
                case "TreeGroup4Item17":            // [Print] -> [Preprint Label Wide]
                case "TreeGroup4Item18":            // [Print] -> [Date Label Wide]
                case "TreeGroup4Item19":            // [Print] -> [Random weight Piece Label]
                case "TreeGroup4Item20":            // [Print] -> [Product Label]
                case "TreeGroup4Item22":            // [Print] -> [Tare Notch Sorting Report]
                case "TreeGroup4Item25":            // [Print] -> [Price Sign]
                case "TreeGroup5Item3":             // [Information] -> [PLU Cross-reference Table] 
                case "TreeGroup5Item4":             // [Information] -> [PLU List] 
                case "TreeGroup5Item5":             // [Information] -> [Processing Log]
                case "TreeGroup5Item8":             // [Information] -> [Maintenance information]
                case "TreeGroup5Item9":             // [Information] -> [Alarm/Error/Status message info]
                case "TreeGroup5Item10":            // [Information] -> [Quantity/Weight Label]
                case "TreeGroup5Item11":            // [Information] -> [Per Unit Label]
                case "TreeGroup5Item14":            // [Information] -> [Random Weight Piece Label]
                case "TreeGroup5Item15":            // [Information] -> [Product Label]
                case "TreeGroup5Item16":            // [Information] -> [Regular Price Label]
                case "TreeGroup5Item17":            // [Information] -> [Location Label]
                case "TreeGroup5Item7":             // [Information] -> [Loss Report] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup5Item19":            // [Loss Report] -> [Price Sign] ==> 20100609 for CR-XXXX RW-III
                case "TreeGroup7Item1":             // [Utility] -> [Message Log]
                case "TreeGroup7Item2":             // [Utility] -> [Operation Log]
                case "TreeGroup7Item3":             // [Utility] -> [Maintenance Release]
                case "TreeGroup7Item5":             // [Utility]
                case "TreeGroup6Item2":              // [Data Transfer] -> [Import PLU file]
                case "TreeGroup6Item3":              // [Data Transfer] -> [Import Product file]
                case "TreeGroup6Item4":              // [Data Transfer] -> [Export PLU file]
                case "TreeGroup6Item5":              // [Data Transfer] -> [Export Product file] 
                case "TreeGroup6Item6":              // [Data Transfer] -> [Export SKU file]
                case "TreeGroup6Item8":              // [Data Transfer] -> [Order file Post] 
                case "TreeGroup6Item12":             // [Data Transfer] -> [Import Category file] 
                case "TreeGroup8Item1":             // [Advanced Mode] -> [Terminal Customize] 
                case "TreeGroup8Item2":             // [Advanced Mode] -> [File name policy] 
                case "TreeGroup8Item7":             // [Advanced Mode] -> [Product Tally List]:
                case "TreeGroup9Item25":            // [Price Tag] -> [Print Priace tags] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item3":             // [Price Tag] -> [Customize Price Tags] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item17":            // [Price Tag] -> [Image Manager] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item18":            // [Price Tag] -> [Manage Price Tags] ==> 20100609 for CR-XXXX RW-III 
                case "TreeGroup9Item21":            // [Price Tag] -> [Information] ==> 20100609 for CR-XXXX RW-III  

                    // All listed cases share this single assignment, so the order of the labels
                    // does not matter.
                    bAvailable = true;
                    break;
            }

            return bAvailable;
        }

        /// <summary>
        /// Returns whether a menu tree node is on by default for the Lite edition. Node names that
        /// are not listed return false. Unlike the SILK list, the only TreeGroup3 node enabled here
        /// is TreeGroup3Item12, and the only [Utility] nodes enabled are TreeGroup7Item1 and 2.
        /// </summary>
        private bool IsAvailableDefMenuItemForLite(string sNodeItemName)
        {
            bool bAvailable = false;

            // The case labels are matched by exact, case-sensitive string comparison against the
            // tree node name. A node that is added to the tree must also be listed here to be
            // enabled by default in Lite.
            switch (sNodeItemName)
            {
                case "TreeGroup1Item1":             // [Machine] -> [Skew / Bias]
                case "TreeGroup1Item2":             // [Machine] -> [Backup/Restore]
                case "TreeGroup2Item1":             // [Label format] -> [All Label Format]
                case "TreeGroup2Item2":             // [Label format] -> [Label Format Edit]
                case "TreeGroup2Item3":             // [Label format] -> [Label Format Save]
                case "TreeGroup3Item12":            // [Product Management] -> [Nutrition data import]
                case "TreeGroup4Item1":             // [Packed on label weight] -> [Print] -> [Piece Weight Label]
                case "TreeGroup4Item2":             // [Weighted Pack Label] -> [Print] -> [Weigh Price Label]
                case "TreeGroup4Item3":             // [Quantity/Weigh Label] -> [Print] -> [Quantity/Weight Label]
                case "TreeGroup4Item4":             // [Per Unit Label] -> [Print] -> [Per Unit Label] 
                case "TreeGroup4Item6":             // [Pre-pack Label] -> [Print] -> [Preprint Label]
                case "TreeGroup4Item7":             // [Date Label] -> [Print] -> [Date Label]
                case "TreeGroup4Item8":             // [Random weigh Piece Label] -> [Print] -> [Random weight Piece Label]
                case "TreeGroup4Item9":             // [Product Label] -> [Print] -> [Product Label]
                case "TreeGroup4Item10":            // [Barcode Data for Customer] -> [Print] -> [Barcode Data for Customer]
                case "TreeGroup4Item11":            // [Net Weight Report] -> [Print] -> [Tare Notch Sorting Report]
                case "TreeGroup4Item12":            // [Item Name Sorting Report] -> [Print] -> [Item Name Sorting Report]
                
                case "TreeGroup4Item13":           // [Piece Weight Label wide] -> [Print] -> 
                case "TreeGroup4Item14":            // [Weigh Price Label wide] -> [Print] -> 
                case "TreeGroup4Item15":            // [Quantity/Weight Label wide] -> [Print] ->
                case "TreeGroup4Item16":           // [Per Unit Label Wide] -> [Print] ->
                case "TreeGroup4Item17":           // [WPreprint Label Wide] -> [Print] -> 
                case "TreeGroup4Item18":            // [Date Label wide] -> [Print] -> 
                case "TreeGroup4Item19":            // [Random Weight Piece Label Wide] -> [Print] -> 
                case "TreeGroup4Item20":            // [Product Label Wide] -> [Print] -> 
                case "TreeGroup4Item22":            // [Tare Notch Sorting Report Wide] -> [Print] -> 
                case "TreeGroup4Item25":            // [Price Sign] -> [Print] -> 

                case "TreeGroup5Item3":             // [PLU Cross Reference Table] ->  [Information] -> [PLU Cross Reference Table] 
                case "TreeGroup5Item4":             // [PLU List] -> [Information] -> [PLU List] 
                case "TreeGroup5Item5":             // [Process Log] -> [Information] -> [Processing Log]

                case "TreeGroup5Item10":            // [Quantity/Weigh Label] -> [Information] -> [Quantity/Weight Label] \
                case "TreeGroup5Item11":            // [Per Unit Label] -> [Information] -> [Per Unit Label]  \
                case "TreeGroup5Item14":            // [Random Weight Piece Label] -> [Information] -> [Random weight Piece Label] \
                case "TreeGroup5Item15":            // [Product Label] -> [Information] -> [Product Label]  \
                case "TreeGroup5Item16":            // [Regular Price Label] -> [Information] -> [Regular Price Label]  \
                case "TreeGroup5Item17":            // [Location Label] -> [Information] -> [Location Label]  \
                case "TreeGroup5Item19":            // [Loss Report] -> [Information] -> [Price Sign] ==> 20100609 for CR-XXXX RW-III  
                                                                                                                        
                case "TreeGroup6Item2":              // [receive PLU] -> [Data Transfer] -> [Import PLU file]
                case "TreeGroup6Item3":              // [receive Product] -> [Data Transfer] -> [Import Product file]
                case "TreeGroup6Item4":              // [transmit PLU] -> [Data Transfer] -> [Export PLU file]
                case "TreeGroup6Item5":              // [transmit Product] -> [Data Transfer] -> [Export Product file]                     
                case "TreeGroup6Item6":              // [transmit SKU] -> [Data Transfer] -> [Export SKU file] 
                case "TreeGroup6Item8":              // [OrderFilePost] -> [Data Transfer] -> [Order file Post]
                case "TreeGroup6Item12":             // [receive Category] -> [Data Transfer] -> [Import Category file]

                case "TreeGroup7Item1":             // [Communication Log Viewer] -> [Utility] ->
                case "TreeGroup7Item2":             // [Operation Log Viewer] -> [Utility] ->

                case "TreeGroup8Item1":             // [Terminal Customize] -> [Advanced mode] -> [Terminal Customize]
                case "TreeGroup8Item2":             // [File name policy] -> [Advanced mode] -> [File name policy]
                case "TreeGroup8Item7":             // [Product Tally List] -> [Advanced mode] -> [Product Tally List]

                case "TreeGroup9Item25":            // [Print Priace tags] -> [Price Tag] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item3":             // [Customize Price Tags] -> [Print Priace tags] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item17":            // [Image Manager] -> [Customize Price Tags] ==> 20100531 for CR-XXXX RW-III
                case "TreeGroup9Item18":            // [Manage Price Tags] -> [Print Priace tags] ==> 20100609 for CR-XXXX RW-III
                case "TreeGroup9Item21":            // [Information] -> [Manage Price Tags] ==> 20100609 for CR-XXXX RW-III

                    // All listed cases share this single assignment, so the blank lines between
                    // groups are only for readability.
                    bAvailable = true;
                    break;
            }

            return bAvailable;
        }

        /// <summary>
        /// Validates the department number box when it loses focus. An empty box is always
        /// accepted; anything else must pass both the character check and the token rules, or the
        /// same "Invalid input value" message is shown.
        /// </summary>
        private void textCoOLDeptNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (textCoOLDeptNo.Text.Length > 0)
            {
                bool bCheckResult = false;

                // Any character other than a digit, comma or hyphen rejects the entry at once, so
                // spaces, letters and signs never reach the per-token checks below. This also
                // means Trim() below only ever sees tokens without whitespace.
                if (System.Text.RegularExpressions.Regex.IsMatch(textCoOLDeptNo.Text, @"[^0-9,\-]"))
                {
                    System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("Invalid input value"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                    e.Cancel = true;
                    return;
                }

                // Each comma-separated token must be either a single value of at most two digits
                // or a range "a-b". The first failing token stops the scan. For example,
                // "1,5-12,40" passes, while "1,,2" and "3," fail because of the empty token.
                foreach (string str in textCoOLDeptNo.Text.Split(','))
                {
                    // An empty token comes from a leading, trailing or doubled comma and counts as
                    // invalid. A completely empty text box never gets here, because the outer
                    // length check accepts it as is.
                    if (str.Trim() == "")
                    {
                        bCheckResult = true;
                        break;
                    }

                    // A token that contains a hyphen is treated as a range, even when the hyphen
                    // is its first or last character.
                    if (str.IndexOf('-') >= 0)
                    {
                        string[] str2 = str.Split('-');

                        // Exactly one hyphen is allowed, so "1-2-3" splits into three parts and is
                        // rejected. A leading or trailing hyphen, as in "-5" or "5-", leaves an
                        // empty part that fails TryParse below, so negative numbers and open
                        // ranges are rejected too.
                        if (str2.Length == 2)
                        {
                            int n1, n2;

                            if (int.TryParse(str2[0], out n1) && int.TryParse(str2[1], out n2))
                            {
                                // Both ends must be under 100, matching the two-digit department
                                // numbers. For example, "10-99" passes and "10-100" fails.
                                if (n1 >= 100 || n2 >= 100)
                                {
                                    bCheckResult = true;
                                }
                                else if (n1 >= n2)
                                {
                                    bCheckResult = true;
                                }
                            }
                            else
                            {
                                bCheckResult = true;
                            }
                        }
                        else
                        {
                            bCheckResult = true;
                        }
                    }
                    else
                    {
                        // A plain value is limited by its character count rather than by parsing.
                        // The regex has already limited it to digits, so "7" and "07" pass and
                        // "100" fails.
                        if (str.Length > 2)
                        {
                            bCheckResult = true;
                        }
                    }
                    // Leaving the loop here keeps the first failure, so one error message is shown
                    // no matter how many tokens are bad.
                    if (bCheckResult)
                    {
                        break;
                    }
                }

                // Setting e.Cancel keeps focus in the text box, so the user cannot leave the field
                // until the entry is corrected or cleared.
                if (bCheckResult)
                {
                    System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("Invalid input value"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                    e.Cancel = true;
                }
            }
        }    
    }
}
