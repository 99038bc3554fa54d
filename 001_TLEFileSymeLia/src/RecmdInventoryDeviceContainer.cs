using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// Reads the InventoryDeviceContainer CSV export into DataList, with Timestamp parsed
	/// leniently.
	/// </summary>
	public class RecmdInventoryDeviceContainer : IFileSpec
	{
		  public RecmdInventoryDeviceContainer()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryDeviceContainerData>();

		     // Matched as one case-insensitive string, so adding, removing or reordering any of
		     // these columns stops the file from matching.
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
		           // Timestamp is the only column given the lenient date converter, so a malformed
		           // value there is tolerated.
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
