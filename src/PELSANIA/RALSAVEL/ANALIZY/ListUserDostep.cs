/*
 * Holds a boolean flag, a string identifier and an integer identifier as plain settable
 * properties; a new object starts as false, null and 0 because no constructor sets them. It
 * implements INotifyPropertyChanged through an event and a private helper that raises it.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListUserDostep : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    bool _dostep;
    string _identyfikator;
    int _idUzytkownika;
    

    private void NotifyPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
    public bool Dostep { 
        get { return _dostep; } 
        set { _dostep = value; } 
    }

    public string Identyfikator { 
        get { return _identyfikator; } 
        set { _identyfikator = value; } 
    }

    public int IdUzytkownika { 
        get { return _idUzytkownika; } 
        set { _idUzytkownika = value; } 
    }

  }
}
