using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// Reads the InventoryDevicePnp CSV export into DataList. Only Timestamp is parsed leniently.
	/// </summary>
	public class RecmdInventoryDevicePnp : IFileSpec
	{
		  public RecmdInventoryDevicePnp()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryDevicePnpData>();

		     // The header is one case-insensitive string. InstallDate is listed here but gets no
		     // converter below.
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
		     CsvLoader.Load<RecmdInventoryDevicePnpData>(filename, DataList, TaggedLines, map =>
		     {
		           // Only Timestamp uses the lenient converter. InstallDate is not mapped here, so
		           // it gets default handling.
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
