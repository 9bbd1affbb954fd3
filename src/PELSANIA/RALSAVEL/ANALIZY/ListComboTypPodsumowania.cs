/*
 * Holds a string code and a string display name; the constructor passes both through the property
 * setters, which keep them unchecked, so a null stays null. INotifyPropertyChanged is implemented
 * with an event and a private raising helper.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListComboTypPodsumowania : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    string _kod;
    string _nazwa;
    

    public ListComboTypPodsumowania(string kod, string nazwa)
    {
            this.KOD = kod;
            this.NAZWA = nazwa;
        }
        

    private void NotifyPropertyChanged(string name)
    {
        // With no handlers attached, the event field is null and nothing is raised.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    public string KOD { 
        get { return _kod; } 
        set { _kod = value; } 
    }

    public string NAZWA { 
        get { return _nazwa; } 
        set { _nazwa = value; } 
    }

  }
}
