/*
 * Defines a CSV layout for program rows with one execution time. RecmdBamDamData is the row type.
 * RecmdBamDam builds an empty row list, an empty tagged-line list and a one-entry header set.
 * ProcessFile passes these to the shared CsvLoader along with a callback that gives ExecutionTime
 * the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the BamDam export. Property names match the header columns.
    /// </summary>
    public class RecmdBamDamData : IFileSpecData
    {
        public string Program { get; set; }

        public string BatchKeyPath { get; set; }

        /// <summary>
        /// Nullable. ToString prints null as empty text, so a row with Program "a.exe", key "K", no
        /// time and value "V" prints "a.exe K  V".
        /// </summary>
        public DateTime? ExecutionTime { get; set; }

        public string BatchValueName { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Program} {BatchKeyPath} {ExecutionTime} {BatchValueName}";
        }
    }

    public class RecmdBamDam : IFileSpec
    {
        public RecmdBamDam()
        {
            TaggedLines = new List<int>();
            // Declared as IBindingList, so callers handle rows untyped. Adding an item of another
            // type to this BindingList throws.
            DataList = new BindingList<RecmdBamDamData>();

            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Program,BatchKeyPath,ExecutionTime,BatchValueName"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the BamDam registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "f3d3df10-1474-4217-86ef-6673d1d283a9";

        public void ProcessFile(string filename)
        {
            // The lambda is handed to Load and not run here. Its one Map call covers ExecutionTime
            // only.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdBamDamData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.ExecutionTime).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
