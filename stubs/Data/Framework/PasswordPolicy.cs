// Stand-in for the framework's password policy (MELDADEX.Framework.Factories, .Structural.Models), written for this module.
using System;
using System.Linq;
using MELDADEX.Framework.Structural.Models;

namespace MELDADEX.Framework.Structural.Models
{
    /// <summary>The store's password policy (values of table Store).</summary>
    public class Configuration_PasswordPolicy
    {
        public bool ComplexityRequired { get; set; }
        public int NoOfUpperCase { get; set; }
        public int NoOfNumeric { get; set; }
        public int NoOfSpecialChar { get; set; }
        public int PasswordLength { get; set; }
        public int KeepPasswordHistory { get; set; }
    }
}

namespace MELDADEX.Framework.Factories
{
    /// <summary>Checks a new password against the policy.</summary>
    public static class PasswordPolicesFactory
    {
        /// <summary>
        /// True when the password has the policy's length and, when complexity is required, its numbers of upper-case letters,
        /// digits and special characters, and is not a recent one (passwordReusedCallback true means reused). Otherwise false with
        /// the reason in message.
        /// </summary>
        public static bool Validate(string password, Configuration_PasswordPolicy config, out string message, Func<bool> passwordReusedCallback)
        {
            message = string.Empty;
            password = password ?? string.Empty;
            if (config == null)
                return true;
            if (password.Length < config.PasswordLength)
            {
                message = "The password must be at least " + config.PasswordLength + " characters long.";
                return false;
            }
            if (config.ComplexityRequired)
            {
                if (password.Count(char.IsUpper) < config.NoOfUpperCase)
                {
                    message = "The password must contain at least " + config.NoOfUpperCase + " upper-case letter(s).";
                    return false;
                }
                if (password.Count(char.IsDigit) < config.NoOfNumeric)
                {
                    message = "The password must contain at least " + config.NoOfNumeric + " digit(s).";
                    return false;
                }
                if (password.Count(c => !char.IsLetterOrDigit(c)) < config.NoOfSpecialChar)
                {
                    message = "The password must contain at least " + config.NoOfSpecialChar + " special character(s).";
                    return false;
                }
            }
            if (passwordReusedCallback != null && passwordReusedCallback())
            {
                message = "The password was used recently; choose another one.";
                return false;
            }
            return true;
        }
    }
}

namespace MELDADEX.Framework
{
    /// <summary>Names the framework's namespace (its services are in .Factories and .Structural.Models).</summary>
    internal static class FrameworkInfo
    {
        internal const string Name = "MELDADEX.Framework";
    }
}
