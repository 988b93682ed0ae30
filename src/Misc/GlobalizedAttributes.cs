/*
 * Property-grid attributes whose text is looked up in the program's resources by the key given
 * (e.g. "bpHole_HoleDrop_Display"); a key with no resource text is shown as it is.
 */
using System;
using System.ComponentModel;

namespace BLASTPlanSystem
{
    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedCategoryAttribute : CategoryAttribute
    {
        public GlobalizedCategoryAttribute(string key)
            : base(key)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return GlobalizedDisplayNameAttribute.GetGlobalizedText(value);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedDescriptionAttribute : DescriptionAttribute
    {
        public GlobalizedDescriptionAttribute(string key)
            : base(key)
        {
        }

        public override string Description
        {
            get { return GlobalizedDisplayNameAttribute.GetGlobalizedText(DescriptionValue); }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public GlobalizedDisplayNameAttribute(string key)
            : base(key)
        {
        }

        public override string DisplayName
        {
            get { return GetGlobalizedText(DisplayNameValue); }
        }

        /// <summary>
        /// The resource text for the key, or the key itself where there is none.
        /// </summary>
        public static string GetGlobalizedText(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture) ?? key;
        }
    }
}
