/*
 * Forwards user lookups, code and table-structure requests, SacarCorreos and the combined CDP save
 * to one ADCtaCDP instance, returning each result unchanged.
 */
using LogicaDatos;
using System.Data;
using EasySoft.Util;

namespace LogicaNegocios
{
    public class ADMCtaCDP
    {
        private ADCtaCDP adctaCDP = new ADCtaCDP("PlanMercadeo", "CONEXIONBDDPM");

        public DataTable SacarUsuario(string usuario)
        {
            return adctaCDP.SacarUsuario(usuario);
        }

        /// <summary>
        /// The three tables go on in the order user, invoices, kardex, and the bool comes straight
        /// from ADCtaCDP.GuardarDatosCDP.
        /// </summary>
        public bool GuardarDatosCDP(DataTable dtUsuario, DataTable dtFacturas, DataTable dtKardex)
        {
            return adctaCDP.GuardarDatosCDP(dtUsuario, dtFacturas, dtKardex);
        }

        public long SacarCodUserCDP()
        {
            return adctaCDP.SacarCodUserCDP();
        }
        public long SacarCodKardex()
        {
            return adctaCDP.SacarCodKardex();
        }

        public DataTable SacarEstrKardex()
        {
            return adctaCDP.SacarEstrKardex();
        }

        public DataTable SacarEstrFacturas()
        {
            return adctaCDP.SacarEstrFacturas();
        }

        public DataTable SacarCorreos(string numero_idproveedor)
        {
            return adctaCDP.SacarCorreos(numero_idproveedor);
        }

        /// <summary>
        /// Reads the parameter directly through AccessPoint with the same two keys used to build
        /// adctaCDP, without going through the data-access object.
        /// </summary>
        public string ObtenerConexion()
        {
            return AccessPoint.GetParametro("PlanMercadeo", "CONEXIONBDDPM");
        }
    }
}
