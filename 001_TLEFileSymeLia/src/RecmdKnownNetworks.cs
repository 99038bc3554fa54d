/*
 * Maps the KnownNetworks CSV written by RECmd onto typed rows. RecmdKnownNetworksData holds one
 * row's eleven columns, including two nullable dates and a nullable flag. RecmdKnownNetworks
 * declares the header line it expects and creates the bindable row list and the tagged line list.
 * Its ProcessFile passes both with the file name to CsvLoader.Load and attaches
 * LenientDateTimeConverter to the two date columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
	/// <summary>
	/// One KnownNetworks row; the properties follow the header columns in order, and Line and Tag
	/// sit outside them.
	/// </summary>
	public class RecmdKnownNetworksData : IFileSpecData
	{
		  public string FirstNetwork { get; set; } 
		  public string BatchKeyPath { get; set; } 
		  public string NetworkName { get; set; } 
		  public string BatchValueName { get; set; } 
		  public string NameType { get; set; } 
		  public DateTime? FirstConnectLOCAL { get; set; } 
		  public DateTime? LastConnectedLOCAL { get; set; } 
		  /// <summary>
		  /// Nullable, so a row can have neither true nor false; ToString prints the value as
		  /// "True" or "False", and null as nothing.
		  /// </summary>
		  public bool? Managed { get; set; } 
		  public string DNSSuffix { get; set; } 
		  public string GatewayMacAddress { get; set; } 
		  public string ProfileGUID { get; set; } 
		  public int Line { get; set; }
		  public bool Tag { get; set; }

		  public override string ToString()
		  {
		     return $"{FirstNetwork} {BatchKeyPath} {NetworkName} {BatchValueName} {NameType} {FirstConnectLOCAL} {LastConnectedLOCAL} {Managed} {DNSSuffix} {GatewayMacAddress} {ProfileGUID}";
		  }
	}

	public class RecmdKnownNetworks : IFileSpec
	{
		  public RecmdKnownNetworks()
		  {
		     TaggedLines = new List<int>();
		     DataList = new BindingList<RecmdKnownNetworksData>();

		     ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		     {
		           @"FirstNetwork,BatchKeyPath,NetworkName,BatchValueName,NameType,FirstConnectLOCAL,LastConnectedLOCAL,Managed,DNSSuffix,GatewayMacAddress,ProfileGUID"
                        };
		  }
		  public string Author => "Sam Ortega";
		  public string FileDescription => "CSV generated from RECmd for the KnownNetworks registry plugin";
		  public HashSet<string> ExpectedHeaders { get; }

		  public System.ComponentModel.IBindingList DataList { get; }
		  public List<int> TaggedLines { get; set; }
		  public string InternalGuid => "9077881f-7ade-401c-8283-b062a5075186";

		  public void ProcessFile(string filename)
		  {
		     CsvLoader.Load<RecmdKnownNetworksData>(filename, DataList, TaggedLines, map =>
		     {
		           map.Map(t => t.FirstConnectLOCAL).TypeConverter<LenientDateTimeConverter>();
		           // Both connect times get the same converter, each mapped in its own call on the
		           // same column map.
		           map.Map(t => t.LastConnectedLOCAL).TypeConverter<LenientDateTimeConverter>();
		     });
        }
	}
}
