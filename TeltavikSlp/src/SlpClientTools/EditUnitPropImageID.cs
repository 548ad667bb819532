using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one image a label unit property can take (SlpLabelProp.ImageID): the image number
	/// and the name shown for it. The caller sets imageIdValue (and m_bIsNew for a new entry)
	/// before ShowDialog; OK writes the boxes into it and sets m_bIsModify, Cancel leaves it as
	/// it was.
	/// </summary>
	public class EditUnitPropImageID : EditUnitPropFormBase
	{
		/// <summary>The image entry edited (set by the caller before ShowDialog)</summary>
		public SlpImageIdValue imageIdValue;

		/// <summary>True when the entry is a new one (the caption says so)</summary>
		public bool m_bIsNew = false;

		public EditUnitPropImageID()
			: base("Image ID", "Image ID", 0, 9999, 0)
		{
		}

		protected override SlpFieldValue GetEntry()
		{
			return imageIdValue ?? (imageIdValue = new SlpImageIdValue());
		}

		protected override void ShowValues(SlpFieldValue entry)
		{
			this.Text = ResourceManage.GetString(m_bIsNew ? "Add Image ID" : "Edit Image ID");
			base.ShowValues(entry);
		}
	}
}
