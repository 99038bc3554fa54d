/*
 * Reads the CSV that RECmd writes for RADAR into RecmdRADARData rows. The constructor creates the
 * row list and tagged-line list. ProcessFile passes them with the file name to CsvLoader.Load,
 * mapping LastDetectionTime through LenientDateTimeConverter.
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
    /// One row of the RECmd RADAR export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdRADARData : IFileSpecData
    {
        public string KeyName { get; set; }
        public string BatchKeyPath { get; set; }
        public string Filename { get; set; }
        public string BatchValueName { get; set; }
        public DateTime? LastDetectionTime { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the five columns with single spaces and leaves out Line and Tag. A null
            // LastDetectionTime prints as nothing, leaving a trailing space after BatchValueName.
            return $"{KeyName} {BatchKeyPath} {Filename} {BatchValueName} {LastDetectionTime}";
        }
    }

    public class RecmdRADAR : IFileSpec
    {
        public RecmdRADAR() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdRADARData>();  
            // A single case-insensitive entry equal to the full five-column header row.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"KeyName,BatchKeyPath,Filename,BatchValueName,LastDetectionTime" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the RADAR registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"510d303e-16f8-4661-a37f-c4abfbe6a895";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdRADARData>(filename, DataList, TaggedLines, map => {
                // LastDetectionTime reuses its existing mapping and only takes the lenient
                // converter; the other columns stay strings.
                map.Map(t => t.LastDetectionTime, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
