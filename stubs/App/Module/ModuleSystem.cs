// Stand-in for the host framework's module system (MELDADEX.APP.Forms, .Admin.Core), written for this module.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Admin.Core;

namespace MELDADEX.APP.Forms
{
    /// <summary>What the host knows of a loaded module.</summary>
    public interface IModuleContext
    {
        /// <summary>The logged-on session the module works in.</summary>
        IBusinessContext Context { get; }

        /// <summary>Runs the menu entry (or command) named by key.</summary>
        void Execute(string key, string param, object filters = null);
    }

    /// <summary>The host's side of the module system, as a module sees it.</summary>
    public interface IModuleManager
    {
        /// <summary>The logged-on session.</summary>
        IBusinessContext Context { get; }

        /// <summary>The main window.</summary>
        IMDIController Controller { get; }

        /// <summary>Asks the loaded modules for a pick list of the table; null when none has one or nothing was picked.</summary>
        ILookupable LookupTable(string table, int subtype, ILookupFormRule rule, string code);

        /// <summary>The loaded module of that number, or null.</summary>
        IModuleContext this[int moduleNumber] { get; }
    }

    /// <summary>The entry point of a module assembly.</summary>
    public interface IModuleBuilder
    {
        ModuleDescriptor Descriptor { get; }

        string Title { get; }

        ModuleContextBase GetModule(IModuleManager manager);

        /// <summary>Logs on; null when the user cancelled.</summary>
        IBusinessContext GetContext(string[] args);
    }

    /// <summary>Rule a lookup list applies (which records it offers).</summary>
    public interface ILookupFormRule
    {
    }

    /// <summary>A record picked in a lookup list.</summary>
    public interface ILookupable
    {
    }

    /// <summary>How a lookup list is opened.</summary>
    public enum LookupFormAction
    {
        None,
        Select
    }

    /// <summary>Called with the record picked in a lookup; false keeps the list open.</summary>
    public delegate bool LookupFormHandler<T>(T record);

    /// <summary>The default lookup rule: every record.</summary>
    internal class DefaultLookupRule : ILookupFormRule
    {
    }

    public enum ModuleContextFaultEnum
    {
        Error,
        GetCompanyInfo
    }

    /// <summary>Why a module could not be used.</summary>
    public class ModuleContextFault
    {
        public ModuleContextFault(ModuleContextFaultEnum type, int code, string message)
        {
            Type = type;
            Code = code;
            Message = message;
        }

        public ModuleContextFaultEnum Type { get; private set; }
        public int Code { get; private set; }
        public string Message { get; private set; }

        public static ModuleContextFault GetErrorFault(string message)
        {
            return new ModuleContextFault(ModuleContextFaultEnum.Error, 0, message);
        }

        public override string ToString()
        {
            return Type + " " + Code + ": " + Message;
        }
    }

    /// <summary>Base of a module's context: what the host calls on a loaded module.</summary>
    public abstract class ModuleContextBase : IModuleContext
    {
        private readonly IModuleManager _manager;
        private readonly ILookupFormRule _lookupRule = new DefaultLookupRule();

        protected ModuleContextBase(IModuleManager manager)
        {
            _manager = manager;
        }

        public IModuleManager Manager { get { return _manager; } }

        public IBusinessContext Context { get { return _manager == null ? null : _manager.Context; } }

        /// <summary>Set when the module cannot be used; the host reads it after Validate.</summary>
        public ModuleContextFault Fault { get; set; }

        /// <summary>The rule the module's lookups apply.</summary>
        public ILookupFormRule LookupRule { get { return _lookupRule; } }

        public abstract ModuleDescriptor Descriptor { get; }

        public virtual ModuleLicense License
        {
            get { return Context.Application.Licenses[Descriptor.Number]; }
        }

        public abstract ModuleAppBase[] GetApplications();

        public abstract void Execute(string key, string param, object filters = null);

        public virtual ILookupable LookupTable(string table, int subtype, ILookupFormRule rule, string code)
        {
            return null;
        }

        public virtual DatabaseAdminBase GetDatabaseAdmin()
        {
            return null;
        }

        public virtual void Initialize()
        {
        }

