/*
 * Defines a CSV layout of file-extension records: the extension, the executables and program IDs
 * that open it, and the user choice. RecmdFileExtsData is the row. RecmdFileExts owns the row
 * list, the tagged-line list and the accepted header string. ProcessFile passes them to the shared
 * CsvLoader with no column map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdFileExtsData : IFileSpecData
    {
        public string Extension { get; set; }

        public string BatchKeyPath { get; set; }

        /// <summary>
        /// A single string. Any list of executables in the cell stays as one text value and is not
        /// split here.
        /// </summary>
        public string OpensWithExecutables { get; set; }

        public string BatchValueName { get; set; }

        public string OpensWithProgramIDs { get; set; }

        /// <summary>
        /// Last column and last item in ToString, so a null prints as a trailing space.
        /// </summary>
        public string UserChoice { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Extension} {BatchKeyPath} {OpensWithExecutables} {BatchValueName} {OpensWithProgramIDs} {UserChoice}";
        }
    }

    public class RecmdFileExts : IFileSpec
    {
        public RecmdFileExts()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdFileExtsData>();

            // One entry for all six names in this order; the comparer ignores case only.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Extension,BatchKeyPath,OpensWithExecutables,BatchValueName,OpensWithProgramIDs,UserChoice"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the FileExts registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "82e5e16d-8b28-4c83-8023-5c3d296c2c8a";

        public void ProcessFile(string filename)
        {
            // All columns are text, so the call passes no converter callback.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdFileExtsData>(filename, DataList, TaggedLines);
        }
    }
}
