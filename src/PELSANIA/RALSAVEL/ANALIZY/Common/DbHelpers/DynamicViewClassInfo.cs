using System.Data;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers
{
    /// <summary>
    /// XPO class info of a database view built at run time from the view's column schema
    /// (a DataTable named after the view); the key column gives the row identity.
    /// </summary>
    public class DynamicViewClassInfo : XPDataObjectClassInfo
    {
        public DynamicViewClassInfo(XPDictionary dictionary, DataTable schemat, string kolumnaKlucz)
            : base(dictionary, schemat.TableName)
        {
            foreach (DataColumn kolumna in schemat.Columns)
            {
                if (kolumna.ColumnName == kolumnaKlucz)
                    CreateMember(kolumna.ColumnName, kolumna.DataType, new KeyAttribute());
                else
                    CreateMember(kolumna.ColumnName, kolumna.DataType);
            }
        }
    }
}
