/*
 * Draws a receipt-style preview in millimetres from four caller-filled lists of header, body,
 * summary and footer entries, each entry an ArrayList of flags followed by texts. The inner
 * panel's Paint calls DoPaint, which walks one flat index across the four lists from the scroll
 * value and hands each entry to a Draw method for its section. Those methods move a shared y
 * position down in 5 mm rows times nHightCount. Callers set nViewHeight and the play counts, then
 * call RefreshList to size the scroll bar and repaint, while wheel turns become small scroll steps
 * that OnVScroll snaps.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// VirtualReceipt 的摘要描述。
	/// </summary>
	public class VirtualReceiptCtrl : System.Windows.Forms.UserControl
	{
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.Panel panelVirtReceipt;
		private System.Windows.Forms.Panel panelScroll;
		/// <summary>
		/// DoPaint draws nothing unless all four lists are set, and each entry's item layout
		/// depends on its section.
		/// </summary>
		public System.Collections.ArrayList alHeader = null;
		public System.Collections.ArrayList alBody = null;
		public System.Collections.ArrayList alSummary = null;
		public System.Collections.ArrayList alFooter = null;

		/// <summary>
		/// Default font for rows. DrawDataBody replaces it on enter or operator rows, and the
		/// replacement stays for every later row that uses headFont.
		/// </summary>
		private System.Drawing.Font headFont = Teltavik.Slp.Utils.SlpUtils.GetReportFont(12);
		private System.Drawing.Color headColor = Color.Black;
		private System.Drawing.StringAlignment headAlign = StringAlignment.Near;
		/// <summary>
		/// Coordinates are millimetres because DoPaint sets PageUnit, so rows start 5 mm from the
		/// left.
		/// </summary>
		private const int nIniWidth = 5;
		private const int nIniHight = 5;
		/// <summary>
		/// Condition columns are 65 mm wide, half of the 130 mm row width used throughout.
		/// </summary>
		private const int nIniHalfWidth = 65;
		private ArrayList _aDataWidth = null;

		/// <summary>
		/// Set by the caller. Below 150 the scroll bar is hidden, and both OnVScroll and
		/// RefreshScrollSizes scale from it in fifths.
		/// </summary>
		public int nViewHeight = 0;
		/// <summary>
		/// Starting y in mm for the first drawn entry; DoPaint copies it into a local of the same
		/// name.
		/// </summary>
		public int nDataHeight = 5;
		/// <summary>
		/// Compared in nLessLargeChange to shrink the scroll bar's large step.
		/// </summary>
		public int nPlayCount = 1;
		public int nTotalPlayCount = 1;
		/// <summary>
		/// Row-height multiplier shared by the Draw methods: each row sets it, and y then moves
		/// down by 5 mm times it.
		/// </summary>
		private int nHightCount = 1;
		/// <summary>
		/// Body entries hold four leading flag items, so their column texts start at this index.
		/// </summary>
		private int nBodyCondChangeCount = 4;

		// THIS flag is added for avoid flickering when changing scroll bar.
		private bool bolRerush = true;

		public VirtualReceiptCtrl()
		{
			//
			// Windows 窗體設計項支援所必須的
			//
			InitializeComponent();

			MouseWheel += new MouseEventHandler(OnMouseWheel);
		}

		/// <summary>
		/// To process mouse wheel message
		/// </summary>
		public void OnMouseWheel(object sender, MouseEventArgs eventArgs) 
		{
			System.Windows.Forms.ScrollEventType newType = ScrollEventType.SmallDecrement;
			if(vScrollBar1.Visible)
			{
				// Delta comes in 120 units per notch and is negated, so a negative delta scrolls
				// down; e.g. Delta -240 with SmallChange 1 gives change 2. Deltas under 120 round
				// to 0 and do nothing.
				int change= (int)(eventArgs.Delta /120)*-1 * vScrollBar1.SmallChange;
				if(change > 0)
                {
					// The new value is clamped to Maximum or Minimum.
					if(vScrollBar1.Value + change < vScrollBar1.Maximum)
						vScrollBar1.Value+=change;
					else
						vScrollBar1.Value = vScrollBar1.Maximum;
					newType = System.Windows.Forms.ScrollEventType.SmallIncrement;
				}
				else if(change < 0)
				{
					if(vScrollBar1.Value + change > vScrollBar1.Minimum)
						vScrollBar1.Value+=change;
					else
						vScrollBar1.Value = vScrollBar1.Minimum;
					newType = System.Windows.Forms.ScrollEventType.SmallDecrement;
				}
				// To avoid double screen refresh, when no changed.
				if (change != 0)
				{
					// The value is moved first, then OnVScroll snaps it to a step of 5. From 0,
					// one notch down gives 1, which SmallIncrement raises to 5. From 5, one notch
					// up gives 4, which SmallDecrement lowers to 0.
					System.Windows.Forms.ScrollEventArgs se = new ScrollEventArgs(newType, vScrollBar1.Value);
					OnVScroll(se);
					vScrollBar1.Value = se.NewValue;
				}
			}
		}

		/// <summary>
		/// Do VScroll work
		/// </summary>
		public void OnVScroll(System.Windows.Forms.ScrollEventArgs e)
		{
			int nOldPos = vScrollBar1.Value;
			int nPos = 0;
			int nLines = 0;
			// The search is capped at nDataMaxHeight steps of 5: nViewHeight/5 plus a blank
			// allowance of 10 that grows by 5 for each 50 of nViewHeight from 150 up. Example:
			// nViewHeight 300 gives 60 + 25 = 85.
			int nDataMaxHeight = nViewHeight/5;
			int nBlankHeight = 10;

			for(int i = 150;i < nViewHeight;i += 50)
			{
				nBlankHeight += 5;
			}

			nDataMaxHeight+=nBlankHeight;

			switch(e.Type)
            {
				case System.Windows.Forms.ScrollEventType.SmallDecrement:

					// Finds the first multiple of 5 at or above the old value and steps back one:
					// old 12 gives 10, old 10 gives 5. At 0 the value is left as it is.
					for(nLines=0;nLines<nDataMaxHeight && nPos<nOldPos;nLines++)
					{
						nPos += 5;
					}
					if(nLines>0 && nPos-5 >=0)
						e.NewValue = nPos-5;

					break;

				case System.Windows.Forms.ScrollEventType.SmallIncrement:

					// Finds the first multiple of 5 above the old value, so old 12 gives 15 and
					// old 15 gives 20. The result is applied only while it stays below Maximum.
					for(nLines=0;nLines<nDataMaxHeight;nLines++)
					{
						nPos += 5;
						if(nPos > nOldPos)
							break;
					}
					if(nPos < vScrollBar1.Maximum)
						e.NewValue = nPos;

					break;
			}
			// Other scroll types keep e.NewValue as given, and the whole control is repainted.
			Invalidate(true);
		}
		
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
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

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelVirtReceipt = new System.Windows.Forms.Panel();
			this.panelScroll.SuspendLayout();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.vScrollBar1.Location = new System.Drawing.Point(368, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(24, 408);
			this.vScrollBar1.TabIndex = 3;
			this.vScrollBar1.TabStop = true;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// panelScroll
			// 
			this.panelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panelScroll.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelScroll.Controls.Add(this.panelVirtReceipt);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(369, 407);
			this.panelScroll.TabIndex = 4;
			// 
			// panelVirtReceipt
			// 
			this.panelVirtReceipt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panelVirtReceipt.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelVirtReceipt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelVirtReceipt.Location = new System.Drawing.Point(0, 0);
			this.panelVirtReceipt.Name = "panelVirtReceipt";
			this.panelVirtReceipt.Size = new System.Drawing.Size(369, 407);
			this.panelVirtReceipt.TabIndex = 0;
			this.panelVirtReceipt.TabStop = true;
			this.panelVirtReceipt.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPluList_Paint);
			// 
			// VirtualReceiptCtrl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.panelScroll);
			this.Name = "VirtualReceiptCtrl";
			this.Size = new System.Drawing.Size(392, 408);
			this.panelScroll.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public int DoPaint(PaintEventArgs e)
		{
			Graphics g = null;
			// With no paint event, a Graphics is made from the panel and disposed at the end. A
			// Graphics from a paint event belongs to that event and is left alone.
			if( e == null )
				g = panelVirtReceipt.CreateGraphics();
			else
				g = e.Graphics;
			g.PageUnit = GraphicsUnit.Millimeter;
			

			int nOldDataHeight = 0;

			if( alHeader != null && alBody != null && alSummary != null && alFooter != null )
			{
				int nDataWidth = nIniWidth;
				int nDataHeight = this.nDataHeight;

				// The scroll value counts entries, not millimetres, so each step hides one whole
				// entry from the top.
				int scrollIndex = ScrollIndex;

				int nTotalOffset = alHeader.Count + alSummary.Count + alFooter.Count + alBody.Count;

				// Index ranges are header [0,H), body [H,H+B), summary [H+B,H+B+S), and the rest
				// footer; e.g. H=4, B=10, S=3 sends index 15 to summary entry 1.
				for(int nIndex =scrollIndex;nIndex<nTotalOffset;nIndex++)
				{
					if( nIndex < alHeader.Count)
					{	// Draw Header Info
						DrawHeader(nIndex,ref nDataWidth,ref nDataHeight,g);
						// A 2 mm gap separates the last header entry from the body.
						if ( nIndex == alHeader.Count-1 )
							nDataHeight += 2;
						continue;
					}
					else if( alHeader.Count <= nIndex && nIndex < (alBody.Count+alHeader.Count) )
					{// Draw Data Body
						DrawDataBody(nIndex-alHeader.Count,ref nDataWidth,ref nDataHeight,g);
						continue;
					}
					else if( (alHeader.Count+alBody.Count) <= nIndex && nIndex < (alHeader.Count+alSummary.Count+alBody.Count) )
					{// Draw Data Summary
						DrawDataSummary(nIndex-alHeader.Count-alBody.Count,ref nDataWidth,ref nDataHeight,g);
						continue;
					}
					else
					{// Draw Footer Condition
						DrawFooterCondition(nIndex-alHeader.Count-alSummary.Count-alBody.Count,ref nDataWidth,ref nDataHeight,g);
						continue;
					}
				}
				// Returned as the y below the last drawn entry, or 0 when any list is missing.
				nOldDataHeight = nDataHeight;
			}

			if (bolRerush)
			{
			
				// Runs on the first paint only and queues one more repaint of the control and its
				// scroll bar.
				Invalidate( true ); // refresh Scroll Bar  to Clear
				bolRerush = false;
			}
			if( e == null )
			{
				if (g != null)
					g.Dispose();
			}
			
			return nOldDataHeight;
		}

		private void panelPluList_Paint(object sender, PaintEventArgs e)
		{
			DoPaint(e);
		}


		private void DrawFooterCondition(int Index,ref int _x,ref int _y,Graphics _g)
		{
			Font fontNomal = Teltavik.Slp.Utils.SlpUtils.GetReportFont(10, FontStyle.Bold, GraphicsUnit.Point);
				
			// The last footer entry is a centred bold line across the 130 mm row, 5 mm below the
			// previous one, with its height count in item 0 and its text in item 2. Other footer
			// entries are condition rows.
			if( Index == alFooter.Count - 1) // 合計公差
			{
				_y = _y + 5;
				nHightCount = System.Convert.ToInt32(((ArrayList)alFooter[Index])[0]);
				StringAlignment align = StringAlignment.Center;
				DrawTD(_x,_y,130,nHightCount*5,headColor,fontNomal,align,_g, ((ArrayList)alFooter[Index])[2].ToString());
				_y = _y + 5*nHightCount; 
			}
			else // 売切
			{
				DrawConditionTR(_x,_y,headColor,headFont,headAlign,_g, (ArrayList)alFooter[Index],ref nHightCount );
				_y = _y + 5*nHightCount; 
			}
		}

		private void DrawDataBody(int Index,ref int _x,ref int _y,Graphics _g)
		{
			nHightCount = 1;
			bool bDataBodySeperator = false;

			// Items read here: item 1 adds a 2 mm gap after the row, item 2 marks an enter
			// heading, item 3 an operator heading, and item 4 holds the heading text.
			ArrayList aDataBody = (ArrayList)alBody[Index];

			bool bDataIsEnter = System.Convert.ToBoolean(aDataBody[2]);
			bool bDataIsOperator = System.Convert.ToBoolean(aDataBody[3]);

			bDataBodySeperator = System.Convert.ToBoolean(aDataBody[1]);
			if(bDataIsEnter)
			{
				Font fontNomal = null;
				// Enter headings use 10-pt bold for the CHN and HGK versions or customer code
				// CHINESE, and 11-pt bold otherwise.
				if( theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CHN 
					|| theApp.theSetup.m_GeneralSettings.m_nCountryVersion ==  SlpCountryVersion.HGK 
					|| theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE" 
					)
				{
					fontNomal = Teltavik.Slp.Utils.SlpUtils.GetReportFont(10, FontStyle.Bold, GraphicsUnit.Point);
				}
				else
				{
					fontNomal = Teltavik.Slp.Utils.SlpUtils.GetReportFont(11, FontStyle.Bold, GraphicsUnit.Point);
				}
				// headFont keeps this font for all later rows.
				headFont = fontNomal;
			}
			if(bDataIsOperator)
			{
				Font fontNomal =Teltavik.Slp.Utils.SlpUtils.GetReportFont(10);
				headFont = fontNomal;
			}
            // Heading rows never add the separator gap and print item 4 across the full width;
            // other rows go to DrawDataBodyTR.
            if(bDataIsEnter||bDataIsOperator)
			{
				bDataBodySeperator = false;
				DrawTD(_x,_y,130,5,headColor,headFont,headAlign,_g, aDataBody[4].ToString());
			}
			else
			{
				DrawDataBodyTR(_x,_y,headColor,headFont,headAlign,_g, (ArrayList)alBody[Index]);
			}
			
			// nHightCount stays 1 here, so each body row takes 5 mm.
			_y = _y + 5*nHightCount ;

			if (bDataBodySeperator)
				_y = _y + 2;
		}
		

		private void DrawDataSummary(int Index,ref int _x,ref int _y,Graphics _g)
		{
			StringAlignment align = StringAlignment.Near;

			int nSummaryDataCount = ((ArrayList)alSummary[Index]).Count;
			// Summary entry 0 is not printed as text: it becomes a rule across the row 2 mm down
			// plus 10 mm of space. Later entries pick a layout by item count, with 3 items taking
			// 10 mm and other counts 5 mm.
			if(Index == 0)
			{
				System.Drawing.Pen myPen = new System.Drawing.Pen(new SolidBrush(Color.Black), 0);
				_g.DrawLine(myPen, _x, _y+2, 130,_y+2);
				_y = _y + 10;
			}
			else if(nSummaryDataCount == 3)// 3 row: Header    Check/Weight
			{
				DrawDataSummaryTR(_x,_y,headColor,headFont,align,_g, (ArrayList)alSummary[Index],RowModel.Model3);

				_y = _y + 10 ;
			}
			else if(nSummaryDataCount == 1) // 1 row:  Average Weight
			{
				DrawDataSummaryTR(_x,_y,headColor,headFont,align,_g, (ArrayList)alSummary[Index],RowModel.Model1);
				_y = _y + 5 ; 
			}
			else  // 2 row： 
			{
				DrawDataSummaryTR(_x,_y,headColor,headFont,align,_g, (ArrayList)alSummary[Index],RowModel.Model2);
				_y = _y + 5 ;
			}

		}

		private void DrawDataSummaryTR(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment _align,System.Drawing.Graphics g,System.Collections.ArrayList _aDataSummary,RowModel rowModel)
		{
			if(rowModel == RowModel.Model1)
			{  // 計量混合有効数   1
				// Model1 prints its first item across the full 130 mm.
				DrawTD(x,y,130,5,color,font,_align,g,_aDataSummary[0].ToString());
			}
			else if(rowModel == RowModel.Model2)
			{ //  target weight|(-0.200-9.900)|out of spec.counters|0|1|Average weight|
				
				// Model2 columns are 70, 23, 2 and 25 mm, so the entry may hold at most four
				// items. From the fourth item on, the text is right-aligned.
				this.OneRowDataWidth();
				for(int i=0;i<_aDataSummary.Count;i++)
				{
					if(i==3)
					{
						_align = StringAlignment.Far;
					}
					DrawTD(x,y,System.Convert.ToInt32(_aDataWidth[i]),5,color,font,_align,g,_aDataSummary[i].ToString());
					x+= System.Convert.ToInt32(_aDataWidth[i]);
				}
			}
			else if(rowModel == RowModel.Model3)
			{ //  target weight|(-0.200-9.900)|out of spec.counters|0|1|Average weight|
					
				// Model3 columns are 25, 55 and 40 mm. Item 0 is normal text, and the rest go
				// through DrawFontTD in 10 mm tall cells.
				this.SummaryDataWidth();
				for(int i=0;i<_aDataSummary.Count;i++)
				{
					if(i==0)
					{
						DrawTD(x,y,System.Convert.ToInt32(_aDataWidth[i]),5,color,font,_align,g,_aDataSummary[i].ToString());
						x+= System.Convert.ToInt32(_aDataWidth[i]);
					}
					else 
					{
						if(i == (_aDataSummary.Count-1))
						{
							_align = StringAlignment.Center;
						}
                        // DrawFontTD replaces the given font and alignment with 20-pt bold,
                        // right-aligned.
                        DrawFontTD(x,y,System.Convert.ToInt32(_aDataWidth[i]),10,color,font,_align,g,_aDataSummary[i].ToString());
						x+= System.Convert.ToInt32(_aDataWidth[i]);
					}
				}
			}
		}		

		private void DrawDataBodyTR(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align,System.Drawing.Graphics g,System.Collections.ArrayList _aDataBody)
		{
			int _nData=x;
			// Body columns are 40, 30, 30 and 30 mm, 130 in all, so at most four texts may follow
			// the four flag items. Every column is drawn left-aligned.
			this.BodyDataWidth();
			StringAlignment _align = StringAlignment.Near;
			
			// Here item 0 asks for a dotted rule and item 1 for a framed sign-mode row.
			bool bDataBodySeperator = System.Convert.ToBoolean(_aDataBody[0]);
			bool bDataSignMode = System.Convert.ToBoolean(_aDataBody[1]);
			int nSignSpace = 1;
			if(bDataSignMode)
			{
				// In sign mode the texts drop 1 mm, and a 130 by 6 mm box drawn at the row's
				// original top frames them.
				y+=nSignSpace;
			}
			for(int i=nBodyCondChangeCount;i<_aDataBody.Count;i++)
			{
				DrawTD(x,y,System.Convert.ToInt32(_aDataWidth[i-nBodyCondChangeCount]),5,color,font,_align,g,_aDataBody[i].ToString());
				x+= System.Convert.ToInt32(_aDataWidth[i-nBodyCondChangeCount]);
			}
			if (bDataBodySeperator)
			{
				System.Drawing.Pen myPen = new System.Drawing.Pen(new SolidBrush(Color.Black), 0);
				myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				// The dotted rule sits 2 mm below the text top and stops 7 mm short of the 130 mm
				// width.
				g.DrawLine(myPen,_nData,y+2,_nData+130-7,y+2);
			}
			if(bDataSignMode)
			{
				y-=nSignSpace;
				System.Drawing.Pen myPen = new System.Drawing.Pen(new SolidBrush(Color.Black), 0);
				g.DrawRectangle(myPen,_nData,y,130,6);
			}
		}
		
		private int GetBodyCount()
		{
			// Counts every item across all body entries, flag items included.
			int nOffset = 0;
			for(int i=0;i<alBody.Count;i++)
			{	
				nOffset += ((ArrayList)alBody[i]).Count;
			}
			return nOffset;
		}

		private void DrawHeader(int Index,ref int _x,ref int _y,Graphics _g)
		{

			Font fontNomal = Teltavik.Slp.Utils.SlpUtils.GetReportFont(10,FontStyle.Bold, GraphicsUnit.Point);
			nHightCount = 1;
			
			// Header entry 0 is centred bold across the row, entries 2 and 3 are description rows,
			// and entry 1 plus entries from 4 on are condition rows. Each layout reads its height
			// count from item 0.
			if( Index == 0) // Date Time / Printer
			{
				nHightCount = System.Convert.ToInt32(((ArrayList)alHeader[Index])[0]);
				StringAlignment align = StringAlignment.Center;
				DrawTD(_x,_y,130,nHightCount*5,headColor,fontNomal,align,_g, ((ArrayList)alHeader[Index])[2].ToString());
				_y = _y + 5*nHightCount; 
			}
			else if( Index == 2 )// brand
			{
				DrawDescriptionTR2(_x,_y,headColor,headFont,headAlign,_g, (ArrayList)alHeader[Index],ref nHightCount );
				_y = _y + 5*nHightCount; 
			}
			else if( Index == 3 )// sub_spec
			{
				DrawDescriptionTR3(_x,_y,headColor,headFont,headAlign,_g, (ArrayList)alHeader[Index],ref nHightCount );
				_y = _y + 5*nHightCount; 
			}
			else //  Condition
			{
				DrawConditionTR(_x,_y,headColor,headFont,headAlign,_g, (ArrayList)alHeader[Index],ref nHightCount );
				_y = _y + 5*nHightCount; 
			}
		}

		private void DrawDescriptionTR2(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align, System.Drawing.Graphics g, System.Collections.ArrayList _aCondition,ref int nHeigtCount)
		{
			// Item 1 switches to 11-pt bold and item 2 is printed. A non-empty item 3 is printed
			// on the same line, starting 65 mm to the right.
			nHeigtCount = System.Convert.ToInt32(_aCondition[0]);
			if(System.Convert.ToBoolean(_aCondition[1]))
				font = Teltavik.Slp.Utils.SlpUtils.GetReportFont(11, FontStyle.Bold, GraphicsUnit.Point);

			DrawTD(x,y,130,5*nHeigtCount,color,font,align,g,_aCondition[2].ToString());
			if(_aCondition[3].ToString() != "")  // 2行表示の場合 
			{
				x+=nIniHalfWidth;
				DrawTD(x,y,130,5*nHeigtCount,color,font,align,g,_aCondition[3].ToString());
			}
		}

		private void DrawDescriptionTR3(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align, System.Drawing.Graphics g, System.Collections.ArrayList _aCondition,ref int nHeigtCount)
		{
			nHeigtCount = System.Convert.ToInt32(_aCondition[0]);
			if(System.Convert.ToBoolean(_aCondition[1]))
				font = Teltavik.Slp.Utils.SlpUtils.GetReportFont(11, FontStyle.Bold, GraphicsUnit.Point);

			DrawTD(x,y,130,5*nHeigtCount,color,font,align,g,_aCondition[2].ToString());
		}

		private void DrawDescriptionTR(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align, System.Drawing.Graphics g, System.Collections.ArrayList _aCondition,ref int nHeigtCount)
		{
			nHeigtCount = System.Convert.ToInt32(_aCondition[0]);
			if(System.Convert.ToBoolean(_aCondition[1]))
				font = Teltavik.Slp.Utils.SlpUtils.GetReportFont(11, FontStyle.Bold, GraphicsUnit.Point);

			DrawTD(x,y,130,5*nHeigtCount,color,font,align,g,_aCondition[2].ToString());
		}

		private void DrawConditionTR(int x,int y,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align, System.Drawing.Graphics g, System.Collections.ArrayList _aCondition,ref int nHeigtCount)
		{
			nHeigtCount = System.Convert.ToInt32(_aCondition[0]);
			if(System.Convert.ToBoolean(_aCondition[1]))
				font = Teltavik.Slp.Utils.SlpUtils.GetReportFont(11, FontStyle.Bold, GraphicsUnit.Point);

			// Texts from item 2 on sit side by side in 65 mm columns, and two of them fill the 130
			// mm row.
			for(int i=2;i<_aCondition.Count;i++)
			{
				DrawTD(x,y,nIniHalfWidth,5*nHeigtCount,color,font,align,g,_aCondition[i].ToString());
				x+= nIniHalfWidth;
			}
		}

		private void DrawTD(int x,int y,int width,int height,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align,System.Drawing.Graphics g,string strDraw)
		{
			
			// The cell is painted white first, so text from an earlier paint at the same place is
			// covered.
			Brush brushEclipse = new SolidBrush(Color.White);
			g.FillRectangle(brushEclipse,x,y,width, height);

			brushEclipse = new SolidBrush(color);

			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Near;
			sf.Alignment = align;

			// The text rectangle is 2 mm narrower than the cell, leaving a right margin, and lines
			// start at the top.
			RectangleF rt = new RectangleF(x,y,width-2,height);
			g.DrawString(strDraw, font,brushEclipse, rt,sf);
			brushEclipse.Dispose();
		}
        
		private void DrawFontTD(int x,int y,int width,int height,System.Drawing.Color color,System.Drawing.Font font,System.Drawing.StringAlignment align,System.Drawing.Graphics g,string strDraw)
		{
			Brush brushEclipse = new SolidBrush(Color.White);
			g.FillRectangle(brushEclipse,x,y,width, height);

			brushEclipse = new SolidBrush(color);

			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Near;
			align = StringAlignment.Far;
			sf.Alignment = align;
			//set font size
			font = Teltavik.Slp.Utils.SlpUtils.GetReportFont(20, FontStyle.Bold, GraphicsUnit.Point);
			RectangleF rt = new RectangleF(x,y,width-2,height);
			g.DrawString(strDraw, font,brushEclipse, rt,sf);
			brushEclipse.Dispose();
		}

		private System.Collections.ArrayList BodyDataWidth()
		{
			// Each width builder replaces the shared _aDataWidth, so every row method calls one
			// before indexing it.
			_aDataWidth = new ArrayList();
			_aDataWidth.Add(40);
			_aDataWidth.Add(30);
			_aDataWidth.Add(30);
			_aDataWidth.Add(30);
			return _aDataWidth;
		}
		private System.Collections.ArrayList SummaryDataWidth()
		{
			_aDataWidth = new ArrayList();
			_aDataWidth.Add(25);
			_aDataWidth.Add(55);
			_aDataWidth.Add(40);
			return _aDataWidth;
		}
		private System.Collections.ArrayList OneRowDataWidth()
		{
			_aDataWidth = new ArrayList();
			_aDataWidth.Add(70);
			_aDataWidth.Add(23);
			_aDataWidth.Add(2);
			_aDataWidth.Add(25);
			return _aDataWidth;
		}

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Dragging the bar repaints at the new value directly; only wheel steps pass through
			// OnVScroll's snapping.
			Invalidate(true);
		}

		#region ScrolBarCtrl
		private int ScrollIndex
		{
		    
			get
			{
				// While the bar is hidden, drawing always starts at the first entry.
				if( vScrollBar1.Visible == false )
					return 0;
				else
					return vScrollBar1.Value;
			}
		}
		
		// Resize Scroll DataScroll Area
		private void RefreshScrollSizes()
		{
			Rectangle r = panelVirtReceipt.ClientRectangle;
			int nVirtReceiptPanelHeight = r.Height;

			// Below 150 the bar is hidden and reset to 0, and a repaint is queued only when
			// visibility changes.
			if(nViewHeight < 150)
			{
				if (vScrollBar1.Visible)
					Invalidate(true);
				vScrollBar1.Visible = false;
				vScrollBar1.Value = 0;
			}
			else
			{
				if (!vScrollBar1.Visible)
					Invalidate(true);
				vScrollBar1.Visible = true;
				// The bar is stretched to the panel's client height plus the panel's top offset.
				vScrollBar1.Size = new Size(vScrollBar1.Width,r.Height + panelVirtReceipt.Location.Y);	

				int nLine = nVirtReceiptPanelHeight/20;
				int nDataViewHeight = nViewHeight/5;
			
				vScrollBar1.Minimum = 0;
				// GetDataHeight always returns 0, so Maximum is nViewHeight/5; e.g. 300 gives 60.
				vScrollBar1.Maximum = nDataViewHeight - GetDataHeight(nDataViewHeight);
				// LargeChange is one step per 20 of panel height, less nLessLargeChange().
				vScrollBar1.LargeChange = nLine-nLessLargeChange();
				// The value is reset to 0 on every refresh.
				vScrollBar1.SmallChange = 1;
				vScrollBar1.Value = 0;
			}
		}

		private int GetDataHeight(int nDataHeight)
		{
			int nHeight =0;
			nDataHeight =nDataHeight -40;
			return nHeight;
		}
		private int nLessLargeChange()
		{
			int nLess = 6;
			int nChangeCheck = 0;
			// Counts steps of 7, starting from 6, until nPlayCount plus the allowance reaches
			// nTotalPlayCount. nPlayCount 1 with nTotalPlayCount 20 gives 2, and totals up to
			// nPlayCount+6 give 0.
			while(nTotalPlayCount > (nPlayCount+nLess))
			{
				nLess+=7;
				nChangeCheck++;
			}
			return nChangeCheck;
		}
		
		public void RefreshList()
		{
			// Call after changing the lists or nViewHeight, so the bar range is set before the
			// repaint.
			RefreshScrollSizes();
			Invalidate(true);
		}
		#endregion
	}
}
