/*
 * Holds two integer identifiers and a custom name as plain settable properties; with no
 * constructor, a fresh object starts at 0, 0 and null. It implements INotifyPropertyChanged
 * through an event and a private helper that raises it only when a handler is attached.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListLevelWybrane : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    int _idDefWymiar;
    int _idDefPoziom;
    string _nazwaWlasna;

    private void NotifyPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    public int IdDefWymiar { 
        get { return _idDefWymiar; } 
        set { _idDefWymiar = value; } 
    }
    
    public int IdDefPoziom { 
        get { return _idDefPoziom; } 
        set { _idDefPoziom = value; } 
    }

    public string NazwaWlasna { 
        get { return _nazwaWlasna; } 
        set { _nazwaWlasna = value; } 
    }
  }

}
