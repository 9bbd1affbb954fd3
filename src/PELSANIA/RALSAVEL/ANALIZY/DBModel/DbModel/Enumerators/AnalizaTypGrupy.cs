/*
 * Names the two kinds of analysis group with explicit values 1 and 2, so an unset value of 0
 * matches neither kind.
 */
using System.ComponentModel.DataAnnotations;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base;

namespace PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Enumerators {
    /// <summary>
    /// Typy grup analiz
    /// </summary>
    public enum AnalizaTypGrupy {
        Pivot = 1,
        Grid = 2,
    }
}
