/*
 * Builds its turnos data access when it is constructed. It reads the 'EasyGestionEmpresarial'
 * service row through ADMRecepcionProxy, composes a SQL Server connection string from that row's
 * ip, servicio, usuario and clave columns, and passes it to ADTurnos. Every other method forwards
 * to that single instance.
 */
using System.Data;
using System.Data.SqlClient;

using LogicaDatosRecepcion;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMTurnosProxy
    {

        #region Turnos
        private ADTurnos adTurnos=null;

        public ADMTurnosProxy( )
        {
            ADMRecepcionProxy proxyRecepcion = new ADMRecepcionProxy();


            // Only the first row returned is used; if the query returns no rows, Rows[0] throws
            // and the proxy is never constructed.
            DataTable servicios = proxyRecepcion.EjecutarSQL("select * from VTA_GEN_DatosEmpresaServicios with(nolock) where servicio='EasyGestionEmpresarial'", "Datos_Servicios");
            string conexion = "Data Source=" + servicios.Rows[0]["ip"].ToString() + ";Initial Catalog=" + servicios.Rows[0]["servicio"].ToString() + ";User ID=" + servicios.Rows[0]["usuario"].ToString() + ";Password=" + servicios.Rows[0]["clave"].ToString() + ";";
            adTurnos = new ADTurnos("RECEPCION", "CONEXIONBDDTUR", conexion);
        }




        public DataTable Turno(string turno)
        {
            return adTurnos.Turno(turno);
        }


        public DataTable TurnoDetalle(string turno)
        {
            return adTurnos.TurnoDetalle(turno);
        }


        //For CAB
         public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
         {
            // The two-table overload saves a header together with its detail, while the one-table
            // overload below saves a single table.
            return adTurnos.grabar(dtTableCab, dtTableDet);
         }



        //For Det
         public bool grabar(DataTable dtTable)
         {
            return adTurnos.grabar( dtTable);
         }

        #endregion Turnos


         public DataTable TodosLosTurnos(string ocs)
         {
            return adTurnos.TodosLosTurnos(ocs);
         }

         public DataTable BuscarOC(string proveedor, string oc)
         {
            return adTurnos.BuscarOC(proveedor, oc);
         }

    }
}
