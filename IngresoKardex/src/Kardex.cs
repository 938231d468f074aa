/*
 * Wraps calls that read and build kardex (inventory movement) data, and every call passes on the
 * application name given at construction. Most methods open a new ws_pventaSoapClient per call and
 * return its result unchanged. TablasKardex alone can go through a local proxy when the public
 * local flag is true. On either path it unpacks the returned DataSet into an array of its first
 * four tables. Failures there are written to the Windows event log and give null, while the other
 * methods let exceptions reach the caller.
 */
using System;
using System.Data;
using IngresoKardex.ws_pventa;

namespace IngresoKardex
{
    public class Kardex
    {
        /// <summary>
        /// Set once by the constructor and forwarded with each service call or proxy construction.
        /// </summary>
        string aplicacion = "";
        /// <summary>
        /// Read only by TablasKardex to choose KardexProxy over the SOAP service; the other methods
        /// always use the service.
        /// </summary>
        public bool local = false;

        public Kardex(string Aplicacion)
        {
            aplicacion = Aplicacion;
        }

        public DataTable crearCabeceraK()
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_crearCabeceraK(aplicacion);
        }

        public DataTable crearDetalleK()
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_crearDetalleK(aplicacion);
        }


        /// <summary>
        /// Returns the tables at positions 0 to 3 in that order. If the DataSet has fewer than four
        /// tables, the indexing throws and the catch returns null, so callers must check for null
        /// before indexing the array.
        /// </summary>
        public object[] TablasKardex(DataTable dtCabMovInvent, DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega,
            string compania, string sucursal, bool farmacia)
        {
            try
            {

                if (local)
                {
                    LogicaNegociosRecepcionProxy.KardexProxy proxy = new LogicaNegociosRecepcionProxy.KardexProxy(this.aplicacion);
                    DataSet DsKardex = proxy.TablasKardex(dtCabMovInvent, dtDetMovInvent, cargarini, oficina, idbodega, compania, sucursal, farmacia);
                    return new object[] { DsKardex.Tables[0], DsKardex.Tables[1], DsKardex.Tables[2], DsKardex.Tables[3] };

                }
                else
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    DataSet DsKardex = ws.KP_RC_TablasKardex(dtCabMovInvent, dtDetMovInvent,
                            cargarini, oficina, idbodega, compania, sucursal, farmacia, this.aplicacion);
                    return new object[] { DsKardex.Tables[0], DsKardex.Tables[1], DsKardex.Tables[2], DsKardex.Tables[3] };
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
                log = new System.Diagnostics.EventLog();
                // Registers the RECEPCION source under the Application log the first time it is
                // needed, so WriteEntry below has a source to write under.
                if (!System.Diagnostics.EventLog.SourceExists("RECEPCION"))
                    System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");

                log.Source = "RECEPCION";
                // The exception message is appended straight after "Kardex" with no separator.
                log.WriteEntry("Kardex" + ex.Message + " Kardex Funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);

                return null;
            }
        }

        public DataTable sacarcausas(string cod_causa, string descripcion, string abrebviatura)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_sacarcausas(cod_causa, descripcion, abrebviatura, this.aplicacion);
        }

        public DataTable sacarMovimientos(string tipo_movimiento)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_sacarMovimientos(tipo_movimiento, this.aplicacion);
        }

        public DataTable SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_SacarKardexArt(articulos, oficina, idbodega, compania, sucursal, this.aplicacion);
        }


        public long SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega, this.aplicacion);
        }



        public long SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.KP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov, this.aplicacion);
        }

    }
}
