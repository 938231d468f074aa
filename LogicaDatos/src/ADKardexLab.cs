using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// The laboratories' ledger (Kardex_Lab): income ('I') and expense ('E') movements of a supplier's
    /// budget by year and plan type, each with the balance after it.
    /// </summary>
    public class ADKardexLab : ADGenerico
    {
        public ADKardexLab(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable sacarEstrKardex(string idProveedor, string anio, string tipoSalida)
        {
            return ADParametros.Consultar(this, "Kardex_Lab", "SELECT * FROM Kardex_Lab WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1 AND tipo=@p2 ORDER BY id_kardex",
                idProveedor, anio, tipoSalida);
        }

        public bool guardarKardex(DataTable dtKardexLab)
        {
            return ADParametros.Guardar(this, ADParametros.Clave(dtKardexLab, "Kardex_Lab", "id_kardex"));
        }

        public long SacarCodKardex()
        {
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_kardex),0)+1 FROM Kardex_Lab WITH(NOLOCK)");
        }

        public DataTable sacarKardexPlan(string Abr, string numIDPlan)
        {
            return ADParametros.Consultar(this, "Kardex_Lab", "SELECT * FROM Kardex_Lab WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1 ORDER BY id_kardex", Abr, Convert.ToInt64(numIDPlan));
        }

        /// <summary>
        /// Recomputes the running balance of the plan type's movements of each laboratory of the list
        /// ("a,b" or "a','b"), by year in the order they were made: income adds, expense subtracts.
        /// </summary>
        public bool AjustarSaldosK(string Abr, string laboratorios)
        {
            System.Collections.Generic.List<object> valores = new System.Collections.Generic.List<object>();
            valores.Add(Abr);
            string lista = ADParametros.Lista(valores, laboratorios);
            DataTable dt = ADParametros.Consultar(this, "Kardex_Lab", "SELECT * FROM Kardex_Lab WITH(NOLOCK) WHERE abreviatura=@p0 AND num_idproveedor IN (" + lista + ") " +
                "ORDER BY num_idproveedor, anio_vigencia, fecha, id_kardex", valores.ToArray());
            if (dt == null) return false;
            ADParametros.Clave(dt, "Kardex_Lab", "id_kardex");
            string cuenta = null;
            decimal saldo = 0;
            foreach (DataRow fila in dt.Rows)
            {
                string laboratorio = fila["num_idproveedor"] + "|" + fila["anio_vigencia"];
                if (laboratorio != cuenta) { cuenta = laboratorio; saldo = 0; }
                decimal monto = Convert.ToDecimal(fila["monto"]);
                saldo += fila["tipo"].ToString() == "I" ? monto : -monto;
                if (fila["saldo"] == DBNull.Value || Convert.ToDecimal(fila["saldo"]) != saldo)
                    fila["saldo"] = saldo;
            }
            return ADParametros.Guardar(this, dt);
        }
    }
}
