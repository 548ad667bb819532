using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The small window shown while a text export or import runs: a message and a running
	/// progress bar. ExportProgressShow and ImportProgressShow are this window with their own
	/// message and caption.
	/// </summary>
	public abstract class TextProgressShow : Form
	{
		private Label labelMessage;
		private ProgressBar progressBar;

		/// <param name="sMessage">The message (a string key)</param>
		/// <param name="sCaption">The caption</param>
		protected TextProgressShow(string sMessage, string sCaption)
		{
			labelMessage = new Label();
			progressBar = new ProgressBar();
			SuspendLayout();
			labelMessage.Location = new Point(12, 12);
			labelMessage.Size = new Size(360, 20);
			labelMessage.Name = "labelMessage";
			labelMessage.Text = sMessage;
			progressBar.Location = new Point(12, 40);
			progressBar.Size = new Size(360, 20);
			progressBar.Name = "progressBar";
			progressBar.Style = ProgressBarStyle.Marquee;
			ClientSize = new Size(384, 72);
			Controls.Add(labelMessage);
			Controls.Add(progressBar);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Name = GetType().Name;
			Text = sCaption;
			ResumeLayout(false);
			ResourceManage.ChangeControlText(Controls);
		}
	}
}
