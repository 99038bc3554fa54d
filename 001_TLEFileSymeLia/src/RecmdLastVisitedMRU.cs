/*
 * Maps the LastVisitedMRU CSV written by RECmd onto typed rows. RecmdLastVisitedMRUData holds one
 * row's seven columns in header order, plus Line and Tag. RecmdLastVisitedMRU declares the
 * expected header line and creates DataList and TaggedLines. ProcessFile passes both lists with
 * the file name to CsvLoader.Load and maps OpenedOn through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One LastVisitedMRU row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdLastVisitedMRUData : IFileSpecData
	{
		  public string ValueName { get; set; }
		  public string BatchKeyPath { get; set; }
		  /// <summary>
		  /// Kept as text, not a number, so the position is stored as written in the CSV.
		  /// </summary>
		  public string MruPosition { get; set; }
		  public string BatchValueName { get; set; }
		  public string Executable { get; set; }
		  public string Directory { get; set; }
		  public DateTime? OpenedOn { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{ValueName} {BatchKeyPath} {MruPosition} {BatchValueName} {Executable} {Directory} {OpenedOn}";
		  }
	}

	public class RecmdLastVisitedMRU : IFileSpec
	{
		  public RecmdLastVisitedMRU()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdLastVisitedMRUData>();

		     // Compared ignoring case, so a file whose header spells the column MRUPosition still
		     // matches this MruPosition entry.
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
		           map.Map(t => t.OpenedOn).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
