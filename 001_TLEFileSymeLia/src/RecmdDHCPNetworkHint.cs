/*
 * Defines a CSV layout of network lease records with eleven columns, two of them times.
 * RecmdDHCPNetworkHintData is the row. RecmdDHCPNetworkHint owns the row list, the tagged-line
 * list and the single header string. ProcessFile passes the file name and both lists to the shared
 * CsvLoader. It also passes a block-bodied callback that registers the lenient date converter on
 * LeaseObtained and then on LeaseExpires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    /// <summary>
    /// Eleven column properties plus Line and Tag. ToString joins all eleven with single spaces, in
    /// header order.
    /// </summary>
    public class RecmdDHCPNetworkHintData : IFileSpecData
    {
        public string NetworkHint { get; set; }

        public string BatchKeyPath { get; set; }

        public string DHCPAddress { get; set; }

        public string BatchValueName { get; set; }

        public string DHCPServer { get; set; }

        public string DHCPDomain { get; set; }

        /// <summary>
        /// Both lease times are nullable, so either can be absent on its own. Nothing here checks
        /// that LeaseExpires follows LeaseObtained.
        /// </summary>
        public DateTime? LeaseObtained { get; set; }

        public DateTime? LeaseExpires { get; set; }

        public string DefaultGateway { get; set; }

        public string Interface { get; set; }

        public string InterfaceSubkey { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{NetworkHint} {BatchKeyPath} {DHCPAddress} {BatchValueName} {DHCPServer} {DHCPDomain} {LeaseObtained} {LeaseExpires} {DefaultGateway} {Interface} {InterfaceSubkey}";
        }
    }

    public class RecmdDHCPNetworkHint : IFileSpec
    {
        public RecmdDHCPNetworkHint()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<RecmdDHCPNetworkHintData>();

            // The whole eleven-name row is a single set entry, so a header with the same names in
            // a different order is a different string.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "NetworkHint,BatchKeyPath,DHCPAddress,BatchValueName,DHCPServer,DHCPDomain,LeaseObtained,LeaseExpires,DefaultGateway,Interface,InterfaceSubkey"
            };
        }

        public string Author => "Jamie Sample";

        public string FileDescription => "CSV generated from RECmd for the DHCPNetworkHint registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "d6371362-7996-4416-91b5-d59f2699bcb7";

        public void ProcessFile(string filename)
        {
            TLEFilePlugins.Shared.CsvLoader.Load<RecmdDHCPNetworkHintData>(filename, DataList, TaggedLines,
                map =>
                {
                    // The callback needs a block body because it makes two Map calls. An
                    // expression lambda, as the other layouts use, could register only one.
                    map.Map(t => t.LeaseObtained).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>();
                    // If this line were dropped, LeaseExpires would reach Load with no converter
                    // named for it.
                    map.Map(t => t.LeaseExpires).TypeConverter<TLEFilePlugins.Shared.LenientDateTimeConverter>();
                });
        }
    }
}
