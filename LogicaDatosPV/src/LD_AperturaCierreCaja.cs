using System;
using System.Data;
using System.Data.SqlClient;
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
    

        /// <summary>The rows of dbo.m_log (the till's openings, balances and closings) that meet the condition, newest first.</summary>
        private DataTable ObtenerLog(string condicion, params object[] valores)
        {
            return Consultar("SELECT * FROM dbo.m_log WITH(NOLOCK) WHERE " + condicion + " ORDER BY Id_Log DESC", "m_log", valores);
        }

        /// <summary>Runs a SELECT whose values are @p0, @p1... into a table of the given name.</summary>
        private DataTable Consultar(string sql, string tabla, params object[] valores)
        {
            DataTable dt = new DataTable(tabla);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            for (int i = 0; i < valores.Length; i++)
                ((SqlCommand)this.ComandoSelect).Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            base.Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerCierresCaja(string fechaTransaccion, string usuario)
        {
            return ObtenerLog("CodigoTransaccion = 'CIERRE' AND FechaTransaccion = @p0 AND UserID = @p1", fechaTransaccion, usuario);
        }

        public DataTable ObtenerAperturaCaja(string Id_Log)
        {
            return ObtenerLog("Id_Log = @p0", Id_Log);
        }

        /// <summary>The cash movements (C_MOVIMIENTOS) of a user and transaction code between two dates.</summary>
        public DataTable ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado)
        {
            return Consultar("SELECT * FROM dbo.C_MOVIMIENTOS WITH(NOLOCK) WHERE FechaProceso >= @p0 AND FechaProceso <= @p1 AND UserID = @p2 AND CodigoTransaccion = @p3 AND Sucursal = @p4 AND Agencia = @p5 AND Marcado = @p6",
                "C_MOVIMIENTOS", fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }

        public DataTable ObtenerApertutaCaja(string fechaDesde, string FechaHasta, string sucursal, string oficina)
        {
            return ObtenerLog("CodigoTransaccion = 'APERTURA' AND FechaTransaccion >= @p0 AND FechaTransaccion <= @p1 AND Sucursal = @p2 AND Agencia = @p3", fechaDesde, FechaHasta, sucursal, oficina);
        }

        /// <summary>The closings between two dates of the openings whose ids are listed in id_logs (separated by commas).</summary>
        public DataTable ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta)
        {
            string[] ids = id_logs.Split(',');
            object[] valores = new object[ids.Length + 2];
            string lista = "";
            valores[0] = fechaDesde;
            valores[1] = fechaHasta;
            for (int i = 0; i < ids.Length; i++)
            {
                valores[i + 2] = ids[i].Trim().Trim('\'');
                lista += (i > 0 ? ", " : "") + "@p" + (i + 2);
            }
            return ObtenerLog("CodigoTransaccion = 'CIERRE' AND FechaTransaccion >= @p0 AND FechaTransaccion <= @p1 AND Id_Log_Ref IN (" + lista + ")", valores);
        }

        /// <summary>The users who opened a till of the office on that day (dbo.m_log).</summary>
        public DataTable ObtenerUsuarios(string fechaTransaccion, string sucursal, string oficina)
        {
            return Consultar("SELECT DISTINCT UserID FROM dbo.m_log WITH(NOLOCK) WHERE CodigoTransaccion = 'APERTURA' AND FechaTransaccion = @p0 AND Sucursal = @p1 AND Agencia = @p2",
                "m_log", fechaTransaccion, sucursal, oficina);
        }

        /// <summary>The till discount movements (CodigoTransaccion 'DSC') up to a date.</summary>
        public DataTable ObtenerTodosDsctosCaja(string fechaHasta)
        {
            return Consultar("SELECT * FROM dbo.C_MOVIMIENTOS WITH(NOLOCK) WHERE CodigoTransaccion = 'DSC' AND FechaProceso <= @p0", "C_MOVIMIENTOS", fechaHasta);
        }

        /// <summary>The user's last opening before the given date.</summary>
        public DataTable ObtenerAperturaAnterior(string userID, string fechaFactura)
        {
            return ObtenerLog("Id_Log = (SELECT MAX(Id_Log) FROM dbo.m_log WITH(NOLOCK) WHERE CodigoTransaccion = 'APERTURA' AND UserID = @p0 AND FechaTransaccion < @p1)", userID, fechaFactura);
        }

        /// <summary>The closing that refers to the given opening.</summary>
        public DataTable ObtenerCierreCajaSiguiente(string Id_Log)
        {
            return ObtenerLog("CodigoTransaccion = 'CIERRE' AND Id_Log_Ref = @p0", Id_Log);
        }

        /// <summary>The cash movements of an invoice, to void them with it.</summary>
        public DataTable ObtenerMovAnular(string SerieFactura)
        {
            return Consultar("SELECT * FROM dbo.C_MOVIMIENTOS WITH(NOLOCK) WHERE ReferenciaTransaccion = @p0", "C_MOVIMIENTOS", SerieFactura);
        }
    }
}
