using System.ComponentModel.Design;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// Moduł potomny powinien rozszerzać kontrolę (UserControl, ContainerControl) lub moduł danych (Component) bazowy o ten interface
    /// </summary>
    public interface IWaproDatabaseConnectable: System.ComponentModel.IComponent, System.ComponentModel.ISynchronizeInvoke
    {
        /// <summary>
        /// Rejestracja modułu potomnego w module bazowym w celu wykorzystania wszystkich elementów bazy danych
        /// </summary>
        void ConnectToDatabase(RalsavelDatabase db);

        /// <summary>
        /// Wyrejestrowanie modułu potomnego w module nadrzęcnym
        /// Nie wywoływane dla bazy głównej!
        /// </summary>
        void DisconnectFromDatabase(RalsavelDatabase db);
    }
}
