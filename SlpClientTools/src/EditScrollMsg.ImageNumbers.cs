/*
 * Drives the image-number part of the scroll-message editor: six numeric slots picked through
 * comboImageNo, and three media lists (Net4, Uni8, Uni10), each with its own field selector and
 * preview box. Each image list is loaded with m_SlpClient.GetAllRecords and sorted on column 0.
 * Its names are then copied into a combo after a leading "None" entry, so a combo index equals one
 * plus the row's position in the list. The GetSelectImage methods walk a list, counting rows into
 * nSelectIndex or its Net4, Uni8 and Uni10 counterparts. They show the matching row's bytes in a
 * preview and pass its number on through SetImageNo or the SetImageNo* and SetMediaInfo* methods,
 * and the index-setting methods then use that count to select the combo entry. A single m_Image
 * field is shared by all four preview boxes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
  public partial class EditScrollMsg : Teltavik.Slp.UI.WinControls.FormEx
  {
    /// <summary>
    /// Picks the first of the six slots holding a number above zero, checking slots 1 to 6 in
    /// order, selects that slot in comboImageNo, loads its image, and then syncs comboNo. Example:
    /// slots 1 and 2 at zero and slot 3 at 12 give slot index 3 and a lookup of image 12. When
    /// every slot is zero, nothing is loaded and nSelectIndex keeps its earlier value for
    /// SetcomboNoIndex.
    /// </summary>
    private void SetcomboNoIndex1()
    {
      if (numTextBoxImage1.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 1;
        GetSelectImage(numTextBoxImage1.NumValue);
      }
      else if (numTextBoxImage2.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 2;
        GetSelectImage(numTextBoxImage2.NumValue);
      }
      else if (numTextBoxImage3.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 3;
        GetSelectImage(numTextBoxImage3.NumValue);
      }
      else if (numTextBoxImage4.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 4;
        GetSelectImage(numTextBoxImage4.NumValue);
      }
      else if (numTextBoxImage5.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 5;
        GetSelectImage(numTextBoxImage5.NumValue);
      }
      else if (numTextBoxImage6.NumValue > 0)
      {
        comboImageNo.SelectedIndex = 6;
        GetSelectImage(numTextBoxImage6.NumValue);
      }

      SetcomboNoIndex();
    }

    /// <summary>
    /// nSelectIndex is the one-based row position left by GetSelectImage. It lines up with comboNo
    /// because RefreshImageCombox puts "None" at index 0 and the names after it in list order. Zero
    /// means comboNo is left alone.
    /// </summary>
    private void SetcomboNoIndex()
    {
      if (nSelectIndex != 0)
      {
        comboNo.SelectedIndex = nSelectIndex;
      }
    }

    private void SetcomboNoIndexNet4()
    {
      // The contents number is read first for the current field index and, after the field combo
      // moves to index 1, read again for index 1. If the combo did not already stand at 1, the
      // value checked and the value loaded come from different fields.
      if (GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex) > 0)
      {
        comboBoxSelImageFieldNo.SelectedIndex = 1;
        GetSelectImageNet4(GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex));
      }

      SetcomboxImageNoIndexNet4();
    }

    /// <summary>
    /// Finds the row of m_aImageListNet4 whose column 0 equals nIdex, counting rows into
    /// nSelectIndexNet4 on the way, then shows its image and passes its number and type to
    /// SetImageNoNet4. A zero nIdex returns before the counter is reset, so the previous position
    /// stays.
    /// </summary>
    private void GetSelectImageNet4(int nIdex)
    {
      if (nIdex == 0)
      {
        return;
      }

      int nImageNo = 0;
      nSelectIndexNet4 = 0;

      foreach (ArrayList item in m_aImageListNet4)
      {
        // The counter goes up before the comparison, so the first row gives 1, matching its combo
        // index after "None". Example: numbers 3, 7, 12 and nIdex 7 leave the count at 2.
        nSelectIndexNet4++;
        if (nIdex == Convert.ToInt32(item[0]))
        {
          // Built from the number and column 3, e.g. number 7 with type "MP4" gives "7.MP4".
          string filename = item[0].ToString() + "." + item[3].ToString();
          byte[] bytes = null;

          // Column 4 may hold DBNull when the row has no stored bytes; bytes then stays null and
          // the preview is cleared below.
          if (!(item[4] is DBNull))
          {
            bytes = (byte[])item[4];
          }

          // Because m_Image is shared by all preview boxes, the old image is disposed only when
          // IsImageShownByOtherPreview reports it is not on another box.
          if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageNet4))
          {
            m_Image.Dispose();
            m_Image = null;
          }

          m_Image = SlpUtils.GetImageFromBytes(bytes);

          // The image is shown only when it decoded and ClientUtils.ExistsNet4ImageFile finds the
          // file named above. Otherwise the preview is blanked, although the number is still
          // recorded below.
          if (m_Image != null && ClientUtils.ExistsNet4ImageFile(filename))
          {
            pictureBoxImageNet4.Image = m_Image;

            // Zoom is used when the image is larger than the box in either dimension, e.g. 800x600
            // in a 400x300 box; a 200x100 image is centred at its own size.
            if (m_Image.Width > pictureBoxImageNet4.Width || m_Image.Height > pictureBoxImageNet4.Height)
            {
              pictureBoxImageNet4.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
              pictureBoxImageNet4.SizeMode = PictureBoxSizeMode.CenterImage;
            }
          }
          else
          {
            pictureBoxImageNet4.Image = null;
          }

          nImageNo = Convert.ToInt32(item[0]);
          // On this path nIdex is nonzero, so SetImageNoNet4 never takes its NONE branch here.
          SetImageNoNet4(nImageNo, item[3].ToString());
          return;
        }
      }

      // When no row matched, the preview is cleared, nothing is recorded, and nSelectIndexNet4 is
      // left at the row count.
      nImageNo = 0;
      pictureBoxImageNet4.Image = null;
    }

    /// <summary>
    /// Records the media for the current field of comboBoxSelImageFieldNo through SetMediaInfo. It
    /// does so only when a field other than index 0 is chosen and rdoImageSelectImg is checked.
    /// </summary>
    private void SetImageNoNet4(int SetImageNo, string ImageType)
    {
      if (comboBoxSelImageFieldNo.SelectedIndex == 0)
      {
        return;
      }

      if (!(rdoImageSelectImg.Checked))
      {
        return;
      }

      // A zero number with no type is stored as MEDIA_TYPE.NONE.
      if ((SetImageNo == 0) && (string.IsNullOrEmpty(ImageType)))
      {
        SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, MEDIA_TYPE.NONE, SetImageNo);
        return;
      }

      MEDIA_TYPE m_Media_Type = MEDIA_TYPE.NONE;
      // The type compare ignores case, so "mp4" also counts as MOVIE. Any other type, including an
      // empty one paired with a nonzero number, counts as IMAGE.
      if (ImageType.ToUpper() == "MP4")
      {
        m_Media_Type = MEDIA_TYPE.MOVIE;
      }
      else
      {
        m_Media_Type = MEDIA_TYPE.IMAGE;
      }

      SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, m_Media_Type, SetImageNo);
    }

    private void SetcomboxImageNoIndexNet4()
    {
      if (nSelectIndexNet4 != 0 && nSelectIndexNet4 < comboBoxImageNoNet4.Items.Count)
      {
        comboBoxImageNoNet4.SelectedIndex = nSelectIndexNet4;
      }
    }

    /// <summary>
    /// Same steps as SetcomboNoIndexNet4 for the Uni8 field combo, using GetMediaContentsNoUni8 and
    /// m_aImageListUni8.
    /// </summary>
    private void SetcomboNoIndexUni8()
    {
      if (GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex) > 0)
      {
        comboBoxSelImageFieldNoUni8.SelectedIndex = 1;
        GetSelectImageUni8(GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex));
      }

      SetcomboxImageNoIndexUni8();
    }

    /// <summary>
    /// Mirrors GetSelectImageNet4 over m_aImageListUni8 and pictureBoxImageUni8. The file is
    /// checked with ClientUtils.ExistsUni8ImageFile, and the row position lands in
    /// nSelectIndexUni8.
    /// </summary>
    private void GetSelectImageUni8(int nIdex)
    {
      if (nIdex == 0)
      {
        return;
      }

      int nImageNo = 0;
      nSelectIndexUni8 = 0;

      foreach (ArrayList item in m_aImageListUni8)
      {
        nSelectIndexUni8++;
        if (nIdex == Convert.ToInt32(item[0]))
        {
          string filename = item[0].ToString() + "." + item[3].ToString();
          byte[] bytes = null;

          if (!(item[4] is DBNull))
          {
            bytes = (byte[])item[4];
          }

          // Same shared-image rule as the Net4 preview: m_Image is disposed only if no other
          // preview box shows it.
          if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageUni8))
          {
            m_Image.Dispose();
            m_Image = null;
          }

          m_Image = SlpUtils.GetImageFromBytes(bytes);

          if (m_Image != null && ClientUtils.ExistsUni8ImageFile(filename))
          {
            pictureBoxImageUni8.Image = m_Image;

            if (m_Image.Width > pictureBoxImageUni8.Width || m_Image.Height > pictureBoxImageUni8.Height)
            {
              pictureBoxImageUni8.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
              pictureBoxImageUni8.SizeMode = PictureBoxSizeMode.CenterImage;
            }
          }
          else
          {
            pictureBoxImageUni8.Image = null;
          }

          nImageNo = Convert.ToInt32(item[0]);
          SetImageNoUni8(nImageNo, item[3].ToString());
          return;
        }
      }

      nImageNo = 0;
      pictureBoxImageUni8.Image = null;
    }

    /// <summary>
    /// Same gates and MP4 test as SetImageNoNet4, guarded by comboBoxSelImageFieldNoUni8 and
    /// rdoImageSelectImgUni8 and writing through SetMediaInfoUni8.
    /// </summary>
    private void SetImageNoUni8(int SetImageNo, string ImageType)
    {
      if (comboBoxSelImageFieldNoUni8.SelectedIndex == 0)
      {
        return;
      }

      if (!(rdoImageSelectImgUni8.Checked))
      {
        return;
      }

      if ((SetImageNo == 0) && (string.IsNullOrEmpty(ImageType)))
      {
        SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, MEDIA_TYPE.NONE, SetImageNo);
        return;
      }

      MEDIA_TYPE m_Media_Type = MEDIA_TYPE.NONE;
      if (ImageType.ToUpper() == "MP4")
      {
        m_Media_Type = MEDIA_TYPE.MOVIE;
      }
      else
      {
        m_Media_Type = MEDIA_TYPE.IMAGE;
      }

      SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, m_Media_Type, SetImageNo);
    }

    /// <summary>
    /// A zero position is skipped because index 0 is "None". A position at or past the item count,
    /// which happens when the Uni8 image directory is missing, is skipped too.
    /// </summary>
    private void SetcomboxImageNoIndexUni8()
    {
      if (nSelectIndexUni8 != 0 && nSelectIndexUni8 < comboBoxImageNoUni8.Items.Count)
      {
        comboBoxImageNoUni8.SelectedIndex = nSelectIndexUni8;
      }
    }

    /// <summary>
    /// Uni10 version of the same sequence, using GetMediaContentsNoUni10, m_aImageListUni10 and
    /// SetcomboxImageNoIndexUni10.
    /// </summary>
    private void SetcomboNoIndexUni10()
    {
      if (GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex) > 0)
      {
        comboBoxSelImageFieldNoUni10.SelectedIndex = 1;
        GetSelectImageUni10(GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex));
      }

      SetcomboxImageNoIndexUni10();
    }

    /// <summary>
    /// Mirrors GetSelectImageNet4 over m_aImageListUni10 and pictureBoxImageUni10, with the
    /// position kept in nSelectIndexUni10.
    /// </summary>
    private void GetSelectImageUni10(int nIdex)
    {
      if (nIdex == 0)
      {
        return;
      }

      int nImageNo = 0;
      nSelectIndexUni10 = 0;

      foreach (ArrayList item in m_aImageListUni10)
      {
        nSelectIndexUni10++;
        if (nIdex == Convert.ToInt32(item[0]))
        {
          string filename = item[0].ToString() + "." + item[3].ToString();
          byte[] bytes = null;

          if (!(item[4] is DBNull))
          {
            bytes = (byte[])item[4];
          }

          if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageUni10))
          {
            m_Image.Dispose();
            m_Image = null;
          }

          m_Image = SlpUtils.GetImageFromBytes(bytes);

          // The preview needs both a decoded image and an existing file per
          // ClientUtils.ExistsUni10ImageFile; if either is missing, the box stays empty.
          if (m_Image != null && ClientUtils.ExistsUni10ImageFile(filename))
          {
            pictureBoxImageUni10.Image = m_Image;

            if (m_Image.Width > pictureBoxImageUni10.Width || m_Image.Height > pictureBoxImageUni10.Height)
            {
              pictureBoxImageUni10.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
              pictureBoxImageUni10.SizeMode = PictureBoxSizeMode.CenterImage;
            }
          }
          else
          {
            pictureBoxImageUni10.Image = null;
          }

          nImageNo = Convert.ToInt32(item[0]);
          SetImageNoUni10(nImageNo, item[3].ToString());
          return;
        }
      }

      nImageNo = 0;
      pictureBoxImageUni10.Image = null;
    }

    /// <summary>
    /// Same as SetImageNoNet4, gated on comboBoxSelImageFieldNoUni10 and rdoImageSelectImgUni10 and
    /// writing through SetMediaInfoUni10.
    /// </summary>
    private void SetImageNoUni10(int SetImageNo, string ImageType)
    {
      if (comboBoxSelImageFieldNoUni10.SelectedIndex == 0)
      {
        return;
      }

      if (!(rdoImageSelectImgUni10.Checked))
      {
        return;
      }

      if ((SetImageNo == 0) && (string.IsNullOrEmpty(ImageType)))
      {
        SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, MEDIA_TYPE.NONE, SetImageNo);
        return;
      }

      MEDIA_TYPE m_Media_Type = MEDIA_TYPE.NONE;
      if (ImageType.ToUpper() == "MP4")
      {
        m_Media_Type = MEDIA_TYPE.MOVIE;
      }
      else
      {
        m_Media_Type = MEDIA_TYPE.IMAGE;
      }

      SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, m_Media_Type, SetImageNo);
    }

    private void SetcomboxImageNoIndexUni10()
    {
      if (nSelectIndexUni10 != 0 && nSelectIndexUni10 < comboBoxImageNoUni10.Items.Count)
      {
        comboBoxImageNoUni10.SelectedIndex = nSelectIndexUni10;
      }
    }

    /// <summary>
    /// SetValues runs before m_bIsSave is set and before oldValue is passed to SetArrayList. The
    /// form closes itself only when it has an MDI parent.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      SetValues();

      m_bIsSave = true;
      SetArrayList(oldValue);
      if (MdiParent != null) Close();
    }

    /// <summary>
    /// The flash-time combo is usable only while the first display option is selected; every other
    /// option disables it.
    /// </summary>
    private void comboBoxDisplay_SelectedIndexChanged(object sender, EventArgs e)
    {
      comboBoxNoTimeFlash.Enabled = (comboBoxDisplay.SelectedIndex == 0);
    }

    /// <summary>
    /// Writes the number into the slot chosen in comboImageNo. Slot index 0 or any index above 6
    /// writes nothing, and callers pass 0 to clear the slot.
    /// </summary>
    private void SetImageNo(int SetImageNo)
    {
      if (comboImageNo.SelectedIndex == 1)
      {
        numTextBoxImage1.NumValue = SetImageNo;
      }

      if (comboImageNo.SelectedIndex == 2)
      {
        numTextBoxImage2.NumValue = SetImageNo;
      }

      if (comboImageNo.SelectedIndex == 3)
      {
        numTextBoxImage3.NumValue = SetImageNo;
      }

      if (comboImageNo.SelectedIndex == 4)
      {
        numTextBoxImage4.NumValue = SetImageNo;
      }

      if (comboImageNo.SelectedIndex == 5)
      {
        numTextBoxImage5.NumValue = SetImageNo;
      }

      if (comboImageNo.SelectedIndex == 6)
      {
        numTextBoxImage6.NumValue = SetImageNo;
      }
    }

    /// <summary>
    /// The sort must come before RefreshImageCombox, because combo entries are added in list order
    /// and GetSelectImage relies on a combo index equalling one plus the row position.
    /// </summary>
    private void EditImage()
    {
      m_aImageList = GetAllImage();
      // The comparer is built for column 0, the column every lookup here matches against the image
      // number.
      IComparer objCompare = new ArrayComparerByNumeric(0);
      m_aImageList.Sort(objCompare);
      RefreshImageCombox();
    }

    private void EditImageNet4()
    {
      m_aImageListNet4 = GetAllImageNet4();
      IComparer objCompare = new ArrayComparerByNumeric(0);
      m_aImageListNet4.Sort(objCompare);
      RefreshImageNet4Combox();
    }

    /// <summary>
    /// GetAllRecords fills arr through its out parameter from the Net4 image table, with null as
    /// the second argument. The list is returned as given, with no check.
    /// </summary>
    private ArrayList GetAllImageNet4()
    {
      ArrayList arr = null;

      m_SlpClient.GetAllRecords(Teltavik.Slp.Setup.SlpDataTableId.weigh_net4_image_File, null, out arr);
      return arr;
    }

    /// <summary>
    /// Index 0 is always "None", so the combo is never empty and the count check below always
    /// passes. Image names are added only when the image directory exists; without it, only "None"
    /// is listed while m_aImageListNet4 stays full, and the position found by GetSelectImageNet4
    /// can then point past the list, which SetcomboxImageNoIndexNet4 skips.
    /// </summary>
    private void RefreshImageNet4Combox()
    {
      comboBoxImageNoNet4.Items.Clear();
      comboBoxImageNoNet4.Items.Add(ResourceManage.GetString("TitleNone"));
      string FilePath;
      if (ClientUtils.ExistsImageDirectory(out FilePath))
      {
        foreach (ArrayList array in m_aImageListNet4)
        {
          comboBoxImageNoNet4.Items.Add(array[1].ToString());
        }
      }

      if (comboBoxImageNoNet4.Items.Count > 0)
      {
        comboBoxImageNoNet4.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Same load, sort and refresh order as EditImageNet4, for the Uni8 table.
    /// </summary>
    private void EditImageUni8()
    {
      m_aImageListUni8 = GetAllImageUni8();
      IComparer objCompare = new ArrayComparerByNumeric(0);
      m_aImageListUni8.Sort(objCompare);
      RefreshImageUni8Combox();
    }

    private ArrayList GetAllImageUni8()
    {
      ArrayList arr = null;

      m_SlpClient.GetAllRecords(Teltavik.Slp.Setup.SlpDataTableId.weigh_uni8_image_File, null, out arr);
      return arr;
    }

    /// <summary>
    /// Like RefreshImageNet4Combox, but names are added only when
    /// ClientUtils.ExistsUni8ImageDirectory succeeds; its out path is not used.
    /// </summary>
    private void RefreshImageUni8Combox()
    {
      comboBoxImageNoUni8.Items.Clear();
      comboBoxImageNoUni8.Items.Add(ResourceManage.GetString("TitleNone"));
      string FilePath;
      if (ClientUtils.ExistsUni8ImageDirectory(out FilePath))
      {
        foreach (ArrayList array in m_aImageListUni8)
        {
          comboBoxImageNoUni8.Items.Add(array[1].ToString());
        }
      }

      if (comboBoxImageNoUni8.Items.Count > 0)
      {
        comboBoxImageNoUni8.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Same load, sort and refresh order for the Uni10 table.
    /// </summary>
    private void EditImageUni10()
    {
      m_aImageListUni10 = GetAllImageUni10();
      IComparer objCompare = new ArrayComparerByNumeric(0);
      m_aImageListUni10.Sort(objCompare);
      RefreshImageUni10Combox();
    }

    private ArrayList GetAllImageUni10()
    {
      ArrayList arr = null;

      m_SlpClient.GetAllRecords(Teltavik.Slp.Setup.SlpDataTableId.weigh_uni10_image_File, null, out arr);
      return arr;
    }

    /// <summary>
    /// Names are added only when ClientUtils.ExistsUni10ImageDirectory succeeds; without it the
    /// combo holds only "None" while m_aImageListUni10 stays full.
    /// </summary>
    private void RefreshImageUni10Combox()
    {
      comboBoxImageNoUni10.Items.Clear();
      comboBoxImageNoUni10.Items.Add(ResourceManage.GetString("TitleNone"));
      string FilePath;
      if (ClientUtils.ExistsUni10ImageDirectory(out FilePath))
      {
        foreach (ArrayList array in m_aImageListUni10)
        {
          comboBoxImageNoUni10.Items.Add(array[1].ToString());
        }
      }

      if (comboBoxImageNoUni10.Items.Count > 0)
      {
        comboBoxImageNoUni10.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Reads the general image table, whose list feeds comboNo and the six numeric slots.
    /// </summary>
    private ArrayList GetAllImage()
    {
      ArrayList arr = null;

      m_SlpClient.GetAllRecords(Teltavik.Slp.Setup.SlpDataTableId.weigh_ImageFile, null, out arr);
      return arr;
    }

    /// <summary>
    /// There is no directory check here, unlike the Net4, Uni8 and Uni10 combos: every row's
    /// column-1 name is listed after "None".
    /// </summary>
    private void RefreshImageCombox()
    {
      comboNo.Items.Clear();
      comboNo.Items.Add(ResourceManage.GetString("TitleNone"));
      foreach (ArrayList array in m_aImageList)
      {
        comboNo.Items.Add(array[1].ToString());
      }

      if (comboNo.Items.Count > 0)
      {
        comboNo.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Handles a pick in comboNo. "None" clears the preview and writes 0 into the current slot.
    /// Otherwise the row is found by comparing column 1 with the combo text, so with duplicate
    /// names the first row wins; its image is shown and its number stored in the slot.
    /// </summary>
    private void comboNo_SelectedIndexChanged(object sender, EventArgs e)
    {
      int nImageNo = 0;
      if (comboNo.SelectedIndex == 0)
      {
        nImageNo = 0;
        pictureBoxImage.Image = null;
        SetImageNo(0);
        return;
      }

      foreach (ArrayList array in m_aImageList)
      {
        if (array[1].ToString() == comboNo.Text)
        {
          if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImage))
          {
            m_Image.Dispose();
          }

          m_Image = SlpUtils.GetImageFromBytes((byte[])array[4]);
          if (m_Image != null)
          {
            if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)
            {
              pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
              pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
            }
          }

          // The preview takes m_Image even when decoding returned null, which empties the box; in
          // that case the size mode keeps its previous value.
          pictureBoxImage.Image = m_Image;
          nImageNo = Convert.ToInt32(array[0]);
          SetImageNo(nImageNo);
          return;
        }
      }

      // When no name matched, the preview is cleared and the slot is left unchanged.
      nImageNo = 0;
      pictureBoxImage.Image = null;
    }

    /// <summary>
    /// Handles a change of slot, and index 0 does nothing. For a slot holding a number, that image
    /// is loaded and comboNo moved to its row. For an empty slot, comboNo is reset to "None" and
    /// the preview cleared, but only when m_aImageList has rows.
    /// </summary>
    private void comboImageNo_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (comboImageNo.SelectedIndex == 0)
      {
        return;
      }

      if (ValueIsExit(comboImageNo.SelectedIndex))
      {
        int nIdex = 0;
        GetSelectIndex(ref nIdex);
        GetSelectImage(nIdex);
        SetcomboNoIndex();
      }
      else
      {
        if (!(m_aImageList == null) && !(m_aImageList.Count < 1))
        {
          comboNo.SelectedIndex = 0;
          pictureBoxImage.Image = null;
        }
      }
    }

    /// <summary>
    /// Same search as GetSelectImageNet4 but over m_aImageList with no file check, storing the
    /// found number into the current slot via SetImageNo. On a miss, nSelectIndex is left at the
    /// row count.
    /// </summary>
    private void GetSelectImage(int nIdex)
    {
      if (nIdex == 0)
      {
        return;
      }

      int nImageNo = 0;
      nSelectIndex = 0;

      foreach (ArrayList item in m_aImageList)
      {
        nSelectIndex++;
        if (nIdex == Convert.ToInt32(item[0]))
        {
          if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImage))
          {
            m_Image.Dispose();
          }

          m_Image = SlpUtils.GetImageFromBytes((byte[])item[4]);
          if (m_Image != null)
          {
            if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)
            {
              pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
              pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
            }
          }

          pictureBoxImage.Image = m_Image;
          nImageNo = Convert.ToInt32(item[0]);
          SetImageNo(nImageNo);
          return;
        }
      }

      nImageNo = 0;
      pictureBoxImage.Image = null;
    }

    /// <summary>
    /// Returns false only for slots 1 to 6 whose number is 0; every other index, including one
    /// above 6, returns true.
    /// </summary>
    private bool ValueIsExit(int selectIndex)
    {
      if (selectIndex == 1)
      {
        if (numTextBoxImage1.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage1.NumValue;
          return true;
        }
      }

      if (selectIndex == 2)
      {
        if (numTextBoxImage2.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage2.NumValue;
          return true;
        }
      }

      if (selectIndex == 3)
      {
        if (numTextBoxImage3.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage3.NumValue;
          return true;
        }
      }

      if (selectIndex == 4)
      {
        if (numTextBoxImage4.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage4.NumValue;
          return true;
        }
      }

      if (selectIndex == 5)
      {
        if (numTextBoxImage5.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage5.NumValue;
          return true;
        }
      }

      if (selectIndex == 6)
      {
        if (numTextBoxImage6.NumValue == 0)
        {
          return false;
        }
        else
        {
          selectIndex = numTextBoxImage6.NumValue;
          return true;
        }
      }
      return true;
    }

    /// <summary>
    /// Reads the selected slot's number into nIndex. A slot outside 1 to 6 leaves nIndex as passed,
    /// which is 0 from comboImageNo_SelectedIndexChanged, so GetSelectImage then returns at once.
    /// </summary>
    private void GetSelectIndex(ref int nIndex)
    {
      if (comboImageNo.SelectedIndex == 1)
      {
        nIndex = numTextBoxImage1.NumValue;
      }

      if (comboImageNo.SelectedIndex == 2)
      {
        nIndex = numTextBoxImage2.NumValue;
      }

      if (comboImageNo.SelectedIndex == 3)
      {
        nIndex = numTextBoxImage3.NumValue;
      }

      if (comboImageNo.SelectedIndex == 4)
      {
        nIndex = numTextBoxImage4.NumValue;
      }

      if (comboImageNo.SelectedIndex == 5)
      {
        nIndex = numTextBoxImage5.NumValue;
      }

      if (comboImageNo.SelectedIndex == 6)
      {
        nIndex = numTextBoxImage6.NumValue;
      }
    }

    /// <summary>
    /// The dialog is given the shared client and openType 1. On OK, the returned name is looked up
    /// in comboNo; IndexOf gives -1 when the name is not listed, and that clears the selection.
    /// </summary>
    private void btnSearch_Click(object sender, EventArgs e)
    {
      using (SearchImage dlg = new SearchImage())
      {
        dlg.m_slpClient = this.m_SlpClient;
        dlg.openType = 1;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          string strName = dlg.returnvalue;
          comboNo.SelectedIndex = comboNo.Items.IndexOf(strName);
        }
      }
    }

    /// <summary>
    /// Key filtering is delegated to SlpUtils.OnKeypress for every control wired to this handler.
    /// </summary>
    private void onKeyPress(object sender, KeyPressEventArgs e)
    {
      SlpUtils.OnKeypress(sender, e);
    }

    /// <summary>
    /// The text goes through SlpConvert.ConvertToBig5 and is written back only when it changed, so
    /// if this handler runs again on the write-back it finds nothing to change. The caret position
    /// is saved first because assigning Text moves it.
    /// </summary>
    private void textBoxMsg_TextChanged(object sender, EventArgs e)
    {
      string text = textBoxMsg.Text;
      string sb = text;
      int selectStart = textBoxMsg.SelectionStart;
      SlpConvert.ConvertToBig5(ref text);
      if (text != sb)
      {
        textBoxMsg.Text = text;
        textBoxMsg.SelectionStart = selectStart;
      }
    }
  }
}
