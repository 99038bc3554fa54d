/*
 * Maps the InventoryDriverBinary CSV written by RECmd onto typed rows.
 * RecmdInventoryDriverBinaryData keeps one row's eleven columns in header order, two of them
 * nullable dates, alongside Line and Tag. RecmdInventoryDriverBinary declares the expected header
 * and owns DataList and TaggedLines. Its ProcessFile passes these with the file name to
 * CsvLoader.Load and maps Timestamp through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryDriverBinary row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryDriverBinaryData : IFileSpecData
	{
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  /// <summary>
		  /// A second nullable date that sits between the key path and the value name, as in the
		  /// header.
		  /// </summary>
		  public DateTime? DriverLastWriteTime { get; set; }
		  public string BatchValueName { get; set; }
		  public string DriverCompany { get; set; }
		  public string Product { get; set; }
		  public string ProductVersion { get; set; }
		  public string DriverName { get; set; }
		  public string DriverVersion { get; set; }
		  public string Path { get; set; }
		  /// <summary>
		  /// The hash is kept as the text the CSV holds; no length or format is checked here.
		  /// </summary>
		  public string SHA1 { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{Timestamp} {BatchKeyPath} {DriverLastWriteTime} {BatchValueName} {DriverCompany} {Product} {ProductVersion} {DriverName} {DriverVersion} {Path} {SHA1}";
		  }
	}

	public class RecmdInventoryDriverBinary : IFileSpec
	{
		  public RecmdInventoryDriverBinary()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryDriverBinaryData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,DriverLastWriteTime,BatchValueName,DriverCompany,Product,ProductVersion,DriverName,DriverVersion,Path,SHA1"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryDriverBinary registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  /// <summary>
		  /// Settable, unlike DataList, so a caller can swap in another list; ProcessFile passes
		  /// whichever list is set when it runs.
		  /// </summary>
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "90a43ec0-42b3-4434-acc2-37f72efdfc69";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdInventoryDriverBinaryData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
