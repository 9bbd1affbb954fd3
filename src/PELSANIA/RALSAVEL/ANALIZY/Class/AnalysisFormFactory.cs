/*
 * Builds the MDI child form that shows one user analysis. Predefined code 10009 gets the
 * SaldoMagazynu control whatever its group type; otherwise TypGrupy selects a pivot or grid
 * control. The chosen control is wrapped in a TabForm titled with the analysis name and placed
 * under the given main form.
 */
using PELSANIA.RALSAVEL.ANALIZY.Control.CustomAnalysis;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Enumerators;
using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.ANALIZY.Class
{
    public static class AnalysisFormFactory
    {
        public static TabForm CreateForm(BI_UZYTK_ANALIZA analiza, Form mainForm)
        {
            BaseAnalysisControl analysisControl;

            if(analiza.KodPredef == 10009)
            {
                analysisControl = new SaldoMagazynu(analiza);
            }
            else
            {           
                switch (analiza.TypGrupy)
                {
                    case AnalizaTypGrupy.Pivot:
                        analysisControl = new AnalizaPivotControl(analiza);
                        break;
                    case AnalizaTypGrupy.Grid:
                        analysisControl = new AnalizaGridControl(analiza);
                        break;
                    // Any other group type throws, so a new AnalizaTypGrupy value needs its own
                    // case here.
                    default:
                        throw new NotImplementedException("Wystąpił błąd w podglądzie danych analizy.");
                }
            }
            
            TabForm form = new TabForm(analysisControl, analiza.NazwaAnalizy)
            {
                MdiParent = mainForm
            };

            return form;
        }
    }
}
