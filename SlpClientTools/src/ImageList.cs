/*
 * Builds the two parallel lists behind an image listing report, both read from the record table
 * picked by the scale model (6, 9, 12, 14 or 15), narrowed to image numbers startNo..endNo and
 * sorted by image number. GetData returns one text description per image, and GetImageData returns
 * the matching image bytes. Because both methods filter and sort the same way, row n of one list
 * and row n of the other describe the same record, as long as StartNo, EndNo and ScaleModel stay
 * the same between the two calls. Models 12, 14 and 15 read bytes and info from stored files named
 * "<number>.<type>", while the other models use the bytes kept in the record. The page-setting
 * pair reads the landscape flag from the general setup, or fetches the setup for writing, stores
 * the flag and then calls LockSetupObject with false.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    public class ImageList
    {
        protected SlpClient slpClient;
        /// <summary>
        /// The default range 1..99999999 is what ReportUtil.GetIntRangeRecords gets when StartNo
        /// and EndNo are never set.
        /// </summary>
        private int startNo = 1;
        private int endNo = 99999999;
        /// <summary>
        /// The default 6 selects ID_IMAGE_LIST. Any value other than 6, 9, 12, 14 or 15 makes
        /// GetData return null.
        /// </summary>
        private int nScaleModel = 6;

        /// <summary>
        /// The range and model properties can only be written. Set them before GetData and
        /// GetImageData so that both calls use the same values.
        /// </summary>
        public int StartNo
        {
            set { startNo = value; }
        }

        public int EndNo
        {
            set { endNo = value; }
        }

        public int ScaleModel
        {
            set { nScaleModel = value; }
        }

        public ImageList(SlpClient slp_client)
        {
            slpClient = slp_client;
        }

        /// <summary>
        /// Returns null when the model is not supported or GetAllRecords reports an error. On an
        /// exception it logs the exception, shows ERR_IO and returns null. Otherwise each row is
        /// [description, "@~@" + index], built by GetDisplayRecords.
        /// </summary>
        public ArrayList GetData()
        {
            SlpErrCode mErrCode = SlpErrCode.ERR_NONE;
            try
            {
                ArrayList all_list;
                if (nScaleModel == 6)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_LIST, null,
                                                       out all_list);
                }
                else if (nScaleModel == 9)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_NET5_LIST, null,
                                                       out all_list);
                }
                else if (nScaleModel == 12)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_NET4_LIST, null,
                                                       out all_list);
                }
                else if (nScaleModel == 14)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_UNI8_LIST, null,
                                                    out all_list);
                }
                else if (nScaleModel == 15)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_UNI10_LIST, null,
                                                    out all_list);
                }
                else
                {
                    return null;
                }

                if (mErrCode != SlpErrCode.ERR_NONE)
                {
                    return null;
                }

                // Every branch filters on column 0 and compares column 0 as a number, so the rows
                // always come out in ascending image number, whatever the model.
                IComparer cmp = null;
                if (nScaleModel == 12)
                {
                    all_list = ReportUtil.GetIntRangeRecords(all_list, startNo, endNo, 0);
                    cmp = new ArrayComparerByNumeric(0);
                }
                else if (nScaleModel == 14)
                {
                    all_list = ReportUtil.GetIntRangeRecords(all_list, startNo, endNo, 0);
                    cmp = new ArrayComparerByNumeric(0);
                }
                else if (nScaleModel == 15)
                {
                    all_list = ReportUtil.GetIntRangeRecords(all_list, startNo, endNo, 0);
                    cmp = new ArrayComparerByNumeric(0);
                }
                else
                {
                    all_list = ReportUtil.GetIntRangeRecords(all_list, startNo, endNo, 0);
                    cmp = new ArrayComparerByNumeric(0);
                }

                all_list.Sort(cmp);

                return GetDisplayRecords(all_list);
            }
            catch (Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                mErrCode = SlpErrCode.ERR_IO;
                ClientUtils.ShowErrorMessage(mErrCode);
                return null;
            }
        }

        /// <summary>
        /// Each output row is a one-element list holding image data, in the same order as GetData's
        /// rows. Errors are handled as in GetData. Models 12, 14 and 15 read the file type from
        /// column 3, and all models keep the number in column 0 and the stored bytes in column 4.
        /// </summary>
        public ArrayList GetImageData()
        {
            SlpErrCode mErrCode = SlpErrCode.ERR_NONE;
            try
            {
                int nNoIndex = 0;
                int nDataIndex = 4;
                int nCheckIndex = 2;

                ArrayList all_list = null;
                if (nScaleModel == 6)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_LIST, null,
                                                     out all_list);
                }
                else if (nScaleModel == 9)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_NET5_LIST, null,
                                                    out all_list);
                }
                else if (nScaleModel == 12)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_NET4_LIST, null,
                                                    out all_list);
                    nNoIndex = 0;
                    nDataIndex = 4;
                    nCheckIndex = 3;
                }
                else if (nScaleModel == 14)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_UNI8_LIST, null,
                                                    out all_list);
                    nNoIndex = 0;
                    nDataIndex = 4;
                    nCheckIndex = 3;
                }
                else if (nScaleModel == 15)
                {
                    mErrCode = slpClient.GetAllRecords(SlpDataTableId.ID_IMAGE_UNI10_LIST, null,
                                                    out all_list);
                    nNoIndex = 0;
                    nDataIndex = 4;
                    nCheckIndex = 3;
                }


                if (mErrCode != SlpErrCode.ERR_NONE)
                {
                    return null;
                }

                // This repeats GetData's filter and sort on the same number column, which keeps
                // the positions of the two lists aligned.
                all_list = ReportUtil.GetIntRangeRecords(all_list, startNo, endNo, nNoIndex);
                IComparer cmp = new ArrayComparerByNumeric(nNoIndex);
                all_list.Sort(cmp);

                ArrayList listAll = new ArrayList();
                int iN = 0;
                foreach (ArrayList one in all_list)
                {
                    ArrayList buf = new ArrayList();
                    if (nScaleModel == 12)
                    {
                        // The file name is the image number and the type joined by a dot. For
                        // example, number 7 with type "png" gives "7.png".
                        string sFilename = one[nNoIndex].ToString() + "." + one[nCheckIndex].ToString();
                        if (ClientUtils.ExistsNet4ImageFile(sFilename))
                        {
                            // ToUpper makes the check ignore case. For an MP4 entry the bytes come
                            // from the record's column 4, not from the file store. The file still
                            // has to exist for this branch to run.
                            if (one[nCheckIndex].ToString().ToUpper() == "MP4")
                            {
                                buf.Add(one[nDataIndex]);
                            }
                            else
                            {
                                buf.Add(ClientUtils.GetNet4ImageStreamData(sFilename).GetBuffer());
                            }
                        }
                        else
                        {
                            // When the file is missing, a null entry is still added so that later
                            // rows keep their positions relative to GetData.
                            buf.Add(null);
                        }
                    }
                    else if (nScaleModel == 14)
                    {
                        string sFilename = one[nNoIndex].ToString() + "." + one[nCheckIndex].ToString();
                        if (ClientUtils.ExistsUni8ImageFile(sFilename))
                        {
                            if (one[nCheckIndex].ToString().ToUpper() == "MP4")
                            {
                                buf.Add(one[nDataIndex]);
                            }
                            else
                            {
                                buf.Add(ClientUtils.GetUni8ImageStreamData(sFilename).GetBuffer());
                            }
                        }
                        else
                        {
                            buf.Add(null);
                        }
                    }
                    else if (nScaleModel == 15)
                    {
                        string sFilename = one[nNoIndex].ToString() + "." + one[nCheckIndex].ToString();
                        if (ClientUtils.ExistsUni10ImageFile(sFilename))
                        {
                            if (one[nCheckIndex].ToString().ToUpper() == "MP4")
                            {
                                buf.Add(one[nDataIndex]);
                            }
                            else
                            {
                                buf.Add(ClientUtils.GetUni10ImageStreamData(sFilename).GetBuffer());
                            }
                        }
                        else
                        {
                            buf.Add(null);
                        }
                    }
                    else
                    {
                        // Models 6 and 9 always use the bytes stored in the record.
                        buf.Add(one[nDataIndex]);
                    }

                    listAll.Add(buf);
                    iN += 1;
                }

                return listAll;
            }
            catch (Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                mErrCode = SlpErrCode.ERR_IO;
                ClientUtils.ShowErrorMessage(mErrCode);
                return null;
            }
        }

        /// <summary>
        /// Gives the two column headers: one for the description cell and one for the image cell.
        /// </summary>
        public ArrayList GetDisplayFieldNames()
        {
            return new ArrayList{ResourceManage.GetString("Image Information"),
                                 ResourceManage.GetString("Image")};
        }

        /// <summary>
        /// Builds one two-cell row per record. The first cell is the multi-line description text
        /// and the second is a position marker. The local iN counts rows in their sorted order.
        /// </summary>
        private ArrayList GetDisplayRecords(ArrayList array_list)
        {
            ArrayList display_list = new ArrayList();
            int iN = 0;

            ImageFormat imgFormat = null;

            foreach (ArrayList one in array_list)
            {
                ArrayList buf = new ArrayList();
                string msg;
                int noIndex, scaleFileNameIndex, netInfoIndex, fileTypeInex;
                if (nScaleModel == 12)
                {
                    noIndex = 0;
                    scaleFileNameIndex = 1;
                    netInfoIndex = 4;
                    fileTypeInex = 3;

                    string file = one[noIndex].ToString() + "." + one[fileTypeInex].ToString();
                    string net4Info = ClientUtils.GetNet4ImageInfo(file, true);
                    // PadLeft pads the number to at least three digits and does not cut longer
                    // numbers. Path.GetExtension keeps the dot. For example, number 5 with type
                    // "jpg" gives "imgsv005.jpg", and number 1234 gives "imgsv1234.jpg".
                    msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                          ResourceManage.GetString("Scale File") + ": imgsv" +
                          one[noIndex].ToString().PadLeft(3, '0') + Path.GetExtension(file) + "\r\n" + net4Info;
                }
                else if (nScaleModel == 14)
                {
                    noIndex = 0;
                    scaleFileNameIndex = 1;
                    netInfoIndex = 4;
                    fileTypeInex = 3;

                    string file = one[noIndex].ToString() + "." + one[fileTypeInex].ToString();
                    // Models 14 and 15 read the info from their own image store.
                    string uni8Info = ClientUtils.GetUni8ImageInfo(file, true);
                    msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                          ResourceManage.GetString("Scale File") + ": imgsv" +
                          one[noIndex].ToString().PadLeft(3, '0') + Path.GetExtension(file) + "\r\n" + uni8Info;
                }
                else if (nScaleModel == 15)
                {
                    noIndex = 0;
                    scaleFileNameIndex = 1;
                    netInfoIndex = 4;
                    fileTypeInex = 3;

                    string file = one[noIndex].ToString() + "." + one[fileTypeInex].ToString();
                    string uni10Info = ClientUtils.GetUni10ImageInfo(file, true);
                    msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                          ResourceManage.GetString("Scale File") + ": imgsv" +
                          one[noIndex].ToString().PadLeft(3, '0') + Path.GetExtension(file) + "\r\n" + uni10Info;
                }
                else
                {
                    noIndex = 0;
                    scaleFileNameIndex = 1;
                    netInfoIndex = 4;
                    fileTypeInex = 2;

                    // For models 6 and 9 the file extension is taken from the actual format of the
                    // bytes in column 4. The same column is passed to GetImageInfo through
                    // netInfoIndex.
                    imgFormat = SlpUtils.GetImageFormatFromBytes(one[4] as Byte[]);


                    // A BMP image gets ".bmp" and a JPEG gets ".jpg". Any other format skips the
                    // scale-file line and shows only the number, the column 1 text and the size
                    // info.
                    if (imgFormat.Equals(ImageFormat.Bmp))
                    {
                        msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                              ResourceManage.GetString("Scale File") + ": imgsv" +
                              one[noIndex].ToString().PadLeft(3, '0') + ".bmp" + "\r\n" + one[scaleFileNameIndex].ToString() + "\r\n" +
                              GetImageInfo(one[netInfoIndex] as Byte[]);
                    }
                    else if (imgFormat.Equals(ImageFormat.Jpeg))
                    {
                        msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                              ResourceManage.GetString("Scale File") + ": imgsv" +
                              one[noIndex].ToString().PadLeft(3, '0') + ".jpg" + "\r\n" + one[scaleFileNameIndex].ToString() + "\r\n" +
                              GetImageInfo(one[netInfoIndex] as Byte[]);
                    }
                    else
                    {
                        msg = ResourceManage.GetString("Image No") + ":" + one[noIndex].ToString() + "\r\n" +
                              one[scaleFileNameIndex].ToString() + "\r\n" +
                              GetImageInfo(one[netInfoIndex] as Byte[]);
                    }
                }

                buf.Add(msg);

                // The marker is "@~@" followed by the zero-based row position, for example "@~@0"
                // for the first row. That same position finds the image in GetImageData's list.
                buf.Add("@~@" + iN.ToString());

                display_list.Add(buf);
                iN += 1;
            }

            return display_list;
        }

        /// <summary>
        /// Decodes the bytes with SlpUtils.GetImageFromBytes and returns an empty string when
        /// nothing is decoded. Sizes are divided by 1000, not 1024, and shown with the "F" format.
        /// For example, a 640x480 image of 153600 bytes gives "640(W)*480(H) dots  153.60 KB".
        /// </summary>
        private string GetImageInfo(Byte[] aBytes)
        {
            string result = "";
            Image img;
            img = SlpUtils.GetImageFromBytes(aBytes);
            if (img != null)
            {
                string mKb = (Convert.ToDouble(aBytes.Length) / 1000).ToString("F");
                result = img.Width.ToString() + "(W)" + "*" + img.Height.ToString() + "(H) dots" +
                         "  " + mKb + " KB";
            }

            return result;
        }

        private string GetMp4Info(Byte[] aBytes)
        {
            string result = "";
            if (aBytes.Length != 0)
            {
                string mKb = (Convert.ToDouble(aBytes.Length) / 1000).ToString("F") + " KB";
                result = mKb;
            }

            return result;
        }

        /// <summary>
        /// A false result can mean either that the flag is off or that the setup could not be read.
        /// In the second case the error message has already been shown.
        /// </summary>
        public bool GetPageSettingLandscapeValue()
        {
            object setup_obj;
            SlpErrCode iRet = slpClient.GetSetupObject(SlpSetupType.SETUP_GENERAL, false, out setup_obj);
            if (iRet != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(iRet);
                return false;
            }
            SlpGeneralSetup theSetup = (SlpGeneralSetup)setup_obj;
            return (theSetup.m_bPageSetting);
        }

        /// <summary>
        /// The order is: fetch the setup with the second argument true, change the flag, put the
        /// setup back, then call LockSetupObject with false. If the fetch fails, the method returns
        /// before the put and before LockSetupObject.
        /// </summary>
        public void SetPageSettingLandscapeValue(bool m_bPageSetting)
        {
            object setup_obj;
            SlpErrCode iRet = slpClient.GetSetupObject(SlpSetupType.SETUP_GENERAL, true, out setup_obj);
            if (iRet != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(iRet);
                return;
            }
            SlpGeneralSetup theSetup = (SlpGeneralSetup)setup_obj;
            theSetup.m_bPageSetting = m_bPageSetting;
            slpClient.PutSetupObject(SlpSetupType.SETUP_GENERAL, setup_obj);
            slpClient.LockSetupObject(SlpSetupType.SETUP_GENERAL, false);
        }
    }
}
