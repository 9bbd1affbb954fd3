/*
 * Holds an integer identifier, a name, a custom name and an integer MiaraKPI value as plain
 * settable properties, starting at 0, null, null and 0 because there is no constructor. Setters
 * store values unchecked, and INotifyPropertyChanged is implemented with an event and a private
 * helper that raises it when handlers exist.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListWybraneMiary : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    int _idDefMiary;
    string _nazwa;
    string _nazwaWlasna;
    int _miaraKPI;
    
    private void NotifyPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    public int IdDefMiary { 
        get { return _idDefMiary; } 
        set { _idDefMiary = value; } 
    }

    public string Nazwa { 
        get { return _nazwa; } 
        set { _nazwa = value; } 
    }

    public string NazwaWlasna { 
        get { return _nazwaWlasna; } 
        set { _nazwaWlasna = value; } 
    }

    public int MiaraKPI { 
        get { return _miaraKPI; } 
        set { _miaraKPI = value; } 
    }

  }

}
