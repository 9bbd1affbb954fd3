namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Okno oczekiwania pokazywane podczas otwierania analizy.
    /// </summary>
    public class WaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        public WaitForm()
        {
            SetCaption("Proszę czekać");
            SetDescription("Ładowanie danych analizy...");
            Name = "WaitForm";
        }
    }
}
