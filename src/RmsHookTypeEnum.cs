using RmsHook = MELDADEX.RMS.Common.RmsHookTypeEnum;
using RmsButton = MELDADEX.RMS.Common.RmsCustomButton;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Provide interface for MELDADEX.RMS.AddIn.IModuleExtensionRMS2
    /// </summary>
    public interface IModuleExtensionRMS2
    {
        /// <summary>
        /// Checks if a message hook is required.
        /// </summary>
        /// <param name="hook">The hook in question</param>
        /// <returns>true if the hook is supported by 
        /// the module, i.e. it has events to process</returns>
        bool HookRequired(RmsHook hook);

        /// <summary>
        /// Gets the definition of required custom buttons.
        /// </summary>
        RmsButton[] DefinedButtons();
    }

    /// <summary>
    /// Provide the command code constants
    /// </summary>
    static class VBAppCommand
    {
        //----------Common Code------------------
        public const int About = 0;
        public const int Help = 1;
        public const int Setup = 2;
        
        //----------Control Code Begin 10------------------
        public const int MatrixQty = 10;
        public const int MatrixQtyView = 11;
        public const int MatrixLayout = 12;
        /// <summary>
        /// Values 13 and 14 are left unassigned, so MatrixReport and MatrixOrder sit at 15 and 16
        /// rather than following on.
        /// </summary>
        public const int MatrixReport = 15;
        public const int MatrixOrder = 16;

        //----------Control Code Begin 20------------------
        public const int FashionOption = 20;
        /// <summary>
        /// These are compile-time constants, copied into each use, so a changed value only takes
        /// effect where the using code is rebuilt.
        /// </summary>
        public const int FashionHQ = 21;
        public const int FashionDimension = 22;
        public const int FashionProfile = 23;
        public const int FashionImport = 24;
        public const int FashionExport = 25;
        public const int FashionUserFiled = 26;
        public const int FashionPriceRound = 27;

        //----------Custom Button Begin 50------------------

        public const int CreateClose = 50;
        public const int CreateOpen = 51;
        public const int CreateCommit = 52;
        public const int CreateDelete = 53;
        public const int CreateCopy = 54;
        /// <summary>
        /// Values 55 to 58 are unassigned; CreateItem stands apart at 59.
        /// </summary>
        public const int CreateItem = 59;

    }
}
