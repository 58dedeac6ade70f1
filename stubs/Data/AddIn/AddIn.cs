// Stand-in for the host's POS add-in interface (MELDADEX.RMS.AddIn) and add-on namespace (MELDADEX.RMS.AddOn), written for this module.
namespace MELDADEX.RMS.AddIn
{
    /// <summary>What the POS asks of the module's add-in: texts, data by command number, commands.</summary>
    public interface IPOS2AddIn
    {
        string GetText(string key);
        string GetData(int cmd);
        string Execute(int cmd, string param);
    }
}

namespace MELDADEX.RMS.AddOn
{
    /// <summary>Names the add-on namespace (the module's add-on services are in MELDADEX.RMS.AddIn).</summary>
    internal static class AddOnInfo
    {
        internal const string Name = "MELDADEX.RMS.AddOn";
    }
}
