/*
 * Holds IdNowejAnalizy, one static int that any code in the process can set and read.
 */
namespace PELSANIA.RALSAVEL.ANALIZY
{
    static class Glo
    {
        static public int IdNowejAnalizy { get; set; }
    }
}
