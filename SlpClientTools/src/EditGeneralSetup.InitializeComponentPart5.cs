/*
 * Sets the layout of the second nutrition form tab, the five-row free tab, the serving-size fields
 * and part of a further tab.
 */
using Teltavik.Slp.SlpDbServer;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditGeneralSetup.
    /// </summary>
    public partial class EditGeneralSetup : UI.WinControls.FormEx
    {
        /// <summary>
        /// Each nutrient row's content box comes before its percent box in tab order, and the
        /// second form's total sugar percent box is hidden.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.textContTotalFat1.TabIndex = 2;
            // 
            // labelTotalFat1
            // 
            this.labelTotalFat1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTotalFat1.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Bold);
            this.labelTotalFat1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTotalFat1.Location = new System.Drawing.Point(18, 77);
            this.labelTotalFat1.Name = "labelTotalFat1";
            this.labelTotalFat1.Size = new System.Drawing.Size(104, 18);
            this.labelTotalFat1.TabIndex = 50;
            this.labelTotalFat1.Text = "Total Fat";
            // 
            // textContCalories1
            // 
            this.textContCalories1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCalories1.Location = new System.Drawing.Point(158, 51);
            this.textContCalories1.MaxLength = 8;
            this.textContCalories1.Name = "textContCalories1";
            this.textContCalories1.Size = new System.Drawing.Size(75, 21);
            this.textContCalories1.TabIndex = 1;
            // 
            // labelCalories1
            // 
            this.labelCalories1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCalories1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCalories1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCalories1.Location = new System.Drawing.Point(18, 53);
            this.labelCalories1.Name = "labelCalories1";
            this.labelCalories1.Size = new System.Drawing.Size(104, 18);
            this.labelCalories1.TabIndex = 45;
            this.labelCalories1.Text = "Calories";
            // 
            // labelPer1
            // 
            this.labelPer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPer1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPer1.Location = new System.Drawing.Point(257, 30);
            this.labelPer1.Name = "labelPer1";
            this.labelPer1.Size = new System.Drawing.Size(20, 18);
            this.labelPer1.TabIndex = 44;
            this.labelPer1.Text = "%";
            // 
            // labelContent1
            // 
            this.labelContent1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelContent1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelContent1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelContent1.Location = new System.Drawing.Point(156, 30);
            this.labelContent1.Name = "labelContent1";
            this.labelContent1.Size = new System.Drawing.Size(71, 18);
            this.labelContent1.TabIndex = 43;
            this.labelContent1.Text = "Content";
            // 
            // textNutrTitle1
            // 
            this.textNutrTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutrTitle1.Location = new System.Drawing.Point(158, 6);
            this.textNutrTitle1.MaxLength = 40;
            this.textNutrTitle1.Name = "textNutrTitle1";
            this.textNutrTitle1.Size = new System.Drawing.Size(312, 21);
            this.textNutrTitle1.TabIndex = 0;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitle1.Location = new System.Drawing.Point(18, 8);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(36, 18);
            this.labelTitle1.TabIndex = 41;
            this.labelTitle1.Text = "Title";
            // 
            // tabPageForm2
            // 
            this.tabPageForm2.AutoScroll = true;
            this.tabPageForm2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageForm2.Controls.Add(this.textPerTotalSugar2);
            this.tabPageForm2.Controls.Add(this.textPerPotassium2);
            this.tabPageForm2.Controls.Add(this.textPerIron2);
            this.tabPageForm2.Controls.Add(this.textPerCalcium2);
            this.tabPageForm2.Controls.Add(this.textPerVitaminD2);
            this.tabPageForm2.Controls.Add(this.textPerAddedSugar2);
            this.tabPageForm2.Controls.Add(this.textPerDietary2);
            this.tabPageForm2.Controls.Add(this.textPerCarbo2);
            this.tabPageForm2.Controls.Add(this.textPerSodium2);
            this.tabPageForm2.Controls.Add(this.textPerCholesterol2);
            this.tabPageForm2.Controls.Add(this.textPerSaturated2);
            this.tabPageForm2.Controls.Add(this.textPerTotalFat2);
            this.tabPageForm2.Controls.Add(this.textContPotassium2);
            this.tabPageForm2.Controls.Add(this.labelPotassium2);
            this.tabPageForm2.Controls.Add(this.textContIron2);
            this.tabPageForm2.Controls.Add(this.labelIron2);
            this.tabPageForm2.Controls.Add(this.textContCalcium2);
            this.tabPageForm2.Controls.Add(this.labelCalcium2);
            this.tabPageForm2.Controls.Add(this.textContVitaminD2);
            this.tabPageForm2.Controls.Add(this.labelVitaminD2);
            this.tabPageForm2.Controls.Add(this.textContProtein2);
            this.tabPageForm2.Controls.Add(this.labelProtein2);
            this.tabPageForm2.Controls.Add(this.textContAddedSugar2);
            this.tabPageForm2.Controls.Add(this.labelAddedSugar2);
            this.tabPageForm2.Controls.Add(this.textContTotalSugar2);
            this.tabPageForm2.Controls.Add(this.labelTotalSugar2);
            this.tabPageForm2.Controls.Add(this.textContDietary2);
            this.tabPageForm2.Controls.Add(this.labelDietary2);
            this.tabPageForm2.Controls.Add(this.textContCarbo2);
            this.tabPageForm2.Controls.Add(this.labelCarbo2);
            this.tabPageForm2.Controls.Add(this.textContSodium2);
            this.tabPageForm2.Controls.Add(this.labelSodium2);
            this.tabPageForm2.Controls.Add(this.textContCholesterol2);
            this.tabPageForm2.Controls.Add(this.labelCholesterol2);
            this.tabPageForm2.Controls.Add(this.textContTrans2);
            this.tabPageForm2.Controls.Add(this.labelTrans2);
            this.tabPageForm2.Controls.Add(this.textContSaturated2);
            this.tabPageForm2.Controls.Add(this.labelSaturated2);
            this.tabPageForm2.Controls.Add(this.textContTotalFat2);
            this.tabPageForm2.Controls.Add(this.labelTotalFat2);
            this.tabPageForm2.Controls.Add(this.textContCalories2);
            this.tabPageForm2.Controls.Add(this.labelCalories2);
            this.tabPageForm2.Controls.Add(this.labelPer2);
            this.tabPageForm2.Controls.Add(this.labelContent2);
            this.tabPageForm2.Controls.Add(this.textNutrTitle2);
            this.tabPageForm2.Controls.Add(this.labelTitle2);
            this.tabPageForm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageForm2.Location = new System.Drawing.Point(4, 21);
            this.tabPageForm2.Name = "tabPageForm2";
            this.tabPageForm2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageForm2.Size = new System.Drawing.Size(192, 75);
            this.tabPageForm2.TabIndex = 1;
            this.tabPageForm2.Text = "Form #2";
            // 
            // textPerTotalSugar2
            // 
            this.textPerTotalSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerTotalSugar2.Location = new System.Drawing.Point(240, 243);
            this.textPerTotalSugar2.MaxLength = 5;
            this.textPerTotalSugar2.Name = "textPerTotalSugar2";
            this.textPerTotalSugar2.Size = new System.Drawing.Size(46, 21);
            this.textPerTotalSugar2.TabIndex = 16;
            this.textPerTotalSugar2.Visible = false;
            // 
            // textPerPotassium2
            // 
            this.textPerPotassium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerPotassium2.Location = new System.Drawing.Point(240, 390);
            this.textPerPotassium2.MaxLength = 5;
            this.textPerPotassium2.Name = "textPerPotassium2";
            this.textPerPotassium2.Size = new System.Drawing.Size(46, 21);
            this.textPerPotassium2.TabIndex = 28;
            // 
            // textPerIron2
            // 
            this.textPerIron2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerIron2.Location = new System.Drawing.Point(240, 365);
            this.textPerIron2.MaxLength = 5;
            this.textPerIron2.Name = "textPerIron2";
            this.textPerIron2.Size = new System.Drawing.Size(46, 21);
            this.textPerIron2.TabIndex = 26;
            // 
            // textPerCalcium2
            // 
            this.textPerCalcium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCalcium2.Location = new System.Drawing.Point(240, 341);
            this.textPerCalcium2.MaxLength = 5;
            this.textPerCalcium2.Name = "textPerCalcium2";
            this.textPerCalcium2.Size = new System.Drawing.Size(46, 21);
            this.textPerCalcium2.TabIndex = 24;
            // 
            // textPerVitaminD2
            // 
            this.textPerVitaminD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerVitaminD2.Location = new System.Drawing.Point(240, 316);
            this.textPerVitaminD2.MaxLength = 5;
            this.textPerVitaminD2.Name = "textPerVitaminD2";
            this.textPerVitaminD2.Size = new System.Drawing.Size(46, 21);
            this.textPerVitaminD2.TabIndex = 22;
            // 
            // textPerAddedSugar2
            // 
            this.textPerAddedSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerAddedSugar2.Location = new System.Drawing.Point(240, 267);
            this.textPerAddedSugar2.MaxLength = 5;
            this.textPerAddedSugar2.Name = "textPerAddedSugar2";
            this.textPerAddedSugar2.Size = new System.Drawing.Size(46, 21);
            this.textPerAddedSugar2.TabIndex = 18;
            // 
            // textPerDietary2
            // 
            this.textPerDietary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerDietary2.Location = new System.Drawing.Point(240, 219);
            this.textPerDietary2.MaxLength = 5;
            this.textPerDietary2.Name = "textPerDietary2";
            this.textPerDietary2.Size = new System.Drawing.Size(46, 21);
            this.textPerDietary2.TabIndex = 14;
            // 
            // textPerCarbo2
            // 
            this.textPerCarbo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCarbo2.Location = new System.Drawing.Point(240, 195);
            this.textPerCarbo2.MaxLength = 5;
            this.textPerCarbo2.Name = "textPerCarbo2";
            this.textPerCarbo2.Size = new System.Drawing.Size(46, 21);
            this.textPerCarbo2.TabIndex = 12;
            // 
            // textPerSodium2
            // 
            this.textPerSodium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerSodium2.Location = new System.Drawing.Point(240, 171);
            this.textPerSodium2.MaxLength = 5;
            this.textPerSodium2.Name = "textPerSodium2";
            this.textPerSodium2.Size = new System.Drawing.Size(46, 21);
            this.textPerSodium2.TabIndex = 10;
            // 
            // textPerCholesterol2
            // 
            this.textPerCholesterol2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCholesterol2.Location = new System.Drawing.Point(240, 147);
            this.textPerCholesterol2.MaxLength = 5;
            this.textPerCholesterol2.Name = "textPerCholesterol2";
            this.textPerCholesterol2.Size = new System.Drawing.Size(46, 21);
            this.textPerCholesterol2.TabIndex = 8;
            // 
            // textPerSaturated2
            // 
            this.textPerSaturated2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerSaturated2.Location = new System.Drawing.Point(240, 99);
            this.textPerSaturated2.MaxLength = 5;
            this.textPerSaturated2.Name = "textPerSaturated2";
            this.textPerSaturated2.Size = new System.Drawing.Size(46, 21);
            this.textPerSaturated2.TabIndex = 5;
            // 
            // textPerTotalFat2
            // 
            this.textPerTotalFat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerTotalFat2.Location = new System.Drawing.Point(240, 75);
            this.textPerTotalFat2.MaxLength = 5;
            this.textPerTotalFat2.Name = "textPerTotalFat2";
            this.textPerTotalFat2.Size = new System.Drawing.Size(46, 21);
            this.textPerTotalFat2.TabIndex = 3;
            // 
            // textContPotassium2
            // 
            this.textContPotassium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContPotassium2.Location = new System.Drawing.Point(158, 390);
            this.textContPotassium2.MaxLength = 8;
            this.textContPotassium2.Name = "textContPotassium2";
            this.textContPotassium2.Size = new System.Drawing.Size(75, 21);
            this.textContPotassium2.TabIndex = 27;
            // 
            // labelPotassium2
            // 
            this.labelPotassium2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPotassium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPotassium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPotassium2.Location = new System.Drawing.Point(18, 392);
            this.labelPotassium2.Name = "labelPotassium2";
            this.labelPotassium2.Size = new System.Drawing.Size(134, 18);
            this.labelPotassium2.TabIndex = 152;
            this.labelPotassium2.Text = "Potassium";
            // 
            // textContIron2
            // 
            this.textContIron2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContIron2.Location = new System.Drawing.Point(158, 365);
            this.textContIron2.MaxLength = 8;
            this.textContIron2.Name = "textContIron2";
            this.textContIron2.Size = new System.Drawing.Size(75, 21);
            this.textContIron2.TabIndex = 25;
            // 
            // labelIron2
            // 
            this.labelIron2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelIron2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelIron2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelIron2.Location = new System.Drawing.Point(18, 367);
            this.labelIron2.Name = "labelIron2";
            this.labelIron2.Size = new System.Drawing.Size(134, 18);
            this.labelIron2.TabIndex = 151;
            this.labelIron2.Text = "Iron";
            // 
            // textContCalcium2
            // 
            this.textContCalcium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCalcium2.Location = new System.Drawing.Point(158, 341);
            this.textContCalcium2.MaxLength = 8;
            this.textContCalcium2.Name = "textContCalcium2";
            this.textContCalcium2.Size = new System.Drawing.Size(75, 21);
            this.textContCalcium2.TabIndex = 23;
            // 
            // labelCalcium2
            // 
            this.labelCalcium2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCalcium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCalcium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCalcium2.Location = new System.Drawing.Point(18, 343);
            this.labelCalcium2.Name = "labelCalcium2";
            this.labelCalcium2.Size = new System.Drawing.Size(134, 18);
            this.labelCalcium2.TabIndex = 150;
            this.labelCalcium2.Text = "Calcium";
            // 
            // textContVitaminD2
            // 
            this.textContVitaminD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContVitaminD2.Location = new System.Drawing.Point(158, 316);
            this.textContVitaminD2.MaxLength = 8;
            this.textContVitaminD2.Name = "textContVitaminD2";
            this.textContVitaminD2.Size = new System.Drawing.Size(75, 21);
            this.textContVitaminD2.TabIndex = 21;
            // 
            // labelVitaminD2
            // 
            this.labelVitaminD2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelVitaminD2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelVitaminD2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelVitaminD2.Location = new System.Drawing.Point(18, 318);
            this.labelVitaminD2.Name = "labelVitaminD2";
            this.labelVitaminD2.Size = new System.Drawing.Size(134, 18);
            this.labelVitaminD2.TabIndex = 149;
            this.labelVitaminD2.Text = "Vitamin D";
            // 
            // textContProtein2
            // 
            this.textContProtein2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContProtein2.Location = new System.Drawing.Point(158, 291);
            this.textContProtein2.MaxLength = 8;
            this.textContProtein2.Name = "textContProtein2";
            this.textContProtein2.Size = new System.Drawing.Size(75, 21);
            this.textContProtein2.TabIndex = 19;
            // 
            // labelProtein2
            // 
            this.labelProtein2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelProtein2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelProtein2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProtein2.Location = new System.Drawing.Point(18, 293);
            this.labelProtein2.Name = "labelProtein2";
            this.labelProtein2.Size = new System.Drawing.Size(134, 18);
            this.labelProtein2.TabIndex = 148;
            this.labelProtein2.Text = "Protein";
            // 
            // textContAddedSugar2
            // 
            this.textContAddedSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContAddedSugar2.Location = new System.Drawing.Point(158, 267);
            this.textContAddedSugar2.MaxLength = 8;
            this.textContAddedSugar2.Name = "textContAddedSugar2";
            this.textContAddedSugar2.Size = new System.Drawing.Size(75, 21);
            this.textContAddedSugar2.TabIndex = 17;
            // 
            // labelAddedSugar2
            // 
            this.labelAddedSugar2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelAddedSugar2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddedSugar2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAddedSugar2.Location = new System.Drawing.Point(18, 269);
            this.labelAddedSugar2.Name = "labelAddedSugar2";
            this.labelAddedSugar2.Size = new System.Drawing.Size(134, 18);
            this.labelAddedSugar2.TabIndex = 147;
            this.labelAddedSugar2.Text = "Added Sugar";
            // 
            // textContTotalSugar2
            // 
            this.textContTotalSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTotalSugar2.Location = new System.Drawing.Point(158, 243);
            this.textContTotalSugar2.MaxLength = 8;
            this.textContTotalSugar2.Name = "textContTotalSugar2";
            this.textContTotalSugar2.Size = new System.Drawing.Size(75, 21);
            this.textContTotalSugar2.TabIndex = 15;
            // 
            // labelTotalSugar2
            // 
            this.labelTotalSugar2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTotalSugar2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTotalSugar2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTotalSugar2.Location = new System.Drawing.Point(18, 245);
            this.labelTotalSugar2.Name = "labelTotalSugar2";
            this.labelTotalSugar2.Size = new System.Drawing.Size(134, 18);
            this.labelTotalSugar2.TabIndex = 146;
            this.labelTotalSugar2.Text = "Total Sugar";
            // 
            // textContDietary2
            // 
            this.textContDietary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContDietary2.Location = new System.Drawing.Point(158, 219);
            this.textContDietary2.MaxLength = 8;
            this.textContDietary2.Name = "textContDietary2";
            this.textContDietary2.Size = new System.Drawing.Size(75, 21);
            this.textContDietary2.TabIndex = 13;
            // 
            // labelDietary2
            // 
            this.labelDietary2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDietary2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDietary2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDietary2.Location = new System.Drawing.Point(18, 221);
            this.labelDietary2.Name = "labelDietary2";
            this.labelDietary2.Size = new System.Drawing.Size(134, 18);
            this.labelDietary2.TabIndex = 145;
            this.labelDietary2.Text = "Dietary Fiber";
            // 
            // textContCarbo2
            // 
            this.textContCarbo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCarbo2.Location = new System.Drawing.Point(158, 195);
            this.textContCarbo2.MaxLength = 8;
            this.textContCarbo2.Name = "textContCarbo2";
            this.textContCarbo2.Size = new System.Drawing.Size(75, 21);
            this.textContCarbo2.TabIndex = 11;
            // 
            // labelCarbo2
            // 
            this.labelCarbo2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCarbo2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCarbo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCarbo2.Location = new System.Drawing.Point(18, 197);
            this.labelCarbo2.Name = "labelCarbo2";
            this.labelCarbo2.Size = new System.Drawing.Size(134, 18);
            this.labelCarbo2.TabIndex = 144;
            this.labelCarbo2.Text = "Total Carbohydrate";
            // 
            // textContSodium2
            // 
            this.textContSodium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContSodium2.Location = new System.Drawing.Point(158, 171);
            this.textContSodium2.MaxLength = 8;
            this.textContSodium2.Name = "textContSodium2";
            this.textContSodium2.Size = new System.Drawing.Size(75, 21);
            this.textContSodium2.TabIndex = 9;
            // 
            // labelSodium2
            // 
            this.labelSodium2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSodium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSodium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSodium2.Location = new System.Drawing.Point(18, 173);
            this.labelSodium2.Name = "labelSodium2";
            this.labelSodium2.Size = new System.Drawing.Size(104, 18);
            this.labelSodium2.TabIndex = 143;
            this.labelSodium2.Text = "Sodium";
            // 
            // textContCholesterol2
            // 
            this.textContCholesterol2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCholesterol2.Location = new System.Drawing.Point(158, 147);
            this.textContCholesterol2.MaxLength = 8;
            this.textContCholesterol2.Name = "textContCholesterol2";
            this.textContCholesterol2.Size = new System.Drawing.Size(75, 21);
            this.textContCholesterol2.TabIndex = 7;
            // 
            // labelCholesterol2
            // 
            this.labelCholesterol2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCholesterol2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCholesterol2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCholesterol2.Location = new System.Drawing.Point(18, 149);
            this.labelCholesterol2.Name = "labelCholesterol2";
            this.labelCholesterol2.Size = new System.Drawing.Size(104, 18);
            this.labelCholesterol2.TabIndex = 142;
            this.labelCholesterol2.Text = "Cholesterol";
            // 
            // textContTrans2
            // 
            this.textContTrans2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTrans2.Location = new System.Drawing.Point(158, 123);
            this.textContTrans2.MaxLength = 8;
            this.textContTrans2.Name = "textContTrans2";
            this.textContTrans2.Size = new System.Drawing.Size(75, 21);
            this.textContTrans2.TabIndex = 6;
            // 
            // labelTrans2
            // 
            this.labelTrans2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTrans2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTrans2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTrans2.Location = new System.Drawing.Point(18, 125);
            this.labelTrans2.Name = "labelTrans2";
            this.labelTrans2.Size = new System.Drawing.Size(104, 18);
            this.labelTrans2.TabIndex = 141;
            this.labelTrans2.Text = "Trans Fat";
            // 
            // textContSaturated2
            // 
            this.textContSaturated2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContSaturated2.Location = new System.Drawing.Point(158, 99);
            this.textContSaturated2.MaxLength = 8;
            this.textContSaturated2.Name = "textContSaturated2";
            this.textContSaturated2.Size = new System.Drawing.Size(75, 21);
            this.textContSaturated2.TabIndex = 4;
            // 
            // labelSaturated2
            // 
            this.labelSaturated2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSaturated2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSaturated2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSaturated2.Location = new System.Drawing.Point(18, 101);
            this.labelSaturated2.Name = "labelSaturated2";
            this.labelSaturated2.Size = new System.Drawing.Size(104, 18);
            this.labelSaturated2.TabIndex = 140;
            this.labelSaturated2.Text = "Saturated Fat";
            // 
            // textContTotalFat2
            // 
            this.textContTotalFat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTotalFat2.Location = new System.Drawing.Point(158, 75);
            this.textContTotalFat2.MaxLength = 8;
            this.textContTotalFat2.Name = "textContTotalFat2";
            this.textContTotalFat2.Size = new System.Drawing.Size(75, 21);
            this.textContTotalFat2.TabIndex = 2;
            // 
            // labelTotalFat2
            // 
            this.labelTotalFat2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTotalFat2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTotalFat2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTotalFat2.Location = new System.Drawing.Point(18, 77);
            this.labelTotalFat2.Name = "labelTotalFat2";
            this.labelTotalFat2.Size = new System.Drawing.Size(104, 18);
            this.labelTotalFat2.TabIndex = 139;
            this.labelTotalFat2.Text = "Total Fat";
            // 
            // textContCalories2
            // 
            this.textContCalories2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCalories2.Location = new System.Drawing.Point(158, 51);
            this.textContCalories2.MaxLength = 8;
            this.textContCalories2.Name = "textContCalories2";
            this.textContCalories2.Size = new System.Drawing.Size(75, 21);
            this.textContCalories2.TabIndex = 1;
            // 
            // labelCalories2
            // 
            this.labelCalories2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCalories2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCalories2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCalories2.Location = new System.Drawing.Point(18, 53);
            this.labelCalories2.Name = "labelCalories2";
            this.labelCalories2.Size = new System.Drawing.Size(104, 18);
            this.labelCalories2.TabIndex = 138;
            this.labelCalories2.Text = "Calories";
            // 
            // labelPer2
            // 
            this.labelPer2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPer2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPer2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPer2.Location = new System.Drawing.Point(257, 30);
            this.labelPer2.Name = "labelPer2";
            this.labelPer2.Size = new System.Drawing.Size(20, 18);
            this.labelPer2.TabIndex = 137;
            this.labelPer2.Text = "%";
            // 
            // labelContent2
            // 
            this.labelContent2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelContent2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelContent2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelContent2.Location = new System.Drawing.Point(156, 30);
            this.labelContent2.Name = "labelContent2";
            this.labelContent2.Size = new System.Drawing.Size(71, 18);
            this.labelContent2.TabIndex = 136;
            this.labelContent2.Text = "Content";
            // 
            // textNutrTitle2
            // 
            this.textNutrTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutrTitle2.Location = new System.Drawing.Point(158, 6);
            this.textNutrTitle2.MaxLength = 40;
            this.textNutrTitle2.Name = "textNutrTitle2";
            this.textNutrTitle2.Size = new System.Drawing.Size(312, 21);
            this.textNutrTitle2.TabIndex = 0;
            // 
            // labelTitle2
            // 
            this.labelTitle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitle2.Location = new System.Drawing.Point(18, 8);
            this.labelTitle2.Name = "labelTitle2";
            this.labelTitle2.Size = new System.Drawing.Size(36, 18);
            this.labelTitle2.TabIndex = 135;
            this.labelTitle2.Text = "Title";
            // 
            // tabPageFree
            // 
            this.tabPageFree.AutoScroll = true;
            this.tabPageFree.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageFree.Controls.Add(this.textFree5Title);
            this.tabPageFree.Controls.Add(this.textFree4Title);
            this.tabPageFree.Controls.Add(this.textFree3Title);
            this.tabPageFree.Controls.Add(this.textFree2Title);
            this.tabPageFree.Controls.Add(this.textFree1Title);
            this.tabPageFree.Controls.Add(this.textPerFree5);
            this.tabPageFree.Controls.Add(this.textPerFree4);
            this.tabPageFree.Controls.Add(this.textPerFree3);
            this.tabPageFree.Controls.Add(this.textPerFree2);
            this.tabPageFree.Controls.Add(this.textPerFree1);
            this.tabPageFree.Controls.Add(this.textContFree5);
            this.tabPageFree.Controls.Add(this.textContFree4);
            this.tabPageFree.Controls.Add(this.textContFree3);
            this.tabPageFree.Controls.Add(this.textContFree2);
            this.tabPageFree.Controls.Add(this.textContFree1);
            this.tabPageFree.Controls.Add(this.labelPer3);
            this.tabPageFree.Controls.Add(this.labelContent3);
            this.tabPageFree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageFree.Location = new System.Drawing.Point(4, 21);
            this.tabPageFree.Name = "tabPageFree";
            this.tabPageFree.Size = new System.Drawing.Size(192, 75);
            this.tabPageFree.TabIndex = 2;
            this.tabPageFree.Text = "Free";
            // 
            // textFree5Title
            // 
            this.textFree5Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textFree5Title.Location = new System.Drawing.Point(21, 147);
            this.textFree5Title.MaxLength = 20;
            this.textFree5Title.Name = "textFree5Title";
            this.textFree5Title.Size = new System.Drawing.Size(150, 21);
            this.textFree5Title.TabIndex = 13;
            this.textFree5Title.Text = "Free5";
            // 
            // textFree4Title
            // 
            this.textFree4Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textFree4Title.Location = new System.Drawing.Point(21, 123);
            this.textFree4Title.MaxLength = 20;
            this.textFree4Title.Name = "textFree4Title";
            this.textFree4Title.Size = new System.Drawing.Size(150, 21);
            this.textFree4Title.TabIndex = 10;
            this.textFree4Title.Text = "Free4";
            // 
            // textFree3Title
            // 
            this.textFree3Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textFree3Title.Location = new System.Drawing.Point(21, 99);
            this.textFree3Title.MaxLength = 20;
            this.textFree3Title.Name = "textFree3Title";
            this.textFree3Title.Size = new System.Drawing.Size(150, 21);
            this.textFree3Title.TabIndex = 7;
            this.textFree3Title.Text = "Free3";
            // 
            // textFree2Title
            // 
            this.textFree2Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textFree2Title.Location = new System.Drawing.Point(21, 75);
            this.textFree2Title.MaxLength = 20;
            this.textFree2Title.Name = "textFree2Title";
            this.textFree2Title.Size = new System.Drawing.Size(150, 21);
            this.textFree2Title.TabIndex = 4;
            this.textFree2Title.Text = "Free2";
            // 
            // textFree1Title
            // 
            this.textFree1Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textFree1Title.Location = new System.Drawing.Point(21, 51);
            this.textFree1Title.MaxLength = 20;
            this.textFree1Title.Name = "textFree1Title";
            this.textFree1Title.Size = new System.Drawing.Size(150, 21);
            this.textFree1Title.TabIndex = 1;
            this.textFree1Title.Text = "Free1";
            // 
            // textPerFree5
            // 
            this.textPerFree5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerFree5.Location = new System.Drawing.Point(261, 147);
            this.textPerFree5.MaxLength = 5;
            this.textPerFree5.Name = "textPerFree5";
            this.textPerFree5.Size = new System.Drawing.Size(46, 21);
            this.textPerFree5.TabIndex = 15;
            // 
            // textPerFree4
            // 
            this.textPerFree4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerFree4.Location = new System.Drawing.Point(261, 123);
            this.textPerFree4.MaxLength = 5;
            this.textPerFree4.Name = "textPerFree4";
            this.textPerFree4.Size = new System.Drawing.Size(46, 21);
            this.textPerFree4.TabIndex = 12;
            // 
            // textPerFree3
            // 
            this.textPerFree3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerFree3.Location = new System.Drawing.Point(261, 99);
            this.textPerFree3.MaxLength = 5;
            this.textPerFree3.Name = "textPerFree3";
            this.textPerFree3.Size = new System.Drawing.Size(46, 21);
            this.textPerFree3.TabIndex = 9;
            // 
            // textPerFree2
            // 
            this.textPerFree2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerFree2.Location = new System.Drawing.Point(261, 75);
            this.textPerFree2.MaxLength = 5;
            this.textPerFree2.Name = "textPerFree2";
            this.textPerFree2.Size = new System.Drawing.Size(46, 21);
            this.textPerFree2.TabIndex = 6;
            // 
            // textPerFree1
            // 
            this.textPerFree1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerFree1.Location = new System.Drawing.Point(261, 51);
            this.textPerFree1.MaxLength = 5;
            this.textPerFree1.Name = "textPerFree1";
            this.textPerFree1.Size = new System.Drawing.Size(46, 21);
            this.textPerFree1.TabIndex = 3;
            // 
            // textContFree5
            // 
            this.textContFree5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContFree5.Location = new System.Drawing.Point(179, 147);
            this.textContFree5.MaxLength = 8;
            this.textContFree5.Name = "textContFree5";
            this.textContFree5.Size = new System.Drawing.Size(75, 21);
            this.textContFree5.TabIndex = 14;
            // 
            // textContFree4
            // 
            this.textContFree4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContFree4.Location = new System.Drawing.Point(179, 123);
            this.textContFree4.MaxLength = 8;
            this.textContFree4.Name = "textContFree4";
            this.textContFree4.Size = new System.Drawing.Size(75, 21);
            this.textContFree4.TabIndex = 11;
            // 
            // textContFree3
            // 
            this.textContFree3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContFree3.Location = new System.Drawing.Point(179, 99);
            this.textContFree3.MaxLength = 8;
            this.textContFree3.Name = "textContFree3";
            this.textContFree3.Size = new System.Drawing.Size(75, 21);
            this.textContFree3.TabIndex = 8;
            // 
            // textContFree2
            // 
            this.textContFree2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContFree2.Location = new System.Drawing.Point(179, 75);
            this.textContFree2.MaxLength = 8;
            this.textContFree2.Name = "textContFree2";
            this.textContFree2.Size = new System.Drawing.Size(75, 21);
            this.textContFree2.TabIndex = 5;
            // 
            // textContFree1
            // 
            this.textContFree1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContFree1.Location = new System.Drawing.Point(179, 51);
            this.textContFree1.MaxLength = 8;
            this.textContFree1.Name = "textContFree1";
            this.textContFree1.Size = new System.Drawing.Size(75, 21);
            this.textContFree1.TabIndex = 2;
            // 
            // labelPer3
            // 
            this.labelPer3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPer3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPer3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPer3.Location = new System.Drawing.Point(278, 30);
            this.labelPer3.Name = "labelPer3";
            this.labelPer3.Size = new System.Drawing.Size(20, 18);
            this.labelPer3.TabIndex = 75;
            this.labelPer3.Text = "%";
            // 
            // labelContent3
            // 
            this.labelContent3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelContent3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelContent3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelContent3.Location = new System.Drawing.Point(177, 30);
            this.labelContent3.Name = "labelContent3";
            this.labelContent3.Size = new System.Drawing.Size(71, 18);
            this.labelContent3.TabIndex = 74;
            this.labelContent3.Text = "Content";
            // 
            // labelServeSize1
            // 
            this.labelServeSize1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelServeSize1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelServeSize1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelServeSize1.Location = new System.Drawing.Point(15, 12);
            this.labelServeSize1.Name = "labelServeSize1";
            this.labelServeSize1.Size = new System.Drawing.Size(162, 18);
            this.labelServeSize1.TabIndex = 46;
            this.labelServeSize1.Text = "Serving Size";
            // 
            // textServeSize
            // 
            this.textServeSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textServeSize.Location = new System.Drawing.Point(183, 8);
            this.textServeSize.MaxLength = 40;
            this.textServeSize.Name = "textServeSize";
            this.textServeSize.Size = new System.Drawing.Size(312, 21);
            this.textServeSize.TabIndex = 41;
            // 
            // textServePerPack
            // 
            this.textServePerPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textServePerPack.Location = new System.Drawing.Point(183, 56);
            this.textServePerPack.MaxLength = 10;
            this.textServePerPack.Name = "textServePerPack";
            this.textServePerPack.Size = new System.Drawing.Size(82, 21);
            this.textServePerPack.TabIndex = 43;
            // 
            // textServeSize2
            // 
            this.textServeSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textServeSize2.Location = new System.Drawing.Point(183, 32);
            this.textServeSize2.MaxLength = 40;
            this.textServeSize2.Name = "textServeSize2";
            this.textServeSize2.Size = new System.Drawing.Size(312, 21);
            this.textServeSize2.TabIndex = 42;
            // 
            // labelServePerPack
            // 
            this.labelServePerPack.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelServePerPack.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelServePerPack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelServePerPack.Location = new System.Drawing.Point(15, 58);
            this.labelServePerPack.Name = "labelServePerPack";
            this.labelServePerPack.Size = new System.Drawing.Size(162, 18);
            this.labelServePerPack.TabIndex = 44;
            this.labelServePerPack.Text = "Servings/Container";
            // 
            // labelServeSize2
            // 
            this.labelServeSize2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelServeSize2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelServeSize2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelServeSize2.Location = new System.Drawing.Point(15, 34);
            this.labelServeSize2.Name = "labelServeSize2";
            this.labelServeSize2.Size = new System.Drawing.Size(162, 18);
            this.labelServeSize2.TabIndex = 45;
            this.labelServeSize2.Text = "Serving Size #2";
            // 
            // tabPage18
            // 
            this.tabPage18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage18.Controls.Add(this.checkBoxCoOLImpMsgNo);
            this.tabPage18.Controls.Add(this.checkBoxCoOLSkipTare);
            this.tabPage18.Controls.Add(this.labelCoOL2ndFmtNo);
            this.tabPage18.Controls.Add(this.textCoOL2ndFmtNo);
            this.tabPage18.Controls.Add(this.textCoOLDeptNo);
            this.tabPage18.Controls.Add(this.labelCoOLDeptNo);
            this.tabPage18.Controls.Add(this.labelCoOL2ndLabel);
            this.tabPage18.Location = new System.Drawing.Point(4, 174);
            this.tabPage18.Name = "tabPage18";
            this.tabPage18.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage18.Size = new System.Drawing.Size(192, 0);
            this.tabPage18.TabIndex = 17;
            this.tabPage18.Text = "CoOL(XX)";
            // 
            // checkBoxCoOLImpMsgNo
            // 
            this.checkBoxCoOLImpMsgNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxCoOLImpMsgNo.Location = new System.Drawing.Point(21, 157);
            this.checkBoxCoOLImpMsgNo.Name = "checkBoxCoOLImpMsgNo";
            this.checkBoxCoOLImpMsgNo.Size = new System.Drawing.Size(361, 20);
            this.checkBoxCoOLImpMsgNo.TabIndex = 53;
            this.checkBoxCoOLImpMsgNo.Text = "Import Extra Message No. from plufile.pnd?";
            // 
            // checkBoxCoOLSkipTare
            // 
            this.checkBoxCoOLSkipTare.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxCoOLSkipTare.Location = new System.Drawing.Point(21, 122);
            this.checkBoxCoOLSkipTare.Name = "checkBoxCoOLSkipTare";
            this.checkBoxCoOLSkipTare.Size = new System.Drawing.Size(342, 20);
            this.checkBoxCoOLSkipTare.TabIndex = 52;
            this.checkBoxCoOLSkipTare.Text = "Skip to import Tare?";
            // 
            // labelCoOL2ndFmtNo
            // 
            this.labelCoOL2ndFmtNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCoOL2ndFmtNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        }
    }
}
