/*
 * Defines a CSV layout of four text columns. RecmdAresData is the row, and RecmdAres owns the row
 * list, the tagged-line list and the one accepted header string. ProcessFile hands the file name
 * and both lists to the shared CsvLoader. It passes no map callback, because no column here is a
 * date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the Ares export. Property names match the header columns.
    /// </summary>
    public class RecmdAresData : IFileSpecData
    {
        public string PropertyName { get; set; }

        public string BatchKeyPath { get; set; }

        public string PropertyValue { get; set; }

        public string BatchValueName { get; set; }

        /// <summary>
        /// Line and Tag are not in the header string and ToString skips them; they default to 0 and
        /// false.
        /// </summary>
        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{PropertyName} {BatchKeyPath} {PropertyValue} {BatchValueName}";
        }
    }

    public class RecmdAres : IFileSpec
    {
        public RecmdAres()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdAresData>();

            // One string holding the whole header row; StringComparer.OrdinalIgnoreCase makes
            // "propertyname,batchkeypath,…" equal to it.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "PropertyName,BatchKeyPath,PropertyValue,BatchValueName"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the Ares registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "b9bdd360-69e3-4aae-934f-9ce9f57d6eed";

        public void ProcessFile(string filename)
        {
            // The three-argument call supplies no column map, so this file gives no column a type
            // converter.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdAresData>(filename, DataList, TaggedLines);
        }
    }
}
