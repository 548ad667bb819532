#pragma warning disable CS0108, CS0114
namespace Teltavik.Slp.SlpClientTools
{
	using Teltavik.Slp.Resource;
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.Utils;
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	public partial class EditScrollMsg : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Holds designer-created components; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplies every table this form reads and answers the capability checks in the load
		/// handler and RefreshEnable, so it must be assigned before the form loads.
		/// </summary>
		public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
		/// <summary>
		/// The table the edited row belongs to. The load handler reads the row's fields by column
		/// index, from 0 up to 69, and takes the message number's limits from MinRecNo and
		/// MaxRecNo.
		/// </summary>
		public Teltavik.Slp.ScaleDb.SlpDbTable m_tableScrollMsg;
		/// <summary>
		/// The record shown in the dialog. Every control value in the load handler is read from
		/// this row.
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// When true, the OK button is enabled even if the client cannot update the ScrollMsg
		/// table. When false, the load handler calls SetcomboNoIndex1 after EditImage.
		/// </summary>
		public bool m_bIsAddNew;
		private bool m_bIsSave = false;
		public bool bIsCancel = false;

		private bool m_bIsFormClosed = false;
		public bool IsFormClosed {
			get{return m_bIsFormClosed;}
		}

		/// <summary>
		/// Fetched in the load handler. SetMediaInfo looks up image and movie numbers here,
		/// matching column 0 against the number and taking column 1 as the name.
		/// </summary>
		private Teltavik.Slp.ScaleDb.SlpDbTable m_tableImage;
		/// <summary>
		/// Plays the same role as m_tableImage, but only for SetMediaInfoUni8.
		/// </summary>
		private Teltavik.Slp.ScaleDb.SlpDbTable m_tableImageUni8;
		/// <summary>
		/// Plays the same role as m_tableImage, but only for SetMediaInfoUni10.
		/// </summary>
		private Teltavik.Slp.ScaleDb.SlpDbTable m_tableImageUni10;
		/// <summary>
		/// The free-message table picked by nSlpDataTableFreeMsg. All three SetMediaInfo variants
		/// take URL slot text from its column 4.
		/// </summary>
		private Teltavik.Slp.ScaleDb.SlpDbTable m_tableFreeMsg;
		/// <summary>
		/// Computed in the load handler as FreeMessage1 plus the setting minus one. A setting of 1
		/// gives FreeMessage1, and a setting of 3 gives the id two past FreeMessage1.
		/// </summary>
		private SlpDataTableId nSlpDataTableFreeMsg;
		private Image m_Image;
		private System.Collections.ArrayList m_aImageList;
		private System.Collections.ArrayList m_aImageListNet4;
		private System.Collections.ArrayList m_aImageListUni8;
		private System.Collections.ArrayList m_aImageListUni10;
		private int nSelectIndex;
		private int nSelectIndexNet4;
		private int nSelectIndexUni8;
		private int nSelectIndexUni10;

