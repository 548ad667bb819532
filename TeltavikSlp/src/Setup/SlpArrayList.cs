using System;
using System.Collections;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The list the setup objects keep their entries in: an ArrayList that can be stored in a
	/// setup file and read back from one.
	/// </summary>
	[Serializable]
	public class SlpArrayList : ArrayList
	{
		//==========================================
		/// <summary>
		/// An empty list.
		/// </summary>
		public SlpArrayList()
		{
		}

		//==========================================
		/// <summary>
		/// A list holding the entries of the given collection (the entries themselves are shared).
		/// </summary>
		/// <param name="c">The entries to take</param>
		public SlpArrayList(ICollection c) : base(c)
		{
		}

		//==========================================
		/// <summary>
		/// Writes the list to the archive, or replaces its entries by the list read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
