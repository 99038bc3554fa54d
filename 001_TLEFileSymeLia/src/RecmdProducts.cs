/*
 * Reads the CSV that RECmd writes for Products into RecmdProductsData rows. The constructor builds
 * the row list and tagged-line list. ProcessFile hands them and the file name to CsvLoader.Load,
 * together with a callback that sends Timestamp through LenientDateTimeConverter. Line and Tag
 * hold each row's number and tag flag.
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
    /// One row of the RECmd Products export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdProductsData : IFileSpecData
    {
        public DateTime? Timestamp { get; set; }
        public string BatchKeyPath { get; set; }
        public string DisplayName { get; set; }
        public string BatchValueName { get; set; }
        public string PackageName { get; set; }
        public DateTime? InstallDate { get; set; }
        public string Publisher { get; set; }
        public string Language { get; set; }
        public string InstallLocation { get; set; }
        public string InstallSource { get; set; }
        public string Comments { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the eleven columns with single spaces, leaving out Line and Tag. Timestamp and
            // InstallDate print in the current culture's format, or as nothing when null. A row
            // with only DisplayName "x" gives two spaces, "x", then eight spaces.
            return $"{Timestamp} {BatchKeyPath} {DisplayName} {BatchValueName} {PackageName} {InstallDate} {Publisher} {Language} {InstallLocation} {InstallSource} {Comments}";
        }
    }

    public class RecmdProducts : IFileSpec
    {
        public RecmdProducts() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdProductsData>();  
            // One entry, the full header row of eleven names; matching ignores case but needs this
            // exact order and comma joining.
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
                // Timestamp reuses its existing mapping and gains the lenient converter; this
                // callback sets no other converter.
                map.Map(t => t.Timestamp, true).TypeConverter<LenientDateTimeConverter>();
            
            });
        }
    }
}