		/// <summary>
		/// SetArrayList fills this as the last data step of the load handler, after every control
		/// holds its loaded value.
		/// </summary>
		System.Collections.ArrayList oldValue = new System.Collections.ArrayList();
		System.Collections.ArrayList newValue = new System.Collections.ArrayList();

		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private LabelTitleEx label1;
		private TextBox textBoxMsg;
		private LabelTitleEx label2;
		private NumTextBoxCtrl numTextMessageNo;
		private TabPage tabPage4;
		/// <summary>
		/// RefreshEnable enables this group, together with groupBoxEx4, only when the NET10000
		/// scale type exists in the setup.
		/// </summary>
		private GroupBoxEx groupBoxEx3;
		private ButtonEx buttonClearUni10;
		/// <summary>
		/// Each of the six selected-image boxes on this tab holds the "number:name" text written by
		/// SetMediaInfoUni10. GetMediaContentsNoUni10 parses the number before the first colon.
		/// </summary>
		private TextBox textMediaSelectedImage6Uni10;
		private TextBox textMediaSelectedImage5Uni10;
		private TextBox textMediaSelectedImage4Uni10;
		private TextBox textMediaSelectedImage3Uni10;
		private TextBox textMediaSelectedImage2Uni10;
		private TextBox textMediaSelectedImage1Uni10;
		/// <summary>
		/// The type boxes hold the localized "n:Type" text from GetMediaTypeString.
		/// GetMediaTypeNoUni10 reads back only the part before the first colon.
		/// </summary>
		private TextBox textMediaType5Uni10;
		private TextBox textMediaType6Uni10;
		private TextBox textMediaType4Uni10;
		private TextBox textMediaType2Uni10;
		private TextBox textMediaType3Uni10;
		private TextBox textMediaType1Uni10;
		private ButtonEx btnSelectUrlUni10;
		private PictureBox pictureBoxImageUni10;
		private Panel panel3;
		private RadioButtonEx rdoImageSelectUrlUni10;
		private RadioButtonEx rdoImageSelectImgUni10;
		private LabelTitleEx Label63;
		private ComboBoxEx comboBoxImageNoUni10;
		private LabelTitleEx Label59;
		private LabelTitleEx Label61;
		private LabelTitleEx Label62;
		private LabelTitleEx Label60;
		private LabelTitleEx Label56;
		private LabelTitleEx Label57;
		private LabelTitleEx Label58;
		private ComboBoxEx comboBoxSelImageFieldNoUni10;
		private LabelTitleEx Label55;
		private ButtonEx buttonSearchUni10;
		private GroupBoxEx groupBoxEx4;
		private ButtonEx buttonPlannerUni10;
		private NumTextBoxCtrl numTextBoxNoOfTimeToDisUni10;
		private LabelTitleEx Label53;
		private ComboBoxEx comboBoxImageDisTypeUni10;
		private LabelTitleEx Label54;
		private ComboBoxEx comboBoxTextDisplayTypeUni10;
		private LabelTitleEx Label52;
		private ComboBoxEx comboBoxTextSpeedUni10;
		private LabelTitleEx Label51;
		private TabPage tabPage3;
		/// <summary>
		/// Enabled in RefreshEnable, together with groupBoxEx2, only when the NET9000 scale type
		/// exists.
		/// </summary>
		private GroupBoxEx groupBoxEx1;
		private ButtonEx buttonClearUni8;
		private TextBox textMediaSelectedImage6Uni8;
		private TextBox textMediaSelectedImage5Uni8;
		private TextBox textMediaSelectedImage4Uni8;
		private TextBox textMediaSelectedImage3Uni8;
		private TextBox textMediaSelectedImage2Uni8;
		private TextBox textMediaSelectedImage1Uni8;
		private TextBox textMediaType5Uni8;
		private TextBox textMediaType6Uni8;
		private TextBox textMediaType4Uni8;
		private TextBox textMediaType2Uni8;
		private TextBox textMediaType3Uni8;
		private TextBox textMediaType1Uni8;
		private ButtonEx btnSelectUrlUni8;
		private PictureBox pictureBoxImageUni8;
		private Panel panel2;
		private RadioButtonEx rdoImageSelectUrlUni8;
		private RadioButtonEx rdoImageSelectImgUni8;
		private LabelTitleEx labelTitleEx1;
		private ComboBoxEx comboBoxImageNoUni8;
		private LabelTitleEx label48;
		private LabelTitleEx Labe50;
		private LabelTitleEx labelTitleEx4;
		private LabelTitleEx label49;
		private LabelTitleEx label45;
		private LabelTitleEx label46;
		private LabelTitleEx label47;
		private ComboBoxEx comboBoxSelImageFieldNoUni8;
		private LabelTitleEx label44;
		private ButtonEx buttonSearchUni8;
		private GroupBoxEx groupBoxEx2;
		private ButtonEx buttonPlannerUni8;
		private NumTextBoxCtrl numTextBoxNoOfTimeToDisUni8;
		private LabelTitleEx label42;
		private ComboBoxEx comboBoxImageDisTypeUni8;
		private LabelTitleEx label43;
		private ComboBoxEx comboBoxTextDisplayTypeUni8;
		private LabelTitleEx label41;
		private ComboBoxEx comboBoxTextSpeedUni8;
		private LabelTitleEx label40;
		private TabPage tabPage2;
		/// <summary>
		/// Enabled in RefreshEnable, together with groupBox1, only when the NET5000 scale type
		/// exists.
		/// </summary>
		private GroupBoxEx groupBox2;
		private ButtonEx buttonClear;
		private TextBox textMediaSelectedImage6;
		private TextBox textMediaSelectedImage5;
		private TextBox textMediaSelectedImage4;
		private TextBox textMediaSelectedImage3;
		private TextBox textMediaSelectedImage2;
		private TextBox textMediaSelectedImage1;
		private TextBox textMediaType5;
		private TextBox textMediaType6;
		private TextBox textMediaType4;
		private TextBox textMediaType2;
		private TextBox textMediaType3;
		private TextBox textMediaType1;
		private ButtonEx btnSelectUrl;
		private PictureBox pictureBoxImageNet4;
		private Panel panel1;
		private RadioButtonEx rdoImageSelectUrl;
		private RadioButtonEx rdoImageSelectImg;
		private LabelTitleEx label24;
		private ComboBoxEx comboBoxImageNoNet4;
		private LabelTitleEx label26;
		private LabelTitleEx label27;
		private LabelTitleEx label28;
		private LabelTitleEx label29;
		private LabelTitleEx label33;
		private LabelTitleEx label30;
		private LabelTitleEx label31;
		private ComboBoxEx comboBoxSelImageFieldNo;
		private LabelTitleEx label32;
		private ButtonEx buttonSearchNet4;
		private GroupBoxEx groupBox1;
		private ButtonEx buttonPlanner;
		private NumTextBoxCtrl numTextBoxNoOfTimeToDis;
		private LabelTitleEx label20;
		private ComboBoxEx comboBoxImageDisType;
		private LabelTitleEx label21;
		private ComboBoxEx comboBoxTextDisplayType;
		private LabelTitleEx label22;
		private ComboBoxEx comboBoxTextSpeed;
		private LabelTitleEx label23;
		private TabPage tabPage1;
		/// <summary>
		/// Enabled only when the Uni9000 scale type exists.
		/// </summary>
		private GroupBoxEx groupUni7;
		private NumTextBoxCtrl numTextBoxWaitTm1;
		private LabelTitleEx label10;
		private ComboBoxEx comboImgSp;
		private LabelTitleEx label9;
		private ComboBoxEx comboDisTp;
		private LabelTitleEx label8;
		private ComboBoxEx comboMovSpd;
		private LabelTitleEx label7;
		/// <summary>
		/// Enabled only when the client supports the View_img_get_no2 data view, whatever scale
		/// types are present.
		/// </summary>
		private GroupBoxEx groupImage;
		private NumTextBoxCtrl numTextBoxImage6;
		private LabelTitleEx label11;
		private ComboBoxEx comboNo;
		private LabelTitleEx label19;
		private NumTextBoxCtrl numTextBoxImage2;
		private NumTextBoxCtrl numTextBoxImage3;
		private NumTextBoxCtrl numTextBoxImage4;
		private NumTextBoxCtrl numTextBoxImage5;
		private NumTextBoxCtrl numTextBoxImage1;
		private LabelTitleEx label18;
		private LabelTitleEx label17;
		private LabelTitleEx label16;
		private LabelTitleEx label15;
		private LabelTitleEx label14;
		private LabelTitleEx label12;
		private ComboBoxEx comboImageNo;
		private LabelTitleEx label13;
		private PictureBox pictureBoxImage;
		private ButtonEx btnSearch;
		/// <summary>
		/// Enabled only when the NET1000 scale type exists.
		/// </summary>
		private GroupBoxEx groupSR2000;
		private ComboBoxEx comboBoxNoTimeFlash;
		private LabelTitleEx label5;
		private ComboBoxEx comboBoxSize;
		private LabelTitleEx label6;
		private ComboBoxEx comboBoxSpeed;
		private LabelTitleEx label4;
		private ComboBoxEx comboBoxDisplay;
		private LabelTitleEx label3;
		/// <summary>
		/// Enabled when at least one of NET777, Uni6800, Uni7 or NetNTEP exists in the setup.
		/// </summary>
		private GroupBoxEx groupAC4000;
		private NumTextBoxCtrl numTextStartTime;
		private LabelTitleEx labelStartTime;
		private LabelTitleEx labelTime;
		private CheckBoxEx checkBoxConsecutive;
		private ComboBoxEx comboDisplayMode;
		private LabelTitleEx labelDisplayMode;
		private LabelTitleEx labelDisplayDay;
		private ComboBoxEx comboDisplayDay;
		private LabelTitleEx labelEndTime;
		private NumTextBoxCtrl numTextEndTime;
		private CheckBoxEx checkBoxReverse;
		private TabEx tabEx1;

