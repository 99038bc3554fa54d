using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// Reads the InventoryApplicationFile CSV export into DataList, with Timestamp parsed
	/// leniently.
	/// </summary>
	public class RecmdInventoryApplicationFile : IFileSpec
	{
		  public RecmdInventoryApplicationFile()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdInventoryApplicationFileData>();

		     // The header is matched as a single case-insensitive string, so the order of these
		     // nine columns matters.
		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Timestamp,BatchKeyPath,Path,BatchValueName,Name,ProductName,Publisher,Version,SHA1"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the InventoryApplicationFile registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "cd2bad0f-8662-42ba-8ba0-58333f5cd638";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdInventoryApplicationFileData>(filename, DataList, TaggedLines, map =>
		     {
		           // Only Timestamp gets the lenient converter. Any other typed column on the data
		           // class would use the default conversion.
		           map.Map(t => t.Timestamp).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
