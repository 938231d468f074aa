// Part of the ws_pventa web service replacement (see ws_pventa.cs): 017's kardex (KP_RC_*).
using System.Data;
using System.Web.Services;
using LogicaNegociosRecepcionProxy;

namespace WsPventa
{
    // 017's kardex (KP_RC_*): 036's KardexProxy of the application that the call names.
    public partial class ws_pventa
    {
        [WebMethod]
        public DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion)
        {
            return new KardexProxy(aplicacion).SacarKardexArt(articulos, oficina, idbodega, compania, sucursal);
        }

        [WebMethod]
        public long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion)
        {
            return new KardexProxy(aplicacion).SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }

        [WebMethod]
        public long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion)
        {
            return new KardexProxy(aplicacion).SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }

        [WebMethod]
        public DataSet KP_RC_TablasKardex(DataTable dtCabMovInvent, DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion)
        {
            return new KardexProxy(aplicacion).TablasKardex(dtCabMovInvent, dtDetMovInvent, cargarini, oficina, idbodega, compania, sucursal, farmacia);
        }

        [WebMethod]
        public DataTable KP_RC_crearCabeceraK(string aplicacion)
        {
            return new KardexProxy(aplicacion).crearCabeceraK();
        }

        [WebMethod]
        public DataTable KP_RC_crearDetalleK(string aplicacion)
        {
            return new KardexProxy(aplicacion).crearDetalleK();
        }

        [WebMethod]
        public DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion)
        {
            return new KardexProxy(aplicacion).sacarMovimientos(tipo_movimiento);
        }

        [WebMethod]
        public DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion)
        {
            return new KardexProxy(aplicacion).sacarcausas(cod_causa, descripcion, abrebviatura);
        }
    }
}
