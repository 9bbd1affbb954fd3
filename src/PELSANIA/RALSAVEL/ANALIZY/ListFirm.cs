namespace PELSANIA.RALSAVEL.ANALIZY
{
  /// <summary>
  /// Company entry of the publish list: IdFirmy is the value, Nazwa the displayed text.
  /// </summary>
  public class ListFirm
  {
    int _idFirmy;
    string _nazwa;

    public ListFirm(int idFirmy, string nazwa)
    {
      this.IdFirmy = idFirmy;
      this.Nazwa = nazwa;
    }

    public int IdFirmy {
        get { return _idFirmy; }
        set { _idFirmy = value; }
    }

    public string Nazwa {
        get { return _nazwa; }
        set { _nazwa = value; }
    }

    public override string ToString()
    {
        return _nazwa;
    }
  }
}
