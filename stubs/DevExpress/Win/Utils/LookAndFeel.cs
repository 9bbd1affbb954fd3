// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (UserLookAndFeel, skin names, SkinManager) and the designer attributes
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel defaultLf = new UserLookAndFeel(null);
        string skinName = "DevExpress Style";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        bool useDefault = true;

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default { get { return defaultLf; } }

        public object Owner { get; private set; }
        public UserLookAndFeel ParentLookAndFeel { get; set; }
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != defaultLf ? (ParentLookAndFeel ?? defaultLf).ActiveLookAndFeel : this; } }
        public string ActiveSkinName { get { return ActiveLookAndFeel.skinName; } }
        public bool UseDefaultLookAndFeel { get { return useDefault; } set { useDefault = value; OnChanged(); } }
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get { return style; } set { style = value; useDefault = false; OnChanged(); } }
        public string SkinName { get { return skinName; } set { skinName = value; useDefault = false; OnChanged(); } }

        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName) { this.skinName = skinName; style = LookAndFeelStyle.Skin; useDefault = false; OnChanged(); }
        public void SetDefaultStyle() { useDefault = true; OnChanged(); }
        public void Reset() { skinName = "DevExpress Style"; style = LookAndFeelStyle.Skin; useDefault = true; OnChanged(); }

        void OnChanged() { if (StyleChanged != null) StyleChanged(this, EventArgs.Empty); }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) : this() { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    public static class LookAndFeelHelper
    {
        public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) { return color; }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; private set; }
    }

    public class SkinManager
    {
        static readonly SkinManager def = new SkinManager();
        readonly List<SkinContainer> skins = new List<SkinContainer>();

        SkinManager() { foreach (string s in new[] { "DevExpress Style", "Office 2013", "Office 2016 Colorful", "Office 2019 Colorful", "Black", "Blue", "Caramel" }) skins.Add(new SkinContainer(s)); }

        public static SkinManager Default { get { return def; } }
        public List<SkinContainer> Skins { get { return skins; } }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
        public static void EnableMdiFormSkins() { }
        public static bool FormSkinsEnabled { get; private set; }

        public void RegisterSkin(string name) { if (skins.Find(s => s.SkinName == name) == null) skins.Add(new SkinContainer(name)); }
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
