using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdCIDSizeMRU : IFileSpec
    {
        public RecmdCIDSizeMRU()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdCIDSizeMRUData>();

            // Recognition needs this exact order, ignoring letter case.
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
            // OpenedOn is the only column given the lenient converter.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdCIDSizeMRUData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.OpenedOn).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
