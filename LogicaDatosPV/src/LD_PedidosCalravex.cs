/*
 * Data access for point-of-sale orders, built on the inherited ADGenerico helpers: query methods,
 * order saving, order totals and state labels. Every query method appends an optional filter and
 * sort to a fixed "where 1=1" select, and EjecturaSQL runs it into a DataTable.
 * guardarvariastablas writes a DataSet of tables in one transaction, numbering a new order first
 * when asked. grabarpedido builds or updates the remote order header from the local tables, using
 * totales for the amounts. When that remote save reports OK, it reloads the local header, copies
 * the new state into it and saves it through guardarvariastablas.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;


namespace LogicaDatos_PV
{
    public class LD_PedidosCalravex : ADGenerico
    {
        /// <summary>
        /// Constructor arguments are kept so grabarpedido can build another instance with the same
        /// application and database.
        /// </summary>
        String app = "";
        String bdd = "";

         public LD_PedidosCalravex(string App, string BDD)
            : base(App, BDD)
        {
            app = App;
            bdd = BDD;
        }

         /// <summary>
         /// Runs any SQL text and returns its rows in a table named after the tabla argument.
         /// Callers later look tables up by that name, such as "PV_PedidoCalravex_Det" in
         /// guardarvariastablas. On any failure it returns null rather than throwing.
         /// </summary>
         public DataTable EjecturaSQL(string SQLQUERY,string tabla)
         {
             try
             {
                 DataTable dt = new DataTable(tabla);


                 // The command goes into the inherited ComandoSelect before Recuperar is asked to
                 // fill dt.
                 ComandoSelect = this.CrearComando(SQLQUERY, CommandType.Text);

                 this.Recuperar(dt);

                 return dt;
             }
             catch (Exception ex)
             {
                 // The EasyExcepcion is only constructed, not thrown, so callers see nothing but
                 // the null result.
                 new EasyExcepcion(ex.Message, ex);
                 return null;
             }


         }

         /// <summary>
         /// Returns at most 100 order headers. A non-empty filtro becomes an extra " and "
         /// condition after "where 1=1", and a non-empty order becomes an Order by clause. For
         /// example, filtro "estado_pedido='PI'" and order "numero_pedido" yield "... where 1=1
         /// and estado_pedido='PI'  Order by numero_pedido". Empty strings leave the bare "where
         /// 1=1". A null argument throws on Equals.
         /// </summary>
         public DataTable pedidocab(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             // This table is replaced by the one EjecturaSQL returns, so only its name matters,
             // and the result can be null on a query error.
             DataTable pedidocab = new DataTable("PV_PedidoCalravex_Cab");

             
              pedidocab = EjecturaSQL("select top 100 * from PV_PedidoCalravex_Cab where 1=1 " + filtro + " " + order, 
                                                                                    "PV_PedidoCalravex_Cab");
              

             return pedidocab;
         }

         /// <summary>
         /// Same filter and order handling as pedidocab, but with no row limit. Its table name is
         /// the one guardarvariastablas checks before it deletes an order's old detail rows.
         /// </summary>
         public DataTable pedidodet(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable pedidodet = new DataTable("PV_PedidoCalravex_Det");

             
             pedidodet = EjecturaSQL("select * from PV_PedidoCalravex_Det where 1=1 " + filtro + " " + order,
                                                                                   "PV_PedidoCalravex_Det");


             return pedidodet;
         }

         /// <summary>
         /// Each query method from here down has the same pattern: an optional " and " filter and "
         /// Order by " clause on a fixed view, returned under the given table name or null on
         /// failure.
         /// </summary>
         public DataTable ambiente(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable ambiente = new DataTable("v_com_bajar_ambiente");

             ambiente = EjecturaSQL("select * from v_com_bajar_ambiente where 1=1 " + filtro + " " + order,
                                                                                   "v_com_bajar_ambiente");

             return ambiente;
         }

         public DataTable direcciones(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable direcciones = new DataTable("tbl_direcciones");

             // The view queried is v_tbl_direcciones, but the returned table is named
             // tbl_direcciones.
             direcciones = EjecturaSQL("select * from v_tbl_direcciones where 1=1 " + filtro + " " + order,
                                                                                   "tbl_direcciones");

             return direcciones;
         }

         public DataTable Restricciones(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable restricciones = new DataTable("com_Restricciones");

             restricciones = EjecturaSQL("select * from v_com_bajar_Restricciones where 1=1 " + filtro + " " + order,
                                                                                   "com_Restricciones");

             return restricciones;
         }

         public DataTable Restriccion_Clientes(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable restriccion_Clientes = new DataTable("com_Restriccion_Clientes");

             restriccion_Clientes = EjecturaSQL("select * from v_com_bajar_Restriccion_Clientes where 1=1 " + filtro + " " + order,
                                                                                   "com_Restriccion_Clientes");

             return restriccion_Clientes;
         }

         public DataTable detalleRestriccion(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable detalleRestriccion = new DataTable("com_detalleRestriccion");

             detalleRestriccion = EjecturaSQL("select * from v_com_bajar_detalleRestriccion where 1=1 " + filtro + " " + order,
                                                                                   "com_detalleRestriccion");

             return detalleRestriccion;
         }

         public DataTable detalle_Descuento(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable detalle_Descuento = new DataTable("com_detalle_Descuento");

             detalle_Descuento = EjecturaSQL("select * from v_com_bajar_detalle_Descuento where 1=1 " + filtro + " " + order,
                                                                                   "com_detalle_Descuento");

             return detalle_Descuento;
         }

         public DataTable descuentos_cliente(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable descuentos_cliente = new DataTable("com_descuentos_cliente");

             descuentos_cliente = EjecturaSQL("select * from v_com_bajar_descuentos_cliente where 1=1 " + filtro + " " + order,
                                                                                   "com_descuentos_cliente");

             return descuentos_cliente;
         }

         public DataTable descuentos(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable descuentos = new DataTable("com_descuentos");

             descuentos = EjecturaSQL("select * from v_com_bajar_descuentos where 1=1 " + filtro + " " + order,
                                                                                   "com_descuentos");

             return descuentos;
         }

         /// <summary>
         /// Returns at most 20 rows. grabarpedido reads this table by the name
         /// "v_com_bajar_clientes_codvend" for client id, seller, city and minimum sale.
         /// </summary>
         public DataTable clientes(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable dtclientes = new DataTable("v_com_bajar_clientes_codvend");


             dtclientes = EjecturaSQL("select top(20)* from v_com_bajar_clientes_codvend where 1=1 " + filtro + " " + order,
                                                                                   "v_com_bajar_clientes_codvend");

             return dtclientes;
         }

         public DataTable articulos(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable dtarticulos = new DataTable("v_com_bajar_articulos");

             dtarticulos = EjecturaSQL("select * from v_com_bajar_articulos where 1=1 " + filtro + " " + order,
                                                                                   "v_com_bajar_articulos");

             return dtarticulos;

         }

         public DataTable clases(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable clases = new DataTable("v_com_bajar_clases");

             clases = EjecturaSQL("select * from v_com_bajar_clases where 1=1 " + filtro + " " + order,
                                                                                   "v_com_bajar_clases");

             return clases;
         }

         public DataTable bonificaciones(string filtro, string order)
         {
             if (!filtro.Equals(""))
                 filtro = " and " + filtro;
             if (!order.Equals(""))
                 order = " Order by " + order;

             DataTable bonificaciones = new DataTable("com_bonificaciones");

             bonificaciones = EjecturaSQL("select * from v_com_bajar_bonificaciones where 1=1 " + filtro + " " + order,
                                                                                   "com_bonificaciones");

             return bonificaciones;
         }




         /// <summary>
         /// Saves every table of dstablas in one transaction. nuevos[i] decides, by table position,
         /// whether all rows of the i-th table are inserted (true) or updated (false), so it needs
         /// at least as many entries as there are tables. When pedidos is 0, a new order number is
         /// assigned first. Returns "OK|&lt;number&gt;", "Error|..." if numbering fails, or "ERROR:
         /// ..." for any other failure.
         /// </summary>
         public string guardarvariastablas(DataSet dstablas, bool[] nuevos, long pedidos)
         {
             int i = 0;
             long numero_pedido = 0;
             // The transaction is opened before numbering, and the finally block closes its
             // connection on every exit path, including the early numbering-error return.
             IDbTransaction objTransaction = CrearTransaccion();
             try
             {
                 numero_pedido = pedidos;
                 // Zero means a new order: the next number is the current maximum plus one. With
                 // stored maxima of 57 it becomes 58, and with no headers isnull gives 0, so it
                 // becomes 1.
                 if (numero_pedido == 0)
                 {
                     try
                     {
                         // If EjecturaSQL fails it returns null, and Rows throws here, so the
                         // inner catch returns its "Error|" message.
                         numero_pedido = Convert.ToInt64(EjecturaSQL("select isnull(max(numero_pedido),0) numero_pedido from PV_PedidoCalravex_Cab", "PV_PedidoCalravex_Cab").Rows[0][0]) + 1;
                         // The new number is written into every row of every table that has a
                         // numero_pedido column, so header and detail share it.
                         foreach (DataTable dt in dstablas.Tables)
                         {
                             // recuperar incremento para cabecera
                             if (dt.Columns.Contains("numero_pedido"))
                             {
                                 foreach (DataRow dr in dt.Rows)
                                 {
                                     dr["numero_pedido"] = numero_pedido;
                                 }
                             }


                         }
                     }
                     catch (Exception ex)
                     {
                         // This return skips both Commit and Rollback; the finally block still
                         // closes the connection.
                         return "Error|Error al recuperar el número del pedido, intente nuevamente.\n" + ex.Message;
                     }
                 }

                 foreach (DataTable dt in dstablas.Tables)
                 {
                     // AcceptChanges clears whatever row states the tables arrived with, so the
                     // SetAdded or SetModified below decides what Grabar does with every row.
                     dt.AcceptChanges();
                     // An empty or short nuevos array throws here, which leads to the rollback and
                     // an "ERROR:" result.
                     if (nuevos[i])
                     {
                         foreach (DataRow dr in dt.Rows)
                         {
                             dr.SetAdded();
                         }
                     }
                     else
                     {
                         foreach (DataRow dr in dt.Rows)
                         {
                             dr.SetModified();
                         }
                     }

                     //elimino detalles
                     if (dt.TableName.Equals("PV_PedidoCalravex_Det"))
                     {
                         // All stored detail lines of this order number are deleted before Grabar
                         // writes the table, so rows flagged Added become the order's complete
                         // detail.
                         ComandoUpdate = CrearComando("delete from PV_PedidoCalravex_Det where numero_pedido=" + numero_pedido.ToString(), CommandType.Text);
                         this.EjecutarNoQuery(ComandoUpdate);
                     }
                     // Tables are written in DataSet order, so a header placed before its detail
                     // is saved first.
                     this.Grabar(dt);
                     i++;
                 }

                 objTransaction.Commit();



                 // grabarpedido checks this result only for the text "OK", so the "OK|" prefix is
                 // what marks success.
                 return "OK|" + numero_pedido.ToString();
             }
             catch (Exception ex)
             {
                 // Any failure while writing undoes the detail delete and earlier tables together.
                 if (objTransaction != null)
                     objTransaction.Rollback();
                 new EasyExcepcion("Error al Grabar " + ex.Message, ex);
                 return "ERROR: " + ex.Message;
             }
             finally
             {
                 if (objTransaction != null)
                 {
                     if (objTransaction.Connection != null)
                         objTransaction.Connection.Close();
                     objTransaction = null;
                 }
             }



         }

            

         /// <summary>
         /// Saves an order to the remote order database and then updates the local header's state.
         /// It returns "OK|..." with the state label and number, or "Error|..." with a reason.
         /// Nothing is written remotely when the total is 0.02 or less, below the client's minimum,
         /// the detail is empty, or the stored order is already FA. The same is true when no detail
         /// line has estadoitem "AC".
         /// </summary>
         public string grabarpedido(DataSet ds,string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido,string ipservidor)
         {
             try
             {
                // Server, user and password for the remote connection come from the PUNTOVENTA
                // parameters; the database name is fixed.
                string sucursal_difa = EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORPEDIDOS");
                string bdd_difa = "EasyGestionEmpresarial";
                string usuario_difa = EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "USUARIOPEDIDOS");
                string pasword_difa = EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "CLAVEPEDIDOS");

                cls_conexion difar = new cls_conexion(sucursal_difa, bdd_difa, usuario_difa, pasword_difa);

            

              
                 string sucursal = "";
                 string oficina = "";
                 string bodega = "";

                 // Only the first row of the clients table and of the local header are used below,
                 // so both must have at least one row.
                 DataTable dtclientes = ds.Tables["v_com_bajar_clientes_codvend"].Copy();


                 
                 DataTable dtpedidocab = ds.Tables["PV_PedidoCalravex_Cab"];

                 // Single quotes are doubled because these values are placed inside quoted SQL
                 // literals in the queries below.
                 sucursal = dtpedidocab.Rows[0]["sucursal"].ToString().Replace("'", "''");
                 oficina = dtpedidocab.Rows[0]["oficina"].ToString().Replace("'", "''");
                 bodega = dtpedidocab.Rows[0]["idbodega"].ToString().Replace("'", "''");

                 bool pedidonuevo = true;


                 string numpedido_text = numpedido.ToString();

                 // Reads the existing remote header for this number, branch, office and warehouse
                 // through a four-part name. Even when no row matches, the result supplies the
                 // column structure for a new row.
                 DataTable ordenpedido = difar.EjecturaSQL("SELECT top 1 numero_ordenpedido,sucursal,oficina,idbodega,ipservidor,fecha_ingreso,tipo_idcliente,numero_idcliente,id_direccion, codigo_vendedor, usuario_digitador, autorizador_comercial ,fecha_autorizacion_com, autorizacion_financiera, fecha_autorizacion_finan ,observaciones_autorizacion, observaciones_factura, estado_pedido, estado_cierre ,aplica_prontopago, total, forma_pago,fecha_aprobacion, subtotal, total_iva, descuentos,base_siniva, base_iva, ciudad,codigo_origen,fecha_factura FROM Matriz.EasyGestionEmpresarial.dbo.COM_OrdenPedidosCalravex_Cab with(nolock)  where numero_ordenpedido=" + numpedido_text + " and sucursal='" + sucursal + "' and oficina='" + oficina + "' and idbodega='" + bodega + "'", "dbo.COM_OrdenPedidosCalravex_Cab");

                 // A null result means the remote query failed, which is reported as the structure
                 // error at the end.
                 if(ordenpedido!=null)
                 {

                     DataRow drordenpedido = ordenpedido.NewRow();

                     // An existing header is edited in place and marks the order as not new;
                     // otherwise the detached NewRow is filled and added later.
                     if (ordenpedido.Rows.Count != 0)
                     {
                         drordenpedido = ordenpedido.Rows[0];
                         pedidonuevo = false;
                     }

                     DateTime hoy = DateTime.Now;
                     

                 drordenpedido["numero_ordenpedido"]=numpedido_text;
                 drordenpedido["sucursal"] = dtpedidocab.Rows[0]["sucursal"];
                 drordenpedido["oficina"] = dtpedidocab.Rows[0]["oficina"];
                 drordenpedido["idbodega"] = dtpedidocab.Rows[0]["idbodega"];

                 // The entry date is set only for new orders, so updates keep the original date.
                 if (pedidonuevo)
                     drordenpedido["fecha_ingreso"] = hoy.ToString();
                 drordenpedido["tipo_idcliente"] = dtclientes.Rows[0]["tipo_idcliente"];
                 drordenpedido["numero_idcliente"] = dtclientes.Rows[0]["numero_idcliente"];
                 drordenpedido["id_direccion"] = direccion;
                 drordenpedido["codigo_vendedor"] = dtclientes.Rows[0]["vendedor"];
                 drordenpedido["usuario_digitador"] =dtpedidocab.Rows[0]["usuario"];

                 // An invoiced order is refused. Nothing has been saved yet; only the in-memory
                 // row was changed.
                 if (drordenpedido["estado_pedido"].ToString().Equals("FA"))
                     return "Error|\nEl pedido " + numpedido_text + " se encuentra facturado.";
                 
                 // PI is the default state; it changes to AC below when any detail item is AC.
                 drordenpedido["estado_pedido"] = "PI";
                
                
                 drordenpedido["ipservidor"] = ipservidor;
                 
                 DataTable dtdetpedido = ds.Tables["PV_PedidoCalravex_Det"].Copy();
                 string codigos = "";



                 // preventa stays true only when no detail line has estadoitem "AC"; in that case
                 // the remote save is skipped and the reported state stays PI.
                 bool preventa = true;

                 foreach (DataRow dr in dtdetpedido.Rows)
                 {
                     if (dr["estadoitem"].ToString().Equals("AC"))
                         preventa = false;

                 }

                 // Checked after the state loop, but an empty detail still stops the save before
                 // totals are computed.
                 if (dtdetpedido.Rows.Count == 0)
                 {
                     return "Error|El pedido no tiene detalle";
                 }


                     DataTable ttotales = totales(dtdetpedido, IVA);

                     




                     drordenpedido["total"] = ttotales.Rows[0]["total"];

                     // Totals of 0.02 or less are rejected: 0.02 fails, 0.03 passes on to the
                     // minimum-sale check.
                     if (Convert.ToDecimal(drordenpedido["total"]) <= 0.02m)
                     {
                         return "Error|\nEl total del pedido debe ser mayor a 2 centavos.";
                     }

                     drordenpedido["subtotal"] = ttotales.Rows[0]["subtotal"];
                     drordenpedido["total_iva"] =  ttotales.Rows[0]["ivatotal"];
                     drordenpedido["descuentos"] = ttotales.Rows[0]["descuentos"];
                     drordenpedido["base_siniva"] = ttotales.Rows[0]["base0"];
                     drordenpedido["base_iva"] = ttotales.Rows[0]["baseiva"];
                     drordenpedido["ciudad"] = dtclientes.Rows[0]["cod_ciudad"];
                     drordenpedido["observaciones_autorizacion"] = observacionaut;
                     drordenpedido["observaciones_factura"] = obsevacionfact;

                     //VALIDACION PARA NO GUARDAR PEDIDOS SIN EL MINIMO DE VENTA
                     decimal ventaminima=100;
                     // An empty venta_minima_pedido (including DBNull, whose ToString is empty)
                     // keeps the default of 100. A total of 85.40 for such a client is rejected.
                     if (dtclientes.Rows[0]["venta_minima_pedido"].ToString() != "")
                         ventaminima = Convert.ToDecimal(dtclientes.Rows[0]["venta_minima_pedido"]);

                     decimal ventatotal = Convert.ToDecimal(drordenpedido["total"].ToString());

                     if (ventatotal < ventaminima)
                     {
                         return "Error|El pedido no sobrepasa la venta mínima configurada al cliente";
                     }

                     if (!preventa)
                         drordenpedido["estado_pedido"] = "AC";

                     // An existing row is already in ordenpedido, so only a new row is added.
                     if (pedidonuevo)
                         ordenpedido.Rows.Add(drordenpedido);

                     // The four columns identifying a remote header are set as key before the
                     // table is copied into the DataSet.
                     ordenpedido.PrimaryKey = new DataColumn[] { ordenpedido.Columns["numero_ordenpedido"], 
                                                                 ordenpedido.Columns["sucursal"],
                                                                 ordenpedido.Columns["oficina"],
                                                                 ordenpedido.Columns["idbodega"] };

                     DataSet dstemp = new DataSet();

                     dstemp.Tables.Add(ordenpedido.Copy());

                     string msg;

                     // Only orders with an AC item are written remotely, as an insert or update
                     // depending on pedidonuevo.
                     if (!preventa)
                         msg = difar.guardarvariastablas(dstemp.Copy(), new bool[] { pedidonuevo });
                     else
                         msg = "OK";



                     // Reached with "OK" either after a successful remote save or directly when
                     // preventa skipped it.
                     if (msg.Equals("OK"))
                     {
                         // Example result: "OK|Pedido guardado en estado AUTORIZACION COMERCIAL
                         // >1234".
                         string exito = "OK|Pedido guardado en estado " + cambiarestado(ordenpedido.Rows[0]["estado_pedido"].ToString()) + " >" +  ordenpedido.Rows[0]["numero_ordenpedido"];

                         DataTable dt_cabeceras = null;

                         LD_PedidosCalravex ld_pedido = new LD_PedidosCalravex(app, bdd);

                         //recupero cabecera
                         dt_cabeceras = this.pedidocab("numero_pedido= "+numpedido_text+" and sucursal='"+sucursal+"' and oficina='"+oficina+"' and idbodega='"+bodega+"' ", "");
                         
                         //modifico estado pedido cabecera
                         dt_cabeceras.Rows[0]["estado_pedido"] = ordenpedido.Rows[0]["estado_pedido"].ToString();

                         //estableciendo llaves primarias
                         dt_cabeceras.PrimaryKey = new DataColumn[] { dt_cabeceras.Columns["numero_pedido"], 
                                                                      dt_cabeceras.Columns["sucursal"],
                                                                      dt_cabeceras.Columns["oficina"],
                                                                      dt_cabeceras.Columns["idbodega"] };

                         //copiar en el dataset
                         DataSet dscabeceras = new DataSet();
                         dscabeceras.Tables.Add(dt_cabeceras.Copy());

                         // Saves the reloaded local header as an update. If no local header
                         // matched, Rows[0] has already thrown, and the outer catch reports an
                         // error although the remote save has already happened.
                         string msgcabecera = guardarvariastablas(dscabeceras.Copy(), new bool[] { false }, numpedido);
                         // A local update failure is appended to the message, which still begins
                         // with "OK|".
                         if (!msgcabecera.Contains("OK"))
                         {
                             exito = exito + "\nError al actualizar el estado del pedido: "+ msgcabecera;
                         }

                         return exito;
                     }
                     // The remote save's own message is passed on after the "Error|" prefix.
                     string mensaje_error = "Error|El pedido no se guardo\nErrores:\n" + msg;
                     if (!codigos.Equals(""))
                     {

                         mensaje_error = mensaje_error + "\nErrores2:\n{" + codigos + "{";
                     }
                     return mensaje_error;
                 }
                 else
                 {
                     return "Error|Error al sacar la estructura de la tabla, intente nuevamente";
                 }
             }
             catch (Exception ex)
             {
                    // Any exception, including missing tables, columns or rows in ds, ends here as
                    // an "Error|" message.
                    return "Error|No grabo porque\nErrores:\n" +  ex.Message ;
             }
         }


         /// <summary>
         /// Builds a one-row table of order amounts from the detail rows. IVA is a percentage, so
         /// 12 means 12%. Each row needs total, pvf, cantidad, descuento2, convertibilidad and iva,
         /// all convertible to decimal except iva.
         /// </summary>
         private DataTable totales(DataTable dtpedido,decimal IVA)
         {
             decimal subtotal = 0; //sumatorio total con iva y sin iva sin los descuentos
             decimal descuentos = 0;
             decimal base0 = 0; //base imponible sin iva
             decimal baseiva = 0; //base imponible
             decimal ivatotal = 0; //valor total del iva
             decimal total = 0; //valor total del pedido

             // Each line's total counts toward subtotal and goes to baseiva when iva is "S" or to
             // base0 otherwise.
             foreach (DataRow dr in dtpedido.Rows)
             {
                 subtotal = subtotal+Convert.ToDecimal(dr["total"]) ;
                 // The discount rate (descuento2 + convertibilidad)/100 is rounded to two places
                 // with Math.Round's default to-even rule, then applied and rounded again. With
                 // pvf 10, cantidad 3, descuento2 5 and convertibilidad 2.5, 0.075 becomes 0.08
                 // and the discount is 2.40.
                 descuentos = descuentos + Math.Round((Convert.ToDecimal(dr["pvf"]) * Convert.ToDecimal(dr["cantidad"]) * Math.Round((Convert.ToDecimal(dr["descuento2"]) + Convert.ToDecimal(dr["convertibilidad"]) )/100m,2)),2);

                 if (dr["iva"].ToString().Equals("S"))
                     baseiva += Convert.ToDecimal(dr["total"]);
                 else
                    base0 += Convert.ToDecimal(dr["total"]);
             }

             // Tax is charged only on the taxed base. With baseiva 100, base0 50 and IVA 12,
             // ivatotal is 12.00 and total is 162.00.
             ivatotal = Math.Round((baseiva * IVA / 100m), 2);
             // descuentos is reported but not subtracted here; the total uses the line totals as
             // they are.
             total = base0 + baseiva + ivatotal;

             DataTable totales = new DataTable("totales");

             totales.Columns.Add("subtotal",typeof(decimal));
             totales.Columns.Add("descuentos", typeof(decimal));
             totales.Columns.Add("base0", typeof(decimal));
             totales.Columns.Add("baseiva", typeof(decimal));
             totales.Columns.Add("ivatotal", typeof(decimal));
             totales.Columns.Add("total", typeof(decimal));

             // Values are set as strings and converted by the decimal columns; column names match
             // what grabarpedido reads.
             DataRow tot = totales.NewRow();

             tot["base0"] = base0.ToString();
             tot["baseiva"] = baseiva.ToString();
             tot["descuentos"] = descuentos.ToString();
             tot["total"] = total.ToString();
             tot["ivatotal"] = ivatotal.ToString();
             tot["subtotal"] = subtotal.ToString();

             totales.Rows.Add(tot);

             return totales;

         }

         /// <summary>
         /// Lists the nine order state codes with their descriptions, the same pairs that
         /// cambiarestado maps.
         /// </summary>
         public DataTable estadopedidos()
         {
             DataTable dtEstados = new DataTable("estados");
             dtEstados.Columns.Add("estado", typeof(string));
             dtEstados.Columns.Add("descripcion", typeof(string));

             dtEstados.Rows.Add("P", "PENDIENTE");
             dtEstados.Rows.Add("PI", "POR IMPRIMIR");
             dtEstados.Rows.Add("PF", "POR FACTURAR");
             dtEstados.Rows.Add("AC", "AUTORIZACION COMERCIAL");
             dtEstados.Rows.Add("AF", "AUTORIZACION FINANCIERA");
             dtEstados.Rows.Add("FA", "FACTURADO");
             dtEstados.Rows.Add("N", "ANULADO");
             dtEstados.Rows.Add("NC", "NEGADO COMERCIAL");
             dtEstados.Rows.Add("NF", "NEGADO FINANCIERO");

             return dtEstados; 
         }

         /// <summary>
         /// Turns a state code into its label for result messages, as in the "OK|" text of
         /// grabarpedido.
         /// </summary>
         public string cambiarestado(string estado)
         {
             switch (estado)
             {
                 case "P":
                     return "PENDIENTE";
                 case "PI":
                     return "POR IMPRIMIR";
                 case "PF": //= PENDIENTE DE FACTURACIÓN
                     return "POR FACTURAR";
                 case "AC": //= AUTORIZACIÓN COMERCIAL
                     return "AUTORIZACION COMERCIAL";
                 case"AF": //= AUTORIZACIÓN FINANCIERA
                     return "AUTORIZACION FINANCIERA";
                 case"FA": //= FACTURADO
                     return "FACTURADO";
                 case"N" : //= ANULADO
                     return "ANULADO";
                 case"NC" : //= NEGADO AUTORIZACIÓN COMERCIAL
                     return "NEGADO COMERCIAL";
                 case"NF": //= NEGADO AUTORIZACIÓN FINANCIERA
                     return "NEGADO FINANCIERO";
                 // Any unknown code, including an empty one, is shown as PENDIENTE.
                 default:
                     return "PENDIENTE";

             }
         }
    }
}
