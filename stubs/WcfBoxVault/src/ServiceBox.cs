// Replacement for the cash-vault WCF service (WcfBoxVault/servicebox.svc), whose server is not in the tree. It
// serves the operations that 031's ClsCajas calls, under the contract of 031's generated client (IServiceBox,
// namespace http://tempuri.org/, its data contracts), over BasicHttpBinding, and does their work on the vault's
// database MovimientosBovedaCaja (setting BOVEDA/CONEXIONBDD): the tills (BC_Cajas) and their movements
// (BC_MovimientosCaja_Cab), the custodians, and for the close-out the invoices' payments, the offices and the users
// of the other databases. Start: mono bin/WcfBoxVault.exe; it listens at the address that the settings give its
// clients (endpoint "BasicHttpBinding_IServiceBox").
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using EasySoft.LogicaDatos;
using LogicaNegociosCaja.Proxy.wcfCajas;

namespace WcfBoxVault
{
    [ServiceContract(Name = "IServiceBox", Namespace = "http://tempuri.org/")]
    public interface IServiceBox
    {
        [OperationContract]
        List<BC_MovimientosCaja_Cab> ObtenerAvancesPendientes(GeneralMovimiento gen);

        [OperationContract]
        List<BC_MovimientosCaja_Cab> ObtenerMovimientosCajaReporte(GeneralMovimiento gen);

        [OperationContract]
        List<BC_MovimientosCaja_Cab> ObtenerMovimientosApertura(GeneralMovimiento gen);

        [OperationContract]
        List<BC_MovimientosCaja_Cab> ObtenerMovimientoPorSerie(GeneralMovimiento gen);

        [OperationContract]
        List<BC_Cajas> CajasAbiertasFechas(GeneralMovimiento gen);

        [OperationContract]
        Response GuardarListCaja(List<BC_Cajas> BC_Cajas);

        [OperationContract]
        decimal ObtenerVentasCierreCaja(GeneralMovimiento gen, string formaPago);

        [OperationContract]
        decimal ObtenerVentasCierreCajaGeneral(GeneralMovimiento gen, string formaPago);

        [OperationContract]
        List<Oficina> ObtenerOficinas();

        [OperationContract]
        List<Usuario> ObtenerUsuarioOficina(string oficina);

