/*
 * Base for model objects that raise PropertyChanged. Setters go through SetPropertyValue, which
 * writes and notifies only when the value differs.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base {
    /// <summary>
    /// Klasa bazowa obiektów modelu powiadamiających widoki o zmianie właściwości.
    /// </summary>
    public abstract class PropertyChangedBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns false and raises nothing for an equal value, so repeated assignments do not
        /// refresh bound views.
        /// </summary>
        protected bool SetPropertyValue<T>(ref T field, T value, string propertyName) {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
