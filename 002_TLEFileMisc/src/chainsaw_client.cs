/*
 * Turns six kinds of Chainsaw CSV report into typed rows for the TLE file plugin host. Each report
 * has a row class implementing IFileSpecData and a spec class implementing IFileSpec. The spec's
 * constructor creates an empty BindingList of its row type, an empty TaggedLines list, and a
 * one-entry, case-insensitive set holding the exact header line. ProcessFile passes the file name,
 * that same DataList and TaggedLines to CsvLoader.Load, together with a callback that configures a
 * CsvHelper class map. In that map, Timestamp always goes through CsvLoader.ParseTime and then
 * ToUniversalTime, while the other members bind to columns by header name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using ITLEFileSpec;
using Serilog;
using TLEFilePlugins.Shared;

namespace TLEFileMisc
{
    #region chainsaw_rasvpn

    /// <summary>
    /// One row of the Chainsaw microsoft_rasvpn_events report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawRasVPNData : IFileSpecData
    {
        /// <summary>
        /// Timestamp gets no Name in the map. Its converter reads the raw "timestamp" field itself,
        /// so renaming that header means changing the string inside the converter as well as in
        /// ExpectedHeaders.
        /// </summary>
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string EventID { get; set; }

        public string Channel { get; set; }

        public string Provider { get; set; }

        public string Computer { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// No column in the expected header is named Line or Tag, so ProcessFile's map binds
        /// neither of them to a CSV column by name.
        /// </summary>
        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            // Values are joined by single spaces in field order. A null string prints as nothing,
            // so an empty Detections gives two spaces side by side. Timestamp uses the current
            // culture's default DateTime format.
            return $"{Timestamp} {Detections} {Path} {EventID} {Channel} {Provider} {Computer} {Data}";
        }
    }

    public class ChainsawRasVPN : IFileSpec
    {
        public ChainsawRasVPN()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawRasVPNData>();
            // The whole header line is one comma-joined entry compared with OrdinalIgnoreCase.
            // "TIMESTAMP,Detections,..." would match it, but an extra space, a reordered column or
            // another separator would not.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,Event ID,Channel,Provider,Computer,Data"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - microsoft_rasvpn_events";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        /// <summary>
        /// Each spec in this file carries its own InternalGuid literal, and no two of the six are
        /// equal.
        /// </summary>
        public string InternalGuid { get; } = "11000a42-a916-4116-a35c-2bfeaa02b40d";

        public void ProcessFile(string filename)
        {
            // DataList and TaggedLines are handed over as the very objects the spec exposes, so
            // nothing is copied back after the call. The lambda only configures how one CSV row
            // becomes a ChainsawRasVPNData.
            CsvLoader.Load<ChainsawRasVPNData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    // ToUniversalTime leaves a Utc value unchanged but treats Local and
                    // Unspecified values as machine-local time. For example, an Unspecified 10:00
                    // on a machine at UTC+2 is stored as 08:00. Whether a shift happens therefore
                    // depends on the Kind that ParseTime returns.
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    // The header spells this "detections" in lower case while the property is
                    // Detections, so the name is given explicitly rather than left to the member
                    // name.
                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    // "Event ID" contains a space and can never equal a property name, so it must
                    // be named explicitly. EventID stays a string, so non-numeric values load as
                    // they are.
                    map.Map(t => t.EventID)
                        .Name("Event ID");

                    map.Map(t => t.Channel)
                        .Name("Channel");

                    map.Map(t => t.Provider)
                        .Name("Provider");

                    map.Map(t => t.Computer)
                        .Name("Computer");

                    // Data is the last of the eight header columns. Adding a column means
                    // extending the header entry, this map, the row class and ToString together.
                    map.Map(t => t.Data)
                        .Name("Data");
                }
                );
        }
    }

    #endregion

    #region chainsaw_service_installation

    /// <summary>
    /// One row of the Chainsaw service_installation report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawServiceInstallationData : IFileSpecData
    {
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string EventID { get; set; }

        /// <summary>
        /// Record ID is kept as text, like EventID, so its values are not checked as numbers while
        /// loading.
        /// </summary>
        public string RecordID { get; set; }

        public string Computer { get; set; }

        public string ServiceName { get; set; }

        public string ServiceFileName { get; set; }

        public string ServiceType { get; set; }

        public string ServiceStartType { get; set; }

        public string ServiceAccount { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            // This follows the same space-joined layout as the other row classes, here over eleven
            // fields. An empty service field shows up as a doubled space.
            return $"{Timestamp} {Detections} {Path} {EventID} {RecordID} {Computer} {ServiceName} {ServiceFileName} {ServiceType} {ServiceStartType} {ServiceAccount}";
        }
    }

    public class ChainsawServiceInstallation : IFileSpec
    {
        public ChainsawServiceInstallation()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawServiceInstallationData>();
            // There are eleven columns in this one entry. The header must match it apart from
            // letter case, including the spaces inside names such as "Service Start Type".
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,Event ID,Record ID,Computer,Service Name,Service File Name,Service Type,Service Start Type,Service Account"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - service_installation.csv";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid { get; } = "995c4f43-cca4-4993-9f27-18b1a58ec124";

        public void ProcessFile(string filename)
        {
            // This is the same loader call as the other specs, only with
            // ChainsawServiceInstallationData as the row type, so rows land in this spec's own
            // DataList.
            CsvLoader.Load<ChainsawServiceInstallationData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    // This is the same conversion as in every spec: ParseTime on the raw
                    // "timestamp" text, then a shift to UTC whose size depends on the parsed Kind
                    // and the machine's offset.
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    map.Map(t => t.EventID)
                        .Name("Event ID");

                    map.Map(t => t.RecordID)
                        .Name("Record ID");

                    map.Map(t => t.Computer)
                        .Name("Computer");

                    // The four service columns all carry spaces in their headers, so each needs
                    // its explicit Name to bind.
                    map.Map(t => t.ServiceName)
                        .Name("Service Name");

                    map.Map(t => t.ServiceFileName)
                        .Name("Service File Name");

                    map.Map(t => t.ServiceType)
                        .Name("Service Type");

                    map.Map(t => t.ServiceStartType)
                        .Name("Service Start Type");

                    // Service Account closes the header order, matching the last field in
                    // ToString.
                    map.Map(t => t.ServiceAccount)
                        .Name("Service Account");
                }
            );
        }
    }

    #endregion

    #region chainsaw_service_tampering

    /// <summary>
    /// One row of the Chainsaw service_tampering report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawServiceTamperingData : IFileSpecData
    {
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string EventID { get; set; }

        public string Username { get; set; }

        public string Computer { get; set; }

        public string Command { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        /// <summary>
        /// Service and ServiceName are separate properties fed by the separate headers "Service"
        /// and "Service Name". They are not the same value.
        /// </summary>
        public string Service { get; set; }

        public string OldState { get; set; }

        public string NewState { get; set; }

        public string SID { get; set; }

        public string RecordID { get; set; }

        public string ServiceName { get; set; }

        public string Action { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            // This prints sixteen fields. Rows that fill only some columns produce runs of spaces
            // where the empty strings sit.
            return $"{Timestamp} {Detections} {Path} {EventID} {Username} {Computer} {Command} {OldValue} {NewValue} {Service} {OldState} {NewState} {SID} {RecordID} {ServiceName} {Action}";
        }
    }

    public class ChainsawServiceTampering : IFileSpec
    {
        public ChainsawServiceTampering()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawServiceTamperingData>();
            // The header entry has sixteen columns, the widest in this file. The row must keep
            // every one, in this order and with these spaces, to match the single entry.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,Event ID,Username,Computer,Command,Old Value,New Value,Service,Old State,New State,SID,Record ID,Service Name,Action"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - service_tampering.csv";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid { get; } = "2f9108dc-aa19-47fb-8875-af31531cb913";

        public void ProcessFile(string filename)
        {
            // The loader receives this spec's BindingList of ChainsawServiceTamperingData, so that
            // list's item type and the generic argument here must agree.
            CsvLoader.Load<ChainsawServiceTamperingData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    map.Map(t => t.EventID)
                        .Name("Event ID");

                    map.Map(t => t.Username)
                        .Name("Username");

                    map.Map(t => t.Computer)
                        .Name("Computer");

                    map.Map(t => t.Command)
                        .Name("Command");

                    // "Old Value"/"New Value" and "Old State"/"New State" are paired columns. Each
                    // side is bound separately, so a swapped Name would silently swap the pair.
                    map.Map(t => t.OldValue)
                        .Name("Old Value");

                    map.Map(t => t.NewValue)
                        .Name("New Value");

                    // This binds "Service". "Service Name" is mapped further down, and each header
                    // stays tied to its own property.
                    map.Map(t => t.Service)
                        .Name("Service");

                    map.Map(t => t.OldState)
                        .Name("Old State");

                    map.Map(t => t.NewState)
                        .Name("New State");

                    // SID is read as plain text, with no format check.
                    map.Map(t => t.SID)
                        .Name("SID");

                    map.Map(t => t.RecordID)
                        .Name("Record ID");

                    map.Map(t => t.ServiceName)
                        .Name("Service Name");

                    map.Map(t => t.Action)
                        .Name("Action");
                }
            );
        }
    }

    #endregion 

    #region chainsaw_applocker

    /// <summary>
    /// One row of the Chainsaw applocker report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawAppLockerData : IFileSpecData
    {
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string EventID { get; set; }

        public string Channel { get; set; }

        public string Computer { get; set; }

        /// <summary>
        /// TargetUser and FullFilePath match their header text exactly, including case.
        /// </summary>
        public string TargetUser { get; set; }

        public string FullFilePath { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Timestamp} {Detections} {Path} {EventID} {Channel} {Computer} {TargetUser} {FullFilePath}";
        }
    }

    public class ChainsawAppLocker : IFileSpec
    {
        public ChainsawAppLocker()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawAppLockerData>();
            // Eight columns, with TargetUser and FullFilePath written without spaces, unlike the
            // spaced headers in the other reports.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,Event ID,Channel,Computer,TargetUser,FullFilePath"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - applocker.csv";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid { get; } = "c62ddff9-9cb7-4d86-8c0e-640d1dcda014";

        public void ProcessFile(string filename)
        {
            // The loader call is the same as in the other specs, with ChainsawAppLockerData as the
            // row type.
            CsvLoader.Load<ChainsawAppLockerData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    map.Map(t => t.EventID)
                        .Name("Event ID");

                    map.Map(t => t.Channel)
                        .Name("Channel");

                    map.Map(t => t.Computer)
                        .Name("Computer");

                    // This Name repeats the property name, so the binding holds even if the
                    // property is renamed later.
                    map.Map(t => t.TargetUser)
                        .Name("TargetUser");

                    map.Map(t => t.FullFilePath)
                        .Name("FullFilePath");
                }
            );
        }
    }

    #endregion

    #region chainsaw_defenseevasion

    /// <summary>
    /// One row of the Chainsaw defense_evasion report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawDefenseEvasionData : IFileSpecData
    {
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string EventID { get; set; }

        public string RecordID { get; set; }

        public string Computer { get; set; }

        public string ServiceName { get; set; }

        /// <summary>
        /// The startup types stay raw strings, so any text in those columns loads without
        /// conversion.
        /// </summary>
        public string OldStartupType { get; set; }

        public string CurrentStartupType { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            return $"{Timestamp} {Detections} {Path} {EventID} {RecordID} {Computer} {ServiceName} {OldStartupType} {CurrentStartupType}";
        }
    }

    public class ChainsawDefenseEvasion : IFileSpec
    {
        public ChainsawDefenseEvasion()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawDefenseEvasionData>();
            // Nine columns. "Old Startup Type" and "Current Startup Type" must keep their inner
            // spaces to match this single entry.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,Event ID,Record ID,Computer,Service Name,Old Startup Type,Current Startup Type"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - defense_evasion.csv";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid { get; } = "287772d7-4aec-4638-b108-46e7419686d6";

        public void ProcessFile(string filename)
        {
            // The loader call is the same as in the other specs, with ChainsawDefenseEvasionData
            // as the row type.
            CsvLoader.Load<ChainsawDefenseEvasionData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    map.Map(t => t.EventID)
                        .Name("Event ID");

                    map.Map(t => t.RecordID)
                        .Name("Record ID");

                    map.Map(t => t.Computer)
                        .Name("Computer");

                    map.Map(t => t.ServiceName)
                        .Name("Service Name");

                    // The Old and Current startup type headers both need explicit Names because of
                    // their spaces. Swapping them would silently exchange the before and after
                    // values.
                    map.Map(t => t.OldStartupType)
                        .Name("Old Startup Type");

                    map.Map(t => t.CurrentStartupType)
                        .Name("Current Startup Type");
                }
            );
        }
    }

    #endregion

    #region chainsaw_mft

    /// <summary>
    /// One row of the Chainsaw mft report, in header order.
    /// The map fills Timestamp from ParseTime, in UTC.
    /// </summary>
    public class ChainsawMFTData : IFileSpecData
    {
        public DateTime Timestamp { get; set; }

        public string Detections { get; set; }

        public string Path { get; set; }

        public string FileNamePath { get; set; }

        /// <summary>
        /// These timestamp fields are nullable, so CsvHelper's nullable conversion can give null
        /// for an empty cell instead of failing the row.
        /// </summary>
        public DateTime? StandardInfoLastModified0x10 { get; set; }

        public DateTime? StandardInfoLastAccess0x10 { get; set; }

        public DateTime? FileNameCreated0x30 { get; set; }

        public DateTime? FileNameLastModified0x30 { get; set; }

        public DateTime? FileNameLastAccess0x30 { get; set; }

        /// <summary>
        /// FileSize is a nullable long, so a size beyond int range still fits.
        /// </summary>
        public long? FileSize { get; set; }

        /// <summary>
        /// Directory and Deleted do not share their header names (IsADirectory, IsDeleted), which
        /// is why the map names them.
        /// </summary>
        public bool? Directory { get; set; }

        public bool? Deleted { get; set; }

        public bool? HasAlternateDataStreams { get; set; }

        public int Line { get; set; }

        public bool Tag { get; set; }

        public override string ToString()
        {
            // Null nullable values print as nothing, so a row with no sizes or dates shows gaps of
            // extra spaces.
            return $"{Timestamp} {Detections} {Path} {FileNamePath} {StandardInfoLastModified0x10} {StandardInfoLastAccess0x10} {FileNameCreated0x30} {FileNameLastModified0x30} {FileNameLastAccess0x30} {FileSize} {Directory} {Deleted} {HasAlternateDataStreams}";
        }
    }

    public class ChainsawMFT : IFileSpec
    {
        public ChainsawMFT()
        {
            TaggedLines = new List<int>();
            DataList = new BindingList<ChainsawMFTData>();
            // Thirteen columns. Three of them differ from the property names: IsADirectory,
            // IsDeleted and the lower-case first three.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "timestamp,detections,path,FileNamePath,StandardInfoLastModified0x10,StandardInfoLastAccess0x10,FileNameCreated0x30,FileNameLastModified0x30,FileNameLastAccess0x30,FileSize,IsADirectory,IsDeleted,HasAlternateDataStreams"
            };
        }

        public string Author { get; } = "analyst01";

        public string FileDescription { get; } = "CSV generated from Chainsaw - mft.csv";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid { get; } = "e9d1c745-972f-40ad-b7f5-5d00d88d9c18";

        public void ProcessFile(string filename)
        {
            // The loader call is the same as in the other specs, with ChainsawMFTData as the row
            // type.
            CsvLoader.Load<ChainsawMFTData>(
                filename,
                DataList,
                TaggedLines,
                map =>
                {
                    // Only this column goes through ParseTime and ToUniversalTime. The five
                    // nullable dates below are parsed by CsvHelper and are not shifted to UTC, so
                    // they can hold a different Kind than Timestamp.
                    map.Map(m => m.Timestamp)
                        .Convert(row => CsvLoader
                            .ParseTime(row.Row.GetField<string>("timestamp"))
                            .ToUniversalTime());

                    map.Map(t => t.Detections)
                        .Name("detections");

                    map.Map(t => t.Path)
                        .Name("path");

                    map.Map(t => t.FileNamePath)
                        .Name("FileNamePath");

                    // No Name is given, so CsvHelper binds by the member name, which equals the
                    // header text. DateTimeStyles.None asks for no adjustment toward UTC or local
                    // time while parsing.
                    map.Map(m => m.StandardInfoLastModified0x10)
                        .TypeConverterOption.DateTimeStyles(DateTimeStyles.None);

                    map.Map(m => m.StandardInfoLastAccess0x10)
                        .TypeConverterOption.DateTimeStyles(DateTimeStyles.None);

                    map.Map(m => m.FileNameCreated0x30)
                        .TypeConverterOption.DateTimeStyles(DateTimeStyles.None);

                    map.Map(m => m.FileNameLastModified0x30)
                        .TypeConverterOption.DateTimeStyles(DateTimeStyles.None);

                    map.Map(m => m.FileNameLastAccess0x30)
                        .TypeConverterOption.DateTimeStyles(DateTimeStyles.None);

                    // The header is IsADirectory while the property is Directory, so the explicit
                    // Name is what binds them. The same holds for IsDeleted below.
                    map.Map(t => t.Directory)
                        .Name("IsADirectory");

                    map.Map(t => t.Deleted)
                        .Name("IsDeleted");

                }
            );
        }
    }
    #endregion
}
