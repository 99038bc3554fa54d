/*
 * Defines a CSV layout of device records. The time comes first and is followed by key, folder,
 * value, type, name and serial number. RecmdDeviceClassesData is the row. RecmdDeviceClasses
 * builds the row list, the tagged-line list and the accepted header. ProcessFile hands these to
 * the shared CsvLoader with a callback that gives Timestamp the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the DeviceClasses export. Property names match the header columns.
    /// </summary>
    public class RecmdDeviceClassesData : IFileSpecData
    {
        /// <summary>
        /// The first column and the first item in ToString, so a row with no time prints text that
        /// starts with a space.
        /// </summary>
        public DateTime? Timestamp { get; set; }

        public string BatchKeyPath { get; set; }

        public string GuidFolder { get; set; }

        public string BatchValueName { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Kept as text. Serial numbers are never parsed, so their leading zeros and letters stay
        /// as read.
        /// </summary>
        public string SerialNumber { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Timestamp} {BatchKeyPath} {GuidFolder} {BatchValueName} {Type} {Name} {SerialNumber}";
        }
    }

    public class RecmdDeviceClasses : IFileSpec
    {
        public RecmdDeviceClasses()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdDeviceClassesData>();

            // One entry for the full seven-column row, compared ordinally and without regard to
            // case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Timestamp,BatchKeyPath,GuidFolder,BatchValueName,Type,Name,SerialNumber"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the DeviceClasses registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "2de7f5b6-3814-4488-9026-223ccce28892";

        public void ProcessFile(string filename)
        {
            // Only Timestamp is named; the callback leaves the six text columns alone.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdDeviceClassesData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.Timestamp).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
