/*
 * Defines a CSV layout of device rows, each with a name, an address and a last-seen time.
 * RecmdBluetoothBthPortData is the row. RecmdBluetoothBthPort builds the row list, the tagged-line
 * list and the accepted header string. ProcessFile passes them, with the file name, to the shared
 * CsvLoader. Its callback gives LastSeen the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the BluetoothBthPort export. Property names match the header columns.
    /// </summary>
    public class RecmdBluetoothBthPortData : IFileSpecData
    {
        public string Name { get; set; }

        public string BatchKeyPath { get; set; }

        public string Address { get; set; }

        public string BatchValueName { get; set; }

        /// <summary>
        /// The single date column, typed DateTime? so a row can exist without a time. When printed
        /// it uses the current culture's format.
        /// </summary>
        public DateTime? LastSeen { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Name} {BatchKeyPath} {Address} {BatchValueName} {LastSeen}";
        }
    }

    public class RecmdBluetoothBthPort : IFileSpec
    {
        public RecmdBluetoothBthPort()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdBluetoothBthPortData>();

            // One entry holding all five column names in order, matched as a whole string, ordinal
            // and case-insensitive.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Name,BatchKeyPath,Address,BatchValueName,LastSeen"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the BluetoothBthPort registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "4430562e-60c5-4fcd-8508-0c037e31a783";

        public void ProcessFile(string filename)
        {
            // Only LastSeen is named in the map callback. Address stays a plain string with no
            // converter.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdBluetoothBthPortData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.LastSeen).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
