/*
 * Maps the InventoryApplicationFile CSV written by RECmd onto typed rows. Each
 * RecmdInventoryApplicationFileData keeps nine column values, with Line and Tag alongside.
 * RecmdInventoryApplicationFile names the expected header and owns the bindable DataList and
 * TaggedLines. Its ProcessFile sends both lists with the file name to CsvLoader.Load and maps
 * Timestamp through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryApplicationFile row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryApplicationFileData : IFileSpecData
	{
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string Path { get; set; }
		  public string BatchValueName { get; set; }
		  public string Name { get; set; }
		  public string ProductName { get; set; }
		  public string Publisher { get; set; }
		  public string Version { get; set; }
		  /// <summary>
		  /// Kept as text, so the hash is stored exactly as the CSV spells it, with no parsing or
		  /// case change here.
		  /// </summary>
		  public string SHA1 { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{Timestamp} {BatchKeyPath} {Path} {BatchValueName} {Name} {ProductName} {Publisher} {Version} {SHA1}";
		  }
	}

	public class RecmdInventoryApplicationFile : IFileSpec
	{
		  public RecmdInventoryApplicationFile()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryApplicationFileData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,Path,BatchValueName,Name,ProductName,Publisher,Version,SHA1"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryApplicationFile registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  /// <summary>
		  /// Typed as the non-generic IBindingList but created as a BindingList of
		  /// RecmdInventoryApplicationFileData, so only that row type belongs in it; with no
		  /// setter, the same list lasts for the object's life.
		  /// </summary>
		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "cd2bad0f-8662-42ba-8ba0-58333f5cd638";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdInventoryApplicationFileData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
