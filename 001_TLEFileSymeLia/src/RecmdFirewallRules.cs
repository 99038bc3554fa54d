/*
 * Defines a CSV layout of firewall rule records with eleven text columns: action, active flag,
 * direction, protocol, local and remote ports, name, description and application.
 * RecmdFirewallRulesData is the row. RecmdFirewallRules builds the row list, the tagged-line list
 * and the single header string. ProcessFile passes them to the shared CsvLoader without a map
 * callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// All eleven columns are strings. Active and the ports keep their cell text as read, with no
    /// conversion.
    /// </summary>
    public class RecmdFirewallRulesData : IFileSpecData
    {
        public string Action { get; set; }

        public string BatchKeyPath { get; set; }

        public string Active { get; set; }

        public string BatchValueName { get; set; }

        public string Dir { get; set; }

        public string Protocol { get; set; }

        /// <summary>
        /// Text, not int, so a port cell holding something other than a number still fits.
        /// </summary>
        public string LPort { get; set; }

        public string RPort { get; set; }

        public string Name { get; set; }

        public string Desc { get; set; }

        public string App { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins all eleven columns with spaces. A rule with only Action "Allow" set prints
            // "Allow" followed by ten spaces.
            return $"{Action} {BatchKeyPath} {Active} {BatchValueName} {Dir} {Protocol} {LPort} {RPort} {Name} {Desc} {App}";
        }
    }

    public class RecmdFirewallRules : IFileSpec
    {
        public RecmdFirewallRules()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdFirewallRulesData>();

            // The full eleven-name row is one set entry, compared ordinally and ignoring case.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Action,BatchKeyPath,Active,BatchValueName,Dir,Protocol,LPort,RPort,Name,Desc,App"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the FirewallRules registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "6a54e24d-e14b-464a-b29d-4eb3ad3c56c9";

        public void ProcessFile(string filename)
        {
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdFirewallRulesData>(filename, DataList, TaggedLines);
        }
    }
}
