/*
 * Reads the CSV that RECmd writes for NetworkSetup2 into RecmdNetworkSetup2Data rows. ProcessFile
 * passes the file name, the row list and the tagged-line list, both created in the constructor, to
 * CsvLoader.Load without any converter callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    public class RecmdNetworkSetup2 : IFileSpec
    {
        public RecmdNetworkSetup2() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdNetworkSetup2Data>();  
            // The one entry is the whole header row; matching ignores case but needs these eight
            // names in this order.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"ProtocolList,BatchKeyPath,Alias,BatchValueName,Description,Type,PermanentAddress,CurrentAddress" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the NetworkSetup2 registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"c8226f48-fbc9-4d98-b8c8-6aaa7633f9e9";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdNetworkSetup2Data>(filename, DataList, TaggedLines);
        }
    }
}
