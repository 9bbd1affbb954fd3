// Stand-in for DevExpress XPO server-mode and instant-feedback sources (XPServerCollectionSource, XPInstantFeedbackSource): the rows of the class's table or view, under the fixed filter, as a read-only list a grid can show.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class ResolveSessionEventArgs : EventArgs
    {
        public Session Session { get; set; }
    }

    public abstract class XPViewSourceBase : Component, IListSource
    {
        private DataView rows;

        protected XPViewSourceBase(XPClassInfo objectClassInfo)
        {
            ObjectClassInfo = objectClassInfo;
        }

        public XPClassInfo ObjectClassInfo { get; private set; }

        public CriteriaOperator FixedFilterCriteria
        {
            get { return fixedFilter; }
            set { fixedFilter = value; rows = null; }
        }
        private CriteriaOperator fixedFilter;

        public bool ContainsListCollection => false;

        /// <summary>
        /// The whole table is read in one query on the first call and shown as read-only
        /// DataRowView rows rather than persistent objects, whereas XPO's server-mode and
        /// instant-feedback sources fetch rows on demand, the latter on a background thread.
        /// </summary>
        public IList GetList()
        {
            if (rows == null)
            {
                DataTable table = Load();
                rows = table.DefaultView;
                rows.AllowNew = rows.AllowEdit = rows.AllowDelete = false;
            }
            return rows;
        }

        public void Refresh()
        {
            rows = null;
        }

        protected abstract DataTable Load();

        protected DataTable EmptyTable()
        {
            DataTable table = new DataTable(ObjectClassInfo.ClassName);
            foreach (XPMemberInfo m in ObjectClassInfo.PersistentProperties)
                table.Columns.Add(m.MappingField, Nullable.GetUnderlyingType(m.MemberType) ?? m.MemberType);
            return table;
        }
    }

    public class XPServerCollectionSource : XPViewSourceBase
    {
        public XPServerCollectionSource(Session session, XPClassInfo objectClassInfo, CriteriaOperator fixedFilterCriteria = null)
            : base(objectClassInfo)
        {
            Session = session;
            FixedFilterCriteria = fixedFilterCriteria;
        }

        public Session Session { get; private set; }

        protected override DataTable Load()
        {
            return Session == null ? EmptyTable() : Session.LoadRows(ObjectClassInfo, FixedFilterCriteria);
        }
    }

    public class XPInstantFeedbackSource : XPViewSourceBase
    {
        public XPInstantFeedbackSource(XPClassInfo objectClassInfo)
            : base(objectClassInfo)
        {
        }

        public event EventHandler<ResolveSessionEventArgs> ResolveSession;
        public event EventHandler<ResolveSessionEventArgs> DismissSession;

        // The session is asked for, used for one read and handed back.
        protected override DataTable Load()
        {
            ResolveSessionEventArgs e = new ResolveSessionEventArgs();
            ResolveSession?.Invoke(this, e);
            if (e.Session == null)
                return EmptyTable();
            try
            {
                return e.Session.LoadRows(ObjectClassInfo, FixedFilterCriteria);
            }
            finally
            {
                DismissSession?.Invoke(this, e);
            }
        }
    }
}
