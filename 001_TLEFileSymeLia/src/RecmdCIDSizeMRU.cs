/*
 * Defines a CSV layout with five columns. RecmdCIDSizeMRUData is the row, holding an executable,
 * an MRU position kept as text and an opened-on time. RecmdCIDSizeMRU builds the row list, the
 * tagged-line list and the header set. ProcessFile hands them to the shared CsvLoader with a
 * callback that gives OpenedOn the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the CIDSizeMRU export. Property names match the header columns.
    /// </summary>
    public class RecmdCIDSizeMRUData : IFileSpecData
    {
        public string Executable { get; set; }

        public string BatchKeyPath { get; set; }

        /// <summary>
        /// Typed string, not a number, so any text in the cell fits. Sorting on it is textual,
        /// which puts "10" before "2".
        /// </summary>
        public string MRUPosition { get; set; }

        public string BatchValueName { get; set; }

        /// <summary>
        /// Nullable date. It is the last item ToString prints, so a null leaves a trailing space.
        /// </summary>
        public DateTime? OpenedOn { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Executable} {BatchKeyPath} {MRUPosition} {BatchValueName} {OpenedOn}";
        }
    }

    public class RecmdCIDSizeMRU : IFileSpec
    {
        public RecmdCIDSizeMRU()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdCIDSizeMRUData>();

            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Executable,BatchKeyPath,MRUPosition,BatchValueName,OpenedOn"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the CIDSizeMRU registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "03fc1579-4c4b-44f9-8578-da8bace3d77d";

        public void ProcessFile(string filename)
        {
            // MRUPosition gets no converter, and the callback maps only OpenedOn.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdCIDSizeMRUData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.OpenedOn).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
