using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Makes an existing combo owner-drawn, so each item shows a colour swatch from the preset-key
	/// colour list that matches m_nTableId.
	/// </summary>
	public class ImageCombo
	{
		ComboBoxEx m_Combo;
		SlpArrayList m_ColorList;
		public SlpDataTableId m_nTableId = SlpDataTableId.InvalidId;
		
		public ImageCombo( ComboBoxEx source )
		{
			m_Combo = source;
			// The variable draw mode is needed for the DrawItem handler below to be called.
			m_Combo.DrawMode = DrawMode.OwnerDrawVariable;
			m_Combo.DrawItem += new DrawItemEventHandler( myCombo_DrawItem );
		}

		private void myCombo_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Any drawing error is swallowed, so a bad item index or colour list leaves that item
			// undrawn instead of throwing from the paint event.
			try
			{
				// Select the color list to use based based on the table id
				if(m_nTableId == SlpDataTableId.Prt2Prd ||
					m_nTableId == SlpDataTableId.InvalidId  )					// Use SR2000 colours as default 
					m_ColorList = SlpApp.theApp.theSetup.m_PresetKeySettings.m_aSrPresetKeyColors;
				else if(m_nTableId == SlpDataTableId.UniPrt2Prd ||
					m_nTableId == SlpDataTableId.UniSetting ||
					m_nTableId == SlpDataTableId.UniIdealWeight  )
					m_ColorList = SlpApp.theApp.theSetup.m_PresetKeySettings.m_aUni7PresetKeyColors;
				else
					m_ColorList = SlpApp.theApp.theSetup.m_PresetKeySettings.m_aWMAIPresetKeyColors;

				// Create coloured item box area in combo
                RectangleF colorRectArea = new RectangleF(e.Bounds.X, e.Bounds.Y + 2, 30, e.Bounds.Height - 4);

				// Create correctly highlighted/tinted text area in combo
                RectangleF textArea = new RectangleF(e.Bounds.X + colorRectArea.Width, e.Bounds.Y,
                    e.Bounds.Width - colorRectArea.Width, e.Bounds.Height);

				// Draw colored box in combo bounds
				Brush myBrush = new SolidBrush( FindColor(e.Index));
				// The swatch is 30 pixels wide with a 2 pixel inset at the top and bottom, and the
				// text starts right after it.
				e.Graphics.FillRectangle(myBrush, colorRectArea);
				myBrush.Dispose();

				// Draw highlight/tint around box in combo bounds
				if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
					e.Graphics.DrawRectangle(SystemPens.Highlight, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1 );
				else
					e.Graphics.DrawRectangle(Pens.White, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1 );

				// Draw item string, vertically centred with bg white
				string sItem = m_Combo.Items[e.Index].ToString();
				StringFormat format = new StringFormat();
				format.LineAlignment = StringAlignment.Center;
                Font fmDialog = new Font(m_Combo.Font.FontFamily, 9f);
				e.Graphics.DrawString(sItem,fmDialog, Brushes.Black, textArea, format);
			}
			catch
			{
			}
		}

		private Color FindColor(int index)
		{
			Color ColorResult = Color.Gray;

			// Loop through settings, looking for a colour who's colour number is the same as
			// the index. Return the colour.
			if(m_nTableId == SlpDataTableId.Prt2Prd ||
				m_nTableId == SlpDataTableId.InvalidId)
			{
				// In this list, entries are matched by colour number rather than position. If
				// there are duplicates, the last match wins, and no match leaves the swatch gray.
				foreach(SlpPresetKeyColor Obj in (ArrayList)m_ColorList)
				{
					if( Obj.m_nColorNo == index )
						ColorResult = Color.FromArgb(Obj.m_nColor);
				}
			}
			else if(m_nTableId == SlpDataTableId.UniPrt2Prd ||
				m_nTableId == SlpDataTableId.UniSetting ||
				m_nTableId == SlpDataTableId.UniIdealWeight )
			{
				// In these lists, the colour is taken by position. An index outside the list falls
				// back to gray.
				try
				{
					ColorResult = Color.FromArgb(((SlpPresetKeyColor)((ArrayList)m_ColorList)[index]).m_nColor);
				}
				catch
				{}
			}
			else
			{
				try
				{
					ColorResult= Color.FromArgb(((SlpPresetKeyColor)((ArrayList)m_ColorList)[index]).m_nColor);
				}
				catch
				{}
			}
			return ColorResult;
		}
	}
}
