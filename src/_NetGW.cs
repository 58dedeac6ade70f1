/*
 * Exposes a late-bound COM dispatch interface for building a gateway from a connection string,
 * logging in with a token, reading status, text and data, running numbered commands, and closing.
 */
using System.Runtime.InteropServices;

namespace MELDADEX.RMS.Forms
{
    [Guid("53F57E53-1EAB-44b2-915F-87709CFB70EB"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
        ComVisible(true)]
    public interface _NetGW
    {
        /// <summary>
        /// Dispatch clients call members by these DispIds, so renumbering any of them breaks
        /// callers that are already compiled.
        /// </summary>
        [DispId(1)]
        bool Build(string connection);

        [DispId(2)]
        void Login(string token);

        [DispId(3)]
        void Close();

        [DispId(10)]
        int Status { get; }

        [DispId(20)]
        string GetText(string key);

        [DispId(21)]
        string GetData(int command);

        [DispId(22)]
        string Execute(int command, string param);
    }
}
