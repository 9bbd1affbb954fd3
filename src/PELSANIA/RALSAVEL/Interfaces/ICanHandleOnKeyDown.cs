/*
 * Contract for receiving a WinForms key-down event and returning a bool result.
 */
namespace PELSANIA.RALSAVEL.Interfaces
{
  using System.Windows.Forms;
  public interface ICanHandleOnKeyDown
  {
    bool HandleOnKeyDown(KeyEventArgs e);
  }
}
