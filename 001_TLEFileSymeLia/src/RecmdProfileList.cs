using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    /// <summary>
    /// Recognises the RECmd ProfileList CSV export by its header row and loads its rows as typed
    /// records.
    /// </summary>
    public class RecmdProfileList : IFileSpec
    {
        public RecmdProfileList() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdProfileListData>();  
            // One entry holding the whole header row; renamed or reordered columns will not match.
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
                // All three date columns use the lenient converter, so a bad value in any of them
                // does not stop the load.
                map.Map(t => t.Timestamp, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LastLogonTime, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LastLogoffTime, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
