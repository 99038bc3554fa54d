/*
 * Maps the InventoryDevicePnp CSV written by RECmd onto typed rows. In
 * RecmdInventoryDevicePnpData, which holds one row, Timestamp and InstallDate are nullable dates
 * and the rest are text. RecmdInventoryDevicePnp declares the expected header. It passes the file
 * name, DataList and TaggedLines to CsvLoader.Load, with a map that sets LenientDateTimeConverter
 * on Timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryDevicePnp row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryDevicePnpData : IFileSpecData
	{
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string Model { get; set; }
		  public string BatchValueName { get; set; }
		  public string Manufacturer { get; set; }
		  public string Description { get; set; }
		  /// <summary>
		  /// Nullable like Timestamp, so a device row may lack an install date, and ToString then
		  /// leaves its field empty.
		  /// </summary>
		  public DateTime? InstallDate { get; set; }
		  public string ParentID { get; set; }
		  public string MatchingID { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     // Nine column values, separated by spaces in header order; nulls print as empty
		     // fields.
		     return $"{Timestamp} {BatchKeyPath} {Model} {BatchValueName} {Manufacturer} {Description} {InstallDate} {ParentID} {MatchingID}";
		  }
	}

	public class RecmdInventoryDevicePnp : IFileSpec
	{
		  public RecmdInventoryDevicePnp()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryDevicePnpData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,Model,BatchValueName,Manufacturer,Description,InstallDate,ParentID,MatchingID"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryDevicePnp registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "5311f216-9785-4df4-bf4c-af99afa576a2";

		  public void ProcessFile(string filename)
		  {
		     // The callback gets the column map for RecmdInventoryDevicePnpData and attaches
		     // LenientDateTimeConverter to Timestamp.
		     CsvLoader.Load<RecmdInventoryDevicePnpData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
