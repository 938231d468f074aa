/*
 * Forwards queries and saves to one ADRecepcion instance and mostly returns its results unchanged.
 * The lookup lists estado, estados, TipoID and caja are built in memory instead, each as a fresh
 * two-column table. Some saves prepare their input first: they remove display columns from the
 * caller's tables, or call grabarubiart on a new ADMTransporteProxy and pass the returned
 * transaction along with the data. SacarOficinas turns a comma-separated list into a quoted SQL
 * list. AsignarPedidos leaves a DataSet on the shared data-layer object for later calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using LogicaDatosRecepcion;
using System;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMRecepcionProxy
    {
        public DataTable Proveedores()
        {
            return adRecepcion.Proveedores();
        }
        public DataTable Hangar(string hangar, string todos, string estado)
        {
            // All three filters are passed as strings with no conversion or defaulting, so an
            // empty value reaches the data layer exactly as given.
            return adRecepcion.Hangar(hangar, todos, estado);
        }
        public DataTable Documetos(string t, string oc) 
        {
            return adRecepcion.Documetos(t, oc);
        }
        public DataTable sacarMovimientos(string tipo_movimiento) 
        {
            return adRecepcion.sacarMovimientos(tipo_movimiento);
        }
        public DataTable SacarMovimientosChbox(string tipo_movimiento)
        {
            return adRecepcion.SacarMovimientosChbox(tipo_movimiento);
        }
        public DataTable sacarMovimientos(string tipo_movimiento, string descripcion) 
        {
            // The one-argument and two-argument overloads go to matching overloads on the data
            // layer. SacarMovimientosChbox is a separate data-layer method that takes the same
            // single argument.
            return adRecepcion.sacarMovimientos(tipo_movimiento, descripcion);
        }
        /// <summary>
        /// Este metodo se encarga de sacar los datos de una sentencia sql
        /// </summary>
        /// <param name="sentence">Este campo es la cadena sql a ejecutar o una funcion sp</param>
        /// <param name="tabla">El nombre de la tabla que se insertara</param>
        /// <returns>Me retorna un datatable con los datos</returns>
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            // No escaping or validation is applied here, so the SQL text the caller builds reaches
            // the data layer exactly as written.
            return adRecepcion.EjecutarSQL(sentence, tabla);
        }
        public DataTable estado()
        {
            // It holds two rows, ACTIVO then INACTIVO, with the display column estado and the code
            // column codestado holding the same word. A new table is built on every call.
            DataTable table = new DataTable("estados");
            table.Columns.Add("estado");
            table.Columns.Add("codestado");
            DataRow fila = table.NewRow();

            fila["estado"] = "ACTIVO";
            fila["codestado"] = "ACTIVO";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["estado"] = "INACTIVO";
            fila["codestado"] = "INACTIVO";
            table.Rows.Add(fila);

            return table;
        }
        public DataTable TipoID()
        {
            // tipo holds the code and tipo1 a label ending in a colon, for example RUC paired with
            // Ruc:. The rows come in the order CEDULA, RUC, PASAPORTE.
            DataTable table = new DataTable("tipoID");
            table.Columns.Add("tipo");
            table.Columns.Add("tipo1");
            DataRow fila = table.NewRow();

            fila["tipo"] = "CEDULA";
            fila["tipo1"] = "Cedula:";
            table.Rows.Add(fila);
            fila = table.NewRow();
            fila["tipo"] = "RUC";
            fila["tipo1"] = "Ruc:";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["tipo"] = "PASAPORTE";
            fila["tipo1"] = "Pasaporte:";
            table.Rows.Add(fila);

            return table;
        }
        //sacar factura
        public DataTable SacarFacturaDet(string factura)
        {
            return adRecepcion.SacarFacturaDet(factura);
        }
        // devuelve una tabla con los datos del kardex
        public DataTable SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega,
            string movimiento, string fechai, string fechaf, string articulo)
        {
            // All eight filters, including the two dates fechai and fechaf, are strings; no
            // parsing or formatting happens here.
            return adRecepcion.SacarMovimentoKardex(compania, sucursal, oficina, id_bodega,
                                                movimiento, fechai, fechaf, articulo);
        }
        // devuelve una tabla con los datos del kardex
        public DataTable SacarMovimentoKardexHistorico(string compania, string sucursal, string oficina, string id_bodega,
            string movimiento, string fechai, string fechaf, string articulo)
        {
            // It takes the same eight arguments in the same order as SacarMovimentoKardex, but
            // routes them to the data layer's Historico method.
            return adRecepcion.SacarMovimentoKardexHistorico(compania, sucursal, oficina, id_bodega,
                                                movimiento, fechai, fechaf, articulo);
        }
        // devuelve la tabla del motvimiento del kardex
        public DataTable sacarMotivomov(string causa) 
        {
            return adRecepcion.sacarMotivomov( causa) ;
        }
        /// <summary>
        /// Sacar si un articulo tiene articulos hijos de kit 
        /// </summary>
        /// <param name="compania"></param>
        /// <param name="articulo"></param>
        /// <returns></returns>
        public DataTable sacarArticulosKit(string compania, string articulo)
        {
            return adRecepcion.sacarArticulosKit(compania, articulo);
        }
        public DataTable sacarArticulosNoKit(string articulo)
        {
            // Unlike sacarArticulosKit, this takes no compania argument.
            return adRecepcion.sacarArticulosNoKit(articulo);
        }
        /// <summary>
        /// Sacar articulos
        /// </summary>
        /// <param name="compania"></param>
        /// <param name="articulos"></param>
        public DataTable sacarArticulos(string compania, string articulos)
        {
            return adRecepcion.sacarArticulos(compania, articulos);
        }
        // devuelve la secuencia al momento de guardar
        public long SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            return adRecepcion.SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }
        // devuelve el numero del maestro de movimientos de inventario
        public long SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov)
        {
            // Like SacarSecuenciaMovInvent it returns a long straight from the data layer, but it
            // also needs tipomov.
            return adRecepcion.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }
        /// <summary>
        /// sacar clientes
        /// </summary>
        /// <param name="cedula"></param>
        /// <returns></returns>
        public DataTable SacarCliente(string cedula)
        {
            return adRecepcion.SacarCliente(cedula);
        }
        
        //facktura cabecera
        public DataTable SacarFacturaCab(string factura, string tipoDocumento)
        {
            // The header lookup also takes tipoDocumento, while SacarFacturaDet takes only the
            // invoice number.
            return adRecepcion.SacarFacturaCab(factura, tipoDocumento);
        }
        
        //cabecera devolucion
        public DataTable SacarDesglosecanc(string factura)
        {
            return adRecepcion.SacarDesglosecanc(factura);
        }
        //detalle devolucion
        public DataTable SacarDetallecanc(string factura)
        {
            // Both this method and SacarDesglosecanc are keyed only by the invoice string.
            return adRecepcion.SacarDetallecanc(factura);
        }


        // forma de pago
        public DataTable formaspagos(string forma_pago)
        {
            return adRecepcion.formaspagos(forma_pago);
        }
        // tarjetas
        public DataTable tarjeta(string tarjeta)
        {
            return adRecepcion.tarjeta(tarjeta);
        }

        public DataTable estados()
        {
            // It holds five rows in this order: ASIGNADO, CAMBIADO, ATENDIDO, CANCELADO, NO
            // ENTREGADO. The column names match those of estado(), but the values differ, and NO
            // ENTREGADO contains a space, so it must be matched as the whole string.
            DataTable table = new DataTable("estados");
            table.Columns.Add("estado");
            table.Columns.Add("codestado");
            DataRow fila = table.NewRow();

            fila["estado"] = "ASIGNADO";
            fila["codestado"] = "ASIGNADO";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["estado"] = "CAMBIADO";
            fila["codestado"] = "CAMBIADO";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["estado"] = "ATENDIDO";
            fila["codestado"] = "ATENDIDO";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["estado"] = "CANCELADO";
            fila["codestado"] = "CANCELADO";
            table.Rows.Add(fila);

            fila = table.NewRow();
            fila["estado"] = "NO ENTREGADO";
            fila["codestado"] = "NO ENTREGADO";
            table.Rows.Add(fila);
            return table;
        }
        public DataTable BuscarOC(string proveedor, string oc)
        {
            return adRecepcion.BuscarOC(proveedor, oc);
        }
        public DataTable TodosLosTurnos()
        {
            return adRecepcion.TodosLosTurnos();
        }
        public DataTable Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar,string turno, string estado)
        {
            // All eight filters are strings, so swapping fecha and fechaf, or hangar and turno,
            // would still compile; argument position is the only guard.
            return adRecepcion.Turno(proveedor,  documento, codigo,  fecha,  fechaf,  hangar, turno, estado);
        }
        public DataTable Turno(string turno) 
        {
            // This single-argument overload looks up by turno alone.
            return adRecepcion.Turno(turno);
        }
        
        public DataTable Clases(string clase)
        {
            return adRecepcion.Clases(clase);
        }
        public DataTable Lineas(string clase)
        {
            return adRecepcion.Lineas(clase);
        }
        public DataTable  SacarArticulosB( string compania) 
        {
            return adRecepcion.SacarArticulosB( compania);
        }
        /// <summary>
        /// Sacar articulos si es no cea devuelve solo los no ceas
        /// </summary>
        /// <param name="descrip"></param>
        /// <param name="codigo"></param>
        /// <param name="cla"></param>
        /// <param name="lin"></param>
        /// <param name="kit"></param>
        /// <returns></returns>
        public DataTable SacarArticulos(string descrip, string codigo, string cla, string lin, bool kit)
        {
            // This name differs from sacarArticulos only by letter case. C# treats them as
            // separate methods, and this one takes text filters plus a kit flag instead of
            // compania.
            return adRecepcion.SacarArticulos( descrip,  codigo,  cla,  lin,  kit);
        }

        public DataTable CodigoBarrasArticulos(string codigo, string caja)
        {
            // This overload adds caja; the one-argument overload further down passes only the
            // barcode.
            return adRecepcion.CodigoBarrasArticulos(codigo, caja);
        }
        public DataTable caja()
        {
            // descripcion holds the label and escaja a flag: S for UNIDAD MEDIDA BODEGA and N for
            // UNIDAD MEDIDA POS. The columns are built as explicit DataColumn objects, but the
            // result is the same kind of fresh two-column table as the other lists.
            DataTable miDatatable = new DataTable("Caja");
            DataColumn micolum = new DataColumn("descripcion");
            miDatatable.Columns.Add(micolum);
            micolum = new DataColumn("escaja");
            miDatatable.Columns.Add(micolum);
            DataRow newRow;
            newRow = miDatatable.NewRow();
            newRow["descripcion"] = "UNIDAD MEDIDA BODEGA";
            newRow["escaja"] = "S";
            miDatatable.Rows.Add(newRow);
            newRow = miDatatable.NewRow();
            newRow["descripcion"] = "UNIDAD MEDIDA POS";
            newRow["escaja"] = "N";
            miDatatable.Rows.Add(newRow);
            return miDatatable;
        }
        public DataTable sacarcausas(string cod_causa, string descripcion, string abrebviatura) 
        {
            return adRecepcion.sacarcausas( cod_causa, descripcion, abrebviatura);
        
        }
        public DataTable sacarcausas(string mov) 
        {
            // This overload filters by movement only, while the three-argument one filters by
            // code, description and abbreviation.
            return adRecepcion.sacarcausas( mov);
        }
        
        // sacar kardexmov
        public DataTable SacarKardexCaus(string caus) 
        {
            return adRecepcion.SacarKardexCaus( caus);
        }
        public bool grabar(DataTable dtTable)
        {
            return adRecepcion.grabar(dtTable);
        }
        public bool grabar(DataSet obj)
        {
            return adRecepcion.grabar(obj);
        }
        public bool grabarOficinas(DataTable dtTable)
        {
            // This forwards to the same grabar(DataTable) overload as grabar above, so the two
            // methods behave identically.
            return adRecepcion.grabar(dtTable);
        }
        /// <summary>
        /// Metodo para sacar la cabecera de la orden de compra ingresada
        /// </summary>
        /// <param name="orden">Numero de orden de compra</param>
        /// <returns></returns>
        public DataTable sacarOrdenCompraCab(string orden)
        {
            return adRecepcion.sacarOrdenCompraCab(orden);
        }
        /// <summary>
        /// Metodo para sacar el detalle de la orden de compra ingresada
        /// </summary>
        /// <param name="orden">Numero de orden de compra</param>
        /// <returns>retorna un dattable</returns>
        public DataTable sacarOrdenCompraDet(string orden)
        {
            return adRecepcion.sacarOrdenCompraDet(orden);
        }
        public DataTable CodigoBarrasArticulos(string codigobarra)
        {
            return adRecepcion.CodigoBarrasArticulos(codigobarra);
        }
        public int SacarUltimoidRecibirCabecera()
        {
            // The id comes back as an int, unlike the sequence methods above, which return long.
            return adRecepcion.SacarUltimoidRecibirCabecera();
        }
        public DataTable SacarRecibirDetalle(string id)
        {
            return adRecepcion.SacarRecibirDetalle(id);
        }
        public DataTable SacarRecibirCabecera(string id)
        {
            return adRecepcion.SacarRecibirCabecera(id);
        }

        /// <summary>
        /// /Grabar recibir articulos
        /// </summary>
        /// <param name="dtTableCab"></param>
        /// <param name="dtTableDet"></param>
        /// <returns></returns>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet, DataSet obj)
        {
            // The caller's detail table loses its descripcion column before saving, so that column
            // must exist or ArgumentException is thrown. The header table and the DataSet are left
            // untouched.
            dtTableDet.Columns.Remove("descripcion");
            return adRecepcion.grabar(dtTableCab, dtTableDet, obj);
        }
        /// <summary>
        /// Grabar empaquetar
        /// </summary>
        /// <param name="dtTable"></param>
        /// <returns></returns>
        public bool grabark(DataTable dtTable, DataSet obj)
        {
            // stock is removed first. If stock is missing, the call throws with the table
            // unchanged. If only descripcion is missing, stock has already been removed when the
            // exception is raised.
            dtTable.Columns.Remove("stock");
            dtTable.Columns.Remove("descripcion");
            // The stripped table and the DataSet go to the data layer's two-argument grabar
            // overload.
            return adRecepcion.grabar(dtTable, obj);

        }
        public bool grabardev(DataTable dtTableCab, DataTable dtTableDet, DataTable dtUbicacion, DataSet obj)
        {
            // A new ADMTransporteProxy is created on every call. grabarubiart runs on the location
            // table before anything else, and its returned transaction is later passed along with
            // header and detail.
            IDbTransaction transaccion = new ADMTransporteProxy().grabarubiart(dtUbicacion);
            // This runs after grabarubiart. A detail table without descripcion therefore raises
            // ArgumentException once the location step has already run, and that transaction is
            // not passed on.
            dtTableDet.Columns.Remove("descripcion");
            return adRecepcion.grabar(dtTableCab, dtTableDet, transaccion, obj);
        }
        
        public DataTable SacarOficinasDev(string oficina) 
        {
            return adRecepcion.SacarOficinasDev( oficina);
        }
        public DataTable SacarOficinasTOD(string oficina) 
        {
            return adRecepcion.SacarOficinasTOD( oficina);
        }
        public DataTable SacarBodegasTOD(string oficina) 
        {
            return adRecepcion.SacarBodegasTOD( oficina);
        }
        public DataTable SacarKardexMov(string mov) 
        {
            return adRecepcion.SacarKardexMov( mov);
        }
        public DataTable SacarOficinas(string sucursal, string descripcion, string oficinas, string oficinano )
        {
            // The list is split on commas with no trimming, so spaces stay inside the quotes: "01,
            // 02" ends up as '01',' 02'. A null oficinas throws NullReferenceException here.
            string[] items = oficinas.Split(new char[] { ',' });
            string itemsInSql = "";
            for (int i = 0; i < items.Length; i++)
            {
                // Doubling single quotes keeps a value such as O'B from closing the literal; it
                // becomes 'O''B'.
                string item = items[i].Replace("'", "''");
                // The first item starts the list and later items are appended with a leading
                // comma, so input 01,02 gives the text '01','02'.
                if (itemsInSql.Equals(""))
                    itemsInSql = "'" + item + "'";
                else
                    itemsInSql += (",'" + item + "'");
            }
            // An empty oficinas splits into one empty item, which becomes two quotes; this check
            // resets it so the data layer gets an empty string. Input of a single comma gives
            // '','' and is not reset.
            if (itemsInSql.Equals("''"))
                itemsInSql = "";

            // oficinano is passed through raw, without the quoting applied to oficinas.
            return adRecepcion.SacarOficinas(sucursal, descripcion, itemsInSql, oficinano);
        }
        public DataTable SacarOficinas(string sucursal, string oficina, string idbodega)
        {
            // This overload takes an office and a bodega id in place of a comma-separated list,
            // and does no quoting.
            return adRecepcion.SacarOficinas(sucursal, oficina, idbodega);
        }
        public DataTable SacarSucursales()
        {
            return adRecepcion.SacarSucursales();
        }
        public string SacarSiguienteidDesgCanc()
        {
            return adRecepcion.SacarSiguienteidDesgCanc();
        }
        /// <summary>
        ///  devuelve el siguiente id de devolucion
        /// </summary>
        /// <param name="oficina"></param>
        public string SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega)
        {
            // All five identifiers are passed as strings, and the next id comes back as a string
            // rather than a number.
            return adRecepcion.SacarSiguienteidDev(oficina, compania, sucursal, idpunto, idbodega);
        }
        public bool grabars(DataTable dtTableCab, DataTable dtTableDet)
        {
            // Unlike the three-argument grabar, this leaves the detail table's columns intact and
            // passes no DataSet.
            return adRecepcion.grabar(dtTableCab, dtTableDet);
        }
        public DataTable BuscarOCEas(string proveedor, string oc)
        {
            // It takes the same two arguments as BuscarOC but calls the data layer's BuscarOCEas
            // method.
            return adRecepcion.BuscarOCEas(proveedor, oc);
        }
        public DataTable SacarAmbiente() 
        {
            return adRecepcion.SacarAmbiente();
        }

        public Boolean grabarconTRCDP(DataSet bddeasy, DataSet bddCDP, string[] xml, string ipserver)
        {
            // Without a location table no transaction is created here; both DataSets, the xml
            // array and ipserver go to grabarconTR.
            return adRecepcion.grabarconTR(bddeasy, bddCDP, xml, ipserver);
        }
        public Boolean grabarconTRCDP(DataSet bddeasy, DataSet bddCDP, DataTable dtUbicacion, string[] xml, string ipserver)
        {
            // This follows the same transaction-first order as grabardev: the location save runs
            // first, then its transaction goes with both DataSets to grabarconTRCDPATR.
            IDbTransaction transaccion = new ADMTransporteProxy().grabarubiart(dtUbicacion);
            return adRecepcion.grabarconTRCDPATR(bddeasy, bddCDP, transaccion, xml, ipserver);
        }
        public String grabarconTRCDPstr(DataSet bddeasy, DataSet bddCDP, string[] xml, string ipserver)
        {
            // This mirrors grabarconTRCDP but returns the data layer's string result instead of a
            // Boolean.
            return adRecepcion.grabarconTRstr(bddeasy, bddCDP, xml, ipserver);
        }
        public String grabarconTRCDPstrSuministros(DataSet bddeasy, DataSet bddCDP, string[] xml, string ipserver, Boolean esSuministros)
        {
            // This adds the esSuministros flag and otherwise passes the same arguments to a
            // separate data-layer method.
            return adRecepcion.grabarconTRstrSuministros(bddeasy, bddCDP, xml, ipserver, esSuministros);
        }
        public String grabarconTRCDPstr(DataSet bddeasy, DataSet bddCDP, DataTable dtUbicacion, string[] xml, string ipserver)
        {
            IDbTransaction transaccion = new ADMTransporteProxy().grabarubiart(dtUbicacion);
            // This is the string-returning form of the location overload, with the transaction
            // obtained from grabarubiart before the call.
            return adRecepcion.grabarconTRCDPATRstr(bddeasy, bddCDP, transaccion, xml, ipserver);
        }
        // devuelve la tabla de bodegaproducto en funcion del codigo de articulo
        public DataTable ObtenerArticulosBodegaProductos(string idBodega, string Oficina, string Sucursal, string codigos)
        {
            // codigos is a single string and is passed on without the splitting or quoting that
            // SacarOficinas applies.
            return adRecepcion.ObtenerArticulosBodegaProductos(idBodega, Oficina, Sucursal, codigos);
        }
        public DataTable SacarArticulosExistentes(string compania, string codigos)
        {
            return adRecepcion.SacarArticulosExistentes(compania, codigos);
        }
        /// <summary>
        /// Metodo para grabar pedidos y demas movimientos del ValravioEasySoft
        /// </summary>
        /// <param name="dsPedido">DataSet con toda la informacion de pedido</param>
        /// <param name="dsArtElimi">DataSet con los movientos de elimianr articulo</param>
        /// <returns></returns>
        public bool grabarPedidosValravioEasySoft(DataSet dsPedido, DataSet dsArtElimi)
        {
            return adRecepcion.grabarPedidosValravioEasySoft(dsPedido, dsArtElimi);
        }
        /// <summary>
        /// Metodo para enviar la informacion de los pedidos de aprobacion al adReepcion
        /// </summary>
        /// <param name="dsPedidos"></param>
        public void AsignarPedidos(DataSet dsPedidos)
        {
            // The proxy performs only this assignment. Every method uses the same data-layer
            // instance, so the DataSet stays in place for later calls on this proxy until it is
            // reassigned.
            adRecepcion.dsPedidos = dsPedidos;
        }
        /// <summary>
        /// sacar los id maximos
        /// </summary>
        /// <returns></returns>
        public int sacarUltimoIdPedidoPuntualAUT()
        {
            // The id comes back as an int straight from the data layer, with no adjustment here.
            return adRecepcion.sacarUltimoIdPedidoPuntualAUT();
        }
        public DataTable sacarPedidoPuntualnumero(string numerocompra)
        {
            return adRecepcion.sacarPedidoPuntualnumero(numerocompra);
        }
        public DataTable sacarPedidoPuntualDetalle(string numerocompra)
        {
            return adRecepcion.sacarPedidoPuntualDetalle(numerocompra);
        }
        /// <summary>
        /// saver los id maximos
        /// </summary>
        /// <returns></returns>
        public int sacarUltimoIdPedidoPuntualDetalle()
        {
            // This is the same kind of int lookup as sacarUltimoIdPedidoPuntualAUT, but for the
            // detail ids.
            return adRecepcion.sacarUltimoIdPedidoPuntualDetalle();
        }

        // para cambio de fecha
        public DataTable sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos)
        {
            return adRecepcion.sacarBodegaProducto( compania,  sucursal,  oficina,  idbodega,  articulos);
        }
        public bool guardarCambioFact(DataTable dtrecdetfact) 
        {
            return adRecepcion.guardarCambioFact(dtrecdetfact);
        }
        public DataTable SacarArticulosCodigoBarra(string descrip, string codigo, string cla, string lin, bool kit, string codigoBarra)
        {
            // It takes the same five filters as SacarArticulos, plus codigoBarra.
            return adRecepcion.SacarArticulosCodigoBarra(descrip, codigo, cla, lin, kit, codigoBarra);
        }
        public DataTable CargarEmpresa()
        {
            return adRecepcion.CargarEmpresa();
        }
        /// <summary>
        /// Metodo para sacar la informacion de bodegas de la base de datos.
        /// </summary>
        /// <returns>Informacion de bodegas</returns>
        public DataTable CargarBodegas()
        {
            return adRecepcion.CargarBodegas();
        }
        /// <summary>
        /// Metodo para saber si existe stock de los articulos
        /// </summary>
        /// <param name="codigoArticulos">Codigo de los articulos</param>
        /// <param name="oficina">Oficina de los articulos</param>
        /// <param name="sucursal">Sucursal de los articulos</param>
        /// <param name="idBodega">Id de la bodega</param>
        /// <returns></returns>
        public DataTable stockProductos(string codigoArticulos, string oficina, string sucursal, string idBodega)
        {
            return adRecepcion.stockProductos(codigoArticulos, oficina, sucursal, idBodega);
        }
        /// <summary>
        /// Metodo para sacar el stock de los articulos remotamente
        /// </summary>
        /// <param name="codigoArticulo">Codigo del articulo</param>
        /// <param name="oficina">Oficina</param>
        /// <param name="sucursal">Sucursal</param>
        /// <param name="idBodega">Id de la Bodega</param>
        /// <param name="ipWebService">Ip del webservice de la Sucursal</param>
        /// <returns></returns>
        public long stockProductoRemoto(string codigoArticulo, string oficina, string sucursal, string idBodega, string ipWebService)
        {
            // The stock value comes back as a long; ipWebService is passed through as given.
            return adRecepcion.stockProductoRemoto(codigoArticulo, oficina, sucursal, idBodega, ipWebService);
        }
        /// <summary>
        /// Metodo para sacar el precio "POS" de la base remota de los articulos
        /// </summary>
        /// <param name="codigoArticulo">Codigo del articulo</param>
        /// <param name="ipWebService">Ip del webservice de la Pos</param>
        /// <returns></returns>
        public long valor_Pos_ArticuloRemoto(string codigoArticulo, string ipWebService)
        {
            // The price is returned as a long, so callers receive a whole number from the data
            // layer.
            return adRecepcion.valor_Pos_ArticuloRemoto(codigoArticulo, ipWebService);
        }
        /// <summary>
        /// Metodo para guardar los datos de las tablas obtenidas de la Pos en nuestra Base.
        /// </summary>
        /// <param name="dsTablas">Set de datos con la informacion que se grabara.</param>
        public String GrabarTablas(DataSet dsTablas)
        {
            // The result is the data layer's string, not a Boolean as in the grabar methods.
            return adRecepcion.GrabarTablas(dsTablas);
        }
        public DataTable obtenerTipoEmpresas()
        {
            return adRecepcion.obtenerTipoEmpresas();
        }
        /// <summary>
        /// Metodo para obtener las transferencias masivas del web service remotamente
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerArticulosTransferenciasMasivas_Remoto(string idBodega, string codigosArticulos)
        {
            // This call adds its own fixed pair of strings, different in the second value from the
            // pair given to the data layer at field initialisation.
            return adRecepcion.obtenerArticulosTransferenciasMasivas_Remoto(idBodega, codigosArticulos,
                                                    "RECEPCION", "CONEXIONBDDTRA");
        }
        public DataTable stockProductos_Remoto(string codigoArticulos, string oficina, string sucursal, string idBodega)
        {
            // It takes the same four string arguments as stockProductos, routed to the data
            // layer's remote variant.
            return adRecepcion.stockProductos_Remoto(codigoArticulos, oficina, sucursal, idBodega);
        }
        /// <summary>
        /// Metodo para cargar bodegas por sucursal
        /// </summary>
        /// <returns></returns>
        public DataTable CargarBodegasTodos()
        {
            return adRecepcion.CargarBodegasTodos();
        }

        /// <summary>
        /// There is one data-layer object per proxy, built at field initialisation from two fixed
        /// strings. Every method shares it, including the DataSet set by AsignarPedidos.
        /// </summary>
        private LogicaDatosRecepcion.ADRecepcion adRecepcion = new LogicaDatosRecepcion.ADRecepcion("RECEPCION", "CONEXIONBDDREC");
    }
}
