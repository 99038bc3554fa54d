/*
 * Reads the CSV that RECmd writes for OpenSaveMRU into RecmdOpenSaveMRUData rows. ProcessFile
 * hands CsvLoader.Load the file name, the row list and the tagged-line list, all set up by the
 * constructor. OpenedOn is routed through LenientDateTimeConverter.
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
    /// One row of the RECmd OpenSaveMRU export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdOpenSaveMRUData : IFileSpecData
    {
        public string Extension { get; set; }
        public string BatchKeyPath { get; set; }
        public string ValueName { get; set; }
        public string BatchValueName { get; set; }
        public string MruPosition { get; set; }
        public string Filename { get; set; }
        public DateTime? OpenedOn { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the seven columns with spaces and drops Line and Tag. A null OpenedOn adds
            // nothing after the last space, so a row with only Extension ".txt" gives ".txt"
            // followed by six spaces.
            return $"{Extension} {BatchKeyPath} {ValueName} {BatchValueName} {MruPosition} {Filename} {OpenedOn}";
        }
    }

    public class RecmdOpenSaveMRU : IFileSpec
    {
        public RecmdOpenSaveMRU() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdOpenSaveMRUData>();  
            // The single entry is the full header row; a header line matches it only as a whole,
            // case-insensitively.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Extension,BatchKeyPath,ValueName,BatchValueName,MruPosition,Filename,OpenedOn" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the OpenSaveMRU registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"ec401471-b016-45d3-91f5-a02887c67656";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdOpenSaveMRUData>(filename, DataList, TaggedLines, map => {
                // OpenedOn reuses its existing mapping and only gets the lenient converter; the
                // other six columns stay strings.
                map.Map(t => t.OpenedOn, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