		public EditScrollMsg()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Runs after InitializeComponent because only then do the controls exist whose texts
			// it replaces.
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The flag is true for an explicit Dispose call and false from a finalizer. Managed
			// components are released only in the explicit case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form is always disposed, whichever way this method was reached.
			base.Dispose( disposing );
		}

		/// <summary>
		/// m_Image is shared by the four previews. True when a preview other than ownPreview still
		/// shows it, so it must not be disposed yet.
		/// </summary>
		private bool IsImageShownByOtherPreview(PictureBox ownPreview)
		{
			// Images are compared by reference, so a separate Image object holding the same
			// picture does not count as shown.
			return (ownPreview != pictureBoxImage && m_Image == pictureBoxImage.Image)
				|| (ownPreview != pictureBoxImageNet4 && m_Image == pictureBoxImageNet4.Image)
				|| (ownPreview != pictureBoxImageUni8 && m_Image == pictureBoxImageUni8.Image)
				|| (ownPreview != pictureBoxImageUni10 && m_Image == pictureBoxImageUni10.Image);
		}

		/// <summary>
		/// Sets control enable states from the setup only. It reads neither the row nor any control
		/// value, so the load handler can call it before any combo is filled.
		/// </summary>
		private void RefreshEnable()
		{
			bool flag = false;
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET1000))
			{
				flag = true;
			}
			groupSR2000.Enabled = flag;
			// Any one of the four models is enough to enable this group, and with none of them it
			// is disabled.
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET777) || theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Uni6800) || theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Uni7) || theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NetNTEP))
			{
				groupAC4000.Enabled = true;
			}
			else
			{
				groupAC4000.Enabled = false;
			}
			// The day, time and mode controls are enabled when any of four models exists, or when
			// the country version is North American even if none of those models is present.
			bool flag2 = false;
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET777))
			{
				flag2 = true;
			}
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Uni6800))
			{
				flag2 = true;
			}
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NetNTEP))
			{
				flag2 = true;
			}
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Uni7))
			{
				flag2 = true;
			}
			if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.NORTH_AMERICAN)
			{
				flag2 = true;
			}
			labelDisplayDay.Enabled = flag2;
			labelTime.Enabled = flag2;
			labelStartTime.Enabled = flag2;
			labelEndTime.Enabled = flag2;
			comboDisplayMode.Enabled = flag2;
			comboDisplayDay.Enabled = flag2;
			checkBoxConsecutive.Enabled = flag2;
			numTextStartTime.Enabled = flag2;
			numTextEndTime.Enabled = flag2;
			// Disabled unless the setup is North American and has NET777. Otherwise the checkbox
			// keeps the enable state it already had, because it is never set true here.
			if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.NORTH_AMERICAN || !theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET777))
			{
				checkBoxReverse.Enabled = false;
			}
			// Assigned directly from the check, so this group follows the Uni9000 scale type
			// alone.
			groupUni7.Enabled = theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Uni9000);
			groupImage.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.View_img_get_no2);
			// All six tab groups start disabled, and each model check below re-enables its own
			// pair. A setup with both NET5000 and NET9000 ends with groupBox1, groupBox2,
			// groupBoxEx1 and groupBoxEx2 enabled.
			groupBox1.Enabled = false;
			groupBox2.Enabled = false;
			groupBoxEx1.Enabled = false;
			groupBoxEx2.Enabled = false;
			groupBoxEx3.Enabled = false;
			groupBoxEx4.Enabled = false;
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET10000))
			{
				groupBoxEx3.Enabled = true;
				groupBoxEx4.Enabled = true;
			}
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET5000))
			{
				groupBox1.Enabled = true;
				groupBox2.Enabled = true;
			}
			if (theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET9000))
			{
				groupBoxEx1.Enabled = true;
				groupBoxEx2.Enabled = true;
			}
			else if (!theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET10000) && !theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET5000) && !theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.NET9000))
			{
				groupBox1.Enabled = false;
				groupBox2.Enabled = false;
				groupBoxEx1.Enabled = false;
				groupBoxEx2.Enabled = false;
				groupBoxEx3.Enabled = false;
				groupBoxEx4.Enabled = false;
			}
		}
		/// <summary>
		/// Builds a "number:Name" resource key and returns its localized string. An enum value
		/// outside the four cases passes an empty key. MOVIE gives the "2:Movie" entry, and
		/// GetMediaTypeNo later reads 2 back, provided the translation keeps the leading number and
		/// colon.
		/// </summary>
		private string GetMediaTypeString(MEDIA_TYPE nTypeIndex)
		{
			string text = string.Empty;
			switch (nTypeIndex)
			{
				case MEDIA_TYPE.NONE:
					text = "0:None";
					break;
				case MEDIA_TYPE.IMAGE:
					text = "1:Image";
					break;
				case MEDIA_TYPE.MOVIE:
					text = "2:Movie";
					break;
				case MEDIA_TYPE.URL:
					text = "3:URL";
					break;
			}
			return ResourceManage.GetString(text);
		}
		/// <summary>
		/// Fills slot nMediaIndex, 1 to 6, of the first media tab. An index of 0 changes nothing,
		/// and any other index outside 1 to 6 does the lookup but writes no box. Every row is
		/// scanned and the last match wins. With no match, the slot gets empty text and the type
		/// shows NONE. For example, image 12 whose row name is "Logo" yields "12:Logo" and the
		/// IMAGE type string.
		/// </summary>
		private void SetMediaInfo(int nMediaIndex, MEDIA_TYPE nTypeIndex, int nSelectedImageNo)
		{
			DataTable dataTable = null;
			string text = string.Empty;
			MEDIA_TYPE nTypeIndex2 = MEDIA_TYPE.NONE;
			if (nMediaIndex != 0)
			{
				// Image and movie numbers are both looked up in m_tableImage and differ only in
				// the type they report. A type of NONE or any other value leaves the text empty.
				switch (nTypeIndex)
				{
					case MEDIA_TYPE.IMAGE:
						m_tableImage.Get(out dataTable);
						foreach (DataRow dataRow in dataTable.Rows)
						{
							if (m_tableImage.GetNumericValue(dataRow, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImage.GetStringValue(dataRow, 1);
								nTypeIndex2 = MEDIA_TYPE.IMAGE;
							}
						}
						break;
					case MEDIA_TYPE.MOVIE:
						m_tableImage.Get(out dataTable);
						foreach (DataRow dataRow2 in dataTable.Rows)
						{
							if (m_tableImage.GetNumericValue(dataRow2, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImage.GetStringValue(dataRow2, 1);
								nTypeIndex2 = MEDIA_TYPE.MOVIE;
							}
						}
						break;
					case MEDIA_TYPE.URL:
						m_tableFreeMsg.Get(out dataTable);
						foreach (DataRow dataRow3 in dataTable.Rows)
						{
							if (m_tableImage.GetNumericValue(dataRow3, 0) == nSelectedImageNo)
							{
								// URL text comes from the free-message table's column 4, converted
								// by SlpDescTextUtils.GetAsText before it is appended after the
								// number and colon.
								text = nSelectedImageNo.ToString() + ":" + SlpDescTextUtils.GetAsText(m_tableFreeMsg.GetStringValue(dataRow3, 4));
								nTypeIndex2 = MEDIA_TYPE.URL;
							}
						}
						break;
				}
				switch (nMediaIndex)
				{
					case 1:
						textMediaSelectedImage1.Text = text;
						textMediaType1.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 2:
						textMediaSelectedImage2.Text = text;
						textMediaType2.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 3:
						textMediaSelectedImage3.Text = text;
						textMediaType3.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 4:
						textMediaSelectedImage4.Text = text;
						textMediaType4.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 5:
						textMediaSelectedImage5.Text = text;
						textMediaType5.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 6:
						textMediaSelectedImage6.Text = text;
						textMediaType6.Text = GetMediaTypeString(nTypeIndex2);
						break;
				}
			}
		}
		/// <summary>
		/// Reads the type text of slot nMediaIndex and parses the part before the first colon.
		/// "3:URL" gives 3. An empty text, an index outside 1 to 6, or a prefix that is not a
		/// number gives 0, because TryParse leaves 0 in result when it fails.
		/// </summary>
		private int GetMediaTypeNo(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaType1.Text;
					break;
				case 2:
					text = textMediaType2.Text;
					break;
				case 3:
					text = textMediaType3.Text;
					break;
				case 4:
					text = textMediaType4.Text;
					break;
				case 5:
					text = textMediaType5.Text;
					break;
				case 6:
					text = textMediaType6.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// Reads the selected-content text of a slot and returns its leading number. "12:Logo"
		/// gives 12. An empty slot or an unparsable prefix gives 0.
		/// </summary>
		private int GetMediaContentsNo(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaSelectedImage1.Text;
					break;
				case 2:
					text = textMediaSelectedImage2.Text;
					break;
				case 3:
					text = textMediaSelectedImage3.Text;
					break;
				case 4:
					text = textMediaSelectedImage4.Text;
					break;
				case 5:
					text = textMediaSelectedImage5.Text;
					break;
				case 6:
					text = textMediaSelectedImage6.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// Works like SetMediaInfo but looks images and movies up in m_tableImageUni8 and writes
		/// the Uni8 tab's boxes. URL slots still draw on the shared m_tableFreeMsg.
		/// </summary>
		private void SetMediaInfoUni8(int nMediaIndex, MEDIA_TYPE nTypeIndex, int nSelectedImageNo)
		{
			DataTable dataTable = null;
			string text = string.Empty;
			MEDIA_TYPE nTypeIndex2 = MEDIA_TYPE.NONE;
			if (nMediaIndex != 0)
			{
				switch (nTypeIndex)
				{
					case MEDIA_TYPE.IMAGE:
						m_tableImageUni8.Get(out dataTable);
						foreach (DataRow dataRow in dataTable.Rows)
						{
							if (m_tableImageUni8.GetNumericValue(dataRow, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImageUni8.GetStringValue(dataRow, 1);
								nTypeIndex2 = MEDIA_TYPE.IMAGE;
							}
						}
						break;
					case MEDIA_TYPE.MOVIE:
						m_tableImageUni8.Get(out dataTable);
						foreach (DataRow dataRow2 in dataTable.Rows)
						{
							if (m_tableImageUni8.GetNumericValue(dataRow2, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImageUni8.GetStringValue(dataRow2, 1);
								nTypeIndex2 = MEDIA_TYPE.MOVIE;
							}
						}
						break;
					case MEDIA_TYPE.URL:
						m_tableFreeMsg.Get(out dataTable);
						foreach (DataRow dataRow3 in dataTable.Rows)
						{
							if (m_tableImage.GetNumericValue(dataRow3, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + SlpDescTextUtils.GetAsText(m_tableFreeMsg.GetStringValue(dataRow3, 4));
								nTypeIndex2 = MEDIA_TYPE.URL;
							}
						}
						break;
				}
				switch (nMediaIndex)
				{
					case 1:
						textMediaSelectedImage1Uni8.Text = text;
						textMediaType1Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 2:
						textMediaSelectedImage2Uni8.Text = text;
						textMediaType2Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 3:
						textMediaSelectedImage3Uni8.Text = text;
						textMediaType3Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 4:
						textMediaSelectedImage4Uni8.Text = text;
						textMediaType4Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 5:
						textMediaSelectedImage5Uni8.Text = text;
						textMediaType5Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 6:
						textMediaSelectedImage6Uni8.Text = text;
						textMediaType6Uni8.Text = GetMediaTypeString(nTypeIndex2);
						break;
				}
			}
		}
		/// <summary>
		/// The Uni8 tab's counterpart of GetMediaTypeNo, with the same colon-prefix parsing and the
		/// same 0 result for empty or unknown input.
		/// </summary>
		private int GetMediaTypeNoUni8(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaType1Uni8.Text;
					break;
				case 2:
					text = textMediaType2Uni8.Text;
					break;
				case 3:
					text = textMediaType3Uni8.Text;
					break;
				case 4:
					text = textMediaType4Uni8.Text;
					break;
				case 5:
					text = textMediaType5Uni8.Text;
					break;
				case 6:
					text = textMediaType6Uni8.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// The Uni8 tab's counterpart of GetMediaContentsNo. It returns 0 when the slot text is
		/// empty or its prefix is not a number.
		/// </summary>
		private int GetMediaContentsNoUni8(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaSelectedImage1Uni8.Text;
					break;
				case 2:
					text = textMediaSelectedImage2Uni8.Text;
					break;
				case 3:
					text = textMediaSelectedImage3Uni8.Text;
					break;
				case 4:
					text = textMediaSelectedImage4Uni8.Text;
					break;
				case 5:
					text = textMediaSelectedImage5Uni8.Text;
					break;
				case 6:
					text = textMediaSelectedImage6Uni8.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// Works like SetMediaInfo but uses m_tableImageUni10 for images and movies and writes the
		/// Uni10 tab's boxes.
		/// </summary>
		private void SetMediaInfoUni10(int nMediaIndex, MEDIA_TYPE nTypeIndex, int nSelectedImageNo)
		{
			DataTable dataTable = null;
			string text = string.Empty;
			MEDIA_TYPE nTypeIndex2 = MEDIA_TYPE.NONE;
			if (nMediaIndex != 0)
			{
				switch (nTypeIndex)
				{
					case MEDIA_TYPE.IMAGE:
						m_tableImageUni10.Get(out dataTable);
						foreach (DataRow dataRow in dataTable.Rows)
						{
							if (m_tableImageUni10.GetNumericValue(dataRow, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImageUni10.GetStringValue(dataRow, 1);
								nTypeIndex2 = MEDIA_TYPE.IMAGE;
							}
						}
						break;
					case MEDIA_TYPE.MOVIE:
						m_tableImageUni10.Get(out dataTable);
						foreach (DataRow dataRow2 in dataTable.Rows)
						{
							if (m_tableImageUni10.GetNumericValue(dataRow2, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + m_tableImageUni10.GetStringValue(dataRow2, 1);
								nTypeIndex2 = MEDIA_TYPE.MOVIE;
							}
						}
						break;
					case MEDIA_TYPE.URL:
						m_tableFreeMsg.Get(out dataTable);
						foreach (DataRow dataRow3 in dataTable.Rows)
						{
							if (m_tableImage.GetNumericValue(dataRow3, 0) == nSelectedImageNo)
							{
								text = nSelectedImageNo.ToString() + ":" + SlpDescTextUtils.GetAsText(m_tableFreeMsg.GetStringValue(dataRow3, 4));
								nTypeIndex2 = MEDIA_TYPE.URL;
							}
						}
						break;
				}
				switch (nMediaIndex)
				{
					case 1:
						textMediaSelectedImage1Uni10.Text = text;
						textMediaType1Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 2:
						textMediaSelectedImage2Uni10.Text = text;
						textMediaType2Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 3:
						textMediaSelectedImage3Uni10.Text = text;
						textMediaType3Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 4:
						textMediaSelectedImage4Uni10.Text = text;
						textMediaType4Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 5:
						textMediaSelectedImage5Uni10.Text = text;
						textMediaType5Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
					case 6:
						textMediaSelectedImage6Uni10.Text = text;
						textMediaType6Uni10.Text = GetMediaTypeString(nTypeIndex2);
						break;
				}
			}
		}
		/// <summary>
		/// The Uni10 tab's counterpart of GetMediaTypeNo, parsing the number before the first colon
		/// of the slot's type text.
		/// </summary>
		private int GetMediaTypeNoUni10(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaType1Uni10.Text;
					break;
				case 2:
					text = textMediaType2Uni10.Text;
					break;
				case 3:
					text = textMediaType3Uni10.Text;
					break;
				case 4:
					text = textMediaType4Uni10.Text;
					break;
				case 5:
					text = textMediaType5Uni10.Text;
					break;
				case 6:
					text = textMediaType6Uni10.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// The Uni10 tab's counterpart of GetMediaContentsNo, returning 0 for an empty or
		/// unparsable slot text.
		/// </summary>
		private int GetMediaContentsNoUni10(int nMediaIndex)
		{
			int result = 0;
			string text = string.Empty;
			switch (nMediaIndex)
			{
				case 1:
					text = textMediaSelectedImage1Uni10.Text;
					break;
				case 2:
					text = textMediaSelectedImage2Uni10.Text;
					break;
				case 3:
					text = textMediaSelectedImage3Uni10.Text;
					break;
				case 4:
					text = textMediaSelectedImage4Uni10.Text;
					break;
				case 5:
					text = textMediaSelectedImage5Uni10.Text;
					break;
				case 6:
					text = textMediaSelectedImage6Uni10.Text;
					break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				int.TryParse(text.Split(':')[0], out result);
			}
			return result;
		}
		/// <summary>
		/// Tables are fetched first because the SetMediaInfo calls further down read them. Then
		/// each control is set from a fixed column of m_dataRow.
		/// </summary>
		private void EditScrollMsg_Load(object sender, EventArgs e)
		{
			nSlpDataTableFreeMsg = (SlpDataTableId)(theApp.theSetup.m_GeneralSettings.m_nFreeMsgUrlFroNet4 + SlpDataTableId.FreeMessage1 - 1);
			m_tableImage = m_SlpClient.GetTable(SlpDataTableId.Image);
			m_tableImageUni8 = m_SlpClient.GetTable(SlpDataTableId.ImageUni8);
			m_tableImageUni10 = m_SlpClient.GetTable(SlpDataTableId.ImageUni10);
			// Must follow the computation of nSlpDataTableFreeMsg on the line above, since the
			// free-message table is chosen by that id.
			m_tableFreeMsg = m_SlpClient.GetTable(nSlpDataTableFreeMsg);
			numTextMessageNo.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 0);
			// The message-number bounds come from the table itself, so the box accepts only record
			// numbers the table allows.
			numTextMessageNo.MinimumValue = m_tableScrollMsg.MinRecNo;
			numTextMessageNo.MaximumValue = (int)m_tableScrollMsg.MaxRecNo;
			// Setting SelectedIndex to a stored value at or beyond the combo's item count throws
			// ArgumentOutOfRangeException, so each stored column must fit its list.
			comboDisplayMode.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 2);
			comboDisplayDay.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 3);
			checkBoxConsecutive.Checked = m_tableScrollMsg.GetNumericValue(m_dataRow, 5) > 0;
			checkBoxReverse.Checked = m_tableScrollMsg.GetNumericValue(m_dataRow, 6) > 0;
			textBoxMsg.Text = m_tableScrollMsg.GetStringValue(m_dataRow, 7);
			// Column 4 packs two numbers as start * 100 + end. A stored 815 gives a start of 8 and
			// an end of 15.
			int numericValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 4);
			numTextStartTime.NumValue = numericValue / 100;
			numTextEndTime.NumValue = numericValue % 100;
			textBoxMsg.MaxLength = ScrollMsgTable.MaxTextLength;
			if (theApp.theSetup.m_GeneralSettings.IsAsianCountry)
			{
				// For Asian country versions the limit is halved with integer division, so a limit
				// of 101 becomes 50.
				textBoxMsg.MaxLength /= 2;
			}
			// OK stays disabled only when the client cannot update ScrollMsg and the record is not
			// new.
			buttonOK.Enabled = (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.ScrollMsg) || m_bIsAddNew);
			RefreshEnable();
			comboBoxDisplay.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 8);
			comboBoxSpeed.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 10);
			comboBoxSize.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 9);
			comboBoxNoTimeFlash.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 11);
			// The flash-count combo is usable only while the first display option is selected.
			// This state is set once here, from the loaded value.
			comboBoxNoTimeFlash.Enabled = (comboBoxDisplay.SelectedIndex == 0);
			comboMovSpd.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 12);
			comboDisTp.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 13);
			comboImgSp.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 15);
			numTextBoxWaitTm1.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 14);
			comboImageNo.SelectedIndex = 0;
			numTextBoxImage1.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 16);
			numTextBoxImage2.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 17);
			numTextBoxImage3.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 18);
			numTextBoxImage4.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 19);
			numTextBoxImage5.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 20);
			numTextBoxImage6.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 21);
			// Called after the six image numbers are loaded from columns 16 to 21.
			EditImage();
			if (!m_bIsAddNew)
			{
				SetcomboNoIndex1();
			}
			// The text speed lists hold the speeds' names, by which the conversions find them.
			comboBoxTextSpeed.Items.AddRange(Enum.GetNames(typeof(Uni9TextSpeed)));
			comboBoxTextSpeedUni8.Items.AddRange(Enum.GetNames(typeof(Uni8TextSpeed)));
			comboBoxTextSpeedUni10.Items.AddRange(Enum.GetNames(typeof(Uni10TextSpeed)));
			// The items are added first because SelectedIndex can only point into an existing
			// list. The stored speed is converted to an index instead of being used directly.
			comboBoxTextSpeed.SelectedIndex = ConvertUni9TextSpeedToIndex(m_tableScrollMsg.GetNumericValue(m_dataRow, 22));
			comboBoxTextDisplayType.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 23);
			comboBoxImageDisType.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 25);
			numTextBoxNoOfTimeToDis.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 24);
			// The field-number selector on each tab starts at its first entry.
			comboBoxSelImageFieldNo.SelectedIndex = 0;
			comboBoxTextSpeedUni8.SelectedIndex = ConvertUni8TextSpeedToIndex(m_tableScrollMsg.GetNumericValue(m_dataRow, 38));
			comboBoxTextDisplayTypeUni8.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 39);
			comboBoxImageDisTypeUni8.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 41);
			numTextBoxNoOfTimeToDisUni8.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 40);
			comboBoxSelImageFieldNoUni8.SelectedIndex = 0;
			comboBoxTextSpeedUni10.SelectedIndex = ConvertUni10TextSpeedToIndex(m_tableScrollMsg.GetNumericValue(m_dataRow, 54));
			comboBoxTextDisplayTypeUni10.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 55);
			comboBoxImageDisTypeUni10.SelectedIndex = m_tableScrollMsg.GetNumericValue(m_dataRow, 57);
			numTextBoxNoOfTimeToDisUni10.NumValue = m_tableScrollMsg.GetNumericValue(m_dataRow, 56);
			comboBoxSelImageFieldNoUni10.SelectedIndex = 0;
			// Slots 1 to 6 of the first media tab take their type from columns 32 to 37 and their
			// content number from columns 26 to 31. Slot 1, for example, reads column 32 for its
			// type and column 26 for its number.
			SetMediaInfo(1, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 32), m_tableScrollMsg.GetNumericValue(m_dataRow, 26));
			SetMediaInfo(2, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 33), m_tableScrollMsg.GetNumericValue(m_dataRow, 27));
			SetMediaInfo(3, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 34), m_tableScrollMsg.GetNumericValue(m_dataRow, 28));
			SetMediaInfo(4, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 35), m_tableScrollMsg.GetNumericValue(m_dataRow, 29));
			SetMediaInfo(5, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 36), m_tableScrollMsg.GetNumericValue(m_dataRow, 30));
			SetMediaInfo(6, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 37), m_tableScrollMsg.GetNumericValue(m_dataRow, 31));
			// The Uni8 tab uses columns 48 to 53 for its types and 42 to 47 for its numbers.
			SetMediaInfoUni8(1, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 48), m_tableScrollMsg.GetNumericValue(m_dataRow, 42));
			SetMediaInfoUni8(2, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 49), m_tableScrollMsg.GetNumericValue(m_dataRow, 43));
			SetMediaInfoUni8(3, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 50), m_tableScrollMsg.GetNumericValue(m_dataRow, 44));
			SetMediaInfoUni8(4, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 51), m_tableScrollMsg.GetNumericValue(m_dataRow, 45));
			SetMediaInfoUni8(5, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 52), m_tableScrollMsg.GetNumericValue(m_dataRow, 46));
			SetMediaInfoUni8(6, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 53), m_tableScrollMsg.GetNumericValue(m_dataRow, 47));
			// The Uni10 tab uses columns 64 to 69 for its types and 58 to 63 for its numbers.
			SetMediaInfoUni10(1, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 64), m_tableScrollMsg.GetNumericValue(m_dataRow, 58));
			SetMediaInfoUni10(2, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 65), m_tableScrollMsg.GetNumericValue(m_dataRow, 59));
			SetMediaInfoUni10(3, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 66), m_tableScrollMsg.GetNumericValue(m_dataRow, 60));
			SetMediaInfoUni10(4, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 67), m_tableScrollMsg.GetNumericValue(m_dataRow, 61));
			SetMediaInfoUni10(5, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 68), m_tableScrollMsg.GetNumericValue(m_dataRow, 62));
			SetMediaInfoUni10(6, (MEDIA_TYPE)m_tableScrollMsg.GetNumericValue(m_dataRow, 69), m_tableScrollMsg.GetNumericValue(m_dataRow, 63));
			EditImageNet4();
			if (!m_bIsAddNew)
			{
				SetcomboNoIndexNet4();
			}
			m_bIsAddNew = false;
			EditImageUni8();
			if (!m_bIsAddNew)
			{
				SetcomboNoIndexUni8();
			}
			m_bIsAddNew = false;
			EditImageUni10();
			if (!m_bIsAddNew)
			{
				SetcomboNoIndexUni10();
			}
			SlpUtils.ModifyFonts(textBoxMsg);
			// Appends the client's database name to the form title.
			Text = Text + " - " + m_SlpClient.GetDBName;
			// The snapshot is taken after every tab has been filled, so oldValue reflects the
			// loaded state of the whole dialog.
			SetArrayList(oldValue);
			IParentForm parentForm = (IParentForm)base.MdiParent;
		}
	}
}
#pragma warning restore CS0108, CS0114
