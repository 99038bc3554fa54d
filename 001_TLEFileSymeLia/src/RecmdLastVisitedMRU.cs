using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// Reads the LastVisitedMRU CSV export into DataList, with OpenedOn parsed leniently.
	/// </summary>
	public class RecmdLastVisitedMRU : IFileSpec
	{
		  public RecmdLastVisitedMRU()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdLastVisitedMRUData>();

		     // One entry holding the complete header line. A file matches only on the exact column
		     // sequence, ignoring case.
		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"ValueName,BatchKeyPath,MruPosition,BatchValueName,Executable,Directory,OpenedOn"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the LastVisitedMRU registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "16fd846d-a315-4cfd-905a-26ddeecaf057";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdLastVisitedMRUData>(filename, DataList, TaggedLines, map =>
		     {
		           // Only OpenedOn gets the lenient converter, so a malformed date in that column
		           // is tolerated.
		           map.Map(t => t.OpenedOn).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
