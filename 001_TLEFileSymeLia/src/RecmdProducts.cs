using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    /// <summary>
    /// Recognises the RECmd Products CSV export by its header row and loads its rows as typed
    /// records.
    /// </summary>
    public class RecmdProducts : IFileSpec
    {
        public RecmdProducts() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdProductsData>();  
            // The full header row is a single entry, matched ignoring case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Timestamp,BatchKeyPath,DisplayName,BatchValueName,PackageName,InstallDate,Publisher,Language,InstallLocation,InstallSource,Comments" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the Products registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"c9f320c3-c75e-4407-be0a-1bcf3b0e72e5";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdProductsData>(filename, DataList, TaggedLines, map => {
                // Only Timestamp gets the lenient converter; InstallDate keeps the default mapping
                // of its record type.
                map.Map(t => t.Timestamp, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
