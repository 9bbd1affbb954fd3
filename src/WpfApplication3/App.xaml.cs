/*
 * Picks the first window from the command-line arguments: with any, a MainWindow receives them as
 * a server list; with none, the Logowanie window opens.
 */
using System;
using System.Windows;

namespace WpfApplication3
{
    /// <summary>
    /// Logika interakcji dla klasy App.xaml
    /// </summary>
    public partial class App : Application
    {
        public void Application_Startup(object sender, StartupEventArgs e)
        {
            
            

            if(e.Args.Length != 0)
            {
                
                MainWindow o = new MainWindow();
                string host="";


                string[] ho = e.Args;
                for (int i=0; i<e.Args.Length;i++)
                {
                    // Arguments are concatenated with nothing between them, so "srv1," and "srv2"
                    // become "srv1,srv2".
                    host += ho[i];
                }

                // A trailing comma yields an extra empty entry.
                string[] host2 = host.Split(','); 

                o.paramtr_server = host2;
                o.Show();

            }
            else
            {
               
                TelveMex.Logowanie l = new TelveMex.Logowanie();
                l.Show();
            }
        }

       
    }
}
