/*
 * Maps the JumplistData CSV written by RECmd onto typed rows. RecmdJumplistDataData is one row of
 * four columns, with ExecutedOn as the only date. RecmdJumplistData declares the expected header
 * and creates DataList and TaggedLines. Its ProcessFile passes them and the file name to
 * CsvLoader.Load, with ExecutedOn read through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One JumplistData row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdJumplistDataData : IFileSpecData
	{
		  public string JumpListName { get; set; }
		  public string BatchKeyPath { get; set; }
		  /// <summary>
		  /// Third in both the header and ToString; nullable, so a row with no execution time keeps
		  /// null here.
		  /// </summary>
		  public DateTime? ExecutedOn { get; set; }
		  public string BatchValueName { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{JumpListName} {BatchKeyPath} {ExecutedOn} {BatchValueName}";
		  }
	}

	public class RecmdJumplistData : IFileSpec
	{
		  public RecmdJumplistData()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdJumplistDataData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"JumpListName,BatchKeyPath,ExecutedOn,BatchValueName"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the JumplistData registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "4f97b5db-9040-4e20-9f11-394d8aa50761";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdJumplistDataData>(filename, DataList, TaggedLines, map =>
		     {
		           // Targets ExecutedOn, as this file has no Timestamp column.
		           map.Map(t => t.ExecutedOn).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
