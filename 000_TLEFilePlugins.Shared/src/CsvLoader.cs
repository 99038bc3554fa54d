using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;
using ITLEFileSpec;

namespace TLEFilePlugins.Shared
{
    /// <summary>
    /// Loads a plug-in's CSV export into its DataList, shared by every plug-in's ProcessFile.
    /// </summary>
    public static class CsvLoader
    {
        /// <summary>
        /// Reads filename with T auto-mapped, lets map adjust that class map, then adds one record
        /// per data row to dataList in file order. Line is the row number (1 for the first data
        /// row) and Tag is set when taggedLines holds it; neither is read from the file. Header
        /// names bind to properties ignoring letter case.
        /// </summary>
        public static void Load<T>(string filename, IBindingList dataList, List<int> taggedLines, Action<ClassMap<T>> map = null)
            where T : IFileSpecData
        {
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                PrepareHeaderForMatch = args => args.Header.ToLowerInvariant()
            };
            var classMap = new DefaultClassMap<T>();
            classMap.AutoMap(config);
            foreach (var memberMap in classMap.MemberMaps.Where(m => m.Data.Member.Name is nameof(IFileSpecData.Line) or nameof(IFileSpecData.Tag)))
            {
                memberMap.Ignore();
            }
            map?.Invoke(classMap);

            using var reader = new StreamReader(filename);
            using var csv = new CsvReader(reader, config);
            csv.Context.RegisterClassMap(classMap);
            var line = 0;
            foreach (var record in csv.GetRecords<T>())
            {
                record.Line = ++line;
                record.Tag = taggedLines.Contains(line);
                dataList.Add(record);
            }
        }

        /// <summary>
        /// Parses a timestamp as written, in the invariant culture. A value with an offset comes
        /// back as local time, so ToUniversalTime gives the right UTC; one without has Kind
        /// Unspecified.
        /// </summary>
        public static DateTime ParseTime(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
