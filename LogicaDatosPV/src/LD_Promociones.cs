/*
 * Builds and stores point-of-sale data through the ADGenerico base: a payment-method list for
 * selection, in-memory inventory movement rows for a kardex, the in-memory tables of a daily
 * inventory plan, and a multi-table save. The plan path runs cargarDatosPlan, then LlenarPlan
 * (which calls ObtenerCodigo and LlenarPlanFacturacion), then LlenarPlanOficina, then
 * LlenarPlanArticulo. These steps share instance fields: ObtenerCodigo sets idCodigoPlan and
 * estadoModificar, and the later steps read them to choose between reloading existing plan rows
 * and starting from empty schemas. Each plan step returns "OK" or an error text instead of
 * throwing. guardarCruces writes the tables of a DataSet in a fixed order under a main transaction
 * and an optional auxiliary one, and rolls both back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogicaNegociosRecepcionProxy;
using System.Data;
using EasySoft.LogicaDatos;
using System.Diagnostics;
using EasySoft.Excepciones;
using System.Data.SqlClient;
using CALRIRO.LogicaNegocios;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.ServiceModel;


namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {
        ///////////PUNTO DE VENTA
        KardexProxy krdex = new KardexProxy("PUNTOVENTA");
        /// <summary>
        /// Plan-inventory data access used by ObtenerCodigo and the LlenarPlan methods to read
        /// today's plans, the next plan id, existing plan rows, empty schemas and the PLANINV
        /// cause.
        /// </summary>
        LD_PlanInventario ldPlanInventario = new LD_PlanInventario("PUNTOVENTA", "CONPVEASY");
        /// <summary>
        /// Replaced by a new empty table each time LlenarPlanArticulo runs.
        /// </summary>
        DataTable dtTBL_ARTICULOS = new DataTable("TBL_ARTICULOS");
        ///////////PLANIFICACION DE INVENTARIO
        DataTable dtArticulosPlanificacion = new DataTable("dtArticulosPlanificacion");
        /// <summary>
        /// Holds the plan header row that LlenarPlan either edits (existing plan) or adds (new
        /// plan).
        /// </summary>
        DataTable dtPlanInventario = new DataTable("dtPlanInventario");
        /// <summary>
        /// Article rows of the plan, keyed on eight columns in LlenarPlanArticulo.
        /// </summary>
        DataTable dtPlanArticulos = new DataTable("dtPlanArticulos");
        /// <summary>
        /// Office rows of the plan; LlenarPlanOficina adds one only when none was loaded.
        /// </summary>
        DataTable dtPlanOficinas = new DataTable("dtPlanOficinas");
        /// <summary>
        /// First filled by ObtenerCodigo with today's plans for the office, then completed by
        /// LlenarPlanFacturacion with one row when it is empty.
        /// </summary>
        DataTable dtPlanFacturacion = new DataTable("dtPlanFacturacion");
        /// <summary>
        /// True when ObtenerCodigo found a plan for the office today; LlenarPlan, LlenarPlanOficina
        /// and LlenarPlanArticulo then load and edit its rows instead of creating new ones.
        /// </summary>
        bool estadoModificar = false;
        /// <summary>
        /// Plan id as text; it is concatenated unquoted into the id_plan filters and converted back
        /// to Int64 for new rows, so it must hold a whole number.
        /// </summary>
        string idCodigoPlan = "";
        bool nuevoComponente = false;

        /// <summary>
        /// Passes the application and database names straight to ADGenerico; the fields above are
        /// initialized before this runs.
        /// </summary>
        public LD_Promociones(string App, string BDD)
            : base(App,BDD)
        {
            
        }

        #region VENTASTEMP 
        
        /// <summary>
        /// Returns the payment methods with vistaFacturacion = 'S', preceded by a row with
        /// forma_pago -1 and a prompt text, so a list bound to it starts on a non-choice. On any
        /// exception the table is returned as far as it was filled, possibly empty.
        /// </summary>
        public DataTable ObtenerFormasPago()
        {
            DataTable dt = new DataTable("TBL_FORMAPAGO");
            try
            {
                string sql = "";
                // UNION ALL keeps the prompt row and takes the column names from the first SELECT,
                // so its seven aliased columns must match the second SELECT in count and order;
                // nolock reads TBL_FORMAPAGO without taking shared locks.
                sql = "select -1 as forma_pago,'[SELECCIONE UNA OPCIÓN]'as descripcion,null as image,'A' as estado,''as abreviatura,''as GeneraArchivoTexto,''as vistaFacturacion" +
                    " union all " +
                    " select forma_pago,descripcion,image, estado,abreviatura,GeneraArchivoTexto, vistaFacturacion from TBL_FORMAPAGO (nolock) where vistaFacturacion = 'S'";
                // The command has to be set on ComandoSelect before Recuperar runs, since
                // Recuperar receives only the target table.
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }
        
        #endregion

        /// <summary>
        /// Fills kardex movement tables in memory only: one header row and one detail row for each
        /// row of dtdet. Both tables go back through the ref parameters for the caller to save;
        /// nothing is written to the database here.
        /// </summary>
        public void ingresarjardex(string serie_factura, DataTable dtdet, ref DataTable dtCabMovInv, ref DataTable dtDetMovInv, string compania, string sucursal, string oficina, string idbodega, string numMovimiento, decimal TOTALFACT, DateTime fech, int codCajaRegistrador, string moneda, string centro_costo, string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipo_mov, string tipoDocumento, string TipoCausa, string textoReferencia, string numDocOficina, string observaciones, string idbodegadestino)
        {
            // The ref arguments are replaced by fresh tables from krdex, so any tables the caller
            // passed in are discarded.
            dtCabMovInv = krdex.crearCabeceraK();
            dtDetMovInv = krdex.crearDetalleK();

            DataRow dr = dtCabMovInv.NewRow();
            dr["compania"] = compania;
            dr["sucursal"] = sucursal;
            dr["oficina"] = oficina;
            dr["tipo_mov"] = tipo_mov;
            dr["num_mov"] = numMovimiento;
            dr["fecha_mov"] = fech;
            // The reference joins name, text and series with spaces, e.g. "CLIENTE", "FACTURA" and
            // "001-002" give "CLIENTE FACTURA 001-002"; detail rows repeat the same text.
            dr["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
            dr["tipo_idcliente"] = tipo_idcliente;
            dr["numero_idcliente"] = numero_idcliente;
            dr["tipo_documento"] = tipoDocumento;
            // The document number is the movement number itself.
            dr["num_documento"] = numMovimiento;
            dr["monto"] = TOTALFACT;
            dr["idbodega"] = idbodega;
            dr["contabilizado"] = null;
            dr["fechacontabilizacion"] = DBNull.Value;
            dr["tipocomprobante"] = null;
            dr["numerocomprobante"] = DBNull.Value;
            dr["estacionid"] = codCajaRegistrador;
            dr["userid"] = usuario;
            dr["fecharegistro"] = fech;
            dr["fecha_ingreso_aduana"] = DBNull.Value;
            dr["dui"] = null;
            dr["orden_compra"] = "";
            dr["factura_exterior"] = "";
            dr["numero_referencia"] = null;
            dr["fecha_vencimiento_pago"] = DBNull.Value;
            dr["fecha_pago"] = DBNull.Value;
            dr["idbodegadestino"] = idbodegadestino;
            dr["tipo_mov_prod"] = null;
            dr["num_mov_prod"] = DBNull.Value;
            dr["excedente"] = DBNull.Value;
            dr["tipo_mov_exc"] = null;
            dr["num_mov_exc"] = DBNull.Value;
            dr["ctcosto"] = centro_costo;
            dr["cuenta_motivo"] = null;
            dr["estado"] = "A";
            dr["seriefactura"] = "";
            dr["noautorizacionsri"] = "";
            dr["tipo_doc_inv"] = "";
            dr["numero_doc_inv"] = numDocOficina;
            dr["tipo_doc_exterior"] = "";
            dr["serie_factura"] = serie_factura;
            dr["tipo_causa"] = TipoCausa;
            dr["sucursalasiento"] = sucursal;
            dr["oficinaasiento"] = oficina;
            dr["ctcostoasiento"] = centro_costo;
            dr["observaciones"] = observaciones;

            dtCabMovInv.Rows.Add(dr);

            // First detail sequence for this company, branch, office and warehouse; it grows by
            // one per line, so a start of 50 with three lines gives 50, 51 and 52.
            long numsecmovimiento = krdex.SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);

            long cantidadVenta = 0;
            long cantidadDev = 0;
            for (int i = 0; i < dtdet.Rows.Count; i++)
            {
                dr = dtDetMovInv.NewRow();
                dr["compania"] = compania;
                dr["sucursal"] = sucursal;
                dr["oficina"] = oficina;
                dr["tipo_mov"] = tipo_mov;
                dr["num_mov"] = numMovimiento;
                dr["codigo_producto"] = dtdet.Rows[i]["codigo_producto"];
                // Zero-based position of the line within this movement, separate from
                // numerosecuencialmovimiento.
                dr["secuencial"] = i;
                dr["fecha_mov"] = fech;

                


                // A "+" in Observacion_det adds the integer after the first "+" to the quantity:
                // cantidad 5 with "PROMO+2" gives 7. Text after the "+" that is not an integer
                // makes long.Parse throw, and the exception leaves this method.
                if (dtdet.Columns.Contains("Observacion_det") && dtdet.Rows[i]["Observacion_det"].ToString().Contains("+") && dtdet.Columns.Contains("cantidad"))
                {
                    int pos = dtdet.Rows[i]["Observacion_det"].ToString().IndexOf("+");
                    dr["cantidad"] = long.Parse(dtdet.Rows[i]["cantidad"].ToString()) + long.Parse(dtdet.Rows[i]["Observacion_det"].ToString().Substring(pos + 1));
                }
                else if (dtdet.Columns.Contains("cantidad"))
                        dr["cantidad"] =  long.Parse(dtdet.Rows[i]["cantidad"].ToString());
                else 
                {
                    // Without a cantidad column the quantity comes from the converted sale and
                    // return values: the sale value is used when sale minus return is positive,
                    // otherwise the return value; 10 and 3 give 10, 4 and 4 give 4, 2 and 5 give
                    // 5.
                    cantidadVenta = long.Parse(dtdet.Rows[i]["VALOR_CONVERTIDO"].ToString());
                    cantidadDev = long.Parse(dtdet.Rows[i]["VALOR_CONVERTIDO_DEV"].ToString());

                    if ((cantidadVenta - cantidadDev) > 0)
                        dr["cantidad"] = cantidadVenta;
                    else
                        dr["cantidad"] = cantidadDev;
                }

                // Lines without a precio column get a unit price of 0.01.
                if (dtdet.Columns.Contains("precio"))
                    dr["precio"] = Convert.ToDecimal(dtdet.Rows[i]["precio"].ToString());
                else
                    dr["precio"] = 0.01;


               
                

                dr["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
                dr["moneda"] = moneda;
                dr["idbodega"] = idbodega;
                dr["estacionid"] = codCajaRegistrador;
                dr["userid"] = usuario;
                dr["fechaingreso"] = fech;
                dr["fob"] = DBNull.Value;
                dr["flete"] = DBNull.Value;
                dr["otros_costos_importacion"] = DBNull.Value;
                dr["costo_importacion_unitario"] = DBNull.Value;
                dr["idbodegadestino"] = null;
                dr["saldoexistencias"] = DBNull.Value;
                dr["costopromedio"] = 0;
                dr["otros_gastos_nacionalizacion"] = DBNull.Value;
                dr["numerosecuencialmovimiento"] = numsecmovimiento;
                dr["iva_unitario"] = 0;
                dr["tbl_movinvent"] = 0;
                dr["cantidad_total"] = 0;
                dr["estado"] = "ACTIVO";
                dr["ice_unitario"] = 0;
                dr["serie_factura"] = serie_factura;
                dr["tipo_causa"] = TipoCausa;
                dr["entero"] = 0;
                dr["fraccion"] = 0;

                // The inventory cost uses the raw cantidad column when it exists, not the "+"
                // adjusted quantity: cantidad 5, "PROMO+2" and precio 1.50 store 7 in cantidad but
                // 7.50 in costo_inv. Without a cantidad column the quantity already set on the row
                // is used; without precio the cost is 0.
                if (dtdet.Columns.Contains("precio"))
                    dr["costo_inv"] = (dtdet.Columns.Contains("cantidad") ? long.Parse(dtdet.Rows[i]["cantidad"].ToString()) : Convert.ToInt64(dr["cantidad"])) * Convert.ToDecimal(dtdet.Rows[i]["precio"].ToString());
                else
                    dr["costo_inv"] = 0;

                dr["costo_total"] = 0;
                dr["costo_unitario"] = 0;

                dtDetMovInv.Rows.Add(dr);
                numsecmovimiento = numsecmovimiento + 1;
            }
        }


        #region Planificacion Inventario
        /// <summary>
        /// Runs the plan steps in a fixed order and stops at the first one that does not return
        /// "OK", returning its text. LlenarPlan must come first because its call to ObtenerCodigo
        /// sets idCodigoPlan and estadoModificar, which the office and article steps read.
        /// </summary>
        public string cargarDatosPlan(string usuario, DateTime fechaSis, string oficina, string Sucursal, string idbodega)
        {
            try
            {
                string resultado = "";

                resultado = LlenarPlan(usuario, fechaSis, oficina, idbodega, Sucursal);
                if (resultado.Equals("OK"))
                {
                    // Arguments follow each callee's own parameter order, which differs between
                    // LlenarPlan, LlenarPlanOficina and LlenarPlanArticulo.
                    resultado = LlenarPlanOficina(oficina, Sucursal, idbodega);
                    if (resultado.Equals("OK"))
                    {
                        resultado = LlenarPlanArticulo(oficina, idbodega, Sucursal);

                        if (resultado.Equals("OK"))
                        {
                            return resultado;
                        }

                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                // Exceptions not caught inside the steps are returned as text with this prefix
                // rather than thrown.
                return "Error Cargar Datos Plan:" + ex.Message;
            }
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. A'B
        /// becomes A''B; null stays null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Picks the plan id for the office: when no plan exists today it asks for a new id and
        /// clears estadoModificar; otherwise it reuses ID_PLAN of the first row found and sets
        /// estadoModificar. A result of -1 is treated as failure, returns an error text and leaves
        /// idCodigoPlan unchanged.
        /// </summary>
        private string ObtenerCodigo(string oficina)
        {
            //Verificamos que no exista una planificacion creada en el dia.
            //Si existe, entonces la planificacion se guarda en esa planificacion.
            //Si no existe , la planificacion se guarda al final
            dtPlanFacturacion = ldPlanInventario.ObtenerPlanificacionesXDia(oficina);
            Int64 resultado = -1;
            if (dtPlanFacturacion.Rows.Count == 0)
            {
                resultado = ldPlanInventario.ObtenerIdPlan(oficina);
                estadoModificar = false;
            }
            else
            {
                resultado = Convert.ToInt64(dtPlanFacturacion.Rows[0]["ID_PLAN"]);
                estadoModificar = true;
            }
            if (resultado != -1)
                idCodigoPlan = resultado.ToString();
            else
                return "Error al recuperar el codigo del Plan...";
            return "OK";
        }
        /// <summary>
        /// Prepares the one-row plan summary in dtPlanFacturacion. The eight untyped columns are
        /// created only when the table has no columns, and a row is added only when it is empty, so
        /// a plan found for today keeps its loaded row as it is.
        /// </summary>
        private void LlenarPlanFacturacion(DateTime fechaInic, DateTime fechaFin, string Estado, string oficina, string idbodega, string sucursal)
        {
            #region TABLAS ESQUEMAS

              if (dtPlanFacturacion.Columns.Count == 0)
              {
               //ID_PLAN 	FECHA_INICIO 	FECHA_FIN 	ESTADO 	OFICINA	SUCURSAL	IDBODEGA	ORIGEN
                    dtPlanFacturacion = new DataTable("PLAN_FACTURACION");
                    dtPlanFacturacion.Columns.Add("ID_PLAN");
                    dtPlanFacturacion.Columns.Add("FECHA_INICIO");
                    dtPlanFacturacion.Columns.Add("FECHA_FIN");
                    dtPlanFacturacion.Columns.Add("ESTADO");
                    dtPlanFacturacion.Columns.Add("OFICINA");
                    dtPlanFacturacion.Columns.Add("SUCURSAL");
                    dtPlanFacturacion.Columns.Add("IDBODEGA");
                    dtPlanFacturacion.Columns.Add("ORIGEN");
              }
            #endregion
            if (dtPlanFacturacion.Rows.Count == 0)
            {
                DataRow fila = dtPlanFacturacion.NewRow();
                fila["ID_PLAN"] = idCodigoPlan;
                fila["FECHA_INICIO"] = fechaInic;
                fila["FECHA_FIN"] = fechaFin;
                fila["ESTADO"] = Estado;
                fila["OFICINA"] = oficina;
                fila["SUCURSAL"] = sucursal;
                fila["IDBODEGA"] = idbodega;
                fila["ORIGEN"] = "PIF";
                dtPlanFacturacion.Rows.Add(fila);
            }
            // DataColumnCollection lookups ignore case when the name is unambiguous, so "oficina"
            // resolves to OFICINA; setting the key throws if loaded rows repeat an ID_PLAN and
            // office pair.
            dtPlanFacturacion.PrimaryKey = new DataColumn[] { dtPlanFacturacion.Columns["ID_PLAN"], dtPlanFacturacion.Columns["oficina"] };
        }
        /// <summary>
        /// Builds or updates the plan header in dtPlanInventario after ObtenerCodigo has chosen the
        /// id. Any exception, including a missing row or cause, comes back as text with the "Error
        /// LLenar Plan:" prefix.
        /// </summary>
        private string LlenarPlan(string usuario, DateTime fechaSis, string oficina, string idbodega, string sucursal)
        {
            try
            {
                DataRow drPlan = null;
                string resultado= ObtenerCodigo(oficina);

                if (resultado.Equals("OK"))
                {


                    if (estadoModificar)
                    {
                        // For an existing plan its header row is reloaded by id, office and origin
                        // PIF; if that query returns no rows, Rows[0] throws and the method
                        // returns its error text.
                        dtPlanInventario = ldPlanInventario.ObtenerPlanInventario(" 100 percent ", "id_plan = " + idCodigoPlan + " and oficina='" + EscaparTexto(oficina) + "' and origen='PIF'");
                        drPlan = dtPlanInventario.Rows[0];
                    }
                    else
                    {
                        // For a new plan only the schema is loaded, with "0" as the row count, and
                        // a detached row is filled.
                        dtPlanInventario = ldPlanInventario.ObtenerPlanInventario("0", "");
                        drPlan = dtPlanInventario.NewRow();
                        drPlan["ID_PLAN"] = Convert.ToInt64(idCodigoPlan);
                    }

                    
                    drPlan["NOMBRE"] = "PLAN FACTURACION: " + fechaSis.ToString("yyyy/MM/dd");
                    drPlan["FECHA_INICIO"] = fechaSis;
                    // The end is the same calendar day at 23:59:59, stored as text; e.g. a start
                    // at 10:15 gives an end at 23:59:59 that day.
                    drPlan["FECHA_FIN"] = fechaSis.ToString("yyyy/MM/dd 23:59:59");
                    drPlan["SOLICITANTE"] = usuario;
                    drPlan["ESTADO"] = "CREADO";
                    drPlan["NOCONTEO"] = 1;
                    drPlan["TIPO"] = "NORMAL";
                    // DESCONTABLE is copied from the first cause of type PLANINV; if none exists,
                    // Rows[0] throws.
                    drPlan["DESCONTABLE"] = ldPlanInventario.ObtenerCausa(" tipo_causa='PLANINV'").Rows[0]["DESCONTABLE"];
                    // Start and end are read back from drPlan, so the summary gets the values as
                    // the plan columns stored them.
                    LlenarPlanFacturacion(Convert.ToDateTime(drPlan["FECHA_INICIO"]), Convert.ToDateTime(drPlan["FECHA_FIN"]), drPlan["ESTADO"].ToString(), oficina, idbodega, sucursal);

                    // An existing plan only gets its modifier stamped; a new plan gets every audit
                    // user blank and every audit date set to the same fixed early date, plus its
                    // office keys, NOPROCESADA and origin PIF.
                    if (estadoModificar == true)
                    {
                        drPlan["USUARIO_MODIFICA"] = usuario;
                        drPlan["FECHA_MODIFICA"] = fechaSis;
                    }
                    else
                    {
                        drPlan["USUARIO"] = usuario;

                        drPlan["FECHA_CREACION"] = fechaSis;
                        drPlan["USUARIO_MODIFICA"] = "";
                        drPlan["FECHA_MODIFICA"] = Convert.ToDateTime("1900/01/01");
                        drPlan["USUARIO_IMPRESO"] = "";
                        drPlan["FECHA_IMPRESO"] = Convert.ToDateTime("1900/01/01");
                        drPlan["USUARIO_RECONTEO"] = "";
                        drPlan["FECHA_RECONTEO"] = Convert.ToDateTime("1900/01/01");
                        drPlan["USUARIO_DESCUENTO"] = "";
                        drPlan["FECHA_DESCUENTO"] = Convert.ToDateTime("1900/01/01");
                        drPlan["USUARIO_FINALIZADO"] = "";
                        drPlan["FECHA_FINALIZADO"] = Convert.ToDateTime("1900/01/01");
                        drPlan["oficina"] = oficina;
                        drPlan["SUCURSAL"] = sucursal;
                        drPlan["IDBODEGA"] = idbodega;
                        drPlan["NUMERO_DOCUMENTO"] = "";
                        drPlan["PROCESO"] = "NOPROCESADA";
                        drPlan["ORIGEN"] = "PIF";
                    }
                    // Only the new row is added; an existing row is edited in place, so a loaded
                    // Unchanged row becomes Modified.
                    if (!estadoModificar)
                        dtPlanInventario.Rows.Add(drPlan);

                    dtPlanInventario.PrimaryKey = new DataColumn[] { dtPlanInventario.Columns["ID_PLAN"], dtPlanInventario.Columns["oficina"]
                    ,dtPlanInventario.Columns["SUCURSAL"],dtPlanInventario.Columns["IDBODEGA"],dtPlanInventario.Columns["ORIGEN"]};
                    return "OK";
                }
                else
                    return resultado;
                
                
            }
            catch (Exception ex)
            {
                return "Error LLenar Plan:" + ex.Message;

            }


        }
        /// <summary>
        /// Builds the article rows of the plan. Articles listed in dtArticulosPlanificacion that
        /// the plan does not hold yet are appended with zero counts; when that list is empty, the
        /// rows already in the plan are reset to CREADO. Errors come back as text.
        /// </summary>
        private string LlenarPlanArticulo(string oficina, string idbodega, string sucursal)
        {
            try
            {

                if (estadoModificar)
                    dtPlanArticulos = ldPlanInventario.ObtenerPlanArticulos(" 100 percent ", "id_plan = " + idCodigoPlan + " AND oficina='" + EscaparTexto(oficina) + "' and origen='PIF'");
                else
                    dtPlanArticulos = ldPlanInventario.ObtenerPlanArticulos("0", "");

                // ID_PLAN 	COD_ARTICULO 	CLASE 	LINEA 	ESTADO 	CANTIDAD	CONTEO 	DIFERENCIA	ENTERO	FRACCION	FECHA_RECONTEO	USUARIO_RECONTEO	FECHA_FINALIZADO	USUARIO_FINALIZADO	VALORDIFERENCIA	OFICINA	SUCURSAL	IDBODEGA	PROCESO	ORIGEN	
               
                dtPlanArticulos.PrimaryKey = new DataColumn[] { dtPlanArticulos.Columns["ID_PLAN"], dtPlanArticulos.Columns["COD_ARTICULO"]
                        , dtPlanArticulos.Columns["CLASE"],dtPlanArticulos.Columns["LINEA"],dtPlanArticulos.Columns["OFICINA"],dtPlanArticulos.Columns["SUCURSAL"]
                        ,dtPlanArticulos.Columns["IDBODEGA"],dtPlanArticulos.Columns["ORIGEN"]
                };

                dtTBL_ARTICULOS = new DataTable("dtTBL_ARTICULOS");
                


                if (dtArticulosPlanificacion.Rows.Count > 0)
                {
                    
                    // Rows.Find needs this key; duplicate CODIGO values make the key assignment
                    // throw.
                    dtArticulosPlanificacion.PrimaryKey = new DataColumn[] { dtArticulosPlanificacion.Columns["CODIGO"] };
                    DataRow drArt=null;
                    // Articles already in the plan are removed from dtArticulosPlanificacion
                    // itself, so the field keeps only the ones added below; e.g. a list of A, B
                    // and C against a plan holding B adds A and C.
                    foreach (DataRow dr in dtPlanArticulos.Rows)
                    {
                                  drArt = dtArticulosPlanificacion.Rows.Find(dr["COD_ARTICULO"]);
                                  if (drArt != null)
                                      dtArticulosPlanificacion.Rows.Remove(drArt);
                     }

                
                     foreach (DataRow dr in dtArticulosPlanificacion.Rows)
                     {
                        // Every new article row starts in state CREADO with quantity, count,
                        // difference, whole and fraction at zero, and its recount and finish dates
                        // at the fixed early date.
                        drArt = dtPlanArticulos.NewRow();
                        drArt["ID_PLAN"] = Convert.ToInt64(idCodigoPlan);
                        drArt["COD_ARTICULO"] = dr["CODIGO"].ToString();
                        drArt["CLASE"] = dr["CLASE"].ToString();
                        drArt["LINEA"] = dr["LINEA"].ToString();
                        drArt["ESTADO"] = "CREADO";
                        drArt["CANTIDAD"] = 0;
                        drArt["CONTEO"] = 0;
                        drArt["DIFERENCIA"] = 0;
                        drArt["ENTERO"] = 0;
                        drArt["FRACCION"] = 0;
                        drArt["FECHA_RECONTEO"] = Convert.ToDateTime("1900/01/01");
                        drArt["USUARIO_RECONTEO"] = "";
                        drArt["FECHA_FINALIZADO"] = Convert.ToDateTime("1900/01/01");
                        drArt["USUARIO_FINALIZADO"] = "";
                        drArt["VALORDIFERENCIA"] = 0;
                        drArt["OFICINA"] = oficina;
                        drArt["SUCURSAL"] = sucursal;
                        drArt["IDBODEGA"] = idbodega;
                        drArt["PROCESO"] = "NOPROCESADA";
                        drArt["ORIGEN"] = "PIF";
                        dtPlanArticulos.Rows.Add(drArt);
                    }
                }
                else
                {
                    // No pending articles: all loaded rows are set back to CREADO, which marks
                    // loaded Unchanged rows as Modified.
                    foreach (DataRow dr in dtPlanArticulos.Rows)
                        dr["ESTADO"] = "CREADO";
                }

                return "OK";
            }
            catch (Exception ex)
            {
                return "Error LlenarPlanArticulo: " + ex.Message;
            }
        }
        /// <summary>
        /// Loads the plan's office rows and, if none came back (new plan, or an existing plan
        /// without one), adds a single row where target and creation office, branch and warehouse
        /// are the same. Errors come back as text.
        /// </summary>
        private string LlenarPlanOficina(string oficina, string sucursal, string idbodega)
        {
            try
            {

                if (estadoModificar)
                    dtPlanOficinas = ldPlanInventario.ObtenerPlanOficinas(" 100 percent ", "id_plan = " + idCodigoPlan + " and oficina_CREACION='" + EscaparTexto(oficina) + "' and origen='PIF'");
                else
                    dtPlanOficinas = ldPlanInventario.ObtenerPlanOficinas("0", "");

                //ID_PLAN 	SUCURSAL 	OFICINA 	IDBODEGA	SUCURSAL_CREACION	OFICINA_CREACION	IDBODEGA_CREACION	ORIGEN
              dtPlanOficinas.PrimaryKey = new DataColumn[] { dtPlanOficinas.Columns["ID_PLAN"], dtPlanOficinas.Columns["SUCURSAL"]
                  ,dtPlanOficinas.Columns["OFICINA"],dtPlanOficinas.Columns["IDBODEGA"],dtPlanOficinas.Columns["SUCURSAL_CREACION"]
                  ,dtPlanOficinas.Columns["OFICINA_CREACION"],dtPlanOficinas.Columns["IDBODEGA_CREACION"],dtPlanOficinas.Columns["ORIGEN"]
              };


                if (dtPlanOficinas.Rows.Count == 0)
                {
                    DataRow dr = dtPlanOficinas.NewRow();
                    dr["ID_PLAN"] = Convert.ToInt64(idCodigoPlan);
                    dr["SUCURSAL"] = sucursal;
                    dr["OFICINA"] = oficina;
                    dr["OFICINA_CREACION"] = oficina;
                    dr["IDBODEGA"] = idbodega;
                    dr["SUCURSAL_CREACION"] = sucursal;
                    dr["IDBODEGA_CREACION"] = idbodega;
                    dr["ORIGEN"] = "PIF";
                    dtPlanOficinas.Rows.Add(dr);
                }

                return "OK";
            }
            catch (Exception ex)
            {
                return "Error Llenar Oficinas: " + ex.Message;
            }
        }
        #endregion






        #region cruces prepago

        /// <summary>
        /// Saves the 22 tables of Tablas, addressed by position 0 to 21, plus the kardex tables, in
        /// a fixed order through the base transaction. It returns false when the auxiliary save or
        /// the electronic invoice step fails, and true after commit. Any exception rolls back and
        /// is rethrown as EasyExcepcion.
        /// </summary>
        public bool guardarCruces(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente)
        {
            // Progress and errors go to the Application event log under the source PUNTOVENTA,
            // which is registered first when it does not exist yet.
            EventLog regLogFAC = new EventLog();
            IDbTransaction trans = base.CrearTransaccion();
            IDbTransaction transMastroFact = null;

            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            }

            regLogFAC.Source = "PUNTOVENTA";

            try
            {

                // Each table is a copy, so the renaming and row state change below do not affect
                // the caller's DataSet; a DataSet with fewer than 22 tables throws here, inside
                // the try.
                DataTable dtCabFac = Tablas.Tables[0].Copy();
                DataTable dtDetFac = Tablas.Tables[1].Copy();
                DataTable ctaCobrar = Tablas.Tables[2].Copy();
                DataTable cruces = Tablas.Tables[3].Copy();
                DataTable CabMovBanco = Tablas.Tables[4].Copy();
                DataTable DetMovBanco = Tablas.Tables[5].Copy();
                DataTable dtNumseriexUsuario = Tablas.Tables[6].Copy();
                DataTable dtCabFacFel = Tablas.Tables[7].Copy();
                DataTable dtDetFacFel = Tablas.Tables[8].Copy();
                DataTable dtImportes = Tablas.Tables[9].Copy();
                DataTable masterfact = Tablas.Tables[10].Copy();
                DataTable dtFICHAMEDICATBL = Tablas.Tables[11].Copy();
                DataTable dtFICHAMEDICADETTBL = Tablas.Tables[12].Copy();
                DataTable dtPedidoClienteTBL = Tablas.Tables[13].Copy();
                DataTable dtPedidoClienteIntTBL = Tablas.Tables[14].Copy();
                DataTable tbl_tmp_pensionista_cabTBL = Tablas.Tables[15].Copy();
                DataTable tbl_tmp_pensionista_detTBL = Tablas.Tables[16].Copy();
                DataTable tblcabxmlPensioniasTBL = Tablas.Tables[17].Copy();
                DataTable tblDesxmlPensioniasTBL = Tablas.Tables[18].Copy();
                DataTable tblcabnotacasTBL = Tablas.Tables[19].Copy();
                DataTable tbldetnotacasTBL = Tablas.Tables[20].Copy();
                DataTable tblSecuenciaMastroTBL = Tablas.Tables[21].Copy();


                regLogFAC.WriteEntry("Copiado Dataset empieza grabar ", EventLogEntryType.Warning);


                // Medical sheet details, client orders and the pensioner header are saved only
                // when the medical sheet table itself has rows.
                if (dtFICHAMEDICATBL.Rows.Count > 0)
                {
                    if (dtFICHAMEDICATBL.Rows.Count > 0)
                        base.Grabar(dtFICHAMEDICATBL);
                    if (dtFICHAMEDICADETTBL.Rows.Count > 0)
                        base.Grabar(dtFICHAMEDICADETTBL);
                    if (dtPedidoClienteTBL.Rows.Count > 0)
                        base.Grabar(dtPedidoClienteTBL);
                    if (dtPedidoClienteIntTBL.Rows.Count > 0)
                        base.Grabar(dtPedidoClienteIntTBL);
                    if (tbl_tmp_pensionista_cabTBL.Rows.Count > 0)
                        base.Grabar(tbl_tmp_pensionista_cabTBL);
                }


                // Invoice header before its details, then the kardex.
                if (dtCabFac.Rows.Count > 0)
                    base.Grabar(dtCabFac);

                if (dtDetFac.Rows.Count > 0)
                    base.Grabar(dtDetFac);

                regLogFAC.WriteEntry("antes de grabar kardex ", EventLogEntryType.Warning);

                if (dsKardex != null)
                {
                    // For invoicing only the first kardex table is saved; otherwise every non-null
                    // table in dsKardex is saved in order.
                    if (esFacturacion)
                    {
                       base.Grabar(dsKardex.Tables[0]);
                    }
                    else
                    {
                        for (int i = 0; i < dsKardex.Tables.Count; i++)
                        {
                            if (dsKardex.Tables[i] != null)
                                base.Grabar(dsKardex.Tables[i]);
                        }
                    }
                }

                regLogFAC.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);


                if (cruces.Rows.Count > 0)
                {


                    // The crossing rows are saved under the name TBL_PROMOCIONES_GANADORES,
                    // whatever name the table arrived with.
                    cruces.TableName = "TBL_PROMOCIONES_GANADORES";
                    base.Grabar(cruces);
                }

                if (ctaCobrar.Rows.Count > 0)
                    base.Grabar(ctaCobrar);

                if (CabMovBanco.Rows.Count > 0)
                    base.Grabar(CabMovBanco);

                if (DetMovBanco.Rows.Count > 0)
                    base.Grabar(DetMovBanco);

                // The sequence table and note details are saved only when there are note details.
                if (tbldetnotacasTBL.Rows.Count > 0)
                {
                    if (tblSecuenciaMastroTBL.Rows.Count>0)
                        base.Grabar(tblSecuenciaMastroTBL);
                    if (tbldetnotacasTBL.Rows.Count > 0)
                        base.Grabar(tbldetnotacasTBL);
                }




                //autorizaciones del SRI
                dtNumseriexUsuario.PrimaryKey = new DataColumn[] { dtNumseriexUsuario.Columns["Compania"], dtNumseriexUsuario.Columns["Sucursal"], dtNumseriexUsuario.Columns["Oficina"],
                        dtNumseriexUsuario.Columns["NumeroSerieSucursal"], dtNumseriexUsuario.Columns["NumeroSerieOficina"],
                        dtNumseriexUsuario.Columns["tipo_doc"], dtNumseriexUsuario.Columns["IdBodega"], dtNumseriexUsuario.Columns["Numero_Autorizacion_Doc"] };

                // The keys set just before cover eight columns. The first series row is forced to
                // Modified so it is saved as an update even if it arrived Unchanged; SetModified
                // throws on a row that is Added or Deleted, which rolls the whole save back.
                if (dtNumseriexUsuario.Rows.Count > 0)
                {
                    if (dtNumseriexUsuario.Rows[0].RowState != DataRowState.Modified) dtNumseriexUsuario.Rows[0].SetModified();

                    base.Grabar(dtNumseriexUsuario);
                }

                if (masterfact.Rows.Count > 0)
                {
                    regLogFAC.WriteEntry("entra grabar ", EventLogEntryType.Warning);

                    // ADM_MF saves the masterfact rows in a transaction of its own and returns it
                    // still open; null means that save failed.
                    transMastroFact = new ADM_MF().Guarda_Facturas_MastroFactAuxiliar(masterfact);

                    if (transMastroFact == null)
                    {
                        if (trans != null)
                            trans.Rollback();
                        // This return still passes through finally, which closes both connections.
                        return false;
                    }


                }

                // The pensioner detail, both XML tables and the note header are saved only when
                // pensioner details and the XML header both have rows.
                if (tbl_tmp_pensionista_detTBL.Rows.Count > 0 && tblcabxmlPensioniasTBL.Rows.Count > 0)
                {
                    if (tbl_tmp_pensionista_detTBL.Rows.Count > 0)
                        base.Grabar(tbl_tmp_pensionista_detTBL);
                    if (tblcabxmlPensioniasTBL.Rows.Count > 0)
                        base.Grabar(tblcabxmlPensioniasTBL);
                    if (tblDesxmlPensioniasTBL.Rows.Count > 0)
                        base.Grabar(tblDesxmlPensioniasTBL);
                    if (tblcabnotacasTBL.Rows.Count > 0)
                        base.Grabar(tblcabnotacasTBL);
                }

                if (dtCabFacFel.Rows.Count > 0)
                {
                    regLogFAC.WriteEntry("antes xml", EventLogEntryType.Warning);
                    // Nothing is committed until the electronic invoice data is generated; on
                    // false both transactions roll back. On success the auxiliary transaction
                    // commits before the main one.
                    if (generaXML(dtCabFacFel, dtDetFacFel, dtImportes, stripServer, notacred, ip_cliente))
                    {
                        if (transMastroFact != null)
                            transMastroFact.Commit();
                        trans.Commit();
                    }
                    else
                    {
                        if (trans != null)
                            trans.Rollback();
                        if (transMastroFact != null)
                            transMastroFact.Rollback();
                        return false;
                    }
                }
                else
                    trans.Commit();

                return true;


            }
            catch (Exception ex)
            {

                // Both transactions are rolled back and the message is logged. The error is
                // rethrown as EasyExcepcion with the original as inner exception. One already
                // finished (its Connection is null) is not rolled back.
                if (trans != null && trans.Connection != null)
                    trans.Rollback();
                if (transMastroFact != null && transMastroFact.Connection != null)
                    transMastroFact.Rollback();

                regLogFAC.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // Runs after every return and rethrow: whichever connections remain are closed and
                // the references are cleared.
                if (trans != null)
                {
                    if (trans.Connection != null)
                        trans.Connection.Close();
                    trans = null;
                }
                if (transMastroFact != null)
                {
                    if (transMastroFact.Connection != null)
                        transMastroFact.Connection.Close();
                    transMastroFact = null;
                }
            }

        }

        #endregion
    }
}