        public virtual bool Validate()
        {
            return Fault == null;
        }

        public virtual void Clear()
        {
        }

        public virtual T QueryInterface<T>()
        {
            return default(T);
        }
    }

    /// <summary>Kinds of menu entry.</summary>
    public enum rrAppItemType
    {
        Group,
        Form,
        Window,
        Worksheet,
        Standard,
        NonMouseClick,
        Menu
    }

    public enum menuGroupType
    {
        Bold,
        Button,
        Group,
        ExpensesRibbon
    }

    /// <summary>How an entry is shown in its group.</summary>
    public class rrMenuGroup
    {
        public rrMenuGroup(menuGroupType type) : this(type, null)
        {
        }

        public rrMenuGroup(menuGroupType type, string caption)
        {
            Type = type;
            Caption = caption;
        }

        public menuGroupType Type { get; private set; }
        public string Caption { get; private set; }
    }

    /// <summary>One entry of a module's menu tree.</summary>
    public class rrApplicationItem
    {
        public rrApplicationItem(string key, rrAppItemType type, string title, string parent, string description, Image image)
            : this(key, type, title, parent, description, image, null)
        {
        }

        public rrApplicationItem(string key, rrAppItemType type, string title, string parent, string description, Image image, rrMenuGroup group)
        {
            Key = key;
            Type = type;
            Title = title;
            Parent = parent;
            Description = description;
            Image = image;
            Group = group;
            Enabled = true;
        }

        public string Key { get; private set; }
        public rrAppItemType Type { get; private set; }
        public string Title { get; private set; }
        public string Parent { get; private set; }
        public string Description { get; private set; }
        public Image Image { get; private set; }
        public rrMenuGroup Group { get; private set; }
        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }

    public enum rrMainMenuParent
    {
        None,
        File
    }

    /// <summary>One entry of the main window's menu bar.</summary>
    public class rrMainMenuItem
    {
        public rrMainMenuItem(string key, string caption, string description, bool enabled)
        {
            Key = key;
            Caption = caption;
            Description = description;
            Enabled = enabled;
        }

        public string Key { get; private set; }
        public string Caption { get; private set; }
        public string Description { get; private set; }
        public bool Enabled { get; set; }
        public bool NewGroup { get; set; }
        public rrMainMenuParent Parent { get; set; }
        public rrMainMenuItem[] SubItems { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>A right the role editor offers: its key, its caption and the key of the group it sits in.</summary>
    public class rrAccessRule
    {
        public rrAccessRule(string key, string title, string parent)
        {
            Key = key;
            Title = title;
            Parent = parent;
        }

        public string Key { get; private set; }
        public string Title { get; private set; }
        public string Parent { get; private set; }
    }

    /// <summary>Gathers access rules; the same key is kept once.</summary>
    public class AccessRuleBuilder
    {
        private readonly List<rrAccessRule> _rules = new List<rrAccessRule>();

        public void Add(rrAccessRule[] rules)
        {
            if (rules == null)
                return;
            foreach (rrAccessRule rule in rules)
            {
                if (rule != null && !_rules.Exists(r => r.Key == rule.Key))
                    _rules.Add(rule);
            }
        }

        public rrAccessRule[] Select()
        {
            return _rules.ToArray();
        }
    }

    /// <summary>The rights of the setup screens: every key under ManagerRights.Setup, grouped as the class tree groups them.</summary>
    public static class arAdminSetup
    {
        public static rrAccessRule[] Build()
        {
            var rules = new List<rrAccessRule>();
            AddRules(typeof(ManagerRights.Setup), null, rules);
            return rules.ToArray();
        }

        internal static void AddRules(Type holder, string parent, List<rrAccessRule> rules)
        {
            string group = holder.FullName.Replace('+', '.');
            rules.Add(new rrAccessRule(group, holder.Name, parent));
            foreach (var field in holder.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if (field.IsLiteral && field.Name != "KEY")
                    rules.Add(new rrAccessRule((string)field.GetRawConstantValue(), field.Name, group));
            }
            foreach (Type nested in holder.GetNestedTypes())
                AddRules(nested, group, rules);
        }
    }

    /// <summary>The rights of the application's reports and tools: every key under ManagerRights.Journal and ManagerRights.Tools.</summary>
    public static class arApplicationReport
    {
        public static rrAccessRule[] Build()
        {
            var rules = new List<rrAccessRule>();
            arAdminSetup.AddRules(typeof(ManagerRights.Journal), null, rules);
            arAdminSetup.AddRules(typeof(ManagerRights.Tools), null, rules);
            return rules.ToArray();
        }
    }

    /// <summary>Builds and reads menu keys: "F:n" (form), "W:n" (worksheet), "M:module:n" (menu), or a type letter and a name ("M:FB_OPT").</summary>
    public static class ModuleAppHelper
    {
        public static string CreateFormKey(int number)
        {
            return "F:" + number;
        }

        public static string CreateWorksheetKey(int number)
        {
            return "W:" + number;
        }

        public static string CreateMenuKey(int module, int number)
        {
            return "M:" + module + ":" + number;
        }

        /// <summary>The type letter(s) before the first ':' ("F", "W", "M", "R", "O").</summary>
        public static string GetKeyType(string key)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            int i = key.IndexOf(':');
            return i < 0 ? key : key.Substring(0, i);
        }

        /// <summary>The number after the last ':'; 0 for a named key such as "M:FB_OPT".</summary>
        public static int GetKeyNumber(string key)
        {
            if (string.IsNullOrEmpty(key))
                return 0;
            int value;
            return int.TryParse(key.Substring(key.LastIndexOf(':') + 1), out value) ? value : 0;
        }
    }

