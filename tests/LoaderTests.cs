/*
 * Checks the loading rules every plug-in relies on, through the PluginTests.Load helper imported
 * above. Each test builds a CSV from the plug-in's single expected header plus literal rows. It
 * then reads DataList back as concrete row types to check row numbers, tags, date handling,
 * conversion failure, header case and typed columns.
 */
using System;
using System.Linq;
using CsvHelper.TypeConversion;
using ITLEFileSpec;
using TLEFileMisc;
using TLEFileSymeLia;
using Xunit;
using static TLEFilePlugins.Tests.PluginTests;

// One test sets the machine's time zone for a while, which no other test may see.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TLEFilePlugins.Tests
{
    /// <summary>
    /// The rules of the shared loader that every plug-in rests on.
    /// </summary>
    public class LoaderTests
    {
        [Fact]
        public void NumbersRecordsFromOneAndTagsTheTaggedLines()
        {
            var spec = new RecmdAres();
            Load(spec, spec.ExpectedHeaders.Single() + "\na,b,c,d\ne,\"two\nlines\",g,h\ni,j,k,l", 2, 3);
            var rows = spec.DataList.Cast<IFileSpecData>().ToList();
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.Line));
            Assert.Equal(new[] { false, true, true }, rows.Select(r => r.Tag));
        }

        [Fact]
        public void LenientDatesKeepTheTimeAsWrittenAndTurnBlankOrBadCellsToNull()
        {
            var spec = new RecmdBamDam();
            // The offset row expects 10:00, the clock time as written rather than 08:00 UTC. The
            // blank cell and the unreadable one both expect null, and all three rows still load.
            Load(spec, spec.ExpectedHeaders.Single() + "\na,b,2022-04-17T10:00:00+02:00,d\na,b,,d\na,b,not a date,d");
            Assert.Equal(new DateTime?[] { new DateTime(2022, 4, 17, 10, 0, 0), null, null },
                spec.DataList.Cast<RecmdBamDamData>().Select(r => r.ExecutionTime));

            // East of UTC, the first day of year 1 still loads as written.
            var zone = Environment.GetEnvironmentVariable("TZ");
            // TimeZoneInfo caches the local zone, so ClearCachedData lets the new TZ value take
            // effect. Nine hours east, any shift between local time and UTC at 0001-01-01 00:00
            // would land before DateTime.MinValue, so loading MinValue shows no such shift
            // happens.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                var east = new RecmdBamDam();
                Load(east, east.ExpectedHeaders.Single() + "\na,b,0001-01-01 00:00:00,d");
                Assert.Equal(DateTime.MinValue, ((RecmdBamDamData)east.DataList[0]).ExecutionTime);
            }
            finally
            {
                // Restoring the previous TZ and clearing the cache again in finally keeps later
                // tests on the machine's own zone even when the assertion fails.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void MalformedValueWithoutTheLenientConverterFailsTheLoad()
        {
            var spec = new AmcacheParserInventoryInstallerApplicationFile();
            // One unreadable date cell in this plug-in throws TypeConverterException and fails the
            // whole load instead of becoming null.
            Assert.Throws<TypeConverterException>(() => Load(spec, spec.ExpectedHeaders.Single() + "\na,b,c,d,e,not a date"));
        }

        [Fact]
        public void HeaderBindingIgnoresCase()
        {
            var mare = new AmcacheParserMare();
            // Only the header is upper-cased. The loader lower-cases header names before matching,
            // so every column still binds, and the tuple checks text and decimal columns by
            // position.
            Load(mare, mare.ExpectedHeaders.Single().ToUpperInvariant() + "\nk,p,i,1,2,3,g,2022-04-17");
            var row = (AmcacheParserMareData)mare.DataList[0];
            Assert.Equal(("p", "i", 1m, 3m, "g"), (row.Path, row.ProgramId, row.Flags, row.Restore, row.SdbEntryGuid));

            var applocker = new ChainsawAppLocker();
            Load(applocker, applocker.ExpectedHeaders.Single().ToUpperInvariant() + "\n2022-04-17T10:00:00Z,d,p,8004,c,pc,bob,f");
            var hit = (ChainsawAppLockerData)applocker.DataList[0];
            Assert.Equal(("8004", "bob", new DateTime(2022, 4, 17, 10, 0, 0)), (hit.EventID, hit.TargetUser, hit.Timestamp));
        }

        [Fact]
        public void ChainsawTimestampWithOffsetLoadsAsUtcAndMftColumnsAreTyped()
        {
            var spec = new ChainsawMFT();
            // The +02:00 timestamp expects 08:00 with Kind Utc, while the offset-free StandardInfo
            // date keeps 10:00. The blank last cell expects a null bool?, and the other blank
            // cells don't stop the row loading.
            Load(spec, spec.ExpectedHeaders.Single() + "\n2022-04-17T10:00:00+02:00,d,p,f,2022-04-17T10:00:00,,,,,4096,true,false,");
            var row = (ChainsawMFTData)spec.DataList[0];
            Assert.Equal((new DateTime(2022, 4, 17, 8, 0, 0), DateTimeKind.Utc), (row.Timestamp, row.Timestamp.Kind));
            Assert.Equal(new DateTime(2022, 4, 17, 10, 0, 0), row.StandardInfoLastModified0x10);
            Assert.Equal((4096L, true, false, (bool?)null), (row.FileSize, row.Directory, row.Deleted, row.HasAlternateDataStreams));
        }
    }
}
