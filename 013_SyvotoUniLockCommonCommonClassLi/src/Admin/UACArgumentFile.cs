/*
 * Hands a set of arguments to a later reader through an XML file in the custom-installer app-data
 * folder. WriteArgumentFile first deletes any old file. It then writes an Arguments root whose
 * first Argument carries the install type as a name with an empty value, followed by one Argument
 * per dictionary pair; control characters that XML cannot hold are replaced with '?'.
 * ReadArgumentFile turns each Argument back into either a bare name or 'name=value', then deletes
 * the file, so one read consumes each written file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
	public static class UACArgumentFile
	{
		public const string USE_ARGUMENT_FILE = "UseArgumentFile";

		/// <summary>
		/// The full path is built once, at type initialisation, from the custom-installer app-data
		/// folder and a fixed file name. Both public methods use only this path.
		/// </summary>
		private static readonly string UAC_ARGUMENT_FILE_FULL_NAME = string.Format("{0}{1}", UnilockFolders.GetFolder(FolderType.eCustomInstallerAppData).EnsurePathEnding(), "UACArgumentFile.XML");

		private const string ARGUMENTS_ELEMENT = "Arguments";

		private const string ARGUMENT_ELEMENT = "Argument";

		private const string NAME_ELEMENT = "Name";

		private const string VALUE_ELEMENT = "Value";

		public static bool WriteArgumentFile(string InstallType, Dictionary<string, string> Arguments)
		{
			// A leftover file is deleted first, and a failure here is only traced.
			// XmlWriter.Create below then replaces the file, or throws out of this method if it
			// still cannot be opened for writing.
			if (File.Exists(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME))
			{
				try
				{
					File.SetAttributes(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME, FileAttributes.Normal);
					File.Delete(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME);
				}
				catch (Exception ex)
				{
					SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::WriteArgumentFile  Exists  {0}  Exception  {1}", new object[]
					{
						UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME,
						ex.Message
					});
				}
			}
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = Encoding.UTF8;
			xmlWriterSettings.Indent = true;
			using (XmlWriter xmlWriter = XmlWriter.Create(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME, xmlWriterSettings))
			{
				try
				{
					xmlWriter.WriteStartDocument();
					try
					{
						xmlWriter.WriteStartElement("Arguments");
						// Each WriteEndElement sits in a finally, so the element is closed even
						// when writing an attribute throws. This keeps start and end calls paired
						// and the document well formed.
						try
						{
							try
							{
								xmlWriter.WriteStartElement("Argument");
								// The install type goes out as an Argument with an empty Value,
								// which ReadArgumentFile returns as a bare name without '='.
								xmlWriter.WriteAttributeString("Name", UACArgumentFile.RemoveIllegalChars(InstallType));
								xmlWriter.WriteAttributeString("Value", string.Empty);
							}
							catch (Exception ex)
							{
								SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::WriteArgumentFile  {0}  Exception  {1}", new object[]
								{
									"Argument",
									ex.Message
								});
							}
						}
						finally
						{
							xmlWriter.WriteEndElement();
						}
						// Pairs are written in the dictionary's enumeration order, after the
						// install type; for example Mode/Silent becomes Name="Mode" Value="Silent"
						// and reads back as Mode=Silent. A null Arguments throws here and is
						// caught by the outer handler, leaving a file that holds only the install
						// type.
						foreach (KeyValuePair<string, string> current in Arguments)
						{
							try
							{
								try
								{
									xmlWriter.WriteStartElement("Argument");
									xmlWriter.WriteAttributeString("Name", UACArgumentFile.RemoveIllegalChars(current.Key));
									xmlWriter.WriteAttributeString("Value", UACArgumentFile.RemoveIllegalChars(current.Value));
								}
								catch (Exception ex)
								{
									SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::WriteArgumentFile  {0}  Exception  {1}", new object[]
									{
										"Argument",
										ex.Message
									});
								}
							}
							finally
							{
								xmlWriter.WriteEndElement();
							}
						}
					}
					catch (Exception ex)
					{
						SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::WriteArgumentFile  {0}  Exception  {1}", new object[]
						{
							"Arguments",
							ex.Message
						});
					}
					finally
					{
						xmlWriter.WriteEndElement();
					}
				}
				catch (Exception ex)
				{
					SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::WriteArgumentFile  Exception  {0}", new object[]
					{
						ex.Message
					});
				}
				finally
				{
					// Ending the document in finally closes out even a partially written file. The
					// method returns true whether or not any exception was traced above.
					xmlWriter.WriteEndDocument();
					xmlWriter.Close();
				}
			}
			return true;
		}

		public static string[] ReadArgumentFile()
		{
			List<string> list = new List<string>();
			if (File.Exists(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME))
			{
				try
				{
					// Both Descendants calls search at any depth, so Argument elements nested
					// anywhere under an Arguments element are read, in document order. A malformed
					// file throws here; the exception is traced and an empty array is returned.
					foreach (var current in from data in XDocument.Load(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME).Descendants("Arguments").Descendants("Argument")
					select new
					{
						Name = UACArgumentFile.GetAttributeValue(data, "Name"),
						Value = UACArgumentFile.GetAttributeValue(data, "Value")
					})
					{
						// An empty or missing Value yields just the name, so the install-type
						// entry comes back as the bare install-type string and every other pair
						// comes back as Key=Value.
						if (string.IsNullOrEmpty(current.Value))
						{
							list.Add(current.Name);
						}
						else
						{
							list.Add(string.Format("{0}={1}", current.Name, current.Value));
						}
					}
				}
				catch (Exception ex)
				{
					SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::ReadArgumentFile  Exception  {0}", new object[]
					{
						ex.Message
					});
				}
				finally
				{
					// The file is deleted even when parsing failed, so each read consumes it. An
					// exception thrown here leaves the method without returning the collected
					// list.
					File.SetAttributes(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME, FileAttributes.Normal);
					File.Delete(UACArgumentFile.UAC_ARGUMENT_FILE_FULL_NAME);
				}
			}
			return list.ToArray();
		}

		private static string RemoveIllegalChars(string Source)
		{
			string text = null;
			if (Source != null)
			{
				// Replaces C0 control characters other than tab, line feed and carriage return,
				// which XML 1.0 does not allow, with '?'; for example "a\x01b" becomes "a?b". Null
				// input returns null.
				text = Regex.Replace(Source, "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", "?");
				if (text != Source)
				{
					SyvotoTrace.Tracer.TraceInformation("UACArgumentFile::RemoveIllegalChars  Illegal chars detected in  '{0}'", new object[]
					{
						text
					});
				}
			}
			return text;
		}

		private static string GetAttributeValue(XElement Data, string AttributeName)
		{
			string text = string.Empty;
			XAttribute xAttribute = Data.Attribute(AttributeName);
			if (xAttribute != null)
			{
				text = xAttribute.Value;
				if (text != null)
				{
					// Single quotes in read values become '?', so "it's" is returned as "it?s". A
					// missing attribute gives an empty string.
					text = text.Replace('\'', '?');
				}
			}
			return text;
		}
	}
}
