/*
 * Saves records of changes to a laboratory's budget amount and hands out the next record number
 * for them.
 */
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>The record of changes to a laboratory's budget amount (New_Monto_Lab).</summary>
    public class ADNewMontoLab : ADGenerico
    {
        public ADNewMontoLab(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public bool guardarNMontoLab(DataTable dtNMontoLab)
        {
            return ADParametros.Guardar(this, ADParametros.Clave(dtNMontoLab, "New_Monto_Lab", "id_registro"));
        }

        public int sacrNumReg()
        {
            // Max plus one, or 1 on an empty table; the long from Escalar is cast to int.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_registro),0)+1 FROM New_Monto_Lab WITH(NOLOCK)");
        }
    }
}
