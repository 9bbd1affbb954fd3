// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (UserLookAndFeel, skin names, SkinManager) and the designer attributes
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel defaultLf = new UserLookAndFeel(null);
        bool useDefault = true;

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default { get { return defaultLf; } }

        public object Owner { get; private set; }
        public UserLookAndFeel ActiveLookAndFeel { get { return useDefault && this != defaultLf ? defaultLf : this; } }
        /// <summary>
        /// The skin name is ignored: this only makes ActiveLookAndFeel return this object instead
        /// of Default, whereas DevExpress switches the skin it paints with.
        /// </summary>
        public void SetSkinStyle(string skinName) { useDefault = false; }
    }

    public static class LookAndFeelHelper
    {
        /// <summary>
        /// Returns the color unchanged, while DevExpress maps system colors to those of the active
        /// skin.
        /// </summary>
        public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) { return color; }
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        static readonly SkinManager def = new SkinManager();
        readonly List<string> skins = new List<string> { "DevExpress Style" };

        public static SkinManager Default { get { return def; } }
        public static bool FormSkinsEnabled { get; private set; }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }

        public void RegisterSkin(string name) { if (!skins.Contains(name)) skins.Add(name); }
    }
}

namespace DevExpress.Utils.Design
{
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type) : base(type) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Struct)]
    public class ResourceFinderAttribute : Attribute
    {
        public ResourceFinderAttribute(Type resourceFinder) : this(resourceFinder, null) { }
        public ResourceFinderAttribute(Type resourceFinder, string resourceFileName) { ResourceFinder = resourceFinder; ResourceFileName = resourceFileName; }
        public Type ResourceFinder { get; private set; }
        public string ResourceFileName { get; private set; }
    }
}

namespace System.ComponentModel
{
    [AttributeUsage(AttributeTargets.All)]
    public class DXDisplayNameAttribute : DisplayNameAttribute
    {
        public static bool UseResourceManager { get; set; }

        public DXDisplayNameAttribute(Type resourceFinder, string resourceName) : this(resourceFinder, null, resourceName, null) { }
        public DXDisplayNameAttribute(Type resourceFinder, string resourceFileName, string resourceName, string defaultName) : base(defaultName ?? resourceName)
        {
            ResourceFinder = resourceFinder; ResourceFileName = resourceFileName; ResourceName = resourceName;
        }

        public Type ResourceFinder { get; private set; }
        public string ResourceFileName { get; private set; }
        public string ResourceName { get; private set; }
    }
}
