using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The layout steps the dialogs built in code share: a title with its box, the buttons of a
	/// tool row, the OK and Cancel buttons, an entry list with its buttons, and the frame of a
	/// dialog.
	/// </summary>
	internal static class DialogLayout
	{
		/// <summary>
		/// A title and its box at nY, both added to the parent: the title at the left edge (12),
		/// nTitleWidth wide, the box 8 after it.
		/// </summary>
		/// <param name="sTitle">The title as shown (translated by the caller or by ChangeControlText)</param>
		/// <param name="nTitleWidth">Width of the title</param>
		/// <param name="box">The box</param>
		/// <param name="nY">Top of the box (the title stands 3 lower)</param>
		/// <param name="sizeBox">Size of the box</param>
		/// <param name="nTabIndex">Tab index of the box</param>
		public static void AddTitledBox(Control parent, string sTitle, int nTitleWidth, Control box, int nY, Size sizeBox, int nTabIndex)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = sTitle;
			label.Location = new Point(12, nY + 3);
			label.Size = new Size(nTitleWidth, 20);
			box.Location = new Point(20 + nTitleWidth, nY);
			box.Size = sizeBox;
			box.TabIndex = nTabIndex;
			parent.Controls.Add(label);
			parent.Controls.Add(box);
		}

		/// <summary>
		/// A title (from the resources) and its box, 21 high, on row nRow of a dialog whose rows
		/// stand 30 apart from the top (12); the box takes the row as its tab index.
		/// </summary>
		public static void AddRow(Control parent, string sTitle, int nTitleWidth, Control box, int nRow, int nWidth)
		{
			AddTitledBox(parent, ResourceManage.GetString(sTitle), nTitleWidth, box, 12 + 30 * nRow, new Size(nWidth, 21), nRow);
		}

		/// <summary>
		/// Sets up a button of a tool row, 62 by 30 at (nX, nY), whose text ChangeControlText
		/// translates; click may be null.
		/// </summary>
		public static void InitToolButton(ButtonEx button, ButtonEx.ButtonTypes type, string sText, int nX, int nY, int nTabIndex, EventHandler click)
		{
			button.ButtonType = type;
			button.Location = new Point(nX, nY);
			button.Size = new Size(62, 30);
			button.TabIndex = nTabIndex;
			button.Text = sText;
			button.Click += click;
		}

		/// <summary>
		/// Sets up the OK and Cancel buttons with their texts from the resources: OK at ptOK runs
		/// okClick, Cancel at ptCancel closes the dialog.
		/// </summary>
		public static void InitOkCancel(ButtonEx buttonOK, ButtonEx buttonCancel, Point ptOK, Point ptCancel, EventHandler okClick)
		{
			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = ptOK;
			buttonOK.Click += okClick;
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = ptCancel;
		}

		/// <summary>
		/// Sets up the OK and Cancel buttons (as above), 62 by 30: OK at (nX, nY), Cancel 70 to its
		/// right. OK takes the tab index nTabIndex, Cancel the next.
		/// </summary>
		public static void InitOkCancel(ButtonEx buttonOK, ButtonEx buttonCancel, int nX, int nY, int nTabIndex, EventHandler okClick)
		{
			InitOkCancel(buttonOK, buttonCancel, new Point(nX, nY), new Point(nX + 70, nY), okClick);
			buttonOK.Size = new Size(62, 30);
			buttonOK.TabIndex = nTabIndex;
			buttonCancel.Size = new Size(62, 30);
			buttonCancel.TabIndex = nTabIndex + 1;
		}

		/// <summary>
		/// Sets up the OK and Cancel buttons (InitOkCancel), adds them to the form and makes them
		/// its accept and cancel buttons.
		/// </summary>
		public static void AddOkCancel(Form form, ButtonEx buttonOK, ButtonEx buttonCancel, int nX, int nY, int nTabIndex, EventHandler okClick)
		{
			InitOkCancel(buttonOK, buttonCancel, nX, nY, nTabIndex, okClick);
			form.Controls.Add(buttonOK);
			form.Controls.Add(buttonCancel);
			form.AcceptButton = buttonOK;
			form.CancelButton = buttonCancel;
		}

		/// <summary>
		/// Adds the OK and Cancel buttons of a dialog whose texts ChangeControlText translates,
		/// 85 by 30: OK at (nX, nY) runs okClick, Cancel 95 to its right closes the dialog. They are
		/// the form's accept and cancel buttons; OK takes the tab index nTabIndex, Cancel the next.
		/// </summary>
		public static void AddWideOkCancel(Form form, int nX, int nY, int nTabIndex, EventHandler okClick)
		{
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Location = new Point(nX, nY);
			buttonOK.Size = new Size(85, 30);
			buttonOK.TabIndex = nTabIndex;
			buttonOK.Text = "&OK";
			buttonOK.Click += okClick;
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(nX + 95, nY);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = nTabIndex + 1;
			buttonCancel.Text = "&Cancel";
			form.AcceptButton = buttonOK;
			form.CancelButton = buttonCancel;
			form.Controls.Add(buttonOK);
			form.Controls.Add(buttonCancel);
		}

		/// <summary>
		/// The list of an entry list dialog at (16, 16), nListHeight high, with Add, Edit and Delete
		/// beside it and Exit (closing the dialog with OK, its cancel button) at its foot; a double
		/// click on the list edits.
		/// </summary>
		public static void AddEntryList(Form form, ListBox list, int nListHeight, ButtonEx buttonAdd, EventHandler addClick, EventHandler editClick, EventHandler delClick)
		{
			ButtonEx buttonEdit = new ButtonEx();
			ButtonEx buttonDel = new ButtonEx();
			ButtonEx buttonExit = new ButtonEx();
			list.Location = new Point(16, 16);
			list.Size = new Size(248, nListHeight);
			list.DoubleClick += editClick;
			InitListButton(buttonAdd, ButtonEx.ButtonTypes.Add, "&Add", 16, addClick);
			InitListButton(buttonEdit, ButtonEx.ButtonTypes.Edit, "&Edit", 52, editClick);
			InitListButton(buttonDel, ButtonEx.ButtonTypes.Delete, "&Delete", 88, delClick);
			buttonExit.ButtonType = ButtonEx.ButtonTypes.Exit;
			buttonExit.Text = ResourceManage.GetString("&Exit");
			buttonExit.DialogResult = DialogResult.OK;
			buttonExit.Location = new Point(276, nListHeight - 14);
			form.Controls.Add(list);
			form.Controls.Add(buttonAdd);
			form.Controls.Add(buttonEdit);
			form.Controls.Add(buttonDel);
			form.Controls.Add(buttonExit);
			form.CancelButton = buttonExit;
		}

		private static void InitListButton(ButtonEx button, ButtonEx.ButtonTypes type, string sText, int nY, EventHandler click)
		{
			button.ButtonType = type;
			button.Text = ResourceManage.GetString(sText);
			button.Location = new Point(276, nY);
			button.Click += click;
		}

		/// <summary>
		/// Gives a form the frame of a dialog (as below), kept out of the taskbar and centred on its
		/// owner.
		/// </summary>
		public static void SetDialogFrame(Form form, string sText)
		{
			SetDialogFrame(form, sText, FormStartPosition.CenterParent, false);
		}

		/// <summary>
		/// Gives a form the frame of a dialog: Tahoma 9 and a fixed border without maximize and
		/// minimize boxes.
		/// </summary>
		/// <param name="sText">The caption; null leaves it to the form (set elsewhere)</param>
		/// <param name="startPosition">Where the dialog opens</param>
		/// <param name="bShowInTaskbar">True to show the dialog in the taskbar</param>
		public static void SetDialogFrame(Form form, string sText, FormStartPosition startPosition, bool bShowInTaskbar)
		{
			form.Font = new Font("Tahoma", 9F);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = bShowInTaskbar;
			form.StartPosition = startPosition;
			if (sText != null)
			{
				form.Text = sText;
			}
		}
	}
}
