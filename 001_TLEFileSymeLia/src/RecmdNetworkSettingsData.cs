/*
 * Models one row of the RECmd NetworkSettings CSV that RecmdNetworkSettings loads; Line and Tag
 * carry the row number and the user's tag.
 */
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdNetworkSettingsData : IFileSpecData
    {
        public string IPAddress { get; set; }
        public string BatchKeyPath { get; set; }
        public string SubnetMask { get; set; }
        public string BatchValueName { get; set; }
        public string DHCPSubnetMask { get; set; }
        public string DHCPServer { get; set; }
        public string DHCPNameServer { get; set; }
        public string DHCPIPAddress { get; set; }
        public string DHCPDefaultGateway { get; set; }
        public System.DateTime? LeaseObtainedTime { get; set; }
        public System.DateTime? LeaseTerminatesTime { get; set; }
        public bool? EnabledDHCP { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Joins the twelve columns with spaces and leaves out Line and Tag. EnabledDHCP prints
            // as True, False or nothing. The lease times print in the current culture's format, or
            // as nothing when null.
            return $"{IPAddress} {BatchKeyPath} {SubnetMask} {BatchValueName} {DHCPSubnetMask} {DHCPServer} {DHCPNameServer} {DHCPIPAddress} {DHCPDefaultGateway} {LeaseObtainedTime} {LeaseTerminatesTime} {EnabledDHCP}";
        }
    }
}
