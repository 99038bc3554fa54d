/*
 * Maps the InventoryDeviceContainer CSV written by RECmd onto typed rows.
 * RecmdInventoryDeviceContainerData carries one row's nine columns in header order, plus Line and
 * Tag. RecmdInventoryDeviceContainer holds the case-insensitive header set, the bindable DataList
 * and the TaggedLines list. Its ProcessFile sends the file name and both lists to CsvLoader.Load,
 * with Timestamp mapped to LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One InventoryDeviceContainer row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdInventoryDeviceContainerData : IFileSpecData
	{
		  public DateTime? Timestamp { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string ModelName { get; set; }
		  public string BatchValueName { get; set; }
		  public string FriendlyName { get; set; }
		  public string ModelNumber { get; set; }
		  public string Manufacturer { get; set; }
		  public string PrimaryCategory { get; set; }
		  /// <summary>
		  /// ModelID, ModelNumber and ModelName are separate string columns; none of them is parsed
		  /// or checked against another here.
		  /// </summary>
		  public string ModelID { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{Timestamp} {BatchKeyPath} {ModelName} {BatchValueName} {FriendlyName} {ModelNumber} {Manufacturer} {PrimaryCategory} {ModelID}";
		  }
	}

	public class RecmdInventoryDeviceContainer : IFileSpec
	{
		  public RecmdInventoryDeviceContainer()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryDeviceContainerData>();

		     // The single entry is the entire header line, listing the nine columns in the same
		     // order as the properties and the ToString fields.
		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,ModelName,BatchValueName,FriendlyName,ModelNumber,Manufacturer,PrimaryCategory,ModelID"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryDeviceContainer registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "3f7a42d2-a332-4413-81c8-4454fffb172f";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdInventoryDeviceContainerData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
