using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    /// <summary>
    /// Recognises the RECmd MountedDevices CSV export by its header row and loads its rows as typed
    /// records.
    /// </summary>
    public class RecmdMountedDevices : IFileSpec
    {
        public RecmdMountedDevices() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdMountedDevicesData>();  
            // The full header row is a single entry, so reordered or renamed columns will not
            // match.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"DeviceName,BatchKeyPath,DeviceData,BatchValueName" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the MountedDevices registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"89a8b2f1-7d18-47eb-b06a-069848ca916e";

        public void ProcessFile(string filename)
        {
		    // Only text columns, so no type converter override is passed.
		    CsvLoader.Load<RecmdMountedDevicesData>(filename, DataList, TaggedLines);
        }
    }
}
