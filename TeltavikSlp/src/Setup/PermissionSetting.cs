using System;
using System.Collections.Generic;
using System.Reflection;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A set of on/off settings or permissions indexed by an id (a setting id, an operation id,
	/// a table id, a report id, a field id, ...). An id never set has the list's default value.
	/// Where the ids are the members of an id enum, the list names each entry after its member,
	/// looked up in the string table.
	/// </summary>
	[Serializable]
	public class PermissionSetting
	{
		/// <summary>The value of an id not set</summary>
		private bool m_bDefault;

		/// <summary>The enum whose members name the ids, or null</summary>
		private Type m_IdType;

		/// <summary>The ids set, with their values</summary>
		private Dictionary<int, bool> m_aSettings = new Dictionary<int, bool>();

		//==========================================
		/// <summary>
		/// An empty set whose entries are named after the members of an id enum.
		/// </summary>
		/// <param name="idType">The enum of the ids (null when the entries have no names)</param>
		/// <param name="bDefault">The value of an id not set</param>
		public PermissionSetting(Type idType, bool bDefault)
		{
			m_IdType = idType;
			m_bDefault = bDefault;
		}

		//==========================================
		/// <summary>
		/// Returns the setting of an id.
		/// </summary>
		/// <param name="nId">The id</param>
		/// <returns>True when on (permitted)</returns>
		public bool GetSetting(int nId)
		{
			bool bValue;
			if (m_aSettings.TryGetValue(nId, out bValue))
			{
				return bValue;
			}
			return m_bDefault;
		}

		//==========================================
		/// <summary>
		/// Returns the setting of a general setting id.
		/// </summary>
		/// <param name="nId">The id</param>
		/// <returns>True when on</returns>
		public bool GetSetting(SlpSettingId nId)
		{
			return GetSetting((int)nId);
		}

		//==========================================
		/// <summary>
		/// Sets the setting of an id.
		/// </summary>
		/// <param name="nId">The id</param>
		/// <param name="bValue">True for on (permitted)</param>
		public void SetSetting(int nId, bool bValue)
		{
			m_aSettings[nId] = bValue;
		}

		//==========================================
		/// <summary>
		/// Returns the title of an id: the text the string table holds for the name of the id
		/// enum's member of that value ("" when the id has no member).
		/// </summary>
		/// <param name="nId">The id</param>
		/// <returns>The title</returns>
		public string GetTitle(int nId)
		{
			if (m_IdType == null)
			{
				return string.Empty;
			}
			string sName = null;
			if (m_IdType.IsEnum)
			{
				sName = Enum.GetName(m_IdType, Enum.ToObject(m_IdType, nId));
			}
			else
			{
				// An id class of constants: the first constant of that value names the id.
				foreach (FieldInfo field in m_IdType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					object value = field.GetValue(null);
					if (value != null && (value is int || value.GetType().IsEnum) && Convert.ToInt32(value) == nId)
					{
						sName = field.Name;
						break;
					}
				}
			}
			if (sName == null)
			{
				return string.Empty;
			}
			return ResourceManage.GetString(sName);
		}
	}
}
