using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// Reads the FirstFolder CSV export into DataList, one row object per record, with only the
	/// OpenedOn column given a lenient date converter.
	/// </summary>
	public class RecmdFirstFolder : IFileSpec
	{
		  public RecmdFirstFolder()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdFirstFolderData>();

		     // The whole header row is one set entry, so a file matches only if its full
		     // comma-joined header line equals this string, ignoring case.
		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Executable,BatchKeyPath,FolderName,BatchValueName,MRUPosition,OpenedOn"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the FirstFolder registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "bac57f91-5456-4e41-bd1a-1b00cdbfa6e0";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdFirstFolderData>(filename, DataList, TaggedLines, map =>
		     {
		           // OpenedOn alone goes through the lenient converter, so a malformed date in
		           // that column is tolerated instead of failing the load.
		           map.Map(t => t.OpenedOn).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
