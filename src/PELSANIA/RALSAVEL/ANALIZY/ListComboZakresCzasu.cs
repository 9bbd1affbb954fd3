/*
 * Pairs an integer identifier with a string display name, both passed to the constructor; values
 * are stored as given with no range or null checks, and the class carries the
 * INotifyPropertyChanged event with a private helper that raises it.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListComboZakresCzasu : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    int _id;
    string _nazwa;
    

    public ListComboZakresCzasu(int id, string nazwa)
        {
            this.ID = id;
            this.NAZWA = nazwa;
        }
        

    private void NotifyPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    public int ID { 
        get { return _id; } 
        set { _id = value; } 
    }

    public string NAZWA { 
        get { return _nazwa; } 
        set { _nazwa = value; } 
    }

  }
}
