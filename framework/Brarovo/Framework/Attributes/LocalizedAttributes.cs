using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Brarovo.Framework.Attributes
{
    /// <summary>
    /// A category read from the ResourceManager of a generated Resources class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type resourceType;

        public LocalizedCategoryAttribute(string resourceName, Type resourceType)
            : base(resourceName)
        {
            this.resourceType = resourceType;
        }

        protected override string GetLocalizedString(string value)
        {
            return ResourceText.Get(resourceType, value);
        }
    }

    /// <summary>
    /// A display name read from the ResourceManager of a generated Resources class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type resourceType;

        public LocalizedDisplayNameAttribute(string resourceName, Type resourceType)
            : base(resourceName)
        {
            this.resourceType = resourceType;
        }

        public override string DisplayName
        {
            get { return ResourceText.Get(resourceType, DisplayNameValue); }
        }
    }

    /// <summary>
    /// A description read from the ResourceManager of a generated Resources class; also put on
    /// enum fields, whose text EnumTypeConverter shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type resourceType;

        public LocalizedDescriptionAttribute(string resourceName, Type resourceType)
            : base(resourceName)
        {
            this.resourceType = resourceType;
        }

        public override string Description
        {
            get { return ResourceText.Get(resourceType, DescriptionValue); }
        }
    }

    internal static class ResourceText
    {
        /// <summary>
        /// The text of the resource, read through the type's static ResourceManager property;
        /// the name itself when either is missing.
        /// </summary>
        public static string Get(Type resourceType, string name)
        {
            if (resourceType == null || name == null)
                return name;
            var property = resourceType.GetProperty("ResourceManager",
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var manager = property == null ? null : property.GetValue(null, null) as ResourceManager;
            var text = manager == null ? null : manager.GetString(name);
            return text ?? name;
        }
    }
}
