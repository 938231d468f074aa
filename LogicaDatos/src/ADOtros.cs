/*
 * Reads a supplier's other expenses for a year and numbers new ones as max plus one. It saves them
 * together with the ledger movements and the budget row they change.
 */
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>Other expenses charged to a laboratory's yearly budget (Otros_Gastos).</summary>
    public class ADOtros : ADGenerico
    {
        public ADOtros(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable SacarEstrOtros(string idProv, string anio)
        {
            // Returns the supplier's existing rows for that year in id_otros order, with both
            // values compared exactly as given.
            return ADParametros.Consultar(this, "Otros_Gastos", "SELECT * FROM Otros_Gastos WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1 ORDER BY id_otros", idProv, anio);
        }

        public long SacarCodOtrosG()
        {
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_otros),0)+1 FROM Otros_Gastos WITH(NOLOCK)");
        }

        /// <summary>The ledger movements, the budget and the expenses in one transaction.</summary>
        public bool guardarGastosOtros(DataTable dtKardex, DataTable dtLabEst, DataTable dtOtrosG)
        {
            // The budget row is keyed by supplier and year, so there is one Lab_Estrategicos row
            // per supplier per year. The tables reach Guardar in the order ledger, budget,
            // expenses.
            return ADParametros.Guardar(this, ADParametros.Clave(dtKardex, "Kardex_Lab", "id_kardex"),
                ADParametros.Clave(dtLabEst, "Lab_Estrategicos", "num_idproveedor", "anio_vigencia"),
                ADParametros.Clave(dtOtrosG, "Otros_Gastos", "id_otros"));
        }
    }
}
