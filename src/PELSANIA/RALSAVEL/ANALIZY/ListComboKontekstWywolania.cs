/*
 * Pairs a string code with a string display name, both set by the constructor and changeable later
 * through plain properties; the class declares the INotifyPropertyChanged event and a private
 * helper that raises it.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListComboKontekstWywolania : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    string _kod;
    string _nazwa;
    

    public ListComboKontekstWywolania(string kod, string nazwa)
    {
            this.KOD = kod;
            this.NAZWA = nazwa;
        }
        

    private void NotifyPropertyChanged(string name)
    {
        // Skips raising the event when no handler is attached.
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
