/*
 * Maps the InventoryApplication CSV written by RECmd onto typed rows.
 * RecmdInventoryApplicationData holds one row, with its column properties in the same order as the
 * header. RecmdInventoryApplication declares that header and creates the empty row and tag lists.
 * Its ProcessFile passes those lists with the file name to CsvLoader.Load and attaches
 * LenientDateTimeConverter to Timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryApplication row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryApplicationData : IFileSpecData
	{
		  /// <summary>
		  /// Nullable, so a row can hold no time; this is the only column given a custom converter
		  /// in ProcessFile.
		  /// </summary>
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string Name { get; set; }
		  public string BatchValueName { get; set; }
		  public string Version { get; set; }
		  public string Publisher { get; set; }
		  public string Source { get; set; }
		  public string RootDirPath { get; set; }
		  public string UninstallString { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{Timestamp} {BatchKeyPath} {Name} {BatchValueName} {Version} {Publisher} {Source} {RootDirPath} {UninstallString}";
		  }
	}

	public class RecmdInventoryApplication : IFileSpec
	{
		  public RecmdInventoryApplication()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryApplicationData>();

		     // Holds one string, the full header line, compared with OrdinalIgnoreCase, so letter
		     // case is ignored but column order and spacing must match exactly.
		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,Name,BatchValueName,Version,Publisher,Source,RootDirPath,UninstallString"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryApplication registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "c6e8f79f-1179-432c-b0ad-92dc55a0eebf";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdInventoryApplicationData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
