/*
 * Routes client, article and agreement operations to one of two back ends. When
 * UbicacionLogicaNegocio equals "LOCAL", it calls the in-process LogicaNegocios_PV classes.
 * Otherwise it calls the ws_pventa SOAP service. In the remote branch, methods that check
 * SD_esPedido point a fresh SOAP client at /ws_puntoventa/ws_pventa.asmx on sd_ipServidorF; the
 * rest keep the client's configured endpoint. A few methods skip this routing, build SQL text
 * themselves and run it through EjecutarConsulta or the service, passing each text value through
 * EscaparComillas. UbicacionLogicaNegocio, SD_esPedido and sd_ipServidorF are read on every call,
 * so a change takes effect on the next call.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using LogicaNegocios_PV;
using LogicaNegociosPV.Proxy;
using LogicaNegociosSchema;

using System.Net.Http;
using Farma_Convenio;
using EstructuraRenvovel;
using ConsultasRenvovel;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        #region Metodos Cliente



        /// <summary>
        /// Fetches candidate clients matching an id and name, then cleans two text columns in the
        /// returned table before handing it back. The local and remote paths return the same table
        /// shape, and the cleanup below works on either.
        /// </summary>
        public DataTable ObtenerClientePrediccion(string numero_id, string Nombre)
        {
            DataTable dataTable = null;
            try
            {
                // The comparison is exact and case-sensitive, so any value other than "LOCAL",
                // including null, takes the web service path.
                if (UbicacionLogicaNegocio == "LOCAL")
                {
                    dataTable = new LogicaNegocios_PV.LN_CLIENTE().ObtenerClientePrediccion(numero_id, Nombre);
                }
                else
                {
                    if (SD_esPedido)
                    {
                        // Each call builds a new SOAP client, and only this branch overrides the
                        // endpoint. The URL is always plain http with the fixed path, and
                        // sd_ipServidorF may carry a port, as in "host:8080".
                        ws_pventa.ws_pventaSoapClient web_service_tienda = new ws_pventa.ws_pventaSoapClient();
                        web_service_tienda.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                        dataTable = web_service_tienda.LN_CLIENTE_ObtenerClientePrediccion(numero_id, Nombre);
                    }
                    else
                    {
                        // No endpoint override here, so the address comes from the client's
                        // configuration.
                        ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                        dataTable = web_service_pventa.LN_CLIENTE_ObtenerClientePrediccion(numero_id, Nombre);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure from either back end becomes a null return, so callers must check
                // for null rather than catch.
                dataTable = null;
            }

            if (dataTable != null)
            {
                // Rows are edited in place on the returned table, so the caller receives the
                // cleaned values and no copy is made.
                foreach (DataRow row in dataTable.Rows)
                {
                    // The try sits per row, so a row that fails keeps its original values while
                    // later rows are still processed. If a column is missing, every row fails and
                    // the table comes back uncleaned.
                    try
                    {
                        // Mode 0 is passed to Eliminar_Caracteres_Especiales for both nombre_razon
                        // and direccion; a DBNull cell becomes an empty string through ToString
                        // before cleaning.
                        row["nombre_razon"] = Eliminar_Caracteres_Especiales(row["nombre_razon"].ToString(), 0);
                        row["direccion"] = Eliminar_Caracteres_Especiales(row["direccion"].ToString(), 0);
                    }
                    catch (Exception ex)
                    { }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Replaces the local copy of one client and its addresses with the rows held on the matriz
        /// linked server. It returns true only when the client row exists locally afterwards.
        /// </summary>
        public bool bajarClienteMatriz(string documento)
        {
            // When MetodoVerificarConeccionMatriz reports no connection, the method returns false
            // at once and no SQL is sent.
            if (MetodoVerificarConeccionMatriz())
            {
                bool exito = false;
                // Runs as one batch: it deletes the local addresses, then the client, inserts the
                // client from matriz, then its addresses. The final select of the local row is
                // what the row count below measures. If the client is absent on matriz, the local
                // rows are still deleted and nothing is inserted, so the result is false. The
                // address insert names no columns, so the select list must match the local
                // tbl_direcciones column order position by position.
                string sql = @"delete from tbl_direcciones where numero_idcliente='"+ EscaparComillas(documento) + @"';
                    delete from tbl_clientes where numero_idcliente='" + EscaparComillas(documento) + @"';
                    insert tbl_clientes (compania,tipo_idcliente,numero_idcliente,nombre_razon,nombre_comercial,tipo_cliente,estatus,
                    fecha_ingresocliente,codigo_vendedor,comentario,esproveedor,tipo_idgrupo,numeroid_grupo,esgrupo,email,contribuyente_especial,
                    esempleado,usuario_creacion,fecha_creacion,ENVIO_POS,estado_cartera,cli_logica_convenios,cli_fecha_nacimiento,cli_sexo,cve_id_estado_validacion,
                    cli_id_lugar_referencia,ciudad,codigo_categoria,licenciaCompraVentaConsep,fechaVigenciaConsep,excento_iva,tiene_bonificacion,convertibildad,
                    descuento_convertibilidad,venta_minima_pedido,excento_restriccion)
                    select compania,tipo_idcliente,numero_idcliente,nombre_razon,nombre_comercial,tipo_cliente,estatus,
                    fecha_ingresocliente,codigo_vendedor,comentario,esproveedor,tipo_idgrupo,numeroid_grupo,esgrupo,email,contribuyente_especial,
                    esempleado,usuario_creacion,fecha_creacion,ENVIO_POS,estado_cartera,cli_logica_convenios,cli_fecha_nacimiento,cli_sexo,cve_id_estado_validacion,
                    cli_id_lugar_referencia,ciudad,codigo_categoria,licenciaCompraVentaConsep,fechaVigenciaConsep,excento_iva,tiene_bonificacion,convertibildad,
                    descuento_convertibilidad,venta_minima_pedido,excento_restriccion 
                    from matriz.EasyGestionEmpresarial.dbo.tbl_clientes with(nolock) 
                    where numero_idcliente='" + EscaparComillas(documento) + @"';

                    insert tbl_direcciones
                    select tipo_idcliente,numero_idcliente,id_direccion,nombre_direccion,direccion,num_fono1,num_fono2,e_mail,ENVIO_POS,dir_no_establecimiento,
                    dir_nombre_establecimiento,dir_ext_telefono1
                    from matriz.EasyGestionEmpresarial.dbo.tbl_direcciones with(nolock) 
                    where numero_idcliente='" + EscaparComillas(documento) + @"'; select * from EasyGestionEmpresarial.dbo.tbl_clientes with(nolock) where numero_idcliente='" + EscaparComillas(documento) + "';";

                try
                {
                    // Success is judged only by the row count of the table EjecutarConsulta
                    // returns. Any exception, including one from a null table, becomes false.
                    DataTable dt = EjecutarConsulta(sql);
                    if (dt.Rows.Count > 0)
                        exito = true;
                    else
                        exito = false;
                }
                catch
                {
                    exito = false;
                }

                return exito;
            }
            else
                return false;
        }

        /// <summary>
        /// Looks up a client in the repository identified by cadenarepositorio. The local path
        /// opens LN_Repositorio with that string, and the remote path sends it along with the id.
        /// Exceptions are not caught here.
        /// </summary>
        public DataTable getClienteRepositorio(string cadenarepositorio, string numero_idcliente)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Repositorio(cadenarepositorio).getClienteRepositorio(numero_idcliente);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Repositorio_getClienteRepositorio(cadenarepositorio, numero_idcliente);
            }
        }

        /// <summary>
        /// Saves a client with its addresses as one DataSet named CLIENTE, with the client table
        /// first and the address table second. The receiving GrabarCliente gets both tables
        /// together in one call.
        /// </summary>
        public string GrabarCliente(DataTable dtCliente, DataTable dtDireccion)
        {
            //*  COLOCAMOS LOS DATATABLE DENTRO DEL DATASET  *
            //************************************************
            DataSet dts_cliente = new DataSet("CLIENTE");
            // Copies are added because a DataTable can belong to only one DataSet. The copies also
            // keep the caller's tables out of this set. The two tables must have distinct
            // TableName values, or Add throws a duplicate-name exception.
            dts_cliente.Tables.Add(dtCliente.Copy());
            dts_cliente.Tables.Add(dtDireccion.Copy());
            // The string result is passed through unchanged from whichever back end handled the
            // save.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().GrabarCliente(dts_cliente);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                    web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return web_service_pventa.LN_CLIENTE_GrabarCliente(dts_cliente);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                    return web_service_pventa.LN_CLIENTE_GrabarCliente(dts_cliente);
                }
            }
        }

        /// <summary>
        /// Writes one audit row per input row into log.tbl_AuditoriaCliente. It always uses the web
        /// service at its configured endpoint, whatever UbicacionLogicaNegocio or SD_esPedido hold.
        /// </summary>
        public bool GrabarClienteAuditoria(DataTable dtClienteAuditoria)
        {
            ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
            string sql = "";
            DataTable dt;

            // All rows go into a single batch string. For example, two input rows produce two
            // INSERT statements followed by the closing select, sent in one call.
            foreach ( DataRow row in dtClienteAuditoria.Rows)
            {
                // The INSERT names no columns, so the fourteen values must follow the table's
                // column order exactly. Each value is quote-escaped, and null or DBNull cells are
                // written as empty strings.
                sql += @"INSERT INTO [EasyGestionEmpresarial].[log].[tbl_AuditoriaCliente] " +
                @"VALUES ('"+ EscaparComillas(row["acl_oficina"]) + "','"+ EscaparComillas(row["acl_sucursal"]) + "','"+ EscaparComillas(row["acl_id_direccion"]) + "','"+ EscaparComillas(row["acl_ip_caja"]) + "','"+ EscaparComillas(row["acl_caja"]) + "','"+ EscaparComillas(row["acl_usuario"]) + "','"+ EscaparComillas(row["acl_idcliente"]) + "','"+ EscaparComillas(row["acl_tipo_idcliente"]) + "','"+ EscaparComillas(row["acl_motivo"]) + "','"+ EscaparComillas(row["acl_aplicacion"]) + "','"+ EscaparComillas(row["acl_datos_previos"]) + "','"+ EscaparComillas(row["acl_datos_actualizados"]) + "','"+ EscaparComillas(row["acl_fecha"]) + "','"+ EscaparComillas(row["envio_pos"]) + "');";
            }
            

            // The trailing select returns a one-row table named result after the inserts. A
            // non-empty result therefore means the batch reached its end. With an empty input
            // table only the select runs, and the method still returns true.
            dt = web_service_pventa.EjecutarConsultaNombreTabla(sql + "select 'ok' as result;", "result");
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Where is forwarded as written to either back end, with no escaping added here.
        /// </summary>
        public DataTable ObtenerTipoCliente(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().ObtenerTipoCliente(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_CLIENTE_ObtenerTipoCliente(Where);
            }


        }

        /// <summary>
        /// Returns the client table structure from the chosen back end; callers can use it to build
        /// a dtCliente for GrabarCliente.
        /// </summary>
        public DataTable SchemaClientes()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().SchemaClientes();
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_CLIENTE_SchemaClientes();
            }
        }

        /// <summary>
        /// Same as SchemaClientes but for addresses; it supplies the structure expected as
        /// dtDireccion in GrabarCliente.
        /// </summary>
        public DataTable SchemaDirecciones()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().SchemaDirecciones();
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_CLIENTE_SchemaDirecciones();
            }
        }

        /// <summary>
        /// Deletes the client's record from the repository named by cadenarepositorio and returns
        /// the back end's string result. Locally this goes through EjecutarDeleteSqlServer.
        /// </summary>
        public string deleteRegistroRepositorio(string cadenarepositorio, string numero_idcliente)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Repositorio(cadenarepositorio).EjecutarDeleteSqlServer(numero_idcliente);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Repositorio_deleteRegistroRepositorio(cadenarepositorio, numero_idcliente);
            }
        }

        /// <summary>
        /// Fetches a client by both id and id type. The remote method name uses LN_Cliente with
        /// this casing, unlike the LN_CLIENTE calls elsewhere.
        /// </summary>
        public DataTable ObtenerClienteExportador(string numero_idcliente, string tipo_idcliente)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().ObtenerClienteExportador(numero_idcliente, tipo_idcliente);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Cliente_ObtenerClienteExportador(numero_idcliente, tipo_idcliente);
            }
        }

        /// <summary>
        /// top(0) returns the columns of log.tbl_ActualizacionCliente with no rows, giving an empty
        /// table ready to be filled. The query always goes through EjecutarConsulta, whatever the
        /// location setting.
        /// </summary>
        public DataTable obtenerEstructuraActualizacionCliente()
        {
            return EjecutarConsulta("select top(0) * from [EasyGestionEmpresarial].[log].[tbl_ActualizacionCliente] with(nolock)");
        }

        /// <summary>
        /// Returns at most one PENDIENTE contact record for the client, or an empty table when
        /// there is none. Because top(1) has no ORDER BY, which row comes back when several exist
        /// is not fixed.
        /// </summary>
        public DataTable clienteContactabilidad(string numero_cliente)
        {
            return EjecutarConsulta("select top(1) * from [EasyGestionEmpresarial].[log].[tbl_ContactabilidadCliente] with(nolock) where coc_estado='PENDIENTE' and coc_id_cliente='" + EscaparComillas(numero_cliente)+"'");
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Brien becomes O''Brien. Convert.ToString turns null into an empty string, and DBNull
        /// also comes out as an empty string.
        /// </summary>
        private static string EscaparComillas(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }
        #endregion



        #region Metodos Artículos

        /// <summary>
        /// Article search that passes the descontinuado flag on. The remote path calls the
        /// ...ObtenerArticuloDesc variant of the service, which also takes the flag.
        /// </summary>
        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal, bool descontinuado)
        {
            // Every failure, local or remote, becomes a null return, so callers must check for
            // null.
            try
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, descontinuado);
                else
                {
                    if (SD_esPedido)
                    {
                        ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                        web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                        return web_service_pventa.LN_Articulos_ObtenerArticuloDesc(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, descontinuado);
                    }
                    else
                    {
                        ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                        return cliente.LN_Articulos_ObtenerArticuloDesc(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, descontinuado);
                    }

                }
            }
            catch (Exception ex)
            {
                
                return null;
            }
        }

        /// <summary>
        /// Overload without the flag. The local path fixes descontinuado to true, while the remote
        /// path calls the service method that takes no flag at all. Any exception gives null.
        /// </summary>
        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal)
        {
            try
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, true);
                else
                {
                    if (SD_esPedido)
                    {
                        ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                        web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                        return web_service_pventa.LN_Articulos_ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal);
                    }
                    else
                    {
                        ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                        return cliente.LN_Articulos_ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal);
                    }

                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }



        /// <summary>
        /// Returns the connection string reported by LN_Articulos, in-process or through the
        /// service.
        /// </summary>
        public string LN_Articulos_ObtenerConexion()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerConexion();
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerConexion();
            }
        }

        /// <summary>
        /// obtiene la lista de articulos de las planificaciones que estan finalizadas
        /// </summary>
        public DataTable ObtenerArticulosDePlanificaciones(string fechaIni, string fechaFin)
        {
            // Any failure gives null, unlike LN_Articulos_ObtenerArticulosMK, which returns an
            // empty table.
            try
            {
                // FECHA_FINALIZADO is turned into an eight-character yyyymmdd text by style 112
                // and compared as text, inclusive at both ends. The inputs are already strings, so
                // that conversion keeps only their first eight characters. They must therefore
                // arrive in yyyymmdd form for the comparison to order correctly.
                string sql = "select COD_ARTICULO codigo from [EasyGestionEmpresarial].[dbo].plan_articulos with(nolock) where convert(nvarchar(8),FECHA_FINALIZADO,112)>= convert(nvarchar(8), '" + EscaparComillas(fechaIni) + "', 112) and convert(nvarchar(8),FECHA_FINALIZADO,112)<= convert(nvarchar(8), '" + EscaparComillas(fechaFin) + "', 112)";
                return EjecutarConsulta(sql);
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards tipo, dato, sucursal and bodega unchanged to the chosen back end.
        /// </summary>
        public DataTable ObtenArticulos(string tipo, string dato, string sucursal, string bodega)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenArticulos(tipo, dato, sucursal, bodega);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenArticulos(tipo, dato, sucursal, bodega);
            }
        }

        /// <summary>
        /// Builds the minimarket article query with its class, line, unit and supplier columns. The
        /// compraDirecta flag picks how the ITE_MiniMarket return table is joined. This query
        /// always runs through EjecutarConsulta, whatever the location setting.
        /// </summary>
        public DataTable LN_Articulos_ObtenerArticulosMK(string Where, bool compraDirecta)
        {
            if (!compraDirecta)
            {
                try
                {
                    // A left join with the null test in its ON clause keeps every article. Only
                    // return rows whose adm_permite_devolucion is null are matched, so articles
                    // without such a row come back with a null adm_id_proveedor.
                    string sql = @"select 
                    a.*,c.descripcion as nombreclase,l.descripcion as nombrelinea,um.idunidadmedida,um.abreviatura, mnk.adm_id_proveedor
                    from tbl_articulos a(nolock)
                    inner join tbl_clases c(nolock) on
                    a.clase = c.clase
                    inner join tbl_lineas l(nolock) on
                    a.clase = l.clase
                    and a.linea = l.linea
                    INNER JOIN dbo.tbl_unidadmedida AS um with(nolock) ON
                     a.UNIDAD_POS = um.idunidadmedida
                     left join[ITE_MiniMarket].[mmk].[tbl_ArticulosDevolucionMinimarket] mnk(nolock)  on
                    a.codigo=mnk.adm_codigo_articulo COLLATE Modern_Spanish_CI_AS and mnk.adm_permite_devolucion is null";

                    // An empty Where adds no filter. A null Where throws here and ends in the
                    // empty table from the catch. Where is appended as raw SQL after the joins, so
                    // it should use the aliases a, c, l, um and mnk.
                    if (!Where.Equals(""))
                        sql += " where " + Where;

                    return EjecutarConsulta(sql);
                }
                catch (Exception ex)
                {
                    // Failures yield an empty table rather than null.
                    return new DataTable();
                }
            }
            else
            {
                try
                {
                    // Same columns, but the inner join keeps only articles that have a
                    // return-table row marked 'S', so adm_id_proveedor is filled for every row.
                    string sql = @"select 
                    a.*,c.descripcion as nombreclase,l.descripcion as nombrelinea,um.idunidadmedida,um.abreviatura, mnk.adm_id_proveedor
                    from tbl_articulos a(nolock)
                    inner join tbl_clases c(nolock) on
                    a.clase = c.clase
                    inner join tbl_lineas l(nolock) on
                    a.clase = l.clase
                    and a.linea = l.linea
                    INNER JOIN dbo.tbl_unidadmedida AS um with(nolock) ON
                     a.UNIDAD_POS = um.idunidadmedida
                     inner join[ITE_MiniMarket].[mmk].[tbl_ArticulosDevolucionMinimarket] mnk(nolock)  on
                    a.codigo=mnk.adm_codigo_articulo COLLATE Modern_Spanish_CI_AS and mnk.adm_permite_devolucion= 'S'";

                    // Same Where rules as the other branch: an empty string means no filter, and
                    // the text is appended raw.
                    if (!Where.Equals(""))
                        sql += " where " + Where;
                    
                    return EjecutarConsulta(sql);
                }
                catch (Exception ex)
                {
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Returns the articles matching Where from the chosen back end.
        /// </summary>
        public DataTable LN_Articulos_ObtenerArticulos(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulos(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerArticulos(Where);
            }
        }

        /// <summary>
        /// Inventory variant of the article lookup; Where is forwarded as written.
        /// </summary>
        public DataTable ObtenerArticulosInventario(string Where)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulosInventario(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerArticulosInventario(Where);
            }
        }

        /// <summary>
        /// Sets the restricted value for the articles in dtArt through the chosen back end and
        /// returns its string result. The table is passed as is, without copying.
        /// </summary>
        public String ModificarRestringidoInventario(DataTable dtArt, string restringido)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ModificarRestringidoInventario(dtArt, restringido);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ModificarRestringidoInventario(dtArt, restringido);
            }
        }

        /// <summary>
        /// Forwards andcondicion unchanged as the only filter.
        /// </summary>
        public DataTable ObtenerArticulosSinMF(string andcondicion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulosSinMF(andcondicion);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerArticulosSinMF( andcondicion);
            }

        }

        /// <summary>
        /// Returns article classes matching Where.
        /// </summary>
        public DataTable ObtenerClases(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerClases(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerClases(Where);
            }
        }

        /// <summary>
        /// Takes no filter and returns every article state the back end provides.
        /// </summary>
        public DataTable ObtenerEstadosArticulos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerEstadosArticulos();
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerEstadosArticulos();
            }
        }

        /// <summary>
        /// Returns article lines matching Where.
        /// </summary>
        public DataTable ObtenerLineas(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerLineas(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerLineas(Where);
            }
        }

        /// <summary>
        /// Returns segments matching Where.
        /// </summary>
        public DataTable ObtenerSegmentos(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerSegmentos(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerSegmentos(Where);
            }
        }

        /// <summary>
        /// Packs copies of the planning table (first) and its article rows (second) into a DataSet
        /// named MOD_ARTICULOS. The set goes together with where and restringido to
        /// ModificarArticulos. The two tables need distinct names to be added to one set.
        /// </summary>
        public string ModificarArticulos(string where, string restringido, DataTable dtplanificacion, DataTable dtPlanArticulos)
        {
            DataSet ds = new DataSet("MOD_ARTICULOS");
            ds.Tables.Add(dtplanificacion.Copy());
            ds.Tables.Add(dtPlanArticulos.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ModificarArticulos(where, restringido, ds);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ModificarArticulos(where, restringido, ds);
            }
        }

        /// <summary>
        /// Price-list lookup. Like the client search, it honours SD_esPedido by sending remote
        /// calls to the server at sd_ipServidorF.
        /// </summary>
        public DataTable ListaPreciosArticulos(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ListaPreciosArticulos(Where);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                    web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return web_service_pventa.LN_Articulos_ListaPreciosArticulos(Where);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                    return cliente.LN_Articulos_ListaPreciosArticulos(Where);
                }
                
            }
        }

        /// <summary>
        /// Returns units of measure matching Where.
        /// </summary>
        public DataTable ObtenerUnidadaMedida(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerUnidadaMedida(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerUnidadaMedida(Where);
            }
        }

        /// <summary>
        /// Returns all articles matching Where from the chosen back end.
        /// </summary>
        public DataTable ObtenerTodosArticulos(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerTodosArticulos(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerTodosArticulos(Where);
            }
        }

        /// <summary>
        /// Returns brands matching Where.
        /// </summary>
        public DataTable ObtenerMarcas(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerMarcas(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerMarcas(Where);
            }

        }

        /// <summary>
        /// The local path uses the two-argument ObtenerArticulos(TOP, Where) overload. The remote
        /// path calls the service method named ...ObtenerArticulos2.
        /// </summary>
        public DataTable ObtenerArticulos2(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().ObtenerArticulos( TOP,  Where);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_ObtenerArticulos2(TOP, Where);
            }
        }

        /// <summary>
        /// Runs the given SQL text unchanged on the chosen back end. Any quoting must already be
        /// done by the caller.
        /// </summary>
        public DataTable LN_Articulos_EjecutarConsulta(String sql)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().EjecutarConsulta(sql);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_EjecutarConsulta(sql);
            }
        }
        #endregion

        #region Lista_precio_cliente
        
        /// <summary>
        /// Returns the codes of delivery articles whose ard_estado is 'A'. The fixed SQL text is
        /// sent through the same local or remote EjecutarConsulta path as
        /// LN_Articulos_EjecutarConsulta.
        /// </summary>
        public DataTable obtenerArticulosDelivery()
        {
            string sql = @"SELECT [ard_codigo]  FROM [EasyGestionEmpresarial].[dbo].[PV_ArticuloDelivery] where [ard_estado]='A'";
                    
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Articulos().EjecutarConsulta(sql);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Articulos_EjecutarConsulta(sql);
            }
        }
        /// <summary>
        /// Returns up to 50 articles whose code starts with codArticulo, with the proforma's price,
        /// barcode, unit, class and stock data. Any failure yields an empty table.
        /// </summary>
        public DataTable obtenerArticulosProforma(string codArticulo, string oficina,string numero_proforma)
        {
            try
            {
                // The LIKE uses codArticulo as a prefix, so % or _ in it also act as wildcards.
                // Stock comes from the highest NumeroSecuencialMovimiento per product among ACTIVO
                // movements in bodega oficina, minus reserved units. entero is stock divided by
                // valor_POS truncated to an integer, and fraccion is the remainder. For example,
                // stock 25 with valor_POS 10 gives entero 2 and fraccion 5. pvf is null when the
                // article has no line on that proforma. DSC_APLICADO is always an empty
                // placeholder.
                string sql = @"SELECT top 50 a.*,'' DSC_APLICADO , (pfd.PCADENA * a.valor_POS) pvf, isnull(cb.codigo_barra,'') as codigo_barra ,isnull(cb.estado,'') as estado, isnull(cb.es_principal,'') as es_principal, isnull(cb.es_caja, '') as es_caja,um.*, cl.descripcion as nombreClase,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado, 0), 0) AS existenciak,
                            CONVERT(INT, ISNULL(CONVERT(INT, ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado, 0), 0) / a.valor_POS), 0))AS entero, CONVERT(INT, ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado, 0), 0) - ISNULL(CONVERT(INT, ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado, 0), 0) / a.valor_POS) * a.valor_POS, 0))AS fraccion, isnull(pvr.reservado, 0) reservadoReal  ,isnull(ac.arc_precursor, 'N') es_precursor
                            FROM varticulos_sinprecio a(nolock)
                            LEFT JOIN[EasyGestionEmpresarial].[dbo].[PV_PROFORMA_DETALLE] pfd with(nolock) on a.codigo = pfd.codigo and pfd.numero_proforma = '" + EscaparComillas(numero_proforma) + @"' left outer join tbl_articulos_codigosbarra cb(nolock) on a.codigo = cb.codigo  AND cb.es_principal = 'S'   inner join tbl_unidadmedida as um (nolock) on a.UNIDAD_POS = um.idunidadmedida  inner join tbl_clases as cl (nolock) on a.clase = cl.clase  left JOIN (SELECT k.codigo_producto AS codigo, k.CANTIDAD_TOTAL, k.entero, k.fraccion FROM dbo.tbl_movinvent as k WITH(NOLOCK)  inner join (SELECT codigo_producto, max(NumeroSecuencialMovimiento) as numsec  FROM dbo.tbl_movinvent WITH(NOLOCK) WHERE idbodega = '" + EscaparComillas(oficina) + @"' AND Estado = 'ACTIVO' and codigo_producto like '" + EscaparComillas(codArticulo) + @"%' group by codigo_producto )V on k.NumeroSecuencialMovimiento = V.numsec AND k.codigo_producto = V.codigo_producto) kar ON a.codigo = kar.CODIGO  LEFT JOIN pv_articulos_reservados pvr  ON a.codigo = pvr.codigo left join[dbo].[SI_Articulo_Complemento] ac WITH(NOLOCK)  on ac.arc_codigo = a.codigo where a.codigo like '" + EscaparComillas(codArticulo) + @"%'";


                // The built SQL goes through the same local or remote route as
                // LN_Articulos_EjecutarConsulta.
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_Articulos().EjecutarConsulta(sql);
                else
                {
                    ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                    return cliente.LN_Articulos_EjecutarConsulta(sql);
                }
            }
            catch
            {
                return new DataTable();
            }
        }
        #endregion
        #region Metodos Promociones
        /// <summary>
        /// Agreement promotions matching Where. The remote path follows SD_esPedido to the server
        /// at sd_ipServidorF, like the client and price lookups.
        /// </summary>
        public  DataTable ObtenerConvenioPromociones(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ObtenerConvenioPromocion(Where);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                    web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return web_service_pventa.LN_Convenios_ObtenerConvenioPromociones(Where);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                    return cliente.LN_Convenios_ObtenerConvenioPromociones(Where);
                }
            }
        }
        /// <summary>
        /// Agreement payment methods matching Where, with the same SD_esPedido endpoint rule.
        /// </summary>
        public  DataTable ObtenerConvenioFormaPago(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ObtenerConvenioFormaPago(Where);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient web_service_pventa = new ws_pventa.ws_pventaSoapClient();
                    web_service_pventa.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return web_service_pventa.LN_Convenios_ObtenerConvenioFormaPago(Where);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                    return cliente.LN_Convenios_ObtenerConvenioFormaPago(Where);
                }
            }
        }
        /// <summary>
        /// Agreements matching Where, limited by the TOP value passed through. This method always
        /// uses the configured endpoint, whatever SD_esPedido holds.
        /// </summary>
        public  DataTable ObtenerConvenio(string Where, string TOP)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ObtenerConvenio(Where, TOP);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Convenios_ObtenerConvenio(Where, TOP);
            }
        }
        /// <summary>
        /// Packs copies of eleven tables into a DataSet named GRABAR_CONVENIO and sends it to
        /// GrabarConvenio on the chosen back end. Every table needs a distinct name, or Add throws.
        /// </summary>
        public string GrabarConvenio(DataTable dtConvenio, DataTable dtCPromo, DataTable dtCFP, DataTable DtOfi, DataTable dtPromoMF, DataTable dtPromoART, DataTable dtConvSegmentos, DataTable dtDiferidos, DataTable dtRecetaElectronica, DataTable dtConvenioDiagnostico, DataTable dtConvenioPagoAdicional)
        {
            DataSet dts_convenio = new DataSet("GRABAR_CONVENIO");
            dts_convenio.Tables.Add(dtConvenio.Copy());
            dts_convenio.Tables.Add(dtCPromo.Copy());
            dts_convenio.Tables.Add(dtCFP.Copy());
            dts_convenio.Tables.Add(DtOfi.Copy());
            dts_convenio.Tables.Add(dtPromoMF.Copy());
            dts_convenio.Tables.Add(dtPromoART.Copy());
            dts_convenio.Tables.Add(dtConvSegmentos.Copy());
            dts_convenio.Tables.Add(dtDiferidos.Copy());
            // The set position does not follow the parameter order: the diagnosis table goes ninth
            // and the electronic prescription table tenth. Whatever reads the set by position must
            // expect this order.
            dts_convenio.Tables.Add(dtConvenioDiagnostico.Copy());
            dts_convenio.Tables.Add(dtRecetaElectronica.Copy());
            dts_convenio.Tables.Add(dtConvenioPagoAdicional.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().GrabarConvenio(dts_convenio);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Convenios_GrabarConvenio(dts_convenio);
            }
        }

        /// <summary>
        /// Delegates to the eleven-table overload with empty tables for diagnosis and extra
        /// payment. The set still holds eleven tables, with the ninth and eleventh empty.
        /// </summary>
        public string GrabarConvenio(DataTable dtConvenio, DataTable dtCPromo, DataTable dtCFP, DataTable DtOfi, DataTable dtPromoMF, DataTable dtPromoART, DataTable dtConvSegmentos, DataTable dtDiferidos, DataTable dtRecetaElectronica)
        {
            return GrabarConvenio(dtConvenio, dtCPromo, dtCFP, DtOfi, dtPromoMF, dtPromoART, dtConvSegmentos, dtDiferidos, dtRecetaElectronica, new DataTable(), new DataTable());
        }
        /// <summary>
        /// Builds the set itself, adding empty tables in positions nine and ten. The set therefore
        /// holds ten tables, where the other two overloads send eleven.
        /// </summary>
        public string GrabarConvenio(DataTable dtConvenio, DataTable dtCPromo, DataTable dtCFP, DataTable DtOfi, DataTable dtPromoMF, DataTable dtPromoART, DataTable dtConvSegmentos, DataTable dtDiferidos)
        {
            DataSet dts_convenio = new DataSet("GRABAR_CONVENIO");
            dts_convenio.Tables.Add(dtConvenio.Copy());
            dts_convenio.Tables.Add(dtCPromo.Copy());
            dts_convenio.Tables.Add(dtCFP.Copy());
            dts_convenio.Tables.Add(DtOfi.Copy());
            dts_convenio.Tables.Add(dtPromoMF.Copy());
            dts_convenio.Tables.Add(dtPromoART.Copy());
            dts_convenio.Tables.Add(dtConvSegmentos.Copy());
            dts_convenio.Tables.Add(dtDiferidos.Copy());
            dts_convenio.Tables.Add(new DataTable());
            dts_convenio.Tables.Add(new DataTable());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().GrabarConvenio(dts_convenio);
            else
            {
                ws_pventa.ws_pventaSoapClient cliente = new ws_pventa.ws_pventaSoapClient();
                return cliente.LN_Convenios_GrabarConvenio(dts_convenio);
            }
        }

    #endregion

    }
}
