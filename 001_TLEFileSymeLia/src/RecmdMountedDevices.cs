/*
 * Reads the CSV that RECmd writes for MountedDevices. Each row becomes a RecmdMountedDevicesData
 * of four text columns. ProcessFile passes the file name, the row list and the tagged-line list
 * made in the constructor to CsvLoader.Load, with no converters.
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
    /// One row of the RECmd MountedDevices export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdMountedDevicesData : IFileSpecData
    {
        public string DeviceName { get; set; }
        public string BatchKeyPath { get; set; }
        public string DeviceData { get; set; }
        public string BatchValueName { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the four columns with single spaces, leaving out Line and Tag; null columns
            // become empty text between the spaces.
            return $"{DeviceName} {BatchKeyPath} {DeviceData} {BatchValueName}";
        }
    }

    public class RecmdMountedDevices : IFileSpec
    {
        public RecmdMountedDevices() 
        {
            TaggedLines = new List<int>();
            // DataList is exposed as IBindingList but built as
            // BindingList<RecmdMountedDevicesData>, so only that row type can be added.
            DataList = new BindingList<RecmdMountedDevicesData>();  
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
		    CsvLoader.Load<RecmdMountedDevicesData>(filename, DataList, TaggedLines);
        }
    }
}
