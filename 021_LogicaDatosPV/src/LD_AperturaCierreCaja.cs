using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    /// <summary>
    /// Cash-desk movements of the EasyPagos database.
    /// </summary>
    public class LD_AperturaCierreCaja : ADGenerico
    {
        public LD_AperturaCierreCaja(string App, string BDD)
            : base(App, BDD)
        { }

        /// <summary>
        /// Saves the movements of dtMovimientos and returns the transaction open: the caller commits it
        /// together with its own, or rolls it back.
        /// </summary>
        public IDbTransaction grabarTransaccion(DataTable dtMovimientos)
        {
            IDbTransaction tran = base.CrearTransaccion();
            try
            {
                base.Grabar(dtMovimientos);
                return tran;
            }
            catch
            {
                IDbConnection conexion = tran.Connection;
                tran.Rollback();
                conexion.Close();
                throw;
            }
        }
    }
}
