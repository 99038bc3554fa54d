/*
 * Defines one CSV layout with two types: RecmdAppPathsData is the typed row, and RecmdAppPaths is
 * the spec that owns the row list, the tagged-line list and the single accepted header string.
 * ProcessFile passes the file name and both lists to the shared CsvLoader. It also passes a map
 * callback that gives the Timestamp column the lenient date converter and names no other column.
 * The constructor creates both lists, so they exist before any load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// One row of the AppPaths export. Property names match the header columns.
    /// </summary>
    public class RecmdAppPathsData : IFileSpecData
    {
        /// <summary>
        /// Nullable, so a row can hold no time. In ToString a null prints as empty text, which
        /// leaves two spaces in a row at the start.
        /// </summary>
        public DateTime? Timestamp { get; set; }

        public string BatchKeyPath { get; set; }

        public string FileName { get; set; }

        public string BatchValueName { get; set; }

        public string Path1 { get; set; }

        public string Path2 { get; set; }

        /// <summary>
        /// Line and Tag have no place in the header string and are left out of ToString; they start
        /// at 0 and false.
        /// </summary>
        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Timestamp} {BatchKeyPath} {FileName} {BatchValueName} {Path1} {Path2}";
        }
    }

    public class RecmdAppPaths : IFileSpec
    {
        public RecmdAppPaths()
        {
            TaggedLines = new List<int>();
            // Callers see the list only as IBindingList, but the BindingList behind it takes only
            // RecmdAppPathsData items.
            DataList = new BindingList<RecmdAppPathsData>();

            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Timestamp,BatchKeyPath,FileName,BatchValueName,Path1,Path2"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the AppPaths registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        /// <summary>
        /// Has a public setter, so Load receives whichever list this property holds when
        /// ProcessFile runs.
        /// </summary>
        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "32d9229a-63f2-4927-a9d8-9614a75202d4";

        public void ProcessFile(string filename)
        {
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdAppPathsData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.Timestamp).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
