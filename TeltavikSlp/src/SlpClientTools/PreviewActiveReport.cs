/*
 * Stores the document, builds the buttons and a read-only monospace text box sized by the zoom,
 * then fills the box with the pages' text. Print hands the same document to PrintExtension.Print
 * and shows the printer message when that returns false.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Shows a laid-out ActiveReports document (HourlyTotalForm's scale individual totals): its
	/// pages one under the other at the zoom asked for (percent), with Print (the printer
	/// dialog, then the pages) and Close.
	/// </summary>
	public class PreviewActiveReport : FormEx
	{
		private SectionDocument m_document;
		private TextBox textPages;
		private ButtonEx buttonPrint;
		private ButtonEx buttonClose;

		/// <param name="document">The document (the report's, after Run)</param>
		/// <param name="nZoom">Zoom in percent; 100 is the report's size</param>
		public PreviewActiveReport(SectionDocument document, int nZoom)
		{
			m_document = document;
			// Zoom is floored at 10 percent so the font stays positive: 0 gives 10, a 0.9 pt font;
			// 150 gives 13.5 pt.
			InitializeComponent(Math.Max(10, nZoom));
			// Must follow InitializeComponent, which creates textPages.
			textPages.Text = PagesText();
		}

		private void InitializeComponent(int nZoom)
		{
			this.SuspendLayout();
			this.Text = ResourceManage.GetString("Preview");
			this.Font = new Font("Tahoma", 9F);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(800, 600);
			this.WindowState = FormWindowState.Maximized;

			Panel panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Top;
			panelButtons.Height = 40;

			buttonPrint = new ButtonEx();
			buttonPrint.ButtonType = ButtonEx.ButtonTypes.Print;
			buttonPrint.Text = ResourceManage.GetString("Print");
			buttonPrint.Location = new Point(8, 5);
			buttonPrint.Size = new Size(62, 30);
			buttonPrint.Click += new EventHandler(buttonPrint_Click);

			buttonClose = new ButtonEx();
			buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
			buttonClose.Text = ResourceManage.GetString("Close");
			buttonClose.Location = new Point(76, 5);
			buttonClose.Size = new Size(62, 30);
			buttonClose.DialogResult = DialogResult.Cancel;

			panelButtons.Controls.Add(buttonPrint);
			panelButtons.Controls.Add(buttonClose);

			textPages = new TextBox();
			textPages.Name = "textPages";
			textPages.Multiline = true;
			textPages.ReadOnly = true;
			textPages.WordWrap = false;
			textPages.ScrollBars = ScrollBars.Both;
			textPages.BackColor = Color.White;
			textPages.Dock = DockStyle.Fill;
			textPages.Font = new Font(FontFamily.GenericMonospace, 9F * nZoom / 100F);

			this.Controls.Add(textPages);
			this.Controls.Add(panelButtons);
			this.CancelButton = buttonClose;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The pages' lines, each page after a line with its number.
		/// </summary>
		private string PagesText()
		{
			StringBuilder sb = new StringBuilder();
			if (m_document == null)
				return string.Empty;
			for (int i = 0; i < m_document.Pages.Count; i++)
			{
				// Each page already ends with a line break, so this adds a blank line between
				// pages.
				if (i > 0)
					sb.Append("\r\n");
				// The second of five pages is headed "- 2 / 5 -".
				sb.Append("- ").Append(i + 1).Append(" / ").Append(m_document.Pages.Count).Append(" -\r\n");
				foreach (string sLine in m_document.Pages[i].Lines)
					sb.Append(sLine.Replace("\t", "  ")).Append("\r\n");
			}
			return sb.ToString();
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// The Close button needs no handler: it is the form's CancelButton and carries
			// DialogResult.Cancel.
			if (!PrintExtension.Print(m_document, true, true, true))
				MessageBox.Show(ResourceManage.GetString("PrinterMsg"), theApp.sSoftName);
		}
	}
}
