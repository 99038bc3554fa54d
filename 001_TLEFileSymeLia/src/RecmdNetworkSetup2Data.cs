/*
 * Models one row of the RECmd NetworkSetup2 CSV, with eight text columns plus the row number and
 * tag flag.
 */
using ITLEFileSpec;

namespace TLEFileSymeLia
{
    public class RecmdNetworkSetup2Data : IFileSpecData
    {
        public string ProtocolList { get; set; }
        public string BatchKeyPath { get; set; }
        public string Alias { get; set; }
        public string BatchValueName { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string PermanentAddress { get; set; }
        public string CurrentAddress { get; set; }
        public int Line { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            // Concatenation turns a null column into empty text, so the output keeps one space
            // between each of the eight columns; Line and Tag are left out.
            return ProtocolList + " " + BatchKeyPath + " " + Alias + " " + BatchValueName + " " + Description + " " + Type + " " +
                   PermanentAddress + " " + CurrentAddress;
        }
    }
}
