// Stand-in for DevExpress XtraTreeList (TreeList, columns, nodes, events): a control hosting a TreeView built from its DataSource (KeyFieldName/ParentFieldName), with the focused node's editable columns below it
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        bool visible;
        int visibleIndex = -1;
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int Width { get; set; } = 50;
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeList TreeList { get; internal set; }
        public bool Visible { get { return visible; } set { visible = value; if (!value) visibleIndex = -1; else if (visibleIndex < 0) visibleIndex = 0; } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; } }
        public string GetCaption() { return Caption.Length > 0 ? Caption : FieldName; }
    }

    public class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }
        public TreeListColumn this[string fieldName] { get { foreach (TreeListColumn c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(TreeListColumn column) { column.TreeList = owner; return List.Add(column); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();
        public int Count { get { return List.Count; } }
        public TreeListNode this[int index] { get { return List[index]; } }
        internal TreeListNode FirstNode { get { return List.Count > 0 ? List[0] : null; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class TreeListNode
    {
        internal readonly TreeNode View = new TreeNode();
        internal TreeListNode(TreeList owner, int id) { TreeList = owner; Id = id; View.Tag = this; }

        public TreeList TreeList { get; private set; }
        public int Id { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public int StateImageIndex { get; set; } = -1;
    }
}

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) { Column = column; Node = node; Value = value; }
        public TreeListColumn Column { get; private set; }
        public TreeListNode Node { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) { Node = node; NodeImageIndex = node.StateImageIndex; }
        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView();
        readonly FlowLayoutPanel editors = new FlowLayoutPanel();
        readonly List<TreeListNode> all = new List<TreeListNode>();
        object dataSource, stateImageList;
        TreeListNode focused;
        IList list;
        int loading, focusedId = -1;
        bool syncing;

        public TreeList()
        {
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.AfterSelect += (s, e) => SetFocusedNode(e.Node == null ? null : (TreeListNode)e.Node.Tag);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseDown += (s, e) => { TreeNode n = view.GetNodeAt(e.Location); if (n != null) view.SelectedNode = n; };
            editors.Dock = DockStyle.Bottom;
            editors.AutoSize = true;
            Controls.Add(view);
            Controls.Add(editors);
            Columns = new TreeListColumnCollection(this);
            RepositoryItems = new RepositoryItemCollection();
        }

        public TreeListColumnCollection Columns { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        readonly TreeListNodes nodes = new TreeListNodes();

        // A list that does not tell of its changes is read again when its count no longer matches the nodes.
        public TreeListNodes Nodes { get { EnsureNodes(); return nodes; } }

        void EnsureNodes()
        {
            IList current = ListData.GetList(dataSource, null);
            if (current != null && current.Count != all.Count) RefreshDataSource();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureNodes();
        }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; } = 0;
        /// <summary>
        /// These settings are only stored and change nothing on screen in this stub, unlike
        /// DevExpress, where they shape the control's border, lines, scrolling and indentation.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public int FixedLineWidth { get; set; }
        public int HorzScrollStep { get; set; }
        public int MinWidth { get; set; }
        public int TreeLevelWidth { get; set; }
        public TreeListColumn FocusedColumn { get; set; }
        // While its form has no focus (a message box was in front of it), the tree counts as focused when it
        // holds the form's active control, to which Windows gives the focus back.
        public new bool Focused
        {
            get
            {
                Form form = FindForm();
                if (ContainsFocus || form == null || form.ContainsFocus) return ContainsFocus;
                Control c = form;
                while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
                return c != form && Contains(c);
            }
        }

        public event GetStateImageEventHandler GetStateImage;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;

        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshDataSource(); } }

        public object StateImageList
        {
            get { return stateImageList; }
            set
            {
                stateImageList = value;
                ImageList il = value as ImageList;
                ImageCollection ic = value as ImageCollection;
                // The collection's images are copied once, when the property is set, so images
                // added to the collection later do not reach the tree view, unlike DevExpress,
                // which reads the image collection itself.
                if (ic != null) { il = new ImageList(); foreach (Image i in ic.Images) if (i != null) il.Images.Add(i); }
                view.ImageList = il;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// The load count is only kept, and nothing here reads it, so the tree does not hold back
        /// updates between BeginUnboundLoad and EndUnboundLoad as DevExpress does.
        /// </summary>
        public void BeginUnboundLoad() { loading++; }
        public void EndUnboundLoad() { if (loading > 0) loading--; }
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which saves the active in-place editor's
        /// value to the data source. Here a text box saves its value only on its own Validated
        /// event, and a check box saves on each change.
        /// </summary>
        public void PostEditor() { }
        public void ExpandAll() { view.ExpandAll(); }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { if (value != null) view.SelectedNode = value.View; SetFocusedNode(value); }
        }

        void SetFocusedNode(TreeListNode node)
        {
            if (node == focused) return;
            TreeListNode old = focused;
            focused = node;
            BuildEditors();
            int id = node == null ? -1 : node.Id;
            if (id == focusedId) return;
            focusedId = id;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        public TreeListNode FindNodeByID(int id) { foreach (TreeListNode n in all) if (n.Id == id) return n; return null; }
        public object GetDataRecordByNode(TreeListNode node) { return node != null && list != null && node.Id >= 0 && node.Id < list.Count ? list[node.Id] : null; }

        public TreeListNode GetNodeByVisibleIndex(int index)
        {
            int i = 0;
            for (TreeNode n = view.Nodes.Count > 0 ? view.Nodes[0] : null; n != null; n = n.NextVisibleNode, i++)
                if (i == index) return (TreeListNode)n.Tag;
            return null;
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeNode n = view.GetNodeAt(pt.X - view.Left, pt.Y - view.Top);
            return new TreeListHitInfo { Node = n == null ? null : (TreeListNode)n.Tag };
        }

        // The node's record and those of its children leave the data source.
        public void DeleteNode(TreeListNode node)
        {
            if (node == null || list == null) return;
            List<object> records = new List<object>();
            Collect(node, records);
            foreach (object r in records) list.Remove(r);
            RefreshDataSource();
        }

        void Collect(TreeListNode node, List<object> records)
        {
            records.Add(GetDataRecordByNode(node));
            foreach (TreeListNode c in node.Nodes) Collect(c, records);
        }

        // Nodes rebuilt from the data source: node Id is the record's index, roots are records whose parent is RootValue or absent.
        public void RefreshDataSource()
        {
            list = ListData.GetList(dataSource, null);
            all.Clear();
            nodes.List.Clear();
            Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
            List<string> parents = new List<string>();
            for (int i = 0; list != null && i < list.Count; i++)
            {
                all.Add(new TreeListNode(this, i));
                string key = Convert.ToString(ListData.GetValue(list[i], KeyFieldName));
                if (!byKey.ContainsKey(key)) byKey[key] = all[i];
                parents.Add(Convert.ToString(ListData.GetValue(list[i], ParentFieldName)));
            }
            for (int i = 0; i < all.Count; i++)
            {
                TreeListNode parent;
                if (parents[i] == Convert.ToString(RootValue) || !byKey.TryGetValue(parents[i], out parent)) continue;
                TreeListNode up = parent;
                while (up != null && up != all[i]) up = up.ParentNode;
                if (up == null) all[i].ParentNode = parent;
            }
            foreach (TreeListNode n in all) (n.ParentNode == null ? nodes : n.ParentNode.Nodes).List.Add(n);
            focused = null;
            view.BeginUpdate();
            view.Nodes.Clear();
            foreach (TreeListNode n in nodes) AddView(view.Nodes, n);
            view.EndUpdate();
            TreeListNode f = FindNodeByID(focusedId) ?? nodes.FirstNode;
            if (f != null) FocusedNode = f; else SetFocusedNode(null);
        }

        void AddView(TreeNodeCollection target, TreeListNode node)
        {
            node.View.Nodes.Clear();
            UpdateView(node);
            target.Add(node.View);
            foreach (TreeListNode c in node.Nodes) AddView(node.View.Nodes, c);
        }

        void UpdateView(TreeListNode node)
        {
            node.View.Text = NodeText(node);
            GetStateImageEventArgs e = new GetStateImageEventArgs(node);
            if (GetStateImage != null) GetStateImage(this, e);
            int image = e.NodeImageIndex >= 0 ? e.NodeImageIndex : node.StateImageIndex;
            // A negative image index becomes 0, so image 0 is shown, unlike DevExpress, where a
            // state image index below 0 shows no state image.
            node.View.ImageIndex = node.View.SelectedImageIndex = Math.Max(0, image);
        }

        List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> l = new List<TreeListColumn>();
            foreach (TreeListColumn c in Columns) if (c.Visible) l.Add(c);
            l.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            if (l.Count == 0 && Columns.Count > 0) l.Add(Columns[0]);
            return l;
        }

        // The first visible column's value, then the others' as "caption: value".
        string NodeText(TreeListNode node)
        {
            List<string> parts = new List<string>();
            foreach (TreeListColumn c in VisibleColumns())
            {
                object v = GetNodeValue(node, c);
                string text = v is bool ? ((bool)v ? "[x]" : "[ ]") : Convert.ToString(v);
                parts.Add(parts.Count == 0 ? text : c.GetCaption() + ": " + text);
            }
            return string.Join("   ", parts.ToArray());
        }

        public override void Refresh()
        {
            foreach (TreeListNode n in all) UpdateView(n);
            SyncEditors();
            base.Refresh();
        }

        internal object GetNodeValue(TreeListNode node, object column)
        {
            TreeListColumn c = column as TreeListColumn;
            return ListData.GetValue(GetDataRecordByNode(node), c != null ? c.FieldName : Convert.ToString(column));
        }

        internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (column == null || !ListData.SetValue(GetDataRecordByNode(node), column.FieldName, value)) return;
            UpdateView(node);
            if (node == focused) SyncEditors();
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(column, node, value));
        }

        // Editors for the focused node's editable visible columns: a check box for a yes/no value, a text box for others.
        void BuildEditors()
        {
            editors.Controls.Clear();
            object record = GetDataRecordByNode(focused);
            if (record == null) return;
            foreach (TreeListColumn c in VisibleColumns())
            {
                System.ComponentModel.PropertyDescriptor p = ListData.Find(record, c.FieldName);
                if (!c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || p == null || p.IsReadOnly) continue;
                TreeListColumn column = c;
                TreeListNode node = focused;
                // A ColumnEdit other than a check editor, such as a combo or spin editor, still
                // gets a plain text box, so its items, mask and buttons play no part. DevExpress
                // uses the repository item itself as the cell's in-place editor.
                if (p.PropertyType == typeof(bool) || c.ColumnEdit is RepositoryItemCheckEdit)
                {
                    CheckBox cb = new CheckBox { Text = c.GetCaption(), AutoSize = true, Tag = c };
                    cb.CheckedChanged += (s, e) => { if (!syncing) { FocusedColumn = column; SetNodeValue(node, column, cb.Checked); } };
                    editors.Controls.Add(cb);
                }
                else
                {
                    editors.Controls.Add(new Label { Text = c.GetCaption(), AutoSize = true });
                    TextBox tb = new TextBox { Width = 160, Tag = c };
                    tb.Validated += (s, e) => { if (!syncing && tb.Text != Convert.ToString(GetNodeValue(node, column))) { FocusedColumn = column; SetNodeValue(node, column, tb.Text); } };
                    editors.Controls.Add(tb);
                }
            }
            SyncEditors();
        }

        void SyncEditors()
        {
            syncing = true;
            foreach (Control c in editors.Controls)
            {
                TreeListColumn column = c.Tag as TreeListColumn;
                if (column == null || focused == null) continue;
                object v = GetNodeValue(focused, column);
                if (c is CheckBox) ((CheckBox)c).Checked = v is bool && (bool)v;
                else c.Text = Convert.ToString(v);
            }
            syncing = false;
        }
    }
}
