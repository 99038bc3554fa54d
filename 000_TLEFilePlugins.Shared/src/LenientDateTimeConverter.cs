using System;
using System.Globalization;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;

namespace TLEFilePlugins.Shared
{
    /// <summary>
    /// Reads a DateTime? column leniently: a readable date becomes that date as written, with no
    /// time-zone shift; a blank or unreadable cell becomes null, and the row still loads.
    /// </summary>
    public class LenientDateTimeConverter : DefaultTypeConverter
    {
        public override object ConvertFromString(string text, IReaderRow row, MemberMapData memberMapData)
        {
            return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var value)
                ? value.DateTime
                : (DateTime?)null;
        }
    }
}
