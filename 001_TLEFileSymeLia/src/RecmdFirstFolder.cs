/*
 * Maps the FirstFolder CSV written by RECmd onto typed rows. RecmdFirstFolderData is one row, with
 * a property per column in header order plus Line and Tag. RecmdFirstFolder carries the expected
 * header line and descriptive text. Its ProcessFile gives the file name, DataList and TaggedLines
 * to CsvLoader.Load and routes OpenedOn through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One FirstFolder row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdFirstFolderData : IFileSpecData
	{
		  public string Executable { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string FolderName { get; set; }
		  public string BatchValueName { get; set; }
		  public string MRUPosition { get; set; }
		  /// <summary>
		  /// Nullable, so a row may have no opening time; ToString then prints nothing for it, and
		  /// the text ends with a space.
		  /// </summary>
		  public DateTime? OpenedOn { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{Executable} {BatchKeyPath} {FolderName} {BatchValueName} {MRUPosition} {OpenedOn}";
		  }
	}

	public class RecmdFirstFolder : IFileSpec
	{
		  public RecmdFirstFolder()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdFirstFolderData>();

		     // One entry holds the whole header line and is matched ignoring case:
		     // "EXECUTABLE,BatchKeyPath,..." would be found, but the same names reordered, or with
		     // a space after a comma, would not.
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
		           map.Map(t => t.OpenedOn).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
