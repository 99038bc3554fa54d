/*
 * Reads the CSV that RECmd writes for LastVisitedPidlMRU. RecmdLastVisitedPidlMRUData models one
 * row. ProcessFile hands the file name, the row list and the tagged-line list to CsvLoader.Load;
 * both lists are created by the constructor. OpenedOn is mapped through LenientDateTimeConverter.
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
    /// One row of the RECmd LastVisitedPidlMRU export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdLastVisitedPidlMRUData : IFileSpecData
    {
        public string ValueName { get; set; }
        public string BatchKeyPath { get; set; }
        public string MruPosition { get; set; }
        public string BatchValueName { get; set; }
        public string Executable { get; set; }
        public string AbsolutePath { get; set; }
        public DateTime? OpenedOn { get; set; }
        public string Details { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the eight CSV fields with single spaces and leaves out Line and Tag. A null
            // string or null OpenedOn prints as nothing, so a row with only ValueName "a" yields
            // "a" followed by seven spaces.
            return $"{ValueName} {BatchKeyPath} {MruPosition} {BatchValueName} {Executable} {AbsolutePath} {OpenedOn} {Details}";
        }
    }

    public class RecmdLastVisitedPidlMRU : IFileSpec
    {
        public RecmdLastVisitedPidlMRU() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdLastVisitedPidlMRUData>();  
            // The set holds one entry, the whole comma-joined header row, so a lookup matches only
            // that exact line; letter case is ignored.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"ValueName,BatchKeyPath,MruPosition,BatchValueName,Executable,AbsolutePath,OpenedOn,Details" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the LastVisitedPidlMRU registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"c1abc5e1-d239-4ade-ba40-24719b92c72f";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdLastVisitedPidlMRUData>(filename, DataList, TaggedLines, map => {
                // The true argument reuses OpenedOn's existing mapping, if there is one, and sets
                // only its converter.
                map.Map(t => t.OpenedOn, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
