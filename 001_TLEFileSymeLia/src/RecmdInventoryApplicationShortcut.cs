/*
 * Maps the InventoryApplicationShortcut CSV written by RECmd onto rows of a timestamp, key path,
 * path and value name. RecmdInventoryApplicationShortcut declares the header it expects and holds
 * the bindable row list and the tagged line numbers. ProcessFile passes both with the file name to
 * CsvLoader.Load, with Timestamp read through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryApplicationShortcut row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryApplicationShortcutData : IFileSpecData
	{
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string Path { get; set; }
		  public string BatchValueName { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     // Four column values in header order, separated by spaces; a null Timestamp gives an
		     // empty first field, so the text starts with a space.
		     return $"{Timestamp} {BatchKeyPath} {Path} {BatchValueName}";
		  }
	}

	public class RecmdInventoryApplicationShortcut : IFileSpec
	{
		  public RecmdInventoryApplicationShortcut()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryApplicationShortcutData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,Path,BatchValueName"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryApplicationShortcut registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "f2108427-dc33-4e73-948a-71123b58f05b";

		  public void ProcessFile(string filename)
		  {
		     // The callback receives the column map and changes only Timestamp; the other three
		     // columns are strings.
		     CsvLoader.Load<RecmdInventoryApplicationShortcutData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
