using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdDsrmAdminLogonBehaviour : IFileSpec
    {
        public RecmdDsrmAdminLogonBehaviour()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdDsrmAdminLogonBehaviourData>();

            // Six columns matched exactly apart from letter case, ending with
            // PersistenceDetection.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ValueName,BatchKeyPath,ValueData,BatchValueName,LastWriteTime,PersistenceDetection"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the DsrmAdminLogonBehaviour registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "1f2c15c4-a1a2-4a9a-b238-39eaa4acfbfd";

        public void ProcessFile(string filename)
        {
            // LastWriteTime is read leniently so that one bad cell does not fail the load.
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdDsrmAdminLogonBehaviourData>(filename, DataList, TaggedLines,
                map => map.Map(t => t.LastWriteTime).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>());
        }
    }
}
