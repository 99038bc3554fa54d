/*
 * Defines a CSV layout of seven text columns. The write timestamp is one of them and is kept as a
 * string. RecmdETWData is the row. RecmdETW owns the row list, the tagged-line list and the header
 * set. ProcessFile passes them to the shared CsvLoader without a map callback, so no column gets a
 * converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdETWData : IFileSpecData
    {
        /// <summary>
        /// A string, unlike the DateTime? columns in the other layouts, so it prints and sorts
        /// exactly as the cell's text.
        /// </summary>
        public string LastWriteTimestamp { get; set; }

        public string BatchKeyPath { get; set; }

        public string Guid { get; set; }

        public string BatchValueName { get; set; }

        public string Provider { get; set; }

        /// <summary>
        /// Enabled is text too, not bool, so any cell content fits.
        /// </summary>
        public string Enabled { get; set; }

        public string EnabledProperty { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{LastWriteTimestamp} {BatchKeyPath} {Guid} {BatchValueName} {Provider} {Enabled} {EnabledProperty}";
        }
    }

    public class RecmdETW : IFileSpec
    {
        public RecmdETW()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdETWData>();

            // Holds the full seven-name header row as one case-insensitive entry.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "LastWriteTimestamp,BatchKeyPath,Guid,BatchValueName,Provider,Enabled,EnabledProperty"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the ETW registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "9d39ef35-ac83-4f8c-b532-27958c493e30";

        public void ProcessFile(string filename)
        {
            // With no callback, no converter applies to LastWriteTimestamp either.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdETWData>(filename, DataList, TaggedLines);
        }
    }
}
