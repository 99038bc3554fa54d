/*
 * Loads the CSV that RECmd writes for NetworkSettings into RecmdNetworkSettingsData rows. The
 * constructor makes the row list and tagged-line list, and ProcessFile passes both to
 * CsvLoader.Load. Both lease-time columns go through LenientDateTimeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CsvHelper.Configuration;
using ITLEFileSpec;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia
{
    public class RecmdNetworkSettings : IFileSpec
    {
        public RecmdNetworkSettings() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdNetworkSettingsData>();  
            // A single case-insensitive entry containing all twelve column names in order, joined
            // by commas.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"IPAddress,BatchKeyPath,SubnetMask,BatchValueName,DHCPSubnetMask,DHCPServer,DHCPNameServer,DHCPIPAddress,DHCPDefaultGateway,LeaseObtainedTime,LeaseTerminatesTime,EnabledDHCP" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the NetworkSettings registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"84a73f46-4fc3-44d3-a04b-de63d5a220ce";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdNetworkSettingsData>(filename, DataList, TaggedLines, map => {
                // Each lease time reuses its existing mapping and only gains the lenient
                // converter. EnabledDHCP is given no converter here.
                map.Map(t => t.LeaseObtainedTime, true).TypeConverter<LenientDateTimeConverter>();
                map.Map(t => t.LeaseTerminatesTime, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