    /// <summary>One application (menu tree) of a module.</summary>
    public abstract class ModuleAppBase
    {
        private readonly ModuleContextBase _module;

        protected ModuleAppBase(ModuleContextBase module)
        {
            _module = module;
        }

        public abstract int Number { get; }
        public abstract string Title { get; }
        public abstract int Order { get; }

        public virtual bool Enabled { get { return true; } }
        public virtual bool HasTreeLevel { get { return false; } }
        public virtual Image GroupImage { get { return null; } }

        public abstract rrApplicationItem[] GetMenuItems();

        public virtual rrMainMenuItem[] GetMainMenuItems()
        {
            return null;
        }

        public abstract rrAccessRule[] GetAccessRules();

        /// <summary>Rights of the logged-on user.</summary>
        protected ContextAccessManager AccessManager
        {
            get { return _module.Context.Access; }
        }

        /// <summary>The entry, enabled only when the user holds every one of the rights.</summary>
        protected rrApplicationItem GetApplicationItem(rrApplicationItem item, params string[] rights)
        {
            if (item == null)
                return null;
            ContextAccessManager access = AccessManager;
            foreach (string right in rights)
            {
                if (access == null || !access.Probe(right))
                    item.Enabled = false;
            }
            return item;
        }
    }

    /// <summary>An application that also adds to the main window's menu bar.</summary>
    public abstract class ModuleAppMainBase : ModuleAppBase
    {
        protected ModuleAppMainBase(ModuleContextBase module) : base(module)
        {
        }
    }
}

namespace MELDADEX.APP.Admin.Core
{
    using MELDADEX.APP.Forms;

    /// <summary>The entry point of a core module assembly: a module with a start parameter.</summary>
    public interface IModuleBuilderCore
    {
        ModuleContextBase GetModule(IModuleManager manager, string param);
    }

    public enum DatabaseAdminMode
    {
        Creation,
        Modification
    }

    /// <summary>What the database administration tool asks of a module.</summary>
    public abstract class DatabaseAdminBase
    {
        protected DatabaseAdminBase(ModuleDescriptor descriptor, DatabaseAdminMode mode)
        {
            Descriptor = descriptor;
            Mode = mode;
        }

        public ModuleDescriptor Descriptor { get; private set; }
        public DatabaseAdminMode Mode { get; private set; }
    }

    /// <summary>What the database administration tool asks of a module: its descriptor and the mode it runs in.</summary>
    public class DatabaseAdmin : DatabaseAdminBase
    {
        public DatabaseAdmin(ModuleDescriptor descriptor, DatabaseAdminMode mode) : base(descriptor, mode)
        {
        }
    }
}
