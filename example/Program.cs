// Stands in for the viewer, the Windows program that loads these plug-ins: it finds every
// IFileSpec in the two plug-in assemblies, picks the one whose ExpectedHeaders holds the CSV's
// header line, and prints the rows it loads.
// Usage: example <file.csv> [tagged line numbers...]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ITLEFileSpec;

var header = File.ReadLines(args[0]).First();
var spec = new[] { "TLEFileSymeLia", "TLEFileMisc" }
    .SelectMany(name => Assembly.Load(name).GetTypes())
    .Where(t => typeof(IFileSpec).IsAssignableFrom(t) && !t.IsAbstract)
    .Select(t => (IFileSpec)Activator.CreateInstance(t))
    .FirstOrDefault(s => s.ExpectedHeaders.Contains(header));
if (spec == null)
{
    Console.Error.WriteLine($"No plug-in knows the header: {header}");
    return 1;
}

spec.TaggedLines.AddRange(args.Skip(1).Select(int.Parse));
spec.ProcessFile(args[0]);
Console.WriteLine(spec.FileDescription);
foreach (IFileSpecData row in spec.DataList)
{
    Console.WriteLine($"{row.Line}{(row.Tag ? " *" : "")} {row}");
}
return 0;
