/*
 * Defines one CSV layout. RecmdApplicationSettingsContainerData is the row, with six text columns
 * and one nullable time. RecmdApplicationSettingsContainer owns the row list, the tagged-line list
 * and the accepted header. ProcessFile passes them, with the file name, to the shared CsvLoader.
 * Its map callback gives only UTCTimestamp the lenient date converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the ApplicationSettingsContainer export. Property names match the header columns.
    /// </summary>
    public class RecmdApplicationSettingsContainerData : IFileSpecData
    {
        public string ValueName { get; set; }

        public string BatchKeyPath { get; set; }

        public string ValueType { get; set; }

        public string BatchValueName { get; set; }

        public string Value { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// The only nullable date column, and the last one in both the header and ToString. A row
        /// with Notes "x" and no time prints text that ends "x " followed by nothing.
        /// </summary>
        public DateTime? UTCTimestamp { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{ValueName} {BatchKeyPath} {ValueType} {BatchValueName} {Value} {Notes} {UTCTimestamp}";
        }
    }

    public class RecmdApplicationSettingsContainer : IFileSpec
    {
        public RecmdApplicationSettingsContainer()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdApplicationSettingsContainerData>();

            // The set holds one entry, the whole comma-joined row. So a membership test matches
            // only this exact column sequence, compared ordinally and ignoring case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ValueName,BatchKeyPath,ValueType,BatchValueName,Value,Notes,UTCTimestamp"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the ApplicationSettingsContainer registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "0381eccf-d804-435f-9404-8a50cc5f161d";

        public void ProcessFile(string filename)
        {
            // Only the column picked by the lambda gets a converter here. Any other date column
            // added to the class would need its own Map call.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdApplicationSettingsContainerData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.UTCTimestamp).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
