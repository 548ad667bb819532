using System;
using System.Collections;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A user profile: its name, the log-ons that use it, and what they may do: operations,
	/// reports, tables (view, modify, delete, add, send/receive), PLU and item fields, price
	/// zones, scale statuses, databases, and the PLU and item ranges they see.
	/// A new profile permits everything and restricts no range.
	/// </summary>
	[Serializable]
	public class SlpUser
	{
		/// <summary>
		/// The filter type of a PLU profile range that selects departments (the type EditUser
		/// gives a new PLU profile range).
		/// </summary>
		public const int DEPT_FILTER_TYPE = 1;

		/// <summary>Profile name</summary>
		public string m_sName = string.Empty;
		/// <summary>The log-ons of the profile (SlpUserName)</summary>
		public SlpArrayList m_aUsers = new SlpArrayList();
		/// <summary>True for a profile not shown in the user settings (a built-in profile)</summary>
		public bool m_bIsHidden = false;

		/// <summary>Operations permitted (by SlpOperationId)</summary>
		public PermissionSetting m_aOperationPermissions = new PermissionSetting(typeof(SlpOperationId), true);
		/// <summary>Reports permitted (by SlpReportId)</summary>
		public PermissionSetting m_aReportPermissions = new PermissionSetting(typeof(SlpReportId), true);
		/// <summary>Tables that may be viewed (by SlpDataTableId)</summary>
		public PermissionSetting m_aDbTablePermissionsView = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>Tables that may be modified (by SlpDataTableId)</summary>
		public PermissionSetting m_aDbTablePermissionsUpdate = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>Tables whose records may be deleted (by SlpDataTableId)</summary>
		public PermissionSetting m_aDbTablePermissionsDelete = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>Tables records may be added to (by SlpDataTableId)</summary>
		public PermissionSetting m_aDbTablePermissionsAdd = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>Tables that may be sent to and received from scales (by SlpDataTableId)</summary>
		public PermissionSetting m_aDbTablePermissionsSendReceive = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>PLU fields that may be edited (by field id)</summary>
		public PermissionSetting m_aPluFieldPermissions = new PermissionSetting(null, true);
		/// <summary>Item fields that may be edited (by field id)</summary>
		public PermissionSetting m_aItemFieldPermissions = new PermissionSetting(null, true);
		/// <summary>Price zones that may be edited (by zone number, 0 the default zone)</summary>
		public PermissionSetting m_aPriceZonesPermissions = new PermissionSetting(null, true);
		/// <summary>Scale statuses shown (by scale status permission id)</summary>
		public PermissionSetting m_aScaleStatusPermissions = new PermissionSetting(typeof(SlpScaleStsPermissionId), true);

		/// <summary>The PLU ranges the profile sees (SlpRecordRange); none for all</summary>
		public SlpArrayList m_aPluProfile = new SlpArrayList();
		/// <summary>The item ranges the profile sees (SlpRecordRange); none for all</summary>
		public SlpArrayList m_aItemProfile = new SlpArrayList();
		/// <summary>The databases the profile may use (their numbers, int)</summary>
		public SlpArrayList m_aDbIds = new SlpArrayList();
		/// <summary>The NET4 preset area opened first</summary>
		public int m_nNet4PresetLocation = 1;

		//==========================================
		/// <summary>
		/// Makes this profile a copy of another (nothing changes for null).
		/// </summary>
		/// <param name="src">The profile to copy</param>
		public void Copy(SlpUser src)
		{
			SlpSetupArchive.CopyFrom(this, src);
		}

		//==========================================
		/// <summary>
		/// True when the profile may use a database.
		/// </summary>
		/// <param name="nDbId">The database number</param>
		/// <returns>True when permitted</returns>
		public bool IsDbAllowed(int nDbId)
		{
			return m_aDbIds.Contains(nDbId);
		}

		//==========================================
		/// <summary>
		/// True when the profile sees a department: it does when its PLU profile holds no
		/// department range, or when one of its department ranges holds the department.
		/// </summary>
		/// <param name="nDeptNo">The department number</param>
		/// <returns>True when permitted</returns>
		public bool IsPermittedDeptByProfile(long nDeptNo)
		{
			bool bHasDeptRange = false;
			foreach (SlpRecordRange range in m_aPluProfile)
			{
				if ((long)range.m_nFilterType != DEPT_FILTER_TYPE)
				{
					continue;
				}
				bHasDeptRange = true;
				if ((long)range.m_nStartRecNo <= nDeptNo && nDeptNo <= (long)range.m_nEndRecNo)
				{
					return true;
				}
			}
			return !bHasDeptRange;
		}

		//==========================================
		/// <summary>
		/// Returns the PLU profile ranges in order: by filter type, then by first record.
		/// </summary>
		/// <param name="aProfile">The ranges (SlpRecordRange)</param>
		/// <returns>A new list of the same ranges, sorted</returns>
		public static SlpArrayList SortPluProfile(SlpArrayList aProfile)
		{
			return SortProfile(aProfile);
		}

		//==========================================
		/// <summary>
		/// Returns the item profile ranges in order: by filter type, then by first record.
		/// </summary>
		/// <param name="aProfile">The ranges (SlpRecordRange)</param>
		/// <returns>A new list of the same ranges, sorted</returns>
		public static SlpArrayList SortItemProfile(SlpArrayList aProfile)
		{
			return SortProfile(aProfile);
		}

		private static SlpArrayList SortProfile(SlpArrayList aProfile)
		{
			SlpArrayList aSorted = new SlpArrayList();
			if (aProfile == null)
			{
				return aSorted;
			}
			aSorted.AddRange(aProfile);
			aSorted.Sort(new RangeComparer());
			return aSorted;
		}

		/// <summary>
		/// Orders record ranges by filter type, then by first record, then by last record.
		/// </summary>
		private class RangeComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				SlpRecordRange a = (SlpRecordRange)x;
				SlpRecordRange b = (SlpRecordRange)y;
				int nResult = ((long)a.m_nFilterType).CompareTo((long)b.m_nFilterType);
				if (nResult == 0)
				{
					nResult = ((long)a.m_nStartRecNo).CompareTo((long)b.m_nStartRecNo);
				}
				if (nResult == 0)
				{
					nResult = ((long)a.m_nEndRecNo).CompareTo((long)b.m_nEndRecNo);
				}
				return nResult;
			}
		}
	}
}
