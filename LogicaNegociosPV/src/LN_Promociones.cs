/*
 * Every call builds a new LD_Promociones("PUNTOVENTA", "CONPVEASY") and returns its answer
 * unchanged. Nothing is stored between calls and no exception is caught. Most methods keep the
 * data layer's name, but ln_guardardispensacion maps onto guardarDispensacion.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Promociones of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Promociones
    {
        public bool ActualizarClientesMatriz(DataSet dsClientesDirecciones)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").ActualizarClientesMatriz(dsClientesDirecciones);
        }

        public DataTable GuardarDevoluciones(DataSet Tablas)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevoluciones(Tablas);
        }

        /// <summary>
        /// Works like the one-argument overload but also forwards gr. Both reach
        /// LD_Promociones.GuardarDevoluciones, and C# picks the overload by argument count.
        /// </summary>
        public DataTable GuardarDevoluciones(DataSet Tablas, bool gr)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevoluciones(Tablas, gr);
        }

        public DataTable GuardarDevolucionesTR(DataSet Tablas)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevolucionesTR(Tablas);
        }

        public DataTable GuardarDevolucionesTransferenciaAutomatica(DataSet Tablas, DateTime fecha)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevolucionesTransferenciaAutomatica(Tablas, fecha);
        }

        public DataTable GuardarTransferenciaAutomaticaBC(DataSet Tablas, DateTime fecha)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarTransferenciaAutomaticaBC(Tablas, fecha);
        }

        public DataTable ObtenerFormasPago()
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").ObtenerFormasPago();
        }

        public bool VerificarConexionBDD()
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").VerificarConexionBDD();
        }

        /// <summary>
        /// result is set to empty first because an out parameter must be assigned before it can be
        /// passed by ref. Whatever the data layer writes into it is what the caller gets, next to
        /// the returned bool.
        /// </summary>
        public bool guardarAperturaCaja(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, out string result)
        {
            result = "";
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(Tablas, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, ref result);
        }

        /// <summary>
        /// Unlike guardarAperturaCaja, result is ref here, so the data layer receives the caller's
        /// current value rather than an empty string.
        /// </summary>
        public bool guardarAperturaCajaRecetaElect(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCajaRecetaElect(Tablas, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, ref result);
        }

        /// <summary>
        /// Takes the same arguments as guardarAperturaCaja but has no result string, so only the
        /// bool comes back.
        /// </summary>
        public bool guardarCruces(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarCruces(Tablas, dsKardex, esFacturacion, stripServer, notacred, ip_cliente);
        }

        public bool ln_guardardispensacion(string id_mov_dispensacion, DataSet Tablas)
        {
            return new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarDispensacion(id_mov_dispensacion, Tablas);
        }
    }
}
