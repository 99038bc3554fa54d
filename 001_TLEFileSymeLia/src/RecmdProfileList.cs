/*
 * Reads the CSV that RECmd writes for ProfileList into RecmdProfileListData rows. ProcessFile
 * passes the file name, the row list and the tagged-line list made in the constructor to
 * CsvLoader.Load. Its callback routes Timestamp, LastLogonTime and LastLogoffTime through
 * LenientDateTimeConverter. KeyName and ProfileImagePath remain plain strings.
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
    /// One row of the RECmd ProfileList export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdProfileListData : IFileSpecData
    {
        public DateTime? Timestamp { get; set; }
        public string BatchKeyPath { get; set; }
        public string KeyName { get; set; }
        public string BatchValueName { get; set; }
        public string ProfileImagePath { get; set; }
        public DateTime? LastLogonTime { get; set; }
        public DateTime? LastLogoffTime { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the seven columns with spaces, dropping Line and Tag. Each of the three dates
            // prints in the current culture's format or as nothing when null, so a row with only
            // KeyName "k" gives two spaces, "k", then four spaces.
            return $"{Timestamp} {BatchKeyPath} {KeyName} {BatchValueName} {ProfileImagePath} {LastLogonTime} {LastLogoffTime}";
        }
    }

    public class RecmdProfileList : IFileSpec
    {
        public RecmdProfileList() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdProfileListData>();  
            // The set's only entry is the whole header row; a lookup matches it only as that full
            // comma-joined line, in any letter case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Timestamp,BatchKeyPath,KeyName,BatchValueName,ProfileImagePath,LastLogonTime,LastLogoffTime" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the ProfileList registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"2703272d-4d3d-4ece-ba41-e86cc1b2aa73";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdProfileListData>(filename, DataList, TaggedLines, map => {
                // Each of the three date columns reuses its existing mapping (the true argument)
                // and only has its converter set.
                map.Map(t => t.Timestamp, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LastLogonTime, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LastLogoffTime, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
