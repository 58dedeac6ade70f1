// Stand-in for the host framework's base form (MELDADEX.APP.Forms.frmBase), written for this module.
using System;
using System.Reflection;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;

namespace MELDADEX.APP.Forms
{
    /// <summary>Base of every screen of a module: its form number and the module it belongs to.</summary>
    public class frmBase : Form
    {
        private readonly IModuleContext _module;

        public frmBase()
        {
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
        }

        public frmBase(IModuleContext context) : this()
        {
            _module = context;
        }

        /// <summary>Number of the screen.</summary>
        public int FormID { get; set; }

        /// <summary>The logged-on session (null without a module).</summary>
        protected IBusinessContext BusinessCtx { get { return _module == null ? null : _module.Context; } }

        /// <summary>The rule of the module's lookups.</summary>
        public ILookupFormRule LookupRule
        {
            get
            {
                var module = _module as ModuleContextBase;
                return module == null ? null : module.LookupRule;
            }
        }

        /// <summary>True when the logged-on user holds the right (no right key, or no session: true).</summary>
        internal bool HasRight(string right)
        {
            IBusinessContext ctx = BusinessCtx;
            if (string.IsNullOrEmpty(right) || ctx == null || ctx.Access == null)
                return true;
            return ctx.Access.Probe(right);
        }

        /// <summary>True when the logged-on user may only view what the right covers.</summary>
        internal bool IsViewOnly(string right)
        {
            IBusinessContext ctx = BusinessCtx;
            if (ctx == null || ctx.Access == null)
                return false;
            return ctx.Access.HasViewOnlyAccess || (!string.IsNullOrEmpty(right) && ctx.Access.CheckHasViewOnlyAccess(right));
        }

        /// <summary>The main window of the host (null when there is none).</summary>
        internal IWin32Window MainWindow
        {
            get
            {
                var module = _module as ModuleContextBase;
                if (module == null || module.Manager == null || module.Manager.Controller == null)
                    return null;
                Form main = module.Manager.Controller.Form;
                return main != null && main.Visible ? main : null;
            }
        }

        /// <summary>
        /// Mono raises Shown inside ShowDialog before the dialog's loop runs; an exception a Shown handler lets out
        /// goes to Application.ThreadException, as the .NET message loop hands it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try { base.OnShown(e); }
            catch (Exception ex) { Application.OnThreadException(ex); }
        }
    }
}
