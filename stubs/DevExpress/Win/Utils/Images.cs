// Stand-in for DevExpress.Utils image lists, tooltips and image options (ImageCollection, SuperToolTip, ToolTipController)
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        public ImageCollectionStreamer(ImageCollection owner) { Images = new List<Image>(); if (owner != null) Images.AddRange(owner.Images.List); }
        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context) { Images = new List<Image>(); }
        public List<Image> Images { get; private set; }
        public void GetObjectData(SerializationInfo info, StreamingContext context) { }
    }

    public class ImageCollectionImages : IEnumerable
    {
        internal readonly List<Image> List = new List<Image>();
        readonly List<string> keys = new List<string>();

        public int Count { get { return List.Count; } }
        public Image this[int index] { get { return index >= 0 && index < List.Count ? List[index] : null; } }
        public Image this[string key] { get { int i = keys.IndexOf(key); return i < 0 ? null : List[i]; } }
        public void Add(Image image) { Add(image, ""); }
        public void Add(Image image, string key) { List.Add(image); keys.Add(key ?? ""); }
        public void AddRange(Image[] images) { foreach (Image i in images) Add(i); }
        public void SetKeyName(int index, string name) { while (keys.Count <= index) { keys.Add(""); List.Add(null); } keys[index] = name; }
        public void Clear() { List.Clear(); keys.Clear(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new ImageCollectionImages(); ImageSize = new Size(16, 16); }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }

        public ImageCollectionImages Images { get; private set; }
        public Size ImageSize { get; set; }
        public Color TransparentColor { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set { if (value != null) { Images.Clear(); foreach (Image i in value.Images) Images.Add(i); } }
        }

        public void BeginInit() { }
        public void EndInit() { }
        public void AddImage(Image image) { Images.Add(image); }
        public void AddImage(Image image, string key) { Images.Add(image, key); }
        public void InsertGalleryImage(string name, string resourceName, Image image, int index) { Images.Add(image, name); }
    }

    public class ImageCollectionImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Images { get; set; }

        public Image GetImage()
        {
            if (Image != null) return Image;
            ImageCollection ic = Images as ImageCollection;
            if (ic != null) return ic.Images[ImageIndex];
            ImageList il = Images as ImageList;
            return il != null && ImageIndex >= 0 && ImageIndex < il.Images.Count ? il.Images[ImageIndex] : null;
        }
    }

    public class BaseToolTipItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public virtual string GetText() { return ""; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public override string GetText() { return Text; }
    }

    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] { get { return (BaseToolTipItem)List[index]; } }
        public int Add(BaseToolTipItem item) { return List.Add(item); }
        public ToolTipItem Add(string text) { ToolTipItem i = new ToolTipItem(); i.Text = text; List.Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { ToolTipTitleItem i = new ToolTipTitleItem(); i.Text = text; List.Add(i); return i; }
        public void AddSeparator() { List.Add(new ToolTipSeparatorItem()); }
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public int MaxWidth { get; set; }
        public bool AllowHtmlText { get; set; }

        public string ToolTipText
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (BaseToolTipItem i in Items) { string t = i.GetText(); if (!string.IsNullOrEmpty(t)) lines.Add(t); }
                return string.Join(Environment.NewLine, lines.ToArray());
            }
        }

        public bool IsEmpty { get { return Items.Count == 0; } }
    }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Control SelectedControl { get; set; }
        public ToolTipIconType IconType { get; set; }
    }

    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        Control shownOn;

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { if (container != null) container.Add(this); }

        public static ToolTipController DefaultController { get; } = new ToolTipController();

        public bool AllowHtmlText { get; set; }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return tip.ReshowDelay; } set { tip.ReshowDelay = value; } }
        public bool ShowBeak { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public bool Active { get { return tip.Active; } set { tip.Active = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, text); }
        public string GetToolTip(Control control) { return tip.GetToolTip(control); }
        public void SetSuperTip(Control control, SuperToolTip superTip) { tip.SetToolTip(control, superTip == null ? null : superTip.ToolTipText); }
        public void SetTitle(Control control, string title) { tip.ToolTipTitle = title; }

        public void ShowHint(string text, Point screenPoint)
        {
            Form f = Form.ActiveForm;
            if (f == null) return;
            shownOn = f;
            tip.Show(text, f, f.PointToClient(screenPoint), Math.Max(AutoPopDelay, 3000));
        }

        public void ShowHint(ToolTipControllerShowEventArgs args)
        {
            string text = args.SuperTip != null ? args.SuperTip.ToolTipText : args.ToolTip;
            if (args.SelectedControl != null) { shownOn = args.SelectedControl; tip.Show(text, args.SelectedControl); }
            else ShowHint(text, Cursor.Position);
        }

        public void HideHint() { if (shownOn != null && !shownOn.IsDisposed) tip.Hide(shownOn); shownOn = null; }

        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
