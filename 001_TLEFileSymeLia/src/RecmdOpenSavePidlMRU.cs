/*
 * Reads the CSV that RECmd writes for OpenSavePidlMRU into RecmdOpenSavePidlMRUData rows.
 * ProcessFile passes CsvLoader.Load the file name, the row list and the tagged-line list. Both
 * lists are created in the constructor, so it must run before ProcessFile can fill them. The
 * callback maps OpenedOn through LenientDateTimeConverter.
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
    /// One row of the RECmd OpenSavePidlMRU export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdOpenSavePidlMRUData : IFileSpecData
    {
        public string Extension { get; set; }
        public string BatchKeyPath { get; set; }
        public string ValueName { get; set; }
        public string BatchValueName { get; set; }
        public string MruPosition { get; set; }
        public string AbsolutePath { get; set; }
        public DateTime? OpenedOn { get; set; }
        public string Details { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the eight columns with single spaces and leaves out Line and Tag. Null values
            // print as nothing; a set OpenedOn uses the current culture's date format.
            return $"{Extension} {BatchKeyPath} {ValueName} {BatchValueName} {MruPosition} {AbsolutePath} {OpenedOn} {Details}";
        }
    }

    public class RecmdOpenSavePidlMRU : IFileSpec
    {
        public RecmdOpenSavePidlMRU() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdOpenSavePidlMRUData>();  
            // Holds one case-insensitive entry, the whole eight-column header row joined by commas
            // with no spaces.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Extension,BatchKeyPath,ValueName,BatchValueName,MruPosition,AbsolutePath,OpenedOn,Details" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the OpenSavePidlMRU registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"466f2618-46c5-42ab-8cfa-73a17eb7d770";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdOpenSavePidlMRUData>(filename, DataList, TaggedLines, map => {
                // The true argument reuses OpenedOn's existing mapping, so only its converter
                // changes.
                map.Map(t => t.OpenedOn, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
