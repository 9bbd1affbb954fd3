/*
 * Wraps one SqlConnection built from a WaproAdmin's connection string and passes it to registered
 * components. Open creates and opens the connection, then connects each registered module. Close
 * disconnects the modules before it disposes the connection. A component registered while the
 * database is open connects at once; otherwise it connects at the next Open, and when it is
 * disposed it is removed and disconnected. RalsavelXPDatabase adds an XPO dictionary built from
 * the given assemblies and unit-of-work objects over the same connection. It also offers itself to
 * components that implement the XPO connect interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// Baza danych programu: połączenie z parametrów logowania i moduły potomne zarejestrowane w bazie.
    /// </summary>
    public class RalsavelDatabase
    {
        private readonly WaproAdmin admin;
        /// <summary>
        /// Keeps registration order and holds each component at most once, because Register checks
        /// Contains.
        /// </summary>
        private readonly List<IComponent> moduly = new List<IComponent>();

        public RalsavelDatabase(WaproAdmin admin)
        {
            this.admin = admin;
        }

        public event CancelEventHandler BeforeOpen;
        public event EventHandler AfterOpen;
        public event CancelEventHandler BeforeClose;
        public event EventHandler AfterClose;

        public string ConnectionString => admin.ConnectionString;

        public bool IsOpened { get; private set; }

        protected SqlConnection Connection { get; private set; }

        public void Open()
        {
            if (IsOpened)
                return;
            // A handler that sets Cancel leaves the database closed, and no connection is created.
            CancelEventArgs e = new CancelEventArgs();
            BeforeOpen?.Invoke(this, e);
            if (e.Cancel)
                return;
            // A new SqlConnection is made on each Open; if Open throws, IsOpened stays false and
            // no module is connected.
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();
            // IsOpened is set before modules connect, so a module that registers another component
            // inside ConnectToDatabase gets it connected immediately by Register. The ToArray
            // snapshot keeps that new component from being connected twice, and lets modules be
            // added or disposed during the loop without breaking enumeration of the list.
            IsOpened = true;
            foreach (IComponent modul in moduly.ToArray())
                Polacz(modul);
            AfterOpen?.Invoke(this, EventArgs.Empty);
        }

        public void Close()
        {
            if (!IsOpened)
                return;
            CancelEventArgs e = new CancelEventArgs();
            BeforeClose?.Invoke(this, e);
            if (e.Cancel)
                return;
            // Modules are disconnected while the connection is still open, and only then is
            // IsOpened cleared and the connection disposed.
            foreach (IComponent modul in moduly.ToArray())
                Rozlacz(modul);
            IsOpened = false;
            Connection.Dispose();
            Connection = null;
            AfterClose?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moduł potomny dostaje bazę od razu, gdy jest otwarta, albo przy jej otwarciu.
        /// </summary>
        public void Register(IComponent component)
        {
            if (moduly.Contains(component))
                return;
            moduly.Add(component);
            // On disposal the component leaves the list, and it is disconnected if the database is
            // open at that moment.
            component.Disposed += (s, e) =>
            {
                moduly.Remove(component);
                if (IsOpened)
                    Rozlacz(component);
            };
            if (IsOpened)
                Polacz(component);
        }

        protected virtual void Polacz(IComponent component)
        {
            IWaproDatabaseConnectable modul = component as IWaproDatabaseConnectable;
            if (modul != null)
                Wywolaj(modul, () => modul.ConnectToDatabase(this));
        }

        protected virtual void Rozlacz(IComponent component)
        {
            IWaproDatabaseConnectable modul = component as IWaproDatabaseConnectable;
            if (modul != null)
                Wywolaj(modul, () => modul.DisconnectFromDatabase(this));
        }

        /// <summary>
        /// When the caller is on another thread than the module, the action is marshalled through
        /// ISynchronizeInvoke.Invoke, which waits for it to finish; otherwise it runs directly.
        /// </summary>
        protected static void Wywolaj(ISynchronizeInvoke cel, Action akcja)
        {
            if (cel.InvokeRequired)
                cel.Invoke(akcja, null);
            else
                akcja();
        }

        /// <summary>
        /// Needs an open database, since it runs on the shared Connection; returns the first column
        /// of the first row.
        /// </summary>
        private object Zapytanie(string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, Connection))
                return command.ExecuteScalar();
        }

        public short GetSPID()
        {
            return Convert.ToInt16(Zapytanie("SELECT @@SPID"));
        }

        public string GetHostID()
        {
            // HOST_ID returns a fixed-length char value padded with spaces, hence Trim.
            return Convert.ToString(Zapytanie("SELECT HOST_ID()")).Trim();
        }

        public string GetClientNetAddress()
        {
            return Convert.ToString(Zapytanie("SELECT CONVERT(varchar(48), CONNECTIONPROPERTY('client_net_address'))"));
        }
    }

    /// <summary>
    /// Baza danych z dostępem przez XPO do klas trwałych z podanych zestawów.
    /// </summary>
    public class RalsavelXPDatabase : RalsavelDatabase
    {
        public RalsavelXPDatabase(WaproAdmin admin, Assembly[] assemblies)
            : base(admin)
        {
            Dictionary = new ReflectionDictionary();
            Dictionary.CollectClassInfos(assemblies);
        }

        public XPDictionary Dictionary { get; private set; }

        /// <summary>
        /// Gives a new XPO provider over the shared connection on each read, and null while the
        /// database is closed.
        /// </summary>
        public IDataStore NativeConnectionProvider => Connection == null ? null : new ConnectionProviderSql(Connection);

        public UnitOfWork GetNewUnitOfWork(XPDictionary dictionary, LockingOption lockingOption)
        {
            // A null dictionary falls back to the one collected from the constructor's assemblies;
            // each unit of work gets its own SimpleDataLayer.
            return new UnitOfWork(new SimpleDataLayer(dictionary ?? Dictionary, NativeConnectionProvider)) { LockingOption = lockingOption };
        }

        protected override void Polacz(IComponent component)
        {
            // The base call runs first, so a component implementing both interfaces gets the plain
            // connect before the XPO one, and on disconnect the plain disconnect comes first as
            // well.
            base.Polacz(component);
            IWaproXPDatabaseConnectable modul = component as IWaproXPDatabaseConnectable;
            if (modul != null)
                Wywolaj(modul, () => modul.ConnectToDatabase(this));
        }

        protected override void Rozlacz(IComponent component)
        {
            base.Rozlacz(component);
            IWaproXPDatabaseConnectable modul = component as IWaproXPDatabaseConnectable;
            if (modul != null)
                Wywolaj(modul, () => modul.DisconnectFromDatabase(this));
        }
    }
}
