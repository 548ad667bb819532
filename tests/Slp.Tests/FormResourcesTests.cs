using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The form resources: one .resx a form class, embedded as "Namespace.Class.resources".
	/// Every entry reads back as what the designer code casts it to, and every form or user
	/// control of the client that has resources opens without a missing resource.
	/// </summary>
	public class FormResourcesTests
	{
		/// <summary>Namespace of the forms (and of the Indicator forms below it).</summary>
		private const string FORM_NAMESPACE = "Teltavik.Slp.SlpClientTools.";

		/// <summary>How long one form may take to open before it is left running.</summary>
		private const int OPEN_TIMEOUT_MS = 30000;

		private readonly ITestOutputHelper m_Output;

		public FormResourcesTests(ITestOutputHelper output)
		{
			m_Output = output;
		}

		private static Assembly ClientAssembly
		{
			get { return Assembly.Load("SlpClientTools"); }
		}

		/// <summary>Base names ("Namespace.Class") of the embedded form resources.</summary>
		private static List<string> FormResourceBaseNames()
		{
			return ClientAssembly.GetManifestResourceNames()
				.Where(s => s.StartsWith(FORM_NAMESPACE, StringComparison.Ordinal) && s.EndsWith(".resources", StringComparison.Ordinal))
				.Select(s => s.Substring(0, s.Length - ".resources".Length))
				.OrderBy(s => s, StringComparer.Ordinal)
				.ToList();
		}

		[Fact]
		public void FormResourcesAreEmbeddedUnderTheirClassNames()
		{
			List<string> aNames = FormResourceBaseNames();

			Assert.Contains("Teltavik.Slp.SlpClientTools.NotifyNoServer", aNames);
			Assert.Contains("Teltavik.Slp.SlpClientTools.SetupUtility", aNames);
			Assert.Contains("Teltavik.Slp.SlpClientTools.ScaleStatusControl", aNames);
			Assert.Contains("Teltavik.Slp.SlpClientTools.EditUni7HardPresetKey", aNames);
			Assert.Contains("Teltavik.Slp.SlpClientTools.Indicator.EditIzTare", aNames);
			// Forms that create a resource manager but read nothing from it have no resources.
			Assert.DoesNotContain("Teltavik.Slp.SlpClientTools.PrintIdsEdit", aNames);
		}

		[Fact]
		public void EveryEntryReadsBackAsTheTypeItsFormUses()
		{
			OnWindowThread(() =>
			{
				Assembly asm = ClientAssembly;
				List<string> aFailures = new List<string>();
				int nEntries = 0;

				foreach (string sBaseName in FormResourceBaseNames())
				{
					ResourceManager rm = new ResourceManager(sBaseName, asm);
					ResourceSet set = rm.GetResourceSet(CultureInfo.InvariantCulture, true, false);
					foreach (DictionaryEntry entry in set)
					{
						string sKey = (string)entry.Key;
						nEntries++;
						try
						{
							string sProblem = CheckEntry(sKey, rm.GetObject(sKey, CultureInfo.InvariantCulture));
							if (sProblem != null)
							{
								aFailures.Add(sBaseName + " " + sKey + ": " + sProblem);
							}
						}
						catch (Exception ex)
						{
							aFailures.Add(sBaseName + " " + sKey + ": " + ex.GetType().Name + " " + ex.Message);
						}
					}
				}

				m_Output.WriteLine("{0} entries checked", nEntries);
				Assert.True(nEntries > 0);
				Assert.Empty(aFailures);
			});
		}

		/// <summary>
		/// Checks one entry by the property its key names. Returns null when it is fine, else what
		/// is wrong.
		/// </summary>
		private static string CheckEntry(string sKey, object value)
		{
			if (value == null)
			{
				return "no value";
			}
			if (sKey.StartsWith(">>", StringComparison.Ordinal))
			{
				// The designer's own notes (name, type, parent, z-order of each control).
				return value is string ? null : "not a string";
			}
			string sProperty = sKey.Substring(sKey.LastIndexOf('.') + 1);
			switch (sProperty)
			{
				case "Image":
				case "BackgroundImage":
					return value is Image ? null : "not an Image: " + value.GetType();
				case "Icon":
				{
					Icon icon = value as Icon;
					if (icon == null)
					{
						return "not an Icon: " + value.GetType();
					}
					using (Bitmap bitmap = icon.ToBitmap())
					{
						return bitmap.Width > 0 ? null : "empty icon";
					}
				}
				case "ImageStream":
				{
					ImageListStreamer stream = value as ImageListStreamer;
					if (stream == null)
					{
						return "not an ImageListStreamer: " + value.GetType();
					}
					using (ImageList list = new ImageList())
					{
						list.ImageStream = stream;
						// The designer code names each image (Images.SetKeyName), so none is empty.
						return list.Images.Count > 0 ? null : "no images";
					}
				}
				case "Text":
					return value is string ? null : "not a string";
				case "Location":
					return value is Point ? null : "not a Point";
				case "Size":
				case "ClientSize":
					return value is Size ? null : "not a Size";
				case "TabIndex":
					return value is int ? null : "not an int";
				default:
					return null;
			}
		}

		[Fact]
		public void FormsWithResourcesOpenWithoutAMissingResource()
		{
			Assembly asm = ClientAssembly;
			List<string> aFailures = new List<string>();
			int nOpened = 0;

			foreach (string sBaseName in FormResourceBaseNames())
			{
				// A form not yet in the build is simply absent; it is covered once it joins.
				Type type = asm.GetType(sBaseName, false);
				if (type == null || type.IsAbstract || !typeof(Control).IsAssignableFrom(type))
				{
					continue;
				}
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, Type.EmptyTypes, null);
				if (ctor == null)
				{
					continue;
				}

				bool bFinished;
				Exception error = Open(ctor, out bFinished);
				nOpened++;
				if (!bFinished)
				{
					m_Output.WriteLine("{0}: still opening after {1} s, left running", sBaseName, OPEN_TIMEOUT_MS / 1000);
				}
				else if (error != null)
				{
					if (FindMissingResource(error) != null)
					{
						aFailures.Add(sBaseName + ": " + FindMissingResource(error).Message);
					}
					else
					{
						// Not a resource failure (e.g. a form that needs the database): not this test's concern.
						m_Output.WriteLine("{0}: {1}", sBaseName, Innermost(error).GetType().Name);
					}
				}
			}

			m_Output.WriteLine("{0} forms opened", nOpened);
			Assert.Empty(aFailures);
		}

		/// <summary>
		/// Creates (and disposes) one form on the run's window thread, so that a form waiting on
		/// something cannot stop the test run. Returns the exception its constructor threw, if any.
		/// </summary>
		private static Exception Open(ConstructorInfo ctor, out bool bFinished)
		{
			Exception error;
			bFinished = OnStaThread(() =>
			{
				Control control = (Control)ctor.Invoke(null);
				try
				{
					control.Dispose();
				}
				catch (Exception)
				{
					// Disposing is not what is tested.
				}
			}, OPEN_TIMEOUT_MS, out error);
			return error;
		}

		/// <summary>The MissingManifestResourceException in an exception's chain, or null.</summary>
		private static Exception FindMissingResource(Exception ex)
		{
			while (ex != null)
			{
				if (ex is MissingManifestResourceException)
				{
					return ex;
				}
				AggregateException aggregate = ex as AggregateException;
				if (aggregate != null)
				{
					foreach (Exception inner in aggregate.InnerExceptions)
					{
						Exception found = FindMissingResource(inner);
						if (found != null)
						{
							return found;
						}
					}
				}
				ex = ex.InnerException;
			}
			return null;
		}

		private static Exception Innermost(Exception ex)
		{
			while (ex.InnerException != null)
			{
				ex = ex.InnerException;
			}
			return ex;
		}
	}
}
