using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// A message table: the text tables with ids 2 to 27 (free, random, customer, extra, POP and
	/// shop messages, ingredients, names, receipt texts, ...), one row a message (number, label
	/// number, ..., name in column 3, description text in column 4).
	/// </summary>
	public class MsgTextTable : SlpDbTable
	{
		/// <summary>Bytes an extra message can hold on the BC-4000 family (20K) scales</summary>
		public const int BC4000_EXTRA_MSG_BYTES = 2048;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public MsgTextTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>The kind of messages the table holds</summary>
		public MsgTextType m_nTableId
		{
			get { return GetMsgTextType((SlpDataTableId)m_nTableIdx); }
		}

		/// <summary>True for the message tables.</summary>
		public static bool IsMsgTable(SlpDataTableId nTableId)
		{
			return GetMsgTextType(nTableId) != MsgTextType.None;
		}

		/// <summary>
		/// True for the messages the BC-4000 family keeps in 2048 bytes (extra messages and
		/// ingredients).
		/// </summary>
		public static bool IsUseByte2048ForBC4k(MsgTextType nType)
		{
			return nType == MsgTextType.ExtraMessage || nType == MsgTextType.Ingredient;
		}

		/// <summary>
		/// The bytes a message of the kind can hold on a scale model (before the model's own
		/// reserve, which callers take off).
		/// </summary>
		/// <param name="nModel">Scale model</param>
		/// <param name="nCountry">Country version of the site</param>
		/// <param name="nType">Kind of message</param>
		public static int MaxScaleDataLength(SlpScaleModel nModel, SlpCountryVersion nCountry, MsgTextType nType)
		{
			// Short messages are the same on every model.
			if (nType == MsgTextType.PopMessage || nType == MsgTextType.ShopMessage || nType == MsgTextType.CustomerMessage)
			{
				return 256;
			}
			if (nModel == SlpScaleModel.SCALE20K && IsUseByte2048ForBC4k(nType))
			{
				return BC4000_EXTRA_MSG_BYTES;
			}
			if (nModel == SlpScaleModel.SCALE3K)
			{
				return 256;
			}
			if (nModel == SlpScaleModel.SCALE7KOLD || nModel == SlpScaleModel.SCALE14K)
			{
				return 500;
			}
			if (nModel == SlpScaleModel.SCALEACS || nModel == SlpScaleModel.SCALEACS2
				|| nModel == SlpScaleModel.SCALEACS3 || nModel == SlpScaleModel.SCALEACS4
				|| nModel == SlpScaleModel.SCALE14K2010)
			{
				return 2000;
			}
			return 1000;
		}

		/// <summary>
		/// True when a message fits every scale model of the site.
		/// </summary>
		/// <param name="nType">Kind of message</param>
		/// <param name="sDescText">The message (description text)</param>
		/// <param name="nMaxLength">The most bytes the site's scales can hold</param>
		public static bool IsTextLengthOk(MsgTextType nType, string sDescText, out int nMaxLength)
		{
			SlpSetup setup = theApp.theSetup;
			SlpCountryVersion nCountry = (setup != null && setup.m_GeneralSettings != null)
				? setup.m_GeneralSettings.m_nCountryVersion : default(SlpCountryVersion);
			nMaxLength = int.MaxValue;
			foreach (SlpScaleModel nModel in s_aMsgModels)
			{
				if (setup != null && setup.m_ScaleSettings != null && setup.m_ScaleSettings.SysTypeExist(nModel))
				{
					nMaxLength = Math.Min(nMaxLength, MaxScaleDataLength(nModel, nCountry, nType));
				}
			}
			if (nMaxLength == int.MaxValue)
			{
				nMaxLength = MaxScaleDataLength(default(SlpScaleModel), nCountry, nType);
			}
			return TextFits.Bytes(sDescText) <= nMaxLength;
		}

		/// <summary>The models whose limits a message is checked against.</summary>
		private static readonly SlpScaleModel[] s_aMsgModels = new SlpScaleModel[]
		{
			SlpScaleModel.SCALE3K, SlpScaleModel.SCALE7K, SlpScaleModel.SCALE7KTFT, SlpScaleModel.SCALE7KOLD,
			SlpScaleModel.SCALE11K, SlpScaleModel.SCALE12KBC, SlpScaleModel.SCALE14K, SlpScaleModel.SCALE14K2002,
			SlpScaleModel.SCALE14K2010, SlpScaleModel.SCALE17K, SlpScaleModel.SCALE20K,
			SlpScaleModel.SCALEACS, SlpScaleModel.SCALEACS2, SlpScaleModel.SCALEACS3, SlpScaleModel.SCALEACS4,
		};

		/// <summary>The kind of messages of a table; None for other tables.</summary>
		private static MsgTextType GetMsgTextType(SlpDataTableId nTableId)
		{
			int nId = (int)nTableId;
			if (nId < (int)SlpDataTableId.SQL_TABLE_002 || nId > (int)SlpDataTableId.SQL_TABLE_027)
			{
				return MsgTextType.None;
			}
			if (nTableId == SlpDataTableId.DTI_CS2MSGTABLE)
			{
				return MsgTextType.FreeMessage;
			}
			if (nTableId == SlpDataTableId.DTI_CS2RMSGTABLE)
			{
				return MsgTextType.RandomMessage;
			}
			if (nTableId == SlpDataTableId.DTI_CS2CUSTTABLE)
			{
				return MsgTextType.CustomerMessage;
			}
			if (nTableId == SlpDataTableId.DTI_CS2EXTRAMSGTABLE)
			{
				return MsgTextType.ExtraMessage;
			}
			if (nTableId == SlpDataTableId.DTI_CS2POPMSGTABLE)
			{
				return MsgTextType.PopMessage;
			}
			if (nTableId == SlpDataTableId.DTI_CS2SHOPMSGTABLE)
			{
				return MsgTextType.ShopMessage;
			}
			if (nTableId == SlpDataTableId.INGREDIENTS || nTableId == SlpDataTableId.JP_INGRED_MSG || nTableId == SlpDataTableId.RSA_MSG)
			{
				return MsgTextType.Ingredient;
			}
			return MsgTextType.Text;
		}
	}
}
