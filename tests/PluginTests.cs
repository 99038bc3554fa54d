/*
 * Checks that each plug-in loads its own export. Every theory case builds a CSV from the plug-in's
 * single expected header and two literal rows, loads it, and compares the rows' ToString output
 * joined by newlines. The static Load helper does the file work for these cases and for
 * LoaderTests, which imports it. It fixes the culture, writes the text to a temporary file,
 * registers tagged row numbers, runs ProcessFile and deletes the file whatever happens. The first
 * row of each case usually fills every cell, while the second often leaves typed cells blank, so
 * both parsed values and nulls show up in the expected text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ITLEFileSpec;
using TLEFileMisc;
using TLEFileSymeLia;
using Xunit;

namespace TLEFilePlugins.Tests
{
    /// <summary>
    /// Each plug-in loads a two-row CSV under its own expected header; each row's ToString shows
    /// the fields it was given, with dates parsed and blank typed cells left null.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// Tagged numbers are record numbers counted from 1 at the first data row, not physical
        /// file lines. The spec passed in is the one returned, and its DataList is what callers
        /// inspect after loading.
        /// </summary>
        internal static IFileSpec Load(IFileSpec spec, string csv, params int[] tagged)
        {
            // Every expected string writes dates as 04/17/2022 10:00:00, which is
            // DateTime.ToString under the invariant culture. Setting it before loading keeps the
            // later ToString comparisons independent of the machine's regional settings.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // GetTempFileName creates an empty file under a unique name, which WriteAllText then
            // overwrites, so cases don't share a file.
            var file = Path.GetTempFileName();
            // The header and rows are written exactly as given, with one newline added so the last
            // record is terminated like the others.
            File.WriteAllText(file, csv + "\n");
            // Tags must be in TaggedLines before ProcessFile, because each record's Tag is set
            // from the list as the record is read. The list must already exist on the plug-in,
            // since AddRange is called on it directly; with no tagged arguments nothing is added.
            spec.TaggedLines.AddRange(tagged);
            try
            {
                // A conversion failure inside ProcessFile leaves Load only after the finally block
                // runs, which is how a caller's Assert.Throws sees a TypeConverterException.
                spec.ProcessFile(file);
            }
            finally
            {
                // Deleting in finally removes the temporary file on success and on failure alike.
                File.Delete(file);
            }
            return spec;
        }

        /// <summary>
        /// Each case gives the plug-in type, its data rows and the expected text of the rows joined
        /// by a newline, one space between fields. A blank typed cell prints as nothing, so A,B,,D
        /// expects A B  D with two spaces. A date-only cell such as 2022-04-18 prints as 04/18/2022
        /// 00:00:00. Chainsaw timestamps with an offset show UTC: 10:00+02:00 becomes 08:00 and
        /// 09:30Z stays 09:30. Booleans print True, and byte-array columns print System.Byte[] for
        /// both a hex cell and a blank one, so their text shows the type name, not the bytes.
        /// </summary>
        [Theory]
        [InlineData(typeof(RecmdAppPaths), "2022-04-17 10:00:00,b,c,d,e,f\n,B,C,D,E,F",
            "04/17/2022 10:00:00 b c d e f\n B C D E F")]
        [InlineData(typeof(RecmdApplicationSettingsContainer), "a,b,c,d,e,f,2022-04-17 10:00:00\nA,B,C,D,E,F,",
            "a b c d e f 04/17/2022 10:00:00\nA B C D E F ")]
        [InlineData(typeof(RecmdAres), "a,b,c,d\nA,B,C,D",
            "a b c d\nA B C D")]
        [InlineData(typeof(RecmdBamDam), "a,b,2022-04-17 10:00:00,d\nA,B,,D",
            "a b 04/17/2022 10:00:00 d\nA B  D")]
        [InlineData(typeof(RecmdBluetoothBthPort), "a,b,c,d,2022-04-17 10:00:00\nA,B,C,D,",
            "a b c d 04/17/2022 10:00:00\nA B C D ")]
        [InlineData(typeof(RecmdCIDSizeMRU), "a,b,c,d,2022-04-17 10:00:00\nA,B,C,D,",
            "a b c d 04/17/2022 10:00:00\nA B C D ")]
        [InlineData(typeof(RecmdDHCPNetworkHint), "a,b,c,d,e,f,2022-04-17 10:00:00,2022-04-17 10:00:00,i,j,k\nA,B,C,D,E,F,,,I,J,K",
            "a b c d e f 04/17/2022 10:00:00 04/17/2022 10:00:00 i j k\nA B C D E F   I J K")]
        [InlineData(typeof(RecmdDeviceClasses), "2022-04-17 10:00:00,b,c,d,e,f,g\n,B,C,D,E,F,G",
            "04/17/2022 10:00:00 b c d e f g\n B C D E F G")]
        [InlineData(typeof(RecmdDsrmAdminLogonBehaviour), "a,b,c,d,2022-04-17 10:00:00,f\nA,B,C,D,,F",
            "a b c d 04/17/2022 10:00:00 f\nA B C D  F")]
        [InlineData(typeof(RecmdETW), "a,b,c,d,e,f,g\nA,B,C,D,E,F,G",
            "a b c d e f g\nA B C D E F G")]
        [InlineData(typeof(RecmdFeatureUsage), "a,b,c,d,e\nA,B,C,D,E",
            "a b c d e\nA B C D E")]
        [InlineData(typeof(RecmdFileExts), "a,b,c,d,e,f\nA,B,C,D,E,F",
            "a b c d e f\nA B C D E F")]
        [InlineData(typeof(RecmdFirewallRules), "a,b,c,d,e,f,g,h,i,j,k\nA,B,C,D,E,F,G,H,I,J,K",
            "a b c d e f g h i j k\nA B C D E F G H I J K")]
        [InlineData(typeof(RecmdFirstFolder), "a,b,c,d,e,2022-04-17 10:00:00\nA,B,C,D,E,",
            "a b c d e 04/17/2022 10:00:00\nA B C D E ")]
        [InlineData(typeof(RecmdIconLayouts), "a,b,c\nA,B,C",
            "a b c\nA B C")]
        [InlineData(typeof(RecmdInventoryApplication), "2022-04-17 10:00:00,b,c,d,e,f,g,h,i\n,B,C,D,E,F,G,H,I",
            "04/17/2022 10:00:00 b c d e f g h i\n B C D E F G H I")]
        [InlineData(typeof(RecmdInventoryApplicationFile), "2022-04-17 10:00:00,b,c,d,e,f,g,h,i\n,B,C,D,E,F,G,H,I",
            "04/17/2022 10:00:00 b c d e f g h i\n B C D E F G H I")]
        [InlineData(typeof(RecmdInventoryApplicationShortcut), "2022-04-17 10:00:00,b,c,d\n,B,C,D",
            "04/17/2022 10:00:00 b c d\n B C D")]
        [InlineData(typeof(RecmdInventoryDeviceContainer), "2022-04-17 10:00:00,b,c,d,e,f,g,h,i\n,B,C,D,E,F,G,H,I",
            "04/17/2022 10:00:00 b c d e f g h i\n B C D E F G H I")]
        [InlineData(typeof(RecmdInventoryDevicePnp), "2022-04-17 10:00:00,b,c,d,e,f,2022-04-17 10:00:00,h,i\n,B,C,D,E,F,2022-04-18,H,I",
            "04/17/2022 10:00:00 b c d e f 04/17/2022 10:00:00 h i\n B C D E F 04/18/2022 00:00:00 H I")]
        [InlineData(typeof(RecmdInventoryDriverBinary), "2022-04-17 10:00:00,b,2022-04-17 10:00:00,d,e,f,g,h,i,j,k\n,B,2022-04-18,D,E,F,G,H,I,J,K",
            "04/17/2022 10:00:00 b 04/17/2022 10:00:00 d e f g h i j k\n B 04/18/2022 00:00:00 D E F G H I J K")]
        [InlineData(typeof(RecmdJumplistData), "a,b,2022-04-17 10:00:00,d\nA,B,,D",
            "a b 04/17/2022 10:00:00 d\nA B  D")]
        [InlineData(typeof(RecmdKnownNetworks), "a,b,c,d,e,2022-04-17 10:00:00,2022-04-17 10:00:00,true,i,j,k\nA,B,C,D,E,,,,I,J,K",
            "a b c d e 04/17/2022 10:00:00 04/17/2022 10:00:00 True i j k\nA B C D E    I J K")]
        [InlineData(typeof(RecmdLastVisitedMRU), "a,b,c,d,e,f,2022-04-17 10:00:00\nA,B,C,D,E,F,",
            "a b c d e f 04/17/2022 10:00:00\nA B C D E F ")]
        [InlineData(typeof(RecmdLastVisitedPidlMRU), "a,b,c,d,e,f,2022-04-17 10:00:00,h\nA,B,C,D,E,F,,H",
            "a b c d e f 04/17/2022 10:00:00 h\nA B C D E F  H")]
        [InlineData(typeof(RecmdMare), "a,b,c,d\nA,B,C,D",
            "a b c d\nA B C D")]
        [InlineData(typeof(RecmdMountedDevices), "a,b,c,d\nA,B,C,D",
            "a b c d\nA B C D")]
        [InlineData(typeof(RecmdNetworkAdapters), "2022-04-17 10:00:00,b,c,d,e,f,g,h\n,B,C,D,E,F,G,H",
            "04/17/2022 10:00:00 b c d e f g h\n B C D E F G H")]
        [InlineData(typeof(RecmdNetworkSettings), "a,b,c,d,e,f,g,h,i,2022-04-17 10:00:00,2022-04-17 10:00:00,true\nA,B,C,D,E,F,G,H,I,,,",
            "a b c d e f g h i 04/17/2022 10:00:00 04/17/2022 10:00:00 True\nA B C D E F G H I   ")]
        [InlineData(typeof(RecmdNetworkSetup2), "a,b,c,d,e,f,g,h\nA,B,C,D,E,F,G,H",
            "a b c d e f g h\nA B C D E F G H")]
        [InlineData(typeof(RecmdOfficeMRU), "a,b,2022-04-17 10:00:00,d,2022-04-17 10:00:00,f\nA,B,,D,,F",
            "a b 04/17/2022 10:00:00 d 04/17/2022 10:00:00 f\nA B  D  F")]
        [InlineData(typeof(RecmdOpenSaveMRU), "a,b,c,d,e,f,2022-04-17 10:00:00\nA,B,C,D,E,F,",
            "a b c d e f 04/17/2022 10:00:00\nA B C D E F ")]
        [InlineData(typeof(RecmdOpenSavePidlMRU), "a,b,c,d,e,f,2022-04-17 10:00:00,h\nA,B,C,D,E,F,,H",
            "a b c d e f 04/17/2022 10:00:00 h\nA B C D E F  H")]
        [InlineData(typeof(RecmdProducts), "2022-04-17 10:00:00,b,c,d,e,2022-04-17 10:00:00,g,h,i,j,k\n,B,C,D,E,2022-04-18,G,H,I,J,K",
            "04/17/2022 10:00:00 b c d e 04/17/2022 10:00:00 g h i j k\n B C D E 04/18/2022 00:00:00 G H I J K")]
        [InlineData(typeof(RecmdProfileList), "2022-04-17 10:00:00,b,c,d,e,2022-04-17 10:00:00,2022-04-17 10:00:00\n,B,C,D,E,,",
            "04/17/2022 10:00:00 b c d e 04/17/2022 10:00:00 04/17/2022 10:00:00\n B C D E  ")]
        [InlineData(typeof(RecmdRADAR), "a,b,c,d,2022-04-17 10:00:00\nA,B,C,D,",
            "a b c d 04/17/2022 10:00:00\nA B C D ")]
        [InlineData(typeof(AmcacheParserInventoryInstallerApplication), "a,b,c,d,e,f,g,h,2022-04-17 10:00:00\nA,B,C,D,E,F,G,H,2022-04-18",
            "a b c d e f g h 04/17/2022 10:00:00\nA B C D E F G H 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserInventoryInstallerApplicationFile), "a,b,c,d,e,2022-04-17 10:00:00\nA,B,C,D,E,2022-04-18",
            "a b c d e 04/17/2022 10:00:00\nA B C D E 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserInventoryMiscellaneous), "a,b,0A0B,2022-04-17 10:00:00\nA,B,,2022-04-18",
            "a b System.Byte[] 04/17/2022 10:00:00\nA B System.Byte[] 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserInventoryMiscellaneousMemorySlotArrayInfo), "a,8,c,d,8,8,g,h,8,8,k,2022-04-17 10:00:00\nA,,C,D,,,G,H,,,K,2022-04-18",
            "a 8 c d 8 8 g h 8 8 k 04/17/2022 10:00:00\nA  C D   G H   K 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserInventoryMiscellaneousUUPInfo), "a,8,c,8,e,f,2022-04-17 10:00:00\nA,,C,,E,F,2022-04-18",
            "a 8 c 8 e f 04/17/2022 10:00:00\nA  C  E F 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserInventoryMiscellaneousUser), "a,b,c,0A0B,e,f,2022-04-17 10:00:00\nA,B,C,,E,F,2022-04-18",
            "a b c System.Byte[] e f 04/17/2022 10:00:00\nA B C System.Byte[] E F 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserMare), "a,b,c,8,8,8,g,2022-04-17 10:00:00\nA,B,C,,,,G,2022-04-18",
            "a b c 8 8 8 g 04/17/2022 10:00:00\nA B C    G 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserMareBackupApps), "a,b,c,0A0B,2022-04-17 10:00:00\nA,B,C,,2022-04-18",
            "a b c System.Byte[] 04/17/2022 10:00:00\nA B C System.Byte[] 04/18/2022 00:00:00")]
        [InlineData(typeof(AmcacheParserMetadata), "a,b,c\nA,B,C",
            "a b c\nA B C")]
        [InlineData(typeof(RecmdAdobe), "a,b,c,d,e,2022-04-17 10:00:00,g,8,i,8\nA,B,C,D,E,,G,,I,",
            "a b c d e 04/17/2022 10:00:00 g 8 i 8\nA B C D E  G  I ")]
        [InlineData(typeof(RecmdAdobeTrustManager), "a,b,c,d\nA,B,C,D",
            "a b c d\nA B C D")]
        [InlineData(typeof(RecmdAppCompat), "a,b,c,d,2022-04-17 10:00:00,f,g\nA,B,C,D,,F,G",
            "a b c d 04/17/2022 10:00:00 f g\nA B C D  F G")]
        [InlineData(typeof(RecmdAppCompatFlags), "a,b,c,d\nA,B,C,D",
            "a b c d\nA B C D")]
        [InlineData(typeof(RecmdAppCompatFlags2WinRAR), "a,b,c\nA,B,C",
            "a b c\nA B C")]
        [InlineData(typeof(ChainsawRasVPN), "2022-04-17T10:00:00+02:00,b,c,d,e,f,g,h\n2022-04-18T09:30:00Z,B,C,D,E,F,G,H",
            "04/17/2022 08:00:00 b c d e f g h\n04/18/2022 09:30:00 B C D E F G H")]
        [InlineData(typeof(ChainsawServiceInstallation), "2022-04-17T10:00:00+02:00,b,c,d,e,f,g,h,i,j,k\n2022-04-18T09:30:00Z,B,C,D,E,F,G,H,I,J,K",
            "04/17/2022 08:00:00 b c d e f g h i j k\n04/18/2022 09:30:00 B C D E F G H I J K")]
        [InlineData(typeof(ChainsawServiceTampering), "2022-04-17T10:00:00+02:00,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p\n2022-04-18T09:30:00Z,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P",
            "04/17/2022 08:00:00 b c d e f g h i j k l m n o p\n04/18/2022 09:30:00 B C D E F G H I J K L M N O P")]
        [InlineData(typeof(ChainsawAppLocker), "2022-04-17T10:00:00+02:00,b,c,d,e,f,g,h\n2022-04-18T09:30:00Z,B,C,D,E,F,G,H",
            "04/17/2022 08:00:00 b c d e f g h\n04/18/2022 09:30:00 B C D E F G H")]
        [InlineData(typeof(ChainsawDefenseEvasion), "2022-04-17T10:00:00+02:00,b,c,d,e,f,g,h,i\n2022-04-18T09:30:00Z,B,C,D,E,F,G,H,I",
            "04/17/2022 08:00:00 b c d e f g h i\n04/18/2022 09:30:00 B C D E F G H I")]
        [InlineData(typeof(ChainsawMFT), "2022-04-17T10:00:00+02:00,b,c,d,2022-04-17 10:00:00,2022-04-17 10:00:00,2022-04-17 10:00:00,2022-04-17 10:00:00,2022-04-17 10:00:00,8,true,true,true\n2022-04-18T09:30:00Z,B,C,D,2022-04-18,2022-04-18,2022-04-18,2022-04-18,2022-04-18,,,,",
            "04/17/2022 08:00:00 b c d 04/17/2022 10:00:00 04/17/2022 10:00:00 04/17/2022 10:00:00 04/17/2022 10:00:00 04/17/2022 10:00:00 8 True True True\n04/18/2022 09:30:00 B C D 04/18/2022 00:00:00 04/18/2022 00:00:00 04/18/2022 00:00:00 04/18/2022 00:00:00 04/18/2022 00:00:00    ")]
        public void LoadsItsExport(Type plugin, string rows, string expected)
        {
            // CreateInstance needs a public parameterless constructor on each plug-in type, and
            // the cast needs the type to implement IFileSpec. A fresh instance per case keeps
            // DataList and TaggedLines from carrying over between cases.
            var spec = (IFileSpec)Activator.CreateInstance(plugin);
            // Single requires the plug-in to declare exactly one expected header and throws
            // otherwise. The literal rows in each case follow that header's column order.
            Load(spec, spec.ExpectedHeaders.Single() + "\n" + rows);
            // Cast<object> lets string.Join call each row's own ToString, so the comparison covers
            // every field the row prints, in DataList order.
            Assert.Equal(expected, string.Join("\n", spec.DataList.Cast<object>()));
        }
    }
}