        [OperationContract]
        List<BC_PAR_Custodios> ObtenerCustodios(GeneralParametrizacion genP);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ServiceBox : IServiceBox
    {
        public static void Main(string[] args)
        {
            Anfitrion.Servir(typeof(ServiceBox), typeof(IServiceBox), "wcfCajas.IServiceBox");
        }

        static ADGenerico Boveda()
        {
            return new ADGenerico("BOVEDA", "CONEXIONBDD");
        }

        /// <summary>The rows of the query, each as a T with the members named as its columns.</summary>
        static List<T> Consultar<T>(string sql, params object[] valores) where T : new()
        {
            ADGenerico ad = Boveda();
            DataTable dt = new DataTable();
            ad.ComandoSelect = ADParametros.Agregar(ad.CrearComando(sql, CommandType.Text), valores);
            ad.Recuperar(dt);
            List<T> lista = new List<T>();
            foreach (DataRow fila in dt.Rows)
            {
                T elemento = new T();
                foreach (DataColumn columna in dt.Columns)
                {
                    PropertyInfo miembro = typeof(T).GetProperty(columna.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (miembro == null || !miembro.CanWrite || fila[columna] == DBNull.Value)
                        continue;
                    Type tipo = Nullable.GetUnderlyingType(miembro.PropertyType) ?? miembro.PropertyType;
                    miembro.SetValue(elemento, Convert.ChangeType(fila[columna], tipo), null);
                }
                lista.Add(elemento);
            }
            return lista;
        }

        static decimal Sumar(string sql, params object[] valores)
        {
            ADGenerico ad = Boveda();
            object suma = ad.EjecutarEscalar(ADParametros.Agregar(ad.CrearComando(sql, CommandType.Text), valores));
            return suma == null || suma == DBNull.Value ? 0 : Convert.ToDecimal(suma);
        }

        /// <summary>The till's pending cash advances (series "-AE") of the office in the state asked, between the filter's dates.</summary>
        public List<BC_MovimientosCaja_Cab> ObtenerAvancesPendientes(GeneralMovimiento gen)
        {
            return Consultar<BC_MovimientosCaja_Cab>("SELECT * FROM BC_MovimientosCaja_Cab WHERE movc_oficina = @p0 AND movc_estado = @p1"
                + " AND movc_fecha_movimiento BETWEEN @p2 AND @p3 AND movc_serie_movimiento LIKE '%-AE%' ORDER BY movc_fecha_movimiento",
                gen.Oficina, gen.EstadoAvance, gen.filFechaInicio, gen.filFechaFin);
        }

        /// <summary>The office's till movements between the opening and closing dates, for the report.</summary>
        public List<BC_MovimientosCaja_Cab> ObtenerMovimientosCajaReporte(GeneralMovimiento gen)
        {
            return Consultar<BC_MovimientosCaja_Cab>("SELECT * FROM BC_MovimientosCaja_Cab WHERE movc_oficina = @p0"
                + " AND movc_fecha_movimiento BETWEEN @p1 AND @p2 ORDER BY movc_fecha_movimiento", gen.Oficina, gen.FechaApertura, gen.FechaCierre);
        }

        /// <summary>The opening movements (their series is the till's) of the tills in the state asked, opened between the dates.</summary>
        public List<BC_MovimientosCaja_Cab> ObtenerMovimientosApertura(GeneralMovimiento gen)
        {
            return Consultar<BC_MovimientosCaja_Cab>("SELECT m.* FROM BC_MovimientosCaja_Cab m INNER JOIN BC_Cajas c ON c.cja_secuencia = m.movc_serie_movimiento"
                + " WHERE c.cja_estado_cierre = @p0 AND c.cja_sucursal = @p1 AND c.cja_oficina = @p2 AND c.cja_fecha_hora_apertura BETWEEN @p3 AND @p4"
                + " ORDER BY m.movc_fecha_movimiento", gen.EstadoCaja, gen.Sucursal, gen.Oficina, gen.FechaApertura, gen.FechaCierre);
        }

        public List<BC_MovimientosCaja_Cab> ObtenerMovimientoPorSerie(GeneralMovimiento gen)
        {
            return Consultar<BC_MovimientosCaja_Cab>("SELECT * FROM BC_MovimientosCaja_Cab WHERE movc_oficina = @p0 AND movc_serie_movimiento = @p1"
                + " ORDER BY movc_numero_movimiento", gen.Oficina, gen.SerieMovimiento);
        }

        /// <summary>The office's tills in the state asked, opened between the dates.</summary>
        public List<BC_Cajas> CajasAbiertasFechas(GeneralMovimiento gen)
        {
            return Consultar<BC_Cajas>("SELECT * FROM BC_Cajas WHERE cja_estado_cierre = @p0 AND cja_sucursal = @p1 AND cja_oficina = @p2"
                + " AND cja_fecha_hora_apertura BETWEEN @p3 AND @p4 ORDER BY cja_fecha_hora_apertura",
                gen.EstadoCaja, gen.Sucursal, gen.Oficina, gen.FechaApertura, gen.FechaCierre);
        }

        /// <summary>Saves the tills (new ones added, the others, by their series, updated) in one transaction.</summary>
        public Response GuardarListCaja(List<BC_Cajas> BC_Cajas)
        {
            ADGenerico ad = Boveda();
            DataTable cajas = ADParametros.Estructura(ad, "BC_Cajas");
            cajas.PrimaryKey = new DataColumn[] { cajas.Columns["cja_secuencia"] };
            foreach (BC_Cajas caja in BC_Cajas)
            {
                DataRow fila = cajas.NewRow();
                foreach (DataColumn columna in cajas.Columns)
                {
                    PropertyInfo miembro = typeof(BC_Cajas).GetProperty(columna.ColumnName);
                    if (miembro != null)
                        fila[columna] = miembro.GetValue(caja, null) ?? DBNull.Value;
                }
                cajas.Rows.Add(fila);
                if (ADParametros.Escalar(ad, "SELECT COUNT(*) FROM BC_Cajas WHERE cja_secuencia = @p0", caja.cja_secuencia) > 0)
                {
                    fila.AcceptChanges();
                    fila.SetModified();
                }
            }
            IDbTransaction transaccion = ad.CrearTransaccion();
            IDbConnection conexion = transaccion.Connection;
            try
            {
                ad.Grabar(cajas);
                transaccion.Commit();
                return new Response { CodigoError = "0", Result = "OK", Mensaje = BC_Cajas.Count + " cajas guardadas" };
            }
            catch (Exception ex)
            {
                transaccion.Rollback();
                return new Response { CodigoError = "1", Result = "ERROR", Mensaje = ex.Message };
            }
            finally
            {
                conexion.Close();
            }
        }

        const string Ventas = "SELECT SUM(d.Valor) FROM EasyGestionEmpresarial.dbo.tbl_desglosecanc d"
            + " INNER JOIN EasyGestionEmpresarial.dbo.tbl_maestrofact m ON m.Serie_Factura = d.Serie_Factura AND m.tipo_documento = d.tipo_documento"
            + " INNER JOIN EasyGestionEmpresarial.dbo.tbl_formapago f ON f.forma_pago = d.forma_pago"
            + " WHERE f.abreviatura = @p0 AND m.Sucursal = @p1 AND m.Oficina = @p2 AND m.fecha_factura BETWEEN @p3 AND @p4";

        /// <summary>What the user's invoices of the office took in the form of payment (its abbreviation) while the till was open.</summary>
        public decimal ObtenerVentasCierreCaja(GeneralMovimiento gen, string formaPago)
        {
            return Sumar(Ventas + " AND m.UserId = @p5", formaPago, gen.Sucursal, gen.Oficina, gen.FechaApertura, gen.FechaCierre, gen.Usuario);
        }

        /// <summary>As ObtenerVentasCierreCaja, for every user of the office.</summary>
        public decimal ObtenerVentasCierreCajaGeneral(GeneralMovimiento gen, string formaPago)
        {
            return Sumar(Ventas, formaPago, gen.Sucursal, gen.Oficina, gen.FechaApertura, gen.FechaCierre);
        }

        /// <summary>The company's offices (the entity names the office's code Oficina1).</summary>
        public List<Oficina> ObtenerOficinas()
        {
            return Consultar<Oficina>("SELECT *, Oficina AS Oficina1 FROM EasyGestionEmpresarial.dbo.Oficina ORDER BY Oficina");
        }

        /// <summary>The users whose office is the one given.</summary>
        public List<Usuario> ObtenerUsuarioOficina(string oficina)
        {
            return Consultar<Usuario>("SELECT * FROM EasySeguridad.dbo.Usuarios WHERE Oficina_Banco = @p0 ORDER BY NombreCorto", oficina);
        }

        /// <summary>The active custodians of the branch's office, with an active period assigned to the office.</summary>
        public List<BC_PAR_Custodios> ObtenerCustodios(GeneralParametrizacion genP)
        {
            return Consultar<BC_PAR_Custodios>("SELECT c.* FROM BC_PAR_Custodios c WHERE c.cus_estado = 'ACTIVO' AND c.cus_sucursal = @p0"
                + " AND EXISTS (SELECT 1 FROM BC_PAR_CustodiosPeriodo p INNER JOIN BC_PAR_CustodiosOficina o ON o.cusp_id = p.cusp_id"
                + " WHERE p.cus_usuario_custodio = c.cus_usuario_custodio AND p.cusp_estado = 'ACTIVO' AND o.co_estado = 'ACTIVO' AND o.co_oficina = @p1)"
                + " ORDER BY c.cus_usuario_custodio", genP.Sucursal, genP.Oficina);
        }
    }
}
