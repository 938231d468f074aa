/*
 * Forwards each call unchanged to one ADCDP instance and returns its result. That instance is
 * built once per proxy from two fixed strings. The proxy adds no checks, so null input and
 * failures surface as the data layer produces them.
 */
using System;
using System.Data;
using LogicaDatosRecepcion;
using System.Data.Odbc;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMCDPProxy
    {
        /// <summary>
        /// Este metodo se encarga de sacar los datos de una sentencia sql
        /// </summary>
        /// <param name="sentence">Este campo es la cadena sql a ejecutar o una funcion sp</param>
        /// <param name="tabla">El nombre de la tabla que se insertara</param>
        /// <returns>Me retorna un datatable con los datos</returns>
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            return adCdp.EjecutarSQL(sentence, tabla);
        }
        public Boolean grabar(DataSet obj) 
        {
            return adCdp.grabar(obj);
        }
        public IDbTransaction grabarcnTR(DataSet obj)
        {
            // The transaction object is handed back as it comes; nothing here commits, rolls back
            // or disposes it.
            return adCdp.grabarcnTR(obj);
        }

        private LogicaDatosRecepcion.ADCDP adCdp = new LogicaDatosRecepcion.ADCDP("RECEPCION", "CONEXIONBDDCDP");
    }
}
