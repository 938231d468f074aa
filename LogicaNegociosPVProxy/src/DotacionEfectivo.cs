/*
 * Reads sales summaries, dotación percentages, cash-box and vault movements, custodians and user
 * names for a point-of-sale office from several SQL Server databases. Nearly every method builds a
 * T-SQL string, passes it to the shared FacturacionPV instance's EjecutarConsulta, and then either
 * returns the DataTable or reads one value from its first row. When the table is null or empty,
 * those readers fall back to "0", 0 or 1. Text arguments go through EscaparTexto before they are
 * placed inside quoted literals. The two available-amount methods combine calls: they total the
 * dotaciones made on a date and subtract that total from a percentage of the previous day's cash
 * sales.
 */
using LogicaNegociosPV;
using System;
using System.Data;
using System.Linq;

namespace LogicaNegociosPV.Proxy
{
    public class DotacionEfectivo
    {
        /// <summary>
        /// Shared query runner for every method. The constructor replaces this instance with one
        /// built from the caller's location and office.
        /// </summary>
        FacturacionPV facturaPV = new FacturacionPV(null, null);

        public DotacionEfectivo(string UbicacionLogicaNegocios, object Conexion, string oficina)
        {
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, oficina);
        }

        /// <summary>
        /// Returns at most ten summary rows matching the office and sale date exactly. fechaVenta
        /// must be written in the same form the table stores.
        /// </summary>
        public DataTable obtenerVentasEfectivo(string oficina, string fechaVenta)
        {
            DataTable data = new DataTable();
            string consulta = @"SELECT TOP (10) [oficina],[fechaVenta],[irv_efectivo],[irv_cheque],[irv_total]
                    FROM [EasyGestionEmpresarial].[dbo].[tbl_Impresion_ResumenVentas] with (nolock) where oficina='" + EscaparTexto(oficina) + "' and fechaVenta='" + EscaparTexto(fechaVenta) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        /// <summary>
        /// Returns the percentage of the first active row for the office and branch as text, or "0"
        /// when none matches. The result is formatted by the current culture's ToString.
        /// </summary>
        public string obtenerPorcentajeDotacion(string oficina, string sucursal)
        {
            DataTable data = new DataTable();
            string consulta = @"SELECT pde_sucursal, pde_oficina, pde_porcentaje FROM [EasyGestionEmpresarial].[par].[tblPorcentajeDotacionEfectivo]  with (nolock) 
                    where pde_oficina = '" + EscaparTexto(oficina) + "' and pde_sucursal = '" + EscaparTexto(sucursal) + "' and pde_estado = 'A'";
            data = facturaPV.EjecutarConsulta(consulta);
            string porcentaje = "0";
            if (data != null && data.Rows.Count > 0)
                porcentaje = data.Rows[0]["pde_porcentaje"].ToString();
            return porcentaje;
        }
        /// <summary>
        /// Sums movc_cantidad_efectivo for movements whose series contains "de" and whose timestamp
        /// falls within the day given as text. Only rows with a non-null movc_descripcion count;
        /// the Actual variants count the null ones instead. isnull turns an empty sum into 0, so
        /// the query still yields one row.
        /// </summary>
        public string obtenerDotacionesRealizadas(string oficina, string sucursal, string fechaVenta)
        {
            DataTable data = new DataTable();
            string consulta = @"select isnull(sum(movc_cantidad_efectivo),0) as total_dotacion from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab] with (nolock) 
                where movc_serie_movimiento like '%de%' and movc_fecha_movimiento between '" + EscaparTexto(fechaVenta) + " 00:00:00.000' and '" + EscaparTexto(fechaVenta) + " 23:59:59.999' and movc_sucursal='" + EscaparTexto(sucursal) + "' "+
                @" and movc_descripcion is not null and movc_oficina='" + EscaparTexto(oficina) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            string totalDotacion = "0";
            if (data != null && data.Rows.Count > 0)
                totalDotacion = data.Rows[0]["total_dotacion"].ToString();
            return totalDotacion;
        }
        /// <summary>
        /// Same total as obtenerDotacionesRealizadas, further restricted to movements recorded by
        /// the given user.
        /// </summary>
        public string obtenerDotacionesRealizadasUsuario(string oficina, string sucursal, string fechaVenta, string usuario)
        {
            DataTable data = new DataTable();
            string consulta = @"select isnull(sum(movc_cantidad_efectivo),0) as total_dotacion from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab] with (nolock) 
                where movc_serie_movimiento like '%de%' and movc_fecha_movimiento between '" + EscaparTexto(fechaVenta) + " 00:00:00.000' and '" + EscaparTexto(fechaVenta) + " 23:59:59.999' and movc_sucursal='" + EscaparTexto(sucursal) + "' " +
                @" and movc_descripcion is not null and movc_oficina='" + EscaparTexto(oficina) + "' and movc_usuario='" + EscaparTexto(usuario) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            string totalDotacion = "0";
            if (data != null && data.Rows.Count > 0)
                totalDotacion = data.Rows[0]["total_dotacion"].ToString();
            return totalDotacion;
        }
        /// <summary>
        /// Counterpart of obtenerDotacionesRealizadas that only counts movements whose
        /// movc_descripcion is null.
        /// </summary>
        public string obtenerDotacionesRealizadasActual(string oficina, string sucursal, string fechaVenta)
        {
            DataTable data = new DataTable();
            string consulta = @"select isnull(sum(movc_cantidad_efectivo),0) as total_dotacion from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab] with (nolock) 
                where movc_serie_movimiento like '%de%' and movc_fecha_movimiento between '" + EscaparTexto(fechaVenta) + " 00:00:00.000' and '" + EscaparTexto(fechaVenta) + " 23:59:59.999' and movc_sucursal='" + EscaparTexto(sucursal) + "' "+
                @" and movc_descripcion is null  and movc_oficina='" + EscaparTexto(oficina) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            string totalDotacion = "0";
            if (data != null && data.Rows.Count > 0)
                totalDotacion = data.Rows[0]["total_dotacion"].ToString();
            return totalDotacion;
        }
        /// <summary>
        /// Per-user form of obtenerDotacionesRealizadasActual: null-description movements for one
        /// user on the given day.
        /// </summary>
        public string obtenerDotacionesRealizadasActualUsuario(string oficina, string sucursal, string fechaVenta, string usuario)
        {
            DataTable data = new DataTable();
            string consulta = @"select isnull(sum(movc_cantidad_efectivo),0) as total_dotacion from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab] with (nolock) 
                where movc_serie_movimiento like '%de%' and movc_fecha_movimiento between '" + EscaparTexto(fechaVenta) + " 00:00:00.000' and '" + EscaparTexto(fechaVenta) + " 23:59:59.999' and movc_sucursal='" + EscaparTexto(sucursal) + "' " +
                @" and movc_descripcion is null  and movc_oficina='" + EscaparTexto(oficina) + "' and movc_usuario='" + EscaparTexto(usuario) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            string totalDotacion = "0";
            if (data != null && data.Rows.Count > 0)
                totalDotacion = data.Rows[0]["total_dotacion"].ToString();
            return totalDotacion;
        }
        /// <summary>
        /// Available amount is the previous day's cash sales times the active percentage over 100,
        /// minus today's dotaciones. For example, irv_efectivo 1000 and pde_porcentaje 10 give 100;
        /// with 30 already given, the result is 70.00. The result is formatted with "N2", which
        /// adds culture group separators.
        /// </summary>
        public string obtenerValorDotacionDisponible(string oficina, string sucursal, DateTime fechaVenta)
        {
            // The date is turned into text with ToShortDateString, so its form follows the current
            // culture. The server must read that text as the same day.
            string dotacion = obtenerDotacionesRealizadas(oficina, sucursal, fechaVenta.ToShortDateString());
            DataTable data = new DataTable();
            string consulta = @"SELECT isnull((irv_efectivo*pde_porcentaje)/100,0) as disponible FROM [EasyGestionEmpresarial].[par].[tblPorcentajeDotacionEfectivo] as p with (nolock)
                inner join [EasyGestionEmpresarial].[dbo].[tbl_Impresion_ResumenVentas]  as i  with (nolock) on p.pde_oficina=i.oficina
                where pde_oficina='" + EscaparTexto(oficina) + "' and pde_sucursal='" + EscaparTexto(sucursal) + "' and pde_estado='A' and i.fechaVenta='"+fechaVenta.AddDays(-1).ToShortDateString()+" 00:00:00.000'";
            data = facturaPV.EjecutarConsulta(consulta);
            string disponible = "0";
            // Only the first joined row is used. If several summary rows match the office and
            // date, the rest are ignored.
            if (data != null && data.Rows.Count > 0)
                disponible = data.Rows[0]["disponible"].ToString();
            // The result can be negative when the dotaciones already exceed the computed amount.
            // Both strings must parse as decimals under the current culture.
            return (Convert.ToDecimal(disponible) - Convert.ToDecimal(dotacion)).ToString("N2");
        }
        /// <summary>
        /// Same calculation as obtenerValorDotacionDisponible, but it subtracts only the
        /// null-description dotaciones from obtenerDotacionesRealizadasActual.
        /// </summary>
        public string obtenerValorDotacionDisponibleActual(string oficina, string sucursal, DateTime fechaVenta)
        {
            string dotacion = obtenerDotacionesRealizadasActual(oficina, sucursal, fechaVenta.ToShortDateString());
            DataTable data = new DataTable();
            string consulta = @"SELECT isnull((irv_efectivo*pde_porcentaje)/100,0) as disponible FROM [EasyGestionEmpresarial].[par].[tblPorcentajeDotacionEfectivo] as p with (nolock)
                inner join [EasyGestionEmpresarial].[dbo].[tbl_Impresion_ResumenVentas]  as i  with (nolock) on p.pde_oficina=i.oficina
                where pde_oficina='" + EscaparTexto(oficina) + "' and pde_sucursal='" + EscaparTexto(sucursal) + "' and pde_estado='A' and i.fechaVenta='" + fechaVenta.AddDays(-1).ToShortDateString() + " 00:00:00.000'";
            data = facturaPV.EjecutarConsulta(consulta);
            string disponible = "0";
            if (data != null && data.Rows.Count > 0)
                disponible = data.Rows[0]["disponible"].ToString();
            return (Convert.ToDecimal(disponible) - Convert.ToDecimal(dotacion)).ToString("N2");
        }
        /// <summary>
        /// Lists boxes whose closing state is 'ABIERTA' for the office and branch. It joins each
        /// box to its movement headers through cja_secuencia = movc_serie_movimiento and to the
        /// user table for the full name.
        /// </summary>
        public DataTable obtenerCajasAbiertas(string oficina, string sucursal)
        {
            DataTable data = new DataTable();
            string consulta = @"select cja_secuencia, cja_usuario, concat(u.nombre, ' ', u.Apellido) as usuario, movc_cantidad , cja_fecha_hora_apertura, cja_id_caja 
                    from [MovimientosBovedaCaja].[dbo].[BC_Cajas] as c with (nolock)  
                    inner join [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab]  as m with (nolock) on c.cja_secuencia=m.movc_serie_movimiento
                    inner join [EasySeguridad].[dbo].[usuarios] as u with (nolock) on c.cja_usuario=u.nombrecorto collate SQL_Latin1_General_CP1_CI_AS
                    where cja_estado_cierre='ABIERTA' and m.movc_oficina='" + EscaparTexto(oficina) + "' and m.movc_sucursal='" + EscaparTexto(sucursal) + @"'
                    order by cja_fecha_hora_cierre desc";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        public DataTable obtenerEstructuraMovimientoCaja()
        {
            DataTable data = new DataTable();
            // TOP(0) returns no rows but keeps every column, giving the caller an empty table with
            // the header table's schema.
            string consulta = "select top(0)* from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_Cab] with (nolock)";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        public DataTable obtenerEstructuraMovimientoBoveda()
        {
            DataTable data = new DataTable();
            // Same empty-schema technique for the vault movement header table.
            string consulta = "select top(0)* from [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab] with (nolock)";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        public DataTable obtenerEstructuraPorcentajeDotacion()
        {
            DataTable data = new DataTable();
            // The LEFT JOIN from Oficina keeps offices that have no percentage row, with the pde
            // columns null. The office code is aliased as pde_oficina so the column name matches
            // the percentage table. The codes 'TOT' and '000' are excluded.
            string consulta = @"select pde.pde_sucursal, oficina as pde_oficina, pde.pde_porcentaje, pde.pde_estado, pde.pde_usuario_ingreso, pde.pde_fecha_ingreso, pde.pde_usuario_modificacion, pde.pde_fecha_modificacion, pde_observaciones, o.Nombre as nombre_oficina from [EasygestionEmpresarial].[dbo].[Oficina] as o with (nolock)
            left join [EasyGestionEmpresarial].[par].[tblPorcentajeDotacionEfectivo] as pde with (nolock) on pde.pde_oficina=o.Oficina
            where oficina not in ('TOT','000')";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        /// <summary>
        /// caja is left-padded with zeros to three characters, so "7" becomes "007". A null caja
        /// makes PadLeft throw before any query runs.
        /// </summary>
        public DataTable obtenerSecuencialMovimientoCaja(string sucursal, string oficina, string caja)
        {
            DataTable data = new DataTable();
            string consulta = @"SELECT * FROM MovimientosBovedaCaja..BC_PAR_Secuencia WHERE sec_estado='ACTIVO' AND tpro_id=2
            AND sec_sucursal='" + EscaparTexto(sucursal) + "' AND sec_oficina='" + EscaparTexto(oficina) + "' AND sec_id_caja='" + EscaparTexto(caja.PadLeft(3, '0')) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            return data;
        }
        /// <summary>
        /// Next vault movement number for the branch, office and box: the current maximum plus one,
        /// so 41 gives 42. When no row matches, MAX yields NULL, which arrives as DBNull, and the
        /// method returns 1.
        /// </summary>
        public int obtenerIdMovimientoBoveda(string sucursal, string oficina, string caja)
        {
            DataTable data = new DataTable();
            string consulta = @"select max(movb_numero_movimiento)+1 as numero_movimiento  FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]
            where movb_sucursal='" + EscaparTexto(sucursal) + "' and movb_oficina='" + EscaparTexto(oficina) + "' and movb_id_caja='" + EscaparTexto(caja.PadLeft(3, '0')) + "'";
            data = facturaPV.EjecutarConsulta(consulta);
            if (data != null && data.Rows.Count > 0 && data.Rows[0]["numero_movimiento"] != DBNull.Value)
                return Convert.ToInt32(data.Rows[0]["numero_movimiento"]);
            else
                return 1;
        }
        /// <summary>
        /// Returns movc_saldo from the user's most recent box movement, or 0 when the user has
        /// none.
        /// </summary>
        public decimal obtenerVentasusuario(string usuario)
        {
            decimal ventas = 0.00M;
            string consulta = @" SELECT TOP (1)  movc_saldo   FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_Cab] with(nolock) 
                 where movc_usuario ='" + EscaparTexto(usuario) + "'   order by [movc_fecha_movimiento] desc";
            DataTable data = facturaPV.EjecutarConsulta(consulta);
            if (data != null && data.Rows.Count > 0)
            {
                ventas = Convert.ToDecimal(data.Rows[0]["movc_saldo"].ToString());
            }
            return ventas;
        }
        
        /// <summary>
        /// Most recent vault header row across all offices and branches. No filter is applied, and
        /// the saldo columns are renamed general, efectivo and cheque.
        /// </summary>
        public DataTable obtenerSaldosBoveda()
        {
            string consulta = @" SELECT TOP (1)  movb_saldo as general, movb_saldo_efectivo as efectivo, movb_saldo_cheque as cheque    
                    FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab] with(nolock) 
				    order by [movb_fecha_movimiento] desc";
            return facturaPV.EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Custodians with their offices, keeping only rows where custodian, period and office link
        /// are all 'ACTIVO'. The GROUP BY removes duplicates produced when several periods link the
        /// same custodian to one office.
        /// </summary>
        public DataTable obtenerCustodios() {
            string consulta = @"select c.cus_usuario_custodio,c.cus_numero_cedula,c.cus_nombres,c.cus_estado,o.co_oficina from [MovimientosBovedaCaja].[dbo].[BC_PAR_Custodios] as c with (nolock)
             inner join [MovimientosBovedaCaja].[dbo].[BC_PAR_CustodiosPeriodo] as p  with (nolock) on c.cus_usuario_custodio=p.cus_usuario_custodio
             inner join [MovimientosBovedaCaja].[dbo].[BC_PAR_CustodiosOficina] as o with (nolock)  on p.cusp_id=o.cusp_id
             where cus_estado='ACTIVO' AND p.cusp_estado='ACTIVO' and o.co_estado='ACTIVO' 
             group by c.cus_usuario_custodio, c.cus_numero_cedula, c.cus_nombres,c.cus_estado, o.co_oficina";
            return facturaPV.EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Up to 100 box movements with "-AE" in the series, not 'RECHAZADO', from after midnight
        /// of the server's current date, newest first.
        /// </summary>
        public DataTable obtenerAvancesEfectivo()
        {
            string consulta = @"select top(100) * from [MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_cab] with (nolock)
            where movc_serie_movimiento like '%-AE%' and movc_estado<>'RECHAZADO'
            and movc_fecha_movimiento > CAST(CAST(GETDATE() AS DATE) AS DATETIME)
            order by movc_fecha_movimiento desc";
            return facturaPV.EjecutarConsulta(consulta);
        }

        /// <summary>
        /// All invoice rows for the branch, office and user. There is no date or row limit.
        /// </summary>
        public DataTable ObtenerVentas(string sucursal, string oficina, string usuario) {
            string consulta = @" SELECT * FROM [EasyGestionEmpresarial].dbo.PV_FACTURACIONVENTAS WITH (NOLOCK) " +
                @" WHERE Sucursal='" + EscaparTexto(sucursal) + "' AND Oficina='" + EscaparTexto(oficina) + "' AND UserId='" + EscaparTexto(usuario) + "'";
            return facturaPV.EjecutarConsulta(consulta);
        }

        /// <summary>
        /// The "\r\n" puts the ORDER BY clause on its own line after the closing quote of the date
        /// literal.
        /// </summary>
        public DataTable obtenerResumenVentas(string fechaVenta,string oficina)
        {
            string consulta = @"SELECT * FROM [EasyGestionEmpresarial].[dbo].[tbl_Impresion_ResumenVentas]  WITH (NOLOCK) 
              where oficina='" + EscaparTexto(oficina) + "' and fechaVenta = '" + EscaparTexto(fechaVenta) + "'\r\n"+
              @"order by fechaVenta desc";
            return facturaPV.EjecutarConsulta(consulta);
        }

        public DataTable obtenerRegistroBoveda(DateTime fecha) {
            // movb_comentario is compared with the date's short-string form, so it only matches
            // comments written in the current culture's date format. Only 'AUTOMATICO' rows are
            // returned.
            string consulta = "select * FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]  with(nolock) where movb_comentario ='" + fecha.ToShortDateString() + "' and movb_referencia ='AUTOMATICO'";
            return facturaPV.EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Summary rows for the fixed office code '0079' on the given date.
        /// </summary>
        public DataTable obtenerRegistroDeposito(string fechaVenta)
        {
            string consulta = @"select * from [EasyGestionEmpresarial].[dbo].tbl_Impresion_ResumenVentas with (nolock) 
                                where oficina='0079'
                                and fechaVenta ='" + EscaparTexto(fechaVenta) + @"' 
                                order by fechaVenta desc";
            return facturaPV.EjecutarConsulta(consulta);
        }
        public DataTable obtenerNombres(string usuario)
        {
            // Unlike CONCAT in obtenerCajasAbiertas, the + operator yields NULL when either name
            // part is NULL under SQL Server's default setting.
            string consulta = @"select Nombre+' '+Apellido as Nombres from [EasySeguridad].[dbo].[Usuarios] as usuario with(nolock) where nombrecorto='" + EscaparTexto(usuario) + "'";
            return facturaPV.EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Runs the stored procedure for the office. Nothing from its result set is returned to the
        /// caller.
        /// </summary>
        public void obtenerParametrizacionDotacionMatriz(string strOficina)
        {
            DataTable data = new DataTable();
            string consulta = @"EXEC [EasyGestionEmpresarial].[par].[pa_BajarPorcentajeDotacionEfectivo] @oficina = '"+EscaparTexto(strOficina)+"'";
            data = facturaPV.EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Reads the print count, using 1 when the column is null. Rows[0] is read without a check,
        /// so the query must return at least one row or an IndexOutOfRangeException follows.
        /// </summary>
        public int obtenerNumeroCopias() {
            int num = 0;
            string consulta = "select isnull(dim_numero_impresiones,1) as num from [MovimientosBovedaCaja].[dbo].[BC_PAR_DocumentosImpresion_Cab] where tmov_id=9";
            DataTable data = facturaPV.EjecutarConsulta(consulta);
            num = Convert.ToInt32(data.Rows[0]["num"].ToString());
            return num;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a T-SQL '...' literal, so "a'b"
        /// becomes "a''b". Null stays null, and string concatenation then inserts nothing between
        /// the quotes.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
