/*
 * Maps the IconLayouts CSV written by RECmd onto rows of three text columns. RecmdIconLayouts
 * supplies the header line it expects and descriptive text. ProcessFile hands the file name,
 * DataList and TaggedLines to CsvLoader.Load without a column map, as no column here needs date
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One IconLayouts row. The property names match the header columns; Line and Tag are not
	/// columns.
	/// </summary>
	public class RecmdIconLayoutsData : IFileSpecData
	{
		  public string Name { get; set; }
		  public string BatchKeyPath { get; set; }
		  public string BatchValueName { get; set; }
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     // Joins the three columns with single spaces, so Name "a", BatchKeyPath "k" and
		     // BatchValueName "v" give "a k v"; a null prints as empty.
		     return $"{Name} {BatchKeyPath} {BatchValueName}";
		  }
	}

	public class RecmdIconLayouts : IFileSpec
	{
		  public RecmdIconLayouts()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdIconLayoutsData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"Name,BatchKeyPath,BatchValueName"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the IconLayouts registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "41a951dc-4733-481b-bb77-4ef5857e313a";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdIconLayoutsData>(filename, DataList, TaggedLines);
        }
	}
}
