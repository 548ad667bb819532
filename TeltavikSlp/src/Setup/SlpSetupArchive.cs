using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// What the setup objects share for saving, loading and copying themselves: an object is
	/// written whole (BinaryFormatter) at the archive's position, and read back into an existing
	/// object, whose fields are then replaced by those read. Copies are deep, so a copied setup
	/// shares no list with its source.
	/// </summary>
	internal static class SlpSetupArchive
	{
		//==========================================
		/// <summary>
		/// Writes the object to the archive when it stores, else reads an object of the same class
		/// from the archive and takes over its fields.
		/// </summary>
		/// <param name="obj">The setup object (its class and all it holds [Serializable])</param>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public static void Serialize(object obj, SlpArchive ar)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			if (ar.IsStoring)
			{
				BinaryWriter writer = ar.m_Writer;
				writer.Flush();
				formatter.Serialize(writer.BaseStream, obj);
				writer.Flush();
			}
			else
			{
				object loaded = formatter.Deserialize(ar.m_Reader.BaseStream);
				if (loaded == null || loaded.GetType() != obj.GetType())
				{
					throw new InvalidDataException("The archive holds no " + obj.GetType().Name + " at this position.");
				}
				CopyFields(obj, loaded);
			}
		}

		//==========================================
		/// <summary>
		/// Returns a deep copy of the object (null for null).
		/// </summary>
		/// <param name="obj">The object to copy (its class and all it holds [Serializable])</param>
		/// <returns>The copy</returns>
		public static T DeepCopy<T>(T obj) where T : class
		{
			if (obj == null)
			{
				return null;
			}
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, obj);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		//==========================================
		/// <summary>
		/// Makes the target a deep copy of the source: every field of the source's class (and its
		/// base classes) is set on the target from a deep copy of the source. Nothing happens when
		/// the source is null.
		/// </summary>
		/// <param name="target">The object to change</param>
		/// <param name="source">The object to copy, of the target's class</param>
		public static void CopyFrom(object target, object source)
		{
			if (source == null || ReferenceEquals(target, source))
			{
				return;
			}
			if (source.GetType() != target.GetType())
			{
				throw new ArgumentException("A " + target.GetType().Name + " can only copy an object of its own class.");
			}
			CopyFields(target, DeepCopy(source));
		}

		//==========================================
		/// <summary>
		/// Sets every instance field of the target (of the source's class and its bases) to the
		/// source's value.
		/// </summary>
		private static void CopyFields(object target, object source)
		{
			for (Type type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				FieldInfo[] aFields = type.GetFields(BindingFlags.Instance | BindingFlags.Public |
					BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field in aFields)
				{
					if (!field.IsNotSerialized)
					{
						field.SetValue(target, field.GetValue(source));
					}
				}
			}
		}
	}
}
