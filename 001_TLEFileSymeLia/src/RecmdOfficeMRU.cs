/*
 * Reads the CSV that RECmd writes for OfficeMRU into RecmdOfficeMRUData rows. The constructor
 * creates the row list and tagged-line list, and ProcessFile hands them and the file name to
 * CsvLoader.Load. A mapping callback routes both LastOpened and LastClosed through
 * LenientDateTimeConverter.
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
    /// One row of the RECmd OfficeMRU export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdOfficeMRUData : IFileSpecData
    {
        public string ValueName { get; set; }
        public string BatchKeyPath { get; set; }
        public DateTime? LastOpened { get; set; }
        public string BatchValueName { get; set; }
        public DateTime? LastClosed { get; set; }
        public string FileName { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the six columns with spaces and omits Line and Tag. Null dates print as
            // nothing, so a row with only FileName "f" gives five spaces and then "f".
            return $"{ValueName} {BatchKeyPath} {LastOpened} {BatchValueName} {LastClosed} {FileName}";
        }
    }

    public class RecmdOfficeMRU : IFileSpec
    {
        public RecmdOfficeMRU() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdOfficeMRUData>();  
            // Case is ignored, but only the complete comma-joined header row in this order matches
            // the single entry.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"ValueName,BatchKeyPath,LastOpened,BatchValueName,LastClosed,FileName" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the OfficeMRU registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"7a9535ba-78de-4a80-9620-1195bcbfae2e";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdOfficeMRUData>(filename, DataList, TaggedLines, map => {
                // Both date columns reuse their existing mappings (the true argument) and just
                // take the lenient converter.
                map.Map(t => t.LastOpened, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LastClosed, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
