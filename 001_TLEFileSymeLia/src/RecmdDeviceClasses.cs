using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdDeviceClasses : IFileSpec
    {
        public RecmdDeviceClasses()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdDeviceClassesData>();

            // Recognition depends on this exact column order, ignoring letter case.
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
            // Timestamp alone gets the lenient converter.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdDeviceClassesData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.Timestamp).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
