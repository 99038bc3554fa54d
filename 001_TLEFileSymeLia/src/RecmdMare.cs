/*
 * Reads the CSV that RECmd writes for its Mare plugin. RecmdMareData models one row of four text
 * columns. ProcessFile hands the file name, the row list and the tagged-line list made in the
 * constructor to CsvLoader.Load, with no mapping callback.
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
    /// One row of the RECmd Mare export; Line and Tag hold the row number and the user's
    /// tag.
    /// </summary>
    public class RecmdMareData : IFileSpecData
    {
        public string Unknown { get; set; }
        public string BatchKeyPath { get; set; }
        public string Path { get; set; }
        public string BatchValueName { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the four columns with single spaces and drops Line and Tag. Null columns print
            // as nothing, so a row whose only value is Path "x" gives two spaces, "x", then one
            // trailing space.
            return $"{Unknown} {BatchKeyPath} {Path} {BatchValueName}";
        }
    }

    public class RecmdMare : IFileSpec
    {
        public RecmdMare() 
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdMareData>();  
            // Case is ignored, but a header only matches if it equals this whole comma-joined row,
            // in this column order.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"Unknown,BatchKeyPath,Path,BatchValueName" }; 
        }
                
        public string Author => @"Sample Author";

        public string FileDescription => @"CSV generated from RECmd for the Mare registry plugin";

        public HashSet<string> ExpectedHeaders { get; }
        
        public IBindingList DataList { get; }
        
        public List<int> TaggedLines { get; set; }
        
        public string InternalGuid => @"82b07beb-cdc4-43f1-9a69-ed72883982c3";

        public void ProcessFile(string filename)
        {
		    CsvLoader.Load<RecmdMareData>(filename, DataList, TaggedLines);
        }
    }
}
