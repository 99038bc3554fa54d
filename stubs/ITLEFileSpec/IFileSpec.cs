// Stand-in for the viewer's contract assembly ITLEFileSpec. The viewer, a Windows program that
// is not part of this repository, ships the real one and loads the plug-ins through it; this
// holds only the members that the plug-ins implement.
using System.Collections.Generic;
using System.ComponentModel;

namespace ITLEFileSpec
{
    /// <summary>
    /// One plug-in: recognises a CSV export by its header line and loads its rows into DataList.
    /// </summary>
    public interface IFileSpec
    {
        string Author { get; }

        string FileDescription { get; }

        HashSet<string> ExpectedHeaders { get; }

        IBindingList DataList { get; }

        List<int> TaggedLines { get; set; }

        string InternalGuid { get; }

        void ProcessFile(string filename);
    }

    /// <summary>
    /// One loaded row: its row number and whether the user tagged it.
    /// </summary>
    public interface IFileSpecData
    {
        int Line { get; set; }

        bool Tag { get; set; }
    }
}
