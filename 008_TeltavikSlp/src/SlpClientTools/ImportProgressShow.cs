using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The small window shown while a text import runs: a message and a running progress bar.
	/// The screen that starts the import makes it and hands it to the import code, which shows it
	/// while it works.
	/// </summary>
	public class ImportProgressShow : Form
	{
		private Label labelMessage;
		private ProgressBar progressBar;

		public ImportProgressShow()
		{
			labelMessage = new Label();
			progressBar = new ProgressBar();
			SuspendLayout();
			labelMessage.Location = new Point(12, 12);
			labelMessage.Size = new Size(360, 20);
			labelMessage.Name = "labelMessage";
			labelMessage.Text = "Importing...";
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
			Name = "ImportProgressShow";
			Text = "Import";
			ResumeLayout(false);
			ResourceManage.ChangeControlText(Controls);
		}
	}
}
