/*
 * Defines pairs of types that let a plugin host read particular CSV exports: a row class whose
 * public properties mirror the columns, and an IFileSpec class that describes the file and loads
 * it. Each spec's constructor builds an empty BindingList of its row type, an empty tagged-line
 * list, and a case-insensitive set holding the whole expected header line as a single string.
 * ProcessFile hands the file name, that binding list and the tagged-line list to CsvLoader.Load,
 * so parsed rows land in the list the spec already exposes. Two specs also pass a map callback
 * that swaps the converter for one date column.
 */
using CsvHelper.Configuration;
using ITLEFileSpec;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using TLEFilePlugins.Shared;

namespace TLEFileSymeLia {
    /// <summary>
    /// Row type for the installer-application table; property order matches the column order of the
    /// header string its spec registers.
    /// </summary>
    public class AmcacheParserInventoryInstallerApplicationData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string ProgramId { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Publisher { get; set; }
        public string Language { get; set; }
        public string UninstallKey { get; set; }
        public string InstallerId { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no timestamp; in ToString a null here renders as an empty
        /// segment.
        /// </summary>
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Nine placeholders map positionally to the nine column properties, and null values
            // format as empty text. With only ItemKey "k1" and Name "n" set, the result is "k1  n"
            // followed by six spaces, one per remaining separator.
            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",ItemKey, ProgramId, Name, Version, Publisher, Language, UninstallKey, InstallerId, LastModified);
        }
        /// <summary>
        /// Line and Tag are not in the expected header and not in ToString; nothing in this file
        /// assigns them.
        /// </summary>
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the installer-application export; the shape below repeats in every spec class in
    /// this file, differing only in row type, header text, description and identifier.
    /// </summary>
    public class AmcacheParserInventoryInstallerApplication: IFileSpec
    {
        public AmcacheParserInventoryInstallerApplication()
        {
            // Starts empty, so ProcessFile does not pass null to the loader unless a caller
            // replaces the list through the public setter.
            TaggedLines =  new List<int>();
            // Created once and exposed only as IBindingList through a getter-only property, so
            // every ProcessFile call works against this same list instance.
            DataList = new BindingList<AmcacheParserInventoryInstallerApplicationData>();
            // The single entry is the full comma-joined header row, not separate column names. A
            // lookup therefore matches only the exact sequence of names; reordering or adding a
            // column breaks the match, while a difference in letter case alone does not.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,ProgramId,Name,Version,Publisher,Language,UninstallKey,InstallerId,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryInstallerApplication database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        /// <summary>
        /// Fixed identifier string. Every spec in this file returns a different literal, so a
        /// copied class needs a new value.
        /// </summary>
        public string InternalGuid => "b9a32a28-c1d8-420d-b5fa-7d4e1f82970d";

        public void ProcessFile(string filename)
        {
            // The type argument must stay the same row class the constructor used for the
            // BindingList; renaming one without the other leaves the loader building rows of a
            // type the list was not created for.
            CsvLoader.Load<AmcacheParserInventoryInstallerApplicationData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the installer-file table; ItemKey, InstallerId and ProgramId are kept as plain
    /// strings, as in the installer-application row.
    /// </summary>
    public class AmcacheParserInventoryInstallerApplicationFileData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string InstallerId { get; set; }
        public string FilePath { get; set; }
        public string FileId { get; set; }
        public string ProgramId { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Six placeholders for the six column properties, in header order.
            return string.Format("{0} {1} {2} {3} {4} {5}", ItemKey, InstallerId, FilePath, FileId, ProgramId, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the installer-file export, paired with the row type above.
    /// </summary>
    public class AmcacheParserInventoryInstallerApplicationFile: IFileSpec
    {
        public AmcacheParserInventoryInstallerApplicationFile()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserInventoryInstallerApplicationFileData>();
            // Six names, in the same order as the row class declares its column properties.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,InstallerId,FilePath,FileId,ProgramId,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryInstallerApplicationFile database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "4291d9e7-5dd8-4bfb-9962-c540d73b9e6b";

        public void ProcessFile(string filename)
        {
            // Loads with default mapping for every column; no map callback is supplied.
            CsvLoader.Load<AmcacheParserInventoryInstallerApplicationFileData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the miscellaneous inventory table. Exists is held as text rather than a bool,
    /// so whatever the column contains is kept unchanged.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string Exists { get; set; }
        /// <summary>
        /// Binary column. Its parsing is left to the loader's CsvHelper configuration for byte
        /// arrays.
        /// </summary>
        public byte[] Value { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // The byte array is formatted through object.ToString, which for an array gives its
            // type name, "System.Byte[]", rather than its contents.
            return string.Format("{0} {1} {2} {3}", ItemKey, Exists, Value, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the miscellaneous inventory export.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneous: IFileSpec
    {
        public AmcacheParserInventoryMiscellaneous()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserInventoryMiscellaneousData>();
            // Four-column header; Value sits third, matching the byte array property's position.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,Exists,Value,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryMiscellaneous database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "22b7d1ea-535b-45c8-88e2-835fec32eb52";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserInventoryMiscellaneousData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for memory-slot details. The numeric columns use decimal? so a row can hold no
    /// number for a slot, speed, capacity or width.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousMemorySlotArrayInfoData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public decimal? Slot { get; set; }
        public string Type { get; set; }
        public string TypeDetails { get; set; }
        public decimal? Speed { get; set; }
        public decimal? Capacity { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public decimal? TotalWidth { get; set; }
        public decimal? DataWidth { get; set; }
        public string MemoryErrorCorrection { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Twelve placeholders, {0} through {11}, pair with the twelve column properties;
            // adding a column means adding both a placeholder and an argument.
            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11}", ItemKey, Slot, Type, TypeDetails, Speed, Capacity, Model, Manufacturer, TotalWidth, DataWidth, MemoryErrorCorrection, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    public class AmcacheParserInventoryMiscellaneousMemorySlotArrayInfo: IFileSpec
    {
        public AmcacheParserInventoryMiscellaneousMemorySlotArrayInfo()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserInventoryMiscellaneousMemorySlotArrayInfoData>();
            // Twelve names, one per column property, with MemoryErrorCorrection and LastModified
            // last as in the row class.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,Slot,Type,TypeDetails,Speed,Capacity,Model,Manufacturer,TotalWidth,DataWidth,MemoryErrorCorrection,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryMiscellaneousMemorySlotArrayInfo database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "63342ace-0207-42d3-a975-21c82e03d4e5";

        public void ProcessFile(string filename)
        {
            // Plain load with no custom converters, so the decimal and date columns use the
            // loader's default conversion.
            CsvLoader.Load<AmcacheParserInventoryMiscellaneousMemorySlotArrayInfoData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the UUP info table. Identifier is int? while Source is decimal?, so the two
    /// numeric columns go through different converters.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousUUPInfoData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public int? Identifier { get; set; }
        public string Version { get; set; }
        public decimal? Source { get; set; }
        public string PreviousVersion { get; set; }
        public string LastActivatedVersion { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Seven placeholders; nullable Identifier and Source print as empty text when absent.
            return string.Format("{0} {1} {2} {3} {4} {5} {6}", ItemKey, Identifier, Version, Source, PreviousVersion, LastActivatedVersion, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the UUP info export.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousUUPInfo: IFileSpec
    {
        public AmcacheParserInventoryMiscellaneousUUPInfo()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserInventoryMiscellaneousUUPInfoData>();
            // Identifier precedes Version, matching the row class order.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,Identifier,Version,Source,PreviousVersion,LastActivatedVersion,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryMiscellaneousUUPInfo database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "c83436f4-86bb-454e-bccb-209d8f7a835f";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserInventoryMiscellaneousUUPInfoData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for per-user miscellaneous data; it carries the same byte array Value column as the
    /// miscellaneous row.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousUserData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string OriginalName { get; set; }
        public string Exists { get; set; }
        public byte[] Value { get; set; }
        public string UserId { get; set; }
        public string StandardUserHash { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Value again formats as the array type name; UserId and StandardUserHash are plain
            // strings and print as stored.
            return string.Format("{0} {1} {2} {3} {4} {5} {6}", ItemKey, OriginalName, Exists, Value, UserId, StandardUserHash, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the per-user miscellaneous export.
    /// </summary>
    public class AmcacheParserInventoryMiscellaneousUser: IFileSpec
    {
        public AmcacheParserInventoryMiscellaneousUser()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserInventoryMiscellaneousUserData>();
            // Seven names matching the row class, with OriginalName before Exists.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,OriginalName,Exists,Value,UserId,StandardUserHash,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the InventoryMiscellaneousUser database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "b458caf0-2433-4a69-a438-1797c39447b1";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserInventoryMiscellaneousUserData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the Mare table. Flags, Far and Restore are decimal? and SdbEntryGuid stays a
    /// string, so no GUID parsing happens.
    /// </summary>
    public class AmcacheParserMareData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string Path { get; set; }
        public string ProgramId { get; set; }
        public decimal? Flags { get; set; }
        public decimal? Far { get; set; }
        public decimal? Restore { get; set; }
        public string SdbEntryGuid { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // Eight placeholders in header order.
            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7}", ItemKey, Path, ProgramId, Flags, Far, Restore, SdbEntryGuid, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the Mare export.
    /// </summary>
    public class AmcacheParserMare: IFileSpec
    {
        public AmcacheParserMare()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserMareData>();
            // Unlike the other entries, most names here are lower case. Because the set compares
            // OrdinalIgnoreCase, a header written "ItemKey,Path,ProgramId,Flags,..." matches this
            // same entry.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,path,programId,flags,far,restore,sdbentryguid,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the Mare database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "4b3f0a76-ad3d-440d-b645-de0d4ecf8c4a";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserMareData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for backup-apps data; SidState is a byte array and Aumids is a single string, not a
    /// split list.
    /// </summary>
    public class AmcacheParserMareBackupAppsData :IFileSpecData
    {
        public string ItemKey { get; set; }
        public string Hash { get; set; }
        public string Aumids { get; set; }
        public byte[] SidState { get; set; }
        public DateTime? LastModified { get; set; }
        public override string ToString()
        {
            // SidState formats as the array type name, as Value does in the miscellaneous rows.
            return string.Format("{0} {1} {2} {3} {4}", ItemKey, Hash, Aumids, SidState, LastModified);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the backup-apps export.
    /// </summary>
    public class AmcacheParserMareBackupApps: IFileSpec
    {
        public AmcacheParserMareBackupApps()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserMareBackupAppsData>();
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ItemKey,Hash,Aumids,SidState,LastModified"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the MareBackupApps database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "6121a9ed-ab76-4e8a-8ee0-7338dd61328d";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserMareBackupAppsData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the metadata table. It is the only Amcache-prefixed row without a LastModified
    /// column, and all three fields are strings, so nothing is converted.
    /// </summary>
    public class AmcacheParserMetadataData :IFileSpecData
    {
        public string Database { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public override string ToString()
        {
            // Three placeholders: Database, Name, Value.
            return string.Format("{0} {1} {2}", Database, Name, Value);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the metadata export.
    /// </summary>
    public class AmcacheParserMetadata: IFileSpec
    {
        public AmcacheParserMetadata()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<AmcacheParserMetadataData>();
            // The shortest header in the file; it must still match in full, commas included.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Database,Name,Value"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from AmcacheParser for the Metadata database table";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "21f6ae62-974a-4f7f-af6c-87802d582411";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<AmcacheParserMetadataData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the RecmdAdobe export. LastOpened is the date column given a custom converter
    /// in ProcessFile; FileSize and PageCount are long?, so absent values can be null.
    /// </summary>
    public class RecmdAdobeData :IFileSpecData
    {
        public string ProductName { get; set; }
        public string BatchKeyPath { get; set; }
        public string ProductVersion { get; set; }
        public string BatchValueName { get; set; }
        public string FullPath { get; set; }
        public DateTime? LastOpened { get; set; }
        public string FileName { get; set; }
        public long? FileSize { get; set; }
        public string FileSource { get; set; }
        public long? PageCount { get; set; }
        public override string ToString()
        {
            // Ten placeholders in header order; a null LastOpened, FileSize or PageCount leaves an
            // empty segment.
            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", ProductName, BatchKeyPath, ProductVersion, BatchValueName, FullPath, LastOpened, FileName, FileSize, FileSource, PageCount);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the RecmdAdobe export, one of two specs here that customise the CSV mapping.
    /// </summary>
    public class RecmdAdobe: IFileSpec
    {
        public RecmdAdobe()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<RecmdAdobeData>();
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ProductName,BatchKeyPath,ProductVersion,BatchValueName,FullPath,LastOpened,FileName,FileSize,FileSource,PageCount"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from RECmd for the Adobe registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "e9bc8029-e59a-45a8-9352-dc89eacdd8d8";

        public void ProcessFile(string filename)
        {
            // The fourth argument is a callback that receives the CsvHelper class map for the row
            // type, letting this spec change how single members are read before loading.
            CsvLoader.Load<RecmdAdobeData>(filename, DataList, TaggedLines, map =>
            {
                // Passing true asks CsvHelper to reuse the member map already present for
                // LastOpened instead of adding a second one. TypeConverter then replaces only that
                // column's converter, so every other column keeps its default mapping.
                map.Map(t => t.LastOpened, true).TypeConverter<LenientDateTimeConverter>();
            });
        }
    }


    /// <summary>
    /// Row type with only string columns, which is why its spec needs no converter override.
    /// </summary>
    public class RecmdAdobeTrustManagerData :IFileSpecData
    {
        public string Website { get; set; }
        public string BatchKeyPath { get; set; }
        public string UserChoice { get; set; }
        public string BatchValueName { get; set; }
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3}", Website, BatchKeyPath, UserChoice, BatchValueName);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the RecmdAdobeTrustManager export.
    /// </summary>
    public class RecmdAdobeTrustManager: IFileSpec
    {
        public RecmdAdobeTrustManager()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<RecmdAdobeTrustManagerData>();
            // Four names; BatchKeyPath and BatchValueName also appear in every Recmd-prefixed
            // header in this file.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Website,BatchKeyPath,UserChoice,BatchValueName"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from RECmd for the AdobeTrustManager registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "2abb96f1-bfde-4ad3-9ec1-433a36d4d65f";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<RecmdAdobeTrustManagerData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Row type for the RecmdAppCompat export. CacheEntryPosition, Executed and FromSlack are kept
    /// as strings, so no numeric or boolean parsing applies to them.
    /// </summary>
    public class RecmdAppCompatData :IFileSpecData
    {
        public string CacheEntryPosition { get; set; }
        public string BatchKeyPath { get; set; }
        public string ProgramName { get; set; }
        public string BatchValueName { get; set; }
        public DateTime? ModifiedTime { get; set; }
        public string Executed { get; set; }
        public string FromSlack { get; set; }
        public override string ToString()
        {
            // Seven placeholders; a null ModifiedTime prints as an empty segment between
            // BatchValueName and Executed.
            return string.Format("{0} {1} {2} {3} {4} {5} {6}", CacheEntryPosition, BatchKeyPath, ProgramName, BatchValueName, ModifiedTime, Executed, FromSlack);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the RecmdAppCompat export, the second spec that overrides a converter.
    /// </summary>
    public class RecmdAppCompat: IFileSpec
    {
        public RecmdAppCompat()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<RecmdAppCompatData>();
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "CacheEntryPosition,BatchKeyPath,ProgramName,BatchValueName,ModifiedTime,Executed,FromSlack"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from RECmd for the AppCompat registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "7710a603-3afe-4402-8245-fd917ff02d6b";

        public void ProcessFile(string filename)
        {
            // The same class-map callback pattern as the RecmdAdobe spec, applied to this row
            // type.
            CsvLoader.Load<RecmdAppCompatData>(filename, DataList, TaggedLines, map =>
            {
                // Only ModifiedTime is re-pointed to LenientDateTimeConverter; the other six
                // columns stay on CsvHelper defaults.
                map.Map(t => t.ModifiedTime, true).TypeConverter<LenientDateTimeConverter>();
            });
        }
    }


    /// <summary>
    /// Row type for the RecmdAppCompatFlags export; all four columns are strings.
    /// </summary>
    public class RecmdAppCompatFlagsData :IFileSpecData
    {
        public string Executable { get; set; }
        public string BatchKeyPath { get; set; }
        public string ValueName { get; set; }
        public string BatchValueName { get; set; }
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3}", Executable, BatchKeyPath, ValueName, BatchValueName);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec for the RecmdAppCompatFlags export.
    /// </summary>
    public class RecmdAppCompatFlags: IFileSpec
    {
        public RecmdAppCompatFlags()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<RecmdAppCompatFlagsData>();
            // ValueName and BatchValueName are separate columns and map to separate properties.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Executable,BatchKeyPath,ValueName,BatchValueName"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from RECmd for the AppCompatFlags registry plugin";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "fc757ccc-39ce-4e49-87bb-f5b97ffcf285";

        public void ProcessFile(string filename)
        {
            CsvLoader.Load<RecmdAppCompatFlagsData>(filename, DataList, TaggedLines);
        }
    }


    /// <summary>
    /// Three-column string row. Its spec's description names two sources, so both load through this
    /// one layout.
    /// </summary>
    public class RecmdAppCompatFlags2WinRARData :IFileSpecData
    {
        public string Path { get; set; }
        public string BatchKeyPath { get; set; }
        public string BatchValueName { get; set; }
        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Path, BatchKeyPath, BatchValueName);
        }
        public int Line { get; set; }
        public bool Tag { get; set; }
        

    }


    /// <summary>
    /// Spec shared by the two sources whose exports use the Path, BatchKeyPath and BatchValueName
    /// layout.
    /// </summary>
    public class RecmdAppCompatFlags2WinRAR: IFileSpec
    {
        public RecmdAppCompatFlags2WinRAR()
        {
            TaggedLines =  new List<int>();
            DataList = new BindingList<RecmdAppCompatFlags2WinRARData>();
            // Both sources must produce exactly this header, since the set holds this one entry
            // only.
            ExpectedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Path,BatchKeyPath,BatchValueName"
            };
        }

        public string Author => "Alex Sample";

        public string FileDescription => "CSV generated from RECmd for the AppCompatFlags2 and WinRAR registry plugins";

        public HashSet<string> ExpectedHeaders { get; }

        public IBindingList DataList { get; }

        public List<int> TaggedLines { get; set; }

        public string InternalGuid => "dd4ef5ac-6f1e-47c2-bdd3-d619e1b50941";

        public void ProcessFile(string filename)
        {
            // Plain load with no map callback, since every column of this row is a string.
            CsvLoader.Load<RecmdAppCompatFlags2WinRARData>(filename, DataList, TaggedLines);
        }
    }
}
