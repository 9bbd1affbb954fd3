// Stand-in for DevExpress XPO persistent objects and collections (XPBaseObject, XPLiteObject, XPCollection, XPCollection<T>): objects keep their values and load lazily through their session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject : INotifyPropertyChanged
    {
        private readonly Dictionary<string, XPCollection> collections = new Dictionary<string, XPCollection>();

        protected XPBaseObject(Session session)
        {
            Session = session;
            if (session != null && !session.IsLoading)
                session.MarkChanged(this);
        }

        [Browsable(false)]
        public Session Session { get; private set; }

        [Browsable(false)]
        public object This => this;

        internal bool IsSaved { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
                return false;
            propertyValueHolder = newValue;
            if (Session != null && !Session.IsLoading)
                Session.MarkChanged(this);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        // The objects of T whose member with the same Association name refers to this object.
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            XPCollection collection;
            if (!collections.TryGetValue(propertyName, out collection))
            {
                XPClassInfo info = Session.GetClassInfo(GetType());
                string association = info.GetMember(propertyName).AssociationName;
                XPMemberInfo reference = Session.GetClassInfo(typeof(T)).Members
                    .First(m => m.AssociationName == association && m.ReferenceType != null);
                object key = info.KeyProperty.GetValue(this);
                collection = new XPCollection<T>(Session, CriteriaOperator.Parse("[" + reference.MappingField + "] = ?", key));
                collections.Add(propertyName, collection);
            }
            return (XPCollection<T>)collection;
        }

        public void Save()
        {
            Session.Save(this);
        }

        public void Delete()
        {
            Session.Delete(this);
        }
    }

    public class XPLiteObject : XPBaseObject
    {
        public XPLiteObject(Session session)
            : base(session)
        {
        }
    }

    public class XPCollection : Component, IList, ITypedList, ISupportInitialize
    {
        private Session session;
        private Type objectType;
        private CriteriaOperator criteria;
        private IList items;

        public XPCollection()
        {
        }

        public XPCollection(IContainer container)
        {
            container.Add(this);
        }

        public XPCollection(Session session, Type objectType, CriteriaOperator criteria = null)
        {
            this.session = session;
            this.objectType = objectType;
            this.criteria = criteria;
        }

        public Session Session
        {
            get { return session; }
            set { session = value; items = null; }
        }

        public Type ObjectType
        {
            get { return objectType; }
            set { objectType = value; items = null; }
        }

        public CriteriaOperator Criteria
        {
            get { return criteria; }
            set { criteria = value; items = null; }
        }

        public string CriteriaString
        {
            get { return criteria?.ToString(); }
            set { Criteria = CriteriaOperator.Parse(value); }
        }

        // Loaded on first use; without a session or a type the collection is empty.
        private IList Items
        {
            get
            {
                if (items == null)
                    items = session == null || objectType == null ? new ArrayList() : session.Load(session.GetClassInfo(objectType), criteria);
                return items;
            }
        }

        public void Reload()
        {
            items = null;
        }

        public int Count => Items.Count;
        public object this[int index] { get { return Items[index]; } set { Items[index] = value; } }
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
        /// <summary>
        /// Add only puts the object into the loaded list, without setting any reference or marking
        /// anything changed, whereas an XPO association collection sets the added object's
        /// reference to its owner.
        /// </summary>
        public int Add(object value) => Items.Add(value);
        public void Clear() => Items.Clear();
        public bool Contains(object value) => Items.Contains(value);
        public int IndexOf(object value) => Items.IndexOf(value);
        public void Insert(int index, object value) => Items.Insert(index, value);
        public void Remove(object value) => Items.Remove(value);
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void CopyTo(Array array, int index) => Items.CopyTo(array, index);
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return objectType == null ? new PropertyDescriptorCollection(null) : TypeDescriptor.GetProperties(objectType);
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return objectType?.Name ?? "";
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XPCollection<T> : XPCollection, IEnumerable<T> where T : class
    {
        public XPCollection(Session session)
            : base(session, typeof(T))
        {
        }

        public XPCollection(Session session, CriteriaOperator criteria)
            : base(session, typeof(T), criteria)
        {
        }

        public new T this[int index] => (T)base[index];

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach (object o in (IList)this)
                yield return (T)o;
        }
    }
}
