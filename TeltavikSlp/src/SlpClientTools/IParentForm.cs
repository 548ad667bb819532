using System;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The main window as its MDI children see it. A child form reaches it through its MdiParent
	/// and uses it to move forward to another child form, to go back to the one it came from, to
	/// look up a record number in a reference table and to have the alarm state checked again.
	/// </summary>
	public interface IParentForm
	{
		/// <summary>
		/// The form shown before the current one, the one ReturnForm goes back to; null when there
		/// is none.
		/// </summary>
		Form PreviousForm
		{
			get;
		}

		/// <summary>
		/// Shows the given form as the next child form in the main window. The current child form
		/// becomes PreviousForm.
		/// </summary>
		void ShowNextForm(Form form);

		/// <summary>
		/// Closes the current child form and shows the previous one again.
		/// </summary>
		void ReturnForm();

		/// <summary>
		/// Checks the scales' alarm state again and updates the main window's alarm display.
		/// </summary>
		void CheckAlarmStatus();

		/// <summary>
		/// Asks whether the menu may change now; false while the current child form holds
		/// changes the user chose not to leave.
		/// </summary>
		bool IsMenuChnaging();

		/// <summary>
		/// Shows the record selection of an indicator reference table. Returns true when a record
		/// was chosen; nValue is its number, otherwise nInitValue.
		/// </summary>
		bool ShowRefDialog(SlpClient slpClient, SlpIzTableId nTableId, int nInitValue, out int nValue);
	}
}
