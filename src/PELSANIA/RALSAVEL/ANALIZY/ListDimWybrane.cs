/*
 * Holds an integer identifier and a custom name as settable properties with no constructor, so a
 * new instance starts with 0 and null until assigned; it implements INotifyPropertyChanged through
 * an event and a private raising helper.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListDimWybrane : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    int _idDefWymiar;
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

    public string NazwaWlasna { 
        get { return _nazwaWlasna; } 
        set { _nazwaWlasna = value; } 
    }
  }

}
