// Stand-in for DevExpress.Utils image lists, image options and super tooltips (ImageCollection, ImageCollectionImageOptions, SuperToolTip)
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
        /// <summary>
        /// Writes nothing, and the deserializing constructor starts with an empty list, so images
        /// do not survive serialization here, unlike DevExpress, whose streamer stores the image
        /// data.
        /// </summary>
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
        public ImageCollection() { Images = new ImageCollectionImages(); }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }

        public ImageCollectionImages Images { get; private set; }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set { if (value != null) { Images.Clear(); foreach (Image i in value.Images) Images.Add(i); } }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageCollectionImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Images { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; } = "";
    }

    public class ToolTipItemCollection : CollectionBase
    {
        public ToolTipItem this[int index] { get { return (ToolTipItem)List[index]; } }
        public int Add(ToolTipItem item) { return List.Add(item); }
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        public string ToolTipText
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (ToolTipItem i in Items) if (!string.IsNullOrEmpty(i.Text)) lines.Add(i.Text);
                return string.Join(Environment.NewLine, lines.ToArray());
            }
        }
    }
}
