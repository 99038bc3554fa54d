/*
 * Reads the CSV that RECmd writes for NetworkAdapters into RecmdNetworkAdaptersData rows.
 * ProcessFile gives CsvLoader.Load the file name, the row list and the tagged-line list made by
 * the constructor. It also passes a callback that sends the Timestamp column through
 * LenientDateTimeConverter. All other columns, DriverDate included, are plain strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the RECmd NetworkAdapters export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdNetworkAdaptersData : IFileSpecData
    {
        public DateTime? Timestamp { get; set; }
        public string BatchKeyPath { get; set; }
        public string DriverDesc { get; set; }
        public string BatchValueName { get; set; }
        public string DriverDate { get; set; }
        public string DriverVersion { get; set; }
        public string ProviderName { get; set; }
        public string DeviceInstanceid { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the eight columns with spaces and omits Line and Tag. A null Timestamp prints
            // as nothing; a set one uses the current culture's date format.
            return $"{Timestamp} {BatchKeyPath} {DriverDesc} {BatchValueName} {DriverDate} {DriverVersion} {ProviderName} {DeviceInstanceid}";
        }
    }

    public class RecmdNetworkAdapters : IFileSpec
    {
        public RecmdNetworkAdapters() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdNetworkAdaptersData>();  
            // One case-insensitive entry holding the full header row; a lookup matches only that
            // exact comma-joined line.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Timestamp,BatchKeyPath,DriverDesc,BatchValueName,DriverDate,DriverVersion,ProviderName,DeviceInstanceid" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the NetworkAdapters registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"47d49dab-e410-4b03-8852-19d944e7f632";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdNetworkAdaptersData>(filename, DataList, TaggedLines, map => {
                // Only Timestamp gets a converter; the true argument reuses its existing mapping
                // and changes just the converter.
                map.Map(t => t.Timestamp, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
