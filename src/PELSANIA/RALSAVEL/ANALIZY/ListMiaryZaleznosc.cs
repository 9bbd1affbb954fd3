/*
 * Holds a pair of integer identifiers, exposed as IdMiaryNadrzednej and IdMiaryZaleznej over the
 * fields _idDefMiaryNadrzednej and _idDefMiaryZaleznej; both start at 0 and are stored unchecked.
 * It implements INotifyPropertyChanged with an event and a private raising helper.
 */
using PELSANIA.RALSAVEL.ANALIZY;

namespace PELSANIA.RALSAVEL.ANALIZY
{   
  public class ListMiaryZaleznosc : System.ComponentModel.INotifyPropertyChanged
  {
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    int _idDefMiaryNadrzednej;
    int _idDefMiaryZaleznej;
    
    private void NotifyPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
      }
    }

    public int IdMiaryNadrzednej
    {
      get { return _idDefMiaryNadrzednej; }
      set { _idDefMiaryNadrzednej = value; }
    }

    public int IdMiaryZaleznej
    {
      get { return _idDefMiaryZaleznej; }
      set { _idDefMiaryZaleznej = value; }
    }
  }
}
