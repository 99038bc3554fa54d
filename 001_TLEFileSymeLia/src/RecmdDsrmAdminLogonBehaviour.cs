/*
 * Defines a CSV layout of six columns: a value name, value data, a last-write time and a
 * persistence-detection note. RecmdDsrmAdminLogonBehaviourData is the row.
 * RecmdDsrmAdminLogonBehaviour builds the row list, the tagged-line list and the one-entry header
 * set. ProcessFile passes them, with the file name, to the shared CsvLoader. Its callback gives
 * LastWriteTime the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the DsrmAdminLogonBehaviour export. Property names match the header columns.
    /// </summary>
    public class RecmdDsrmAdminLogonBehaviourData : IFileSpecData
    {
        public string ValueName { get; set; }

        public string BatchKeyPath { get; set; }

        /// <summary>
        /// Value data is held as text with no converter, whatever it holds.
        /// </summary>
        public string ValueData { get; set; }

        public string BatchValueName { get; set; }

        /// <summary>
        /// The one nullable time column. It sits fifth, so a null in ToString puts two spaces
        /// between the value name and the persistence note.
        /// </summary>
        public DateTime? LastWriteTime { get; set; }

        public string PersistenceDetection { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{ValueName} {BatchKeyPath} {ValueData} {BatchValueName} {LastWriteTime} {PersistenceDetection}";
        }
    }

    public class RecmdDsrmAdminLogonBehaviour : IFileSpec
    {
        public RecmdDsrmAdminLogonBehaviour()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdDsrmAdminLogonBehaviourData>();

            // One string for the whole header row; the set's comparer ignores case but still
            // compares the full text.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ValueName,BatchKeyPath,ValueData,BatchValueName,LastWriteTime,PersistenceDetection"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the DsrmAdminLogonBehaviour registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "1f2c15c4-a1a2-4a9a-b238-39eaa4acfbfd";

        public void ProcessFile(string filename)
        {
            // The callback names LastWriteTime only. PersistenceDetection and ValueData reach Load
            // with no converter.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdDsrmAdminLogonBehaviourData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.LastWriteTime).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
