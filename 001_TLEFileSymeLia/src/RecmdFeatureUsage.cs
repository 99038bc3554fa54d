/*
 * Defines a CSV layout of five text columns: key path, value name and a count.
 * RecmdFeatureUsageData is the row. RecmdFeatureUsage builds the row list, the tagged-line list
 * and the header set. ProcessFile passes them to the shared CsvLoader without a column map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// Five column properties plus Line and Tag. None is a number or a date.
    /// </summary>
    public class RecmdFeatureUsageData : IFileSpecData
    {
        public string KeyPath { get; set; }

        public string BatchKeyPath { get; set; }

        public string ValueName { get; set; }

        public string BatchValueName { get; set; }

        /// <summary>
        /// Count is a string, so values compare as text, and "9" sorts after "10".
        /// </summary>
        public string Count { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{KeyPath} {BatchKeyPath} {ValueName} {BatchValueName} {Count}";
        }
    }

    public class RecmdFeatureUsage : IFileSpec
    {
        public RecmdFeatureUsage()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdFeatureUsageData>();

            // The whole five-name row is one entry, matched ordinally and ignoring case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "KeyPath,BatchKeyPath,ValueName,BatchValueName,Count"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the FeatureUsage registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "3d6e23a1-f2c8-4a85-a763-d9193198822c";

        public void ProcessFile(string filename)
        {
            // No callback is passed, since every column is text.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdFeatureUsageData>(filename, DataList, TaggedLines);
        }
    }
}
