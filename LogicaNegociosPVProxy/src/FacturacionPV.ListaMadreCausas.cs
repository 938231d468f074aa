/*
 * Builds SQL text for a point-of-sale back office and returns each result as a DataTable. The
 * queries cover sales channels, a master product list, cashier shortfall reports, inventory
 * adjustment plans and discount requests, supplier returns for purchase orders, promotion table
 * layouts and movement/cause settings. Each method concatenates its arguments into one statement
 * and makes a single call. Most methods send it through EjecutarConsulta; the supplier-return and
 * purchase-order methods create a new ws_pventaSoapClient and pass the SQL plus a table name to
 * LN_GENERAL_EjecutarSQL. Many methods catch any exception and return a new DataTable with no
 * columns, so callers get the same result for a failure as for an empty layout.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using LogicaNegociosPV.Proxy.ws_pventa;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Returns the channel-article rows for one channel code. The state filter is added only
        /// when estado is non-empty, so passing null or "" returns rows in every state.
        /// </summary>
        public DataTable obtenerCanalArticulos(string codigo, string estado)
        {
            // The channel code is always filtered, so the WHERE keyword is written here and the
            // optional state condition can start with " and".
            string consulta = "select * from [EasygestionEmpresarial].[par].[tbl_CanalArticulos] with(nolock) ";
            consulta += "where car_codigo_param = '" + EscaparComillas(codigo) + "'";
            if (!string.IsNullOrEmpty(estado))
                consulta += " and car_estado = '" + EscaparComillas(estado) + "' ";
            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// top is placed verbatim between "select" and "*", so the caller supplies either a clause
        /// such as "top 10" or an empty string. With no channel code, the whole table is returned.
        /// </summary>
        public DataTable obtenerCanalOficinas(string top, string codigo_canal)
        {
            string consulta = "select " + top + " * from [EasygestionEmpresarial].[par].[tbl_CanalOficinas] with(nolock) ";
            if (!string.IsNullOrEmpty(codigo_canal)) consulta += "where cof_codigo_param = '" + EscaparComillas(codigo_canal) + "'";
            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Same shape as obtenerCanalOficinas, but reads the channel-server table and filters on
        /// cse_codigo_param.
        /// </summary>
        public DataTable obtenerCanalServidor(string top, string codigo_canal)
        {
            string consulta = "select " + top + " * from [EasygestionEmpresarial].[par].[tbl_CanalServidor] with(nolock) ";
            if (!string.IsNullOrEmpty(codigo_canal)) consulta += "where cse_codigo_param = '" + EscaparComillas(codigo_canal) + "'";
            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Reads master-list detail rows for one master code, or all rows when codigo is empty. The
        /// top argument is accepted but is not placed in the SQL.
        /// </summary>
        public DataTable obtenerDetalleListaMadre(string top, string codigo)
        {
            string consulta = "select * from easygestionempresarial.dbo.pv_lista_madre_detalle with(nolock)";
            if (!string.IsNullOrEmpty(codigo)) consulta += "where cod_madre = '" + EscaparComillas(codigo) +"'";
            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// productos is a comma-separated list handed to EscaparListaSql and placed inside IN
        /// (...). The method returns only those products that belong to the given master list, so
        /// an empty result means none of them are on it.
        /// </summary>
        public DataTable verificarProductoListaMadre(string productos, string codigo)
        {
            string consulta = "select * from easygestionempresarial.dbo.pv_lista_madre_detalle with(nolock)" +
                                "where codigo in (" + EscaparListaSql(productos) + ") and cod_madre = '" + EscaparComillas(codigo) + "'";
            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// where is appended verbatim after the table name, so the caller must include the WHERE
        /// keyword and condition itself, or pass "" to get every row.
        /// </summary>
        public DataTable buscarProductosListaMadre(string top, string where)
        {
            string consulta = "select " + top + " * from easygestionempresarial.dbo.pv_lista_madre_detalle with(nolock) " + where;
            return EjecutarConsulta(consulta);
        }

        #region MEJORA CONSOLIDACION REPORTE POS
        /// <summary>
        /// Lists each distinct cashier user whose box was opened within the date range. BETWEEN
        /// includes both ends, so the dates are compared exactly as the strings are written.
        /// </summary>
        public DataTable obtenerCajeros_byDia(string fecha_ini, string fecha_fin)
        {
            try

            {
                string consulta = "  " +
                                    "select distinct [cja_usuario] " +
                                    "FROM [MovimientosBovedaCaja].[dbo].[BC_Cajas] with(nolock)  " +
                                    "where[cja_fecha_hora_apertura] between '" + EscaparComillas(fecha_ini) + "' and '" + EscaparComillas(fecha_fin) + "'";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query yields an empty table, so the
                // caller sees the same result as for a day with no cashiers.
                return new DataTable();
            }
        }
        public DataTable ObtenerVistaJustificacionFaltantes(string oficinas, string cajero, string tipo, string fecha_ini, string fecha_fin)
        {
            try
            {
                string consulta = "";
                tipo = EscaparComillas(tipo);
                cajero = EscaparComillas(cajero);
                fecha_ini = EscaparComillas(fecha_ini);
                fecha_fin = EscaparComillas(fecha_fin);
                // There are four branches, one for each combination of type and office sentinels.
                // For example, tipo "DEP" with oficinas "TODAS" gives the third branch, which
                // filters only by type and date.
                if (tipo == "TODOS")
                {
                    if (oficinas == "TODAS")//Devuelve Todas las oficinas y caje
                    {
                        consulta = "SELECT * FROM [EasyGestionEmpresarial].[pv].[vta_DepositosFaltantes] with(nolock) " +
                                   " where   [Fecha Venta] between '" + fecha_ini + "' and '" + fecha_fin + "'";
                    }
                    else//Devuelve I oficinas y caje
                    {
                        consulta = "SELECT * FROM [EasyGestionEmpresarial].[pv].[vta_DepositosFaltantes] with(nolock) " +
                                   " where Oficina in(" + EscaparListaSql(oficinas) + ")    and [Fecha Venta] between '" + fecha_ini + "' and '" + fecha_fin + "'";
                    }
                }
                else
                {
                    if (oficinas == "TODAS")// devuelve todas las oficina y tipo
                    {
                        consulta = "SELECT * FROM [EasyGestionEmpresarial].[pv].[vta_DepositosFaltantes] with(nolock) " +
                                   " where   tipo = '" + tipo + "'  and [Fecha Venta] between '" + fecha_ini + "' and '" + fecha_fin + "'";
                    }
                    else
                    {
                        consulta = "SELECT * FROM [EasyGestionEmpresarial].[pv].[vta_DepositosFaltantes] with(nolock) " +
                                   " where Oficina in(" + EscaparListaSql(oficinas) + ")  and tipo = '" + tipo + "'  and [Fecha Venta] between '" + fecha_ini + "' and '" + fecha_fin + "'";
                    }
                }
                // Each of the four branches already ends inside a WHERE clause, so the cashier
                // condition can always be appended with " and".
                if (cajero != "TODOS")
                {
                    consulta = consulta + " and cajero = '" + cajero + "'";
                }

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        #endregion


        /// <summary>
        /// Returns the enabled user linked to one office as its franchisee.
        /// </summary>
        public DataTable obtenerFranquiciadosporOficina(string oficina)
        {

            // SQL Server's SUBSTRING with start 0 and length 11 returns the first 10 characters.
            // The join therefore matches the first ten characters of numero_idFranquiciado_real
            // against the user's cedula, using an explicit collation because the two columns come
            // from different databases.
            string consulta = "  select oficina.Oficina,usuario.cedula as Cedula, usuario.nombreCorto, usuario.Nombre, usuario.Apellido " +
                              "from[EasyGestionEmpresarial].[dbo].[Oficina] as oficina with(nolock) " +
                              "left join[EasySeguridad].[dbo].[Usuarios] as usuario with(nolock) " +
                              "on SUBSTRING(oficina.numero_idFranquiciado_real, 0, 11)=usuario.Cedula collate SQL_Latin1_General_CP1_CI_AS" +
                              " where  usuario.Estado = 'Habilitado' and oficina.Oficina= '" + EscaparComillas(oficina) + "'";
            return EjecutarConsulta(consulta);
        }



        //Devuelve el ajuste de existencia(PLANINV) en base al numero de documento inv de un producto.
        public DataTable ObtenerMovimientoKardex(String codigo_producto, String num_docum_inv)
        {
            // The header and line movement tables are joined on all seven key columns, so each
            // header pairs only with its own lines. The result is limited to one inventory
            // document, one product and the PLANINV cause.
            var consulta = "select * " +
            "from tbl_maestromovinvent m " +
            "with(nolock) " +
            "inner join tbl_movinvent mv " +
            "with(nolock) ON m.Compania = mv.Compania " +
            "AND m.Sucursal = mv.Sucursal " +
            "AND m.Oficina = mv.Oficina " +
            "AND m.tipo_mov = mv.tipo_mov " +
            "AND m.num_mov = mv.num_mov " +
            "AND m.Serie_Factura = mv.Serie_Factura " +
            "AND m.tipo_causa = mv.tipo_causa " +
            " " +
            "where numero_doc_inv='" + EscaparComillas(num_docum_inv) + "' and codigo_producto='" + EscaparComillas(codigo_producto) + "' and m.tipo_causa = 'PLANINV'";
            return EjecutarConsulta(consulta);
        }

        //Ingresa un regristro en la tabla reemplaza a procedimiento tbl_ControlPlanificaciones en vb6
        public DataTable InsertarPlanificacionOcupada(string cp_id_pla, string cp_oficina, string cp_origen, string cp_usuario_registro, string cp_ip_registro, string cp_estado, string cp_dispositivo)
        {
            try
            {
                // Calls the stored procedure with five escaped arguments plus the fixed device
                // value 'FARMAPOS'. Whatever the procedure selects is what the caller receives,
                // and an exception yields an empty table.
                string consulta = "execute [EasygestionEmpresarial].[pv].[PA_BoquearPlanificacion] " +
                                                                "'" + EscaparComillas(cp_id_pla) + "', '" +
                                                                EscaparComillas(cp_oficina) + "', '" +
                                                                EscaparComillas(cp_origen) + "', '" +
                                                                EscaparComillas(cp_usuario_registro) + "','" +
                                                                EscaparComillas(cp_ip_registro) + "', 'FARMAPOS'" +
                                                            ";";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Marks as LIBRE every FARMAPOS planning-control row registered by the user and stamps the
        /// current server time on each one.
        /// </summary>
        public DataTable ModificarEstadobyUsuario(string user)
        {
            try
            {
                // The trailing SELECT 1 AS RESULT makes the batch return a one-row table. A caller
                // can then tell a completed update (one row) from a caught exception (empty
                // table).
                string consulta = "update EasyGestionEmpresarial.[pmov].[tbl_ControlPlanificaciones] set [cp_estado] ='LIBRE', " +
                           "cp_fecha_registro=GETDATE() where [cp_usuario_registro] ='" + EscaparComillas(user) + "' and cp_dispositivo='FARMAPOS'; " +
                           "SELECT 1 AS RESULT;";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }



        /// <summary>
        /// Returns only ACTIVO causes whose abbreviation equals the argument.
        /// </summary>
        public DataTable obtenerCausasDev(string abreviatura)
        {
            string consulta = "select * from EasyGestionEmpresarial.dbo.tbl_tipocausa with (nolock)  " +
                                "where estado='ACTIVO' and abreviatura='" + EscaparComillas(abreviatura) + "'";

            return EjecutarConsulta(consulta);

        }

        /// <summary>
        /// Returns the company, branch, name and two phone numbers for one office code.
        /// </summary>
        public DataTable obtenerDatosFarmacia(string oficina)
        {
            string consulta = "SELECT [Compania], [Sucursal], [Oficina], [Nombre], [Telefono1], [Telefono2] FROM [EasyGestionEmpresarial].[dbo].[Oficina] with (nolock)  " +
                               "where oficina='" + EscaparComillas(oficina) + "'";

            return EjecutarConsulta(consulta);

        }
        /// <summary>
        /// Returns one row per line of a received purchase order of type OCMK, provided the order
        /// is RECIBIDA or PENDIENTE DEVOLUCION. Header fields, supplier names and every detail
        /// column (d.*) appear on each row.
        /// </summary>
        public DataTable obtenerDatosOrdenCompra(string ordenCompra)
        {
            // Detail rows are joined on order number, type and office together, so lines from the
            // same order number at another office are not mixed in. The supplier is joined by its
            // id.
            string consulta = "select cr.rocm_numero_orden as numero_orden_compra, rocm_tipo_id_proveedor, cr.rocm_numero_id_proveedor as numero_idproveedor,\r\n" +
"                                    p.nombre_razon as fac_nombre_razon, p.nombre_comercial as fac_nombre_comercial,cr.rocm_estado, cr.rocm_numero_factura,d.*  \r\n" +
"                                    from EasyGestionEmpresarial.mmk.tbl_RecibirOrdenCompra_Cab cr with(nolock) \r\n" +
"                                    inner join  EasyGestionEmpresarial.mmk.tbl_RecibirOrdenCompra_Det d with(nolock) \r\n" +
"                                    on d.rocm_numero_orden = cr.rocm_numero_orden and d.rocm_tipo = cr.rocm_tipo and d.rocm_oficina = cr.rocm_oficina\r\n" +
"                                    inner join [EasygestionEmpresarial].[dbo].[tbl_proveedores] p with(nolock) on p.numero_idproveedor = cr.rocm_numero_id_proveedor\r\n" +
"                                    where cr.rocm_tipo = 'OCMK' and cr.rocm_estado in ('PENDIENTE DEVOLUCION','RECIBIDA') and  cr.rocm_numero_orden = '" + EscaparComillas(ordenCompra) + "'";

            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Lists only OCMK orders still in PENDIENTE DEVOLUCION, with uppercase column aliases for
        /// display.
        /// </summary>
        public DataTable obtenerOrdenesPendientes()
        {
            string consulta = "select cr.rocm_numero_orden as 'ORDENCOMPRA', p.nombre_razon as 'RAZONSOCIAL', p.nombre_comercial as 'NOMBRECOMERCIAL',\r\n" +
"            cr.rocm_numero_id_proveedor as 'RUC', cr.rocm_fecha_registro as 'FECHARECEPCION', cr.rocm_estado as 'ESTADO' \r\n" +
"            from EasyGestionEmpresarial.mmk.tbl_RecibirOrdenCompra_Cab cr with(nolock) \r\n" +
"            inner join [EasygestionEmpresarial].[dbo].[tbl_proveedores] p with(nolock) \r\n" +
"            on p.numero_idproveedor = cr.rocm_numero_id_proveedor\r\n" +
"            where cr.rocm_tipo = 'OCMK' and cr.rocm_estado = 'PENDIENTE DEVOLUCION'";
            // This goes straight to a new web-service client instead of EjecutarConsulta, passing
            // the SQL together with the header table's name.
            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[mmk].[tbl_RecibirOrdenCompra_Cab]");
        }
        /// <summary>
        /// TOP(0) returns no rows but keeps every column, so the result serves as an empty template
        /// of the supplier-return header table.
        /// </summary>
        public DataTable Obt_Estr_Cab_DevMinimarket()
        {
            string consulta = @"SELECT TOP(0) * FROM [EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab] with (nolock) ";

            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab]");

        }

        /// <summary>
        /// Computes the next return number as the current maximum plus one. For example, a maximum
        /// of 41 gives 42; an empty table makes MAX return NULL, ISNULL turns it into 0, and the
        /// result is 1.
        /// </summary>
        public DataTable Obt_Max_Cab_DevMinimarket()
        {
            string consulta = "select isnull(max([dpmm_numero_devolucion]),0) + 1 as Codigo from [EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab]     with(nolock)";
            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab]");
        }

        /// <summary>
        /// Empty template of the supplier-return detail table, built the same way as the header
        /// template.
        /// </summary>
        public DataTable Obt_Estr_Det_DevMinimarket()
        {
            string consulta = @"SELECT TOP(0) * FROM [EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Det] with (nolock) ";

            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Det]");

        }

        /// <summary>
        /// Empty template of the kardex-generation data table.
        /// </summary>
        public DataTable Obt_Estr_DatosGeneraKardex()
        {
            string consulta = @"SELECT TOP(0) * FROM [EasyGestionEmpresarial].[inv].[tbl_DatosGeneraKardex] with (nolock) ";

            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[inv].[tbl_DatosGeneraKardex]");

        }

        /// <summary>
        /// Totals, in fractional units, how much of one product has already been returned against
        /// one order.
        /// </summary>
        public DataTable Obt_CantDevuelta_by_Producto(string producto, string orden)
        {
            // Each line counts as whole units times the units-per-pack value plus loose fractions.
            // For example, 2 whole units with dpmd_valor_pos 10 and 3 fractions gives 23. ISNULL
            // returns 0 when no lines match. Header and detail are joined on all six shared key
            // columns.
            string consulta = "select isnull(sum(([dpmd_cantidad_entero]*[dpmd_valor_pos])+[dpmd_cantidad_fraccion]),0) as cantidad from \r\n" +
                    "                    [EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab] cab with (nolock)  inner join \r\n" +
                    "                    [EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Det] det with (nolock)  on\r\n" +
                    "                      cab.[dpmm_compania] = det.[dpmm_compania] and cab.[dpmm_numero_devolucion]=det.[dpmm_numero_devolucion]\r\n" +
                    "                    and cab.[dpmm_numero_orden]=det.[dpmm_numero_orden] and cab.[dpmm_sucursal]=det.[dpmm_sucursal]\r\n" +
                    "                    and cab.[dpmm_oficina]=det.[dpmm_oficina] and cab.[dpmm_tipo]=det.[dpmm_tipo]\r\n" +
                    "                    where cab.[dpmm_numero_orden]='" + EscaparComillas(orden) + "' and [dpmd_codigo_producto]='" + EscaparComillas(producto) + "'";
            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "[EasyGestionEmpresarial].[mmk].[tbl_DevolucionProveedor_Cab]");
        }

        /// <summary>
        /// Returns the OCMK receipt header for one order number with every column.
        /// </summary>
        public DataTable Obt_Recepcion_cab(string ordenCompra)
        {
            string consulta = @"select * from EasyGestionEmpresarial.mmk.tbl_RecibirOrdenCompra_Cab cr with(nolock) where cr.rocm_tipo = 'OCMK' and  cr.rocm_numero_orden = '" + EscaparComillas(ordenCompra) + "'";
            return new ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(consulta, "EasyGestionEmpresarial.mmk.tbl_RecibirOrdenCompra_Cab");
        }

        /// <summary>
        /// codigos is a comma-separated article list. Each article is joined to its IMS category
        /// through its level code, so articles without a matching category are left out.
        /// </summary>
        public DataTable ObtnerNivelesArbolComercial(string codigos)
        {
            try
            {
                string consulta = "select * from EasyGestionEmpresarial.[dbo].[AI_CategoriaIMS] c with(nolock)\r\n" +
                                "                            inner join EasyGestionEmpresarial.[dbo].[SI_Articulo_Complemento] a with(nolock)\r\n" +
                                "                            on c.ci_codNivelSegmento = a.arc_codNivel_ims\r\n" +
                                "                            where arc_codigo in (" + EscaparListaSql(codigos) + ")";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns the whole levels table; an exception yields an empty table.
        /// </summary>
        public DataTable ObtnerNiveles()
        {
            try
            {
                string consulta = "select * from EasygestionEmpresarial.dbo.tbl_niveles WITH(NOLOCK)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns the rows of the general parameter table for one table id.
        /// </summary>
        public DataTable Obtener_par_tablas(string id_tabla)
        {
            try
            {
                string consulta = "select * from EasyGestionEmpresarial.dbo.tbl_tablas with(nolock) where id_tabla = '" + EscaparComillas(id_tabla) + "'";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Collects the active client groups a person belongs to, either listed directly by id or
        /// reached through an agreement.
        /// </summary>
        public DataTable ObtenereGrupoCliente(string cedula)
        {
            try
            {
                // The second branch follows client to institution, then to agreement, to the
                // group-agreement link and to the group header. It keeps only agreements in state
                // 'A' that are indefinite or end after now. UNION ALL may return the same group
                // twice; the outer DISTINCT removes the duplicate.
                string consulta = @"select distinct gcl_codigo, gcl_descripcion from (
                select cab.gcl_codigo, gcl_descripcion from EasyGestionEmpresarial.par.tbl_par_GrupoClientes_cab cab with(nolock)
                inner join EasyGestionEmpresarial.par.tbl_par_GrupoClientes_det dt with(nolock) on dt.gcl_codigo = cab.gcl_codigo
                where gcl_estado = 'ACTIVO' and gcl_id_cliente = '" + EscaparComillas(cedula) + @"'
                union all
                select cab.gcl_codigo, gcl_descripcion from [EasyGestionEmpresarial].[dbo].tbl_clientes cli with(nolock) inner join [EasyGestionEmpresarial].[dbo].[CONVENIO_FAC] conv with(nolock)
                on cli.numeroid_grupo=conv.[ID_INSTITUCION] inner join  [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientesConvenio] cliconv with(nolock)
                on cliconv.id_convenio = conv.ID_CONVENIO inner join EasyGestionEmpresarial.par.tbl_par_GrupoClientes_cab cab with(nolock)
                on cab.gcl_codigo =cliconv.gcl_codigo
                where cli.numero_idcliente= '" + EscaparComillas(cedula) + @"'and gcl_estado = 'ACTIVO' and conv.ESTADO='A' and (conv.ES_INDEFINIDO='S' or conv.FECHA_FIN_CONVENIO>GETDATE())) as t";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Each of these top(0) queries returns only the column layout of a promotion table, giving
        /// callers an empty table to fill with rows.
        /// </summary>
        public DataTable ObtenerEsquemaFacturaPromocion()
        {
            try
            {
                string consulta = "select top(0)* from EasygestionEmpresarial.promo.tbl_FacturaPromociones with(nolock)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        public DataTable ObtenerEsquemaFacturaPromocionArticulo()
        {
            try
            {
                string consulta = "select top(0)* from EasygestionEmpresarial.promo.tbl_FacturaPromocionArticulos with(nolock)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        public DataTable ObtenerEsquemaFacturaOffline()
        {
            try
            {
                string consulta = "select top(0)* from EasygestionEmpresarial.promo.tbl_ProcesarFacturaPromocion with(nolock)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        public DataTable ObtenerEsquemaPromocionales()
        {
            try
            {
                string consulta = "select top(0)* from EasygestionEmpresarial.promo.tbl_FacturaDescuentoPromocion with(nolock)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        public DataTable ObtenerEsquemaBoletos()
        {
            try
            {
                string consulta = "select top(0)* from  EasyGestionEmpresarial.promo.tbl_PromocionMovimientoBoleto with(nolock)";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Returns at most one row: the latest PENDIENTE promotion invoice for the register whose
        /// transaction date is today's server date. CONVERT to date drops the time part on both
        /// sides.
        /// </summary>
        public DataTable ObtenerFacturapendiente(string caja)
        {
            try
            {
                string consulta = "select top (1)* from  EasyGestionEmpresarial.promo.tbl_ProcesarFacturaPromocion with(nolock) where pfp_estado = 'PENDIENTE' and pfp_caja = '" + EscaparComillas(caja) + "' and CONVERT(date,pfp_fecha_transaccion) = CONVERT (date, getdate()) order by pfp_fecha_transaccion desc";
                return EjecutarConsulta(consulta);
            }
            catch (Exception ex)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Lists the causes linked to one movement type, keeping only those flagged descontable =
        /// 'S'.
        /// </summary>
        public DataTable ObtenerCausas(string mov)
        {
            string consulta = "select tm.tipo_causa,descripcion,estado  from tbl_tipocausa tm with(nolock) inner join tbl_tipomovcausa cc with(nolock) on tm.tipo_causa = cc.tipo_causa where descontable = 'S' and cc.tipo_mov = '" + EscaparComillas(mov) + "'";
            return EjecutarConsulta(consulta);
        }
        public DataTable ObtenerMovimientos()
        {
            string consulta = "select tipo_mov,descripcion,estado from tbl_tipomov WITH(nolock)";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Only movement types that appear in the movement-cause cross table are listed. DISTINCT
        /// collapses a type linked to several causes into one row.
        /// </summary>
        public DataTable ObtenerMovimientosParametrizados()
        {
            string consulta = @"select distinct tipo_mov,descripcion from tbl_tipomov with(nolock) inner join par.tbl_movimientoCausaCruce with(nolock) on tipo_mov = mcc_tipo_mov";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the causes configured for one movement in the cross table. The movement filter
        /// is placed in the join condition, which here limits the rows just as a WHERE clause
        /// would.
        /// </summary>
        public DataTable obtenerCausasParametrizadas(string codmov)
        {
            string consulta = @"select distinct tipo_causa,tc.descripcion from tbl_tipocausa tc with(nolock) inner join par.tbl_movimientoCausaCruce with(nolock) on tipo_causa = mcc_tipo_causa  inner join tbl_tipomov tm with(nolock) on tipo_mov = mcc_tipo_mov and mcc_tipo_mov = '" + EscaparComillas(codmov) + "'";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Searches inventory adjustments with no discount request yet, either by one voucher or by
        /// date range with movement and cause prefixes.
        /// </summary>
        public DataTable BuscarAjustesCI(string oficina, string mov, string causa, string comprobante, string fechadesde, string fechahasta)
        {
            // "-1" stands for no selection. The empty string then makes each LIKE 'x%' pattern
            // '%', which matches any non-null value.
            if (mov.Equals("-1")) mov = "";
            if (causa.Equals("-1")) causa = "";
            mov = EscaparComillas(mov);
            causa = EscaparComillas(causa);
            comprobante = EscaparComillas(comprobante);
            fechadesde = EscaparComillas(fechadesde);
            fechahasta = EscaparComillas(fechahasta);
            string where = "";
            string whereDevoluciones = "";

            // A voucher number takes priority: the date range is then ignored in both branches.
            // Otherwise both branches filter by dates and the returns branch also filters by
            // movement and cause.
            if (comprobante.Length > 0)
            {
                where += " pd.id_plan='" + comprobante + "' ";
                whereDevoluciones += " pd1.ID_PLAN in ('" + comprobante + "')";
            }
            else
            {
                where += "convert(nvarchar(8),pd.FECHA_INGRESO,112)>=convert(nvarchar(8),'" + fechadesde + "',112) and convert(nvarchar(8),pd.FECHA_INGRESO,112)<=convert(nvarchar(8),'" + fechahasta + "',112)";
                whereDevoluciones += "TIPO_MOVIMIENTO like('" + mov.Trim() + "%') and COD_CAUSA like ('" + causa.Trim() + "%') and convert(nvarchar(8),df.FECHA_DEVOLUCION,112)>=convert(nvarchar(8),'" + fechadesde + "',112)  and convert(nvarchar(8),df.FECHA_DEVOLUCION,112)<=convert(nvarchar(8),'" + fechahasta + "',112)";
            }

            // The batch has three steps. #tmpS gathers type_voucher keys of every request not
            // RECHAZADO, for example "PI_1234". #tmp unions the finished inventory plans of the
            // current year with pharmacy returns. The final select drops any row whose key is
            // already in #tmpS. Plans get AJUSMAS when TOTALDSC > 0 and AJUSMEN otherwise. Types
            // PI, PIF and PIA get the PLANINV cause.
            string consulta = @"select distinct cast(sdc_tipo as nvarchar(10)) +'_'+cast(sdc_comprobante as nvarchar(20)) id 
                                into #tmpS from [EasyGestionEmpresarial].[inv].[tbl_SolicitudDescuento_cab] with (nolock)  where sdc_estado not in ('RECHAZADO') 
                                select distinct * into #tmp from (
                                select distinct pd.SUCURSAL,pd.OFICINA,pd.ID_PLAN comprobante, pd.TIPO,pd.FECHA_INGRESO fechaI
                                ,case when pd.TOTALDSC>0 then 'AJUSMAS' else 'AJUSMEN' end cod_mov,case when pd.TOTALDSC>0 then 'AJUSTE EN MAS' else 'AJUSTES EN MENOS' end movimiento,case when pd.TIPO in('PI','PIF','PIA') then 'PLANINV' else '' end cod_causa, case when pd.TIPO in('PI','PIF','PIA') then 'PLANIFICACION INVENTARIO' else pd.TIPO end causa
                                ,pd.TOTALDSC valor_descuento,cast(0 as decimal(12,4)) nuevo_valor_descuento,'' obs
                                from [EasyGestionEmpresarial].[dbo].PLAN_DESCUENTOCAB pd with(nolock)
                                inner join[EasyGestionEmpresarial].[dbo].plan_inventario pni with(nolock) on pd.ID_PLAN=pni.ID_PLAN and pni.ESTADO= 'FINALIZADO' and year(pd.FECHA_INGRESO)= year(getdate()) and pni.OFICINA=pd.OFICINA 
                                inner join [EasyGestionEmpresarial].[dbo].[PLAN_DESCUENTODET] pdd with(nolock) on pdd.ID_PLAN= pd.ID_PLAN and pdd.TIPO = pd.TIPO and ( pdd.pld_estado_aprobacion is null or pdd.pld_estado_aprobacion not in('CANCELADO') )
                                where " + where + @"
                                union all
                                select distinct pd1.SUCURSAL,pd1.OFICINA, pd1.ID_PLAN comprobante, pd1.TIPO,FECHA_INGRESO fechaI
                                , TIPO_MOVIMIENTO cod_mov,DESCRIPCION_MOVIMIENTO movimiento, COD_CAUSA cod_causa, CAUSA causa, pd1.TOTALDSC valor_descuento, cast(0 as decimal(12,4)) nuevo_valor_descuento,'' obs
                                from[EasyGestionEmpresarial].[dbo].[PV_CAB_DEVFARMACIAS] df with(nolock)
                                inner join[EasyGestionEmpresarial].[dbo].PLAN_DESCUENTOCAB pd1 with(nolock) on pd1.ID_PLAN=df.IDDEVOLUCIONES and TIPO_MOVIMIENTO like('%'+TIPO) and TIPO not in('DC','DDE','DDC') and df.OFICINA=pd1.OFICINA
                                inner join[EasyGestionEmpresarial].[dbo].[PLAN_DESCUENTODET] pdd with(nolock) on pdd.ID_PLAN=pd1.ID_PLAN and  pdd.TIPO = pd1.TIPO and ( pdd.pld_estado_aprobacion is null or pdd.pld_estado_aprobacion not in('CANCELADO') )
                                where " + whereDevoluciones + @"
                                )as v where cod_mov like('" + mov.Trim() + "%') and cod_causa like('" + causa.Trim() + "%') " +
                                @"select * from #tmp where cast(tipo as nvarchar(10)) +'_'+cast(comprobante as nvarchar(20)) not in (select id from #tmpS) ";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns discount lines for one voucher and type from two sources, tagged in the tabla
        /// column. 'PI' rows come from the plan detail filtered by office. 'DF' rows come from
        /// request details filtered by request id.
        /// </summary>
        public DataTable BuscarDetalleAjustesCI(string oficina, string solicitud, string comprobante, string tipo)
        {
            oficina = EscaparComillas(oficina);
            solicitud = EscaparComillas(solicitud);
            comprobante = EscaparComillas(comprobante);
            tipo = EscaparComillas(tipo);
            //CASO CUANDO ES POS
            String consulta = "select distinct * from( select ID_PLAN comprobante,CEDULA cedula,NOMBRES+' '+APELLIDOS empleado,NOMBRES as nombres,APELLIDOS as apellidos,DSC dsc,VALDSC cantdsc,0 nporcent,0 nvaldesc,TIPO,''farmacia" +
                               ",cast(0 as decimal(12, 4)) gasto,cast(0 as decimal(12, 4)) prgasto,'PI'tabla"
                          + " from[EasyGestionEmpresarial].[dbo].[PLAN_DESCUENTODET] with(nolock) where ID_PLAN in ('" + comprobante + "') and tipo = '" + tipo + "' and OFICINA='" + oficina + "'"
                          + "  union all  select sdd_comprobante comprobante,sdd_id_empleado cedula,sdd_nombres+' '+sdd_apellidos empleado, sdd_nombres as nombres,sdd_apellidos as apellidos, sdd_porcentaje_anterior dsc,sdd_valor_anterior cantdsc, sdd_porcentaje_nuevo nporcent,sdd_valor_nuevo nvaldesc, sdd_tipo TIPO,''farmacia,isnull(sdd_valor_gasto,cast(0 as decimal(12, 4))) gasto,isnull(sdd_porcentaje_gasto,cast(0 as decimal(12, 4))) prgasto,'DF'tabla"
                          + "      from[EasyGestionEmpresarial].[inv].[tbl_SolicitudDescuento_det] with(nolock) where sdd_comprobante in('" + comprobante + "') and sdd_tipo = '" + tipo + "' and sdd_id_solicitud='" + solicitud + "' ) as v ";

            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Returns true as soon as at least one detail line of the plan and type is CANCELADO.
        /// </summary>
        public bool ValidarCancelados(string idplan, string tipo)
        {
            bool valida = false;
            string consulta = "select * from [EasyGestionEmpresarial].[dbo].[PLAN_DESCUENTODET] with(nolock) where pld_estado_aprobacion='CANCELADO' and ID_PLAN='" + EscaparComillas(idplan) + "'" +
                              "and TIPO='" + EscaparComillas(tipo) + "'";
            DataTable dt = EjecutarConsulta(consulta);
            if (dt.Rows.Count > 0)
                valida = true;
            return valida;

        }
        /// <summary>
        /// Lists discount requests with office name, cause and movement descriptions, and a
        /// computed diferencia column.
        /// </summary>
        public DataTable BuscarSolicitudes(string movimiento, string causa, string estado, string desde, string hasta, string comprobante, string oficinas)
        {
            // diferencia is |old| − |new|, made negative when the old value was negative and set
            // to 0 when it was zero. For example, old −50 and new −20 give −30, while old 50 and
            // new 20 give 30.
            string consulta = "select a.*,case when a.sdc_valor_anterior<0 then (-1)*(abs(a.sdc_valor_anterior) - abs(a.sdc_valor_nuevo)) else case when a.sdc_valor_anterior=0 then 0 else (abs(a.sdc_valor_anterior) - abs(a.sdc_valor_nuevo)) end end diferencia,o.Nombre,m.descripcion causa,c.descripcion movimiento from EasyGestionEmpresarial.inv.tbl_SolicitudDescuento_cab a with(nolock) left join EasyGestionEmpresarial.dbo.oficina o with(nolock) on a.sdc_oficina = o.oficina "
                             + " left join[EasygestionEmpresarial].[dbo].[tbl_tipocausa] m with(nolock) on a.sdc_causa=m.tipo_causa"
                             + "  left join[EasygestionEmpresarial].[dbo].[tbl_tipomov] c with(nolock) on c.tipo_mov= a.sdc_movimiento";

            movimiento = EscaparComillas(movimiento);
            causa = EscaparComillas(causa);
            estado = EscaparComillas(estado);
            desde = EscaparComillas(desde);
            hasta = EscaparComillas(hasta);
            comprobante = EscaparComillas(comprobante);
            string where = "";
            if (estado.Equals("TODOS")) where = " where sdc_estado like '%%' "; else where = " where sdc_estado='" + estado + "'";

            if (desde.Length > 0) where += " and convert(nvarchar(8),sdc_fecha,112)>= convert(nvarchar(8),'" + desde + "',112) and convert(nvarchar(8),sdc_fecha,112)<= convert(nvarchar(8),'" + hasta + "',112)";
            // Movement and cause filter only when both are longer than one character. Offices need
            // more than two characters, so a short value such as "''" is ignored.
            if (causa.Length > 1 && movimiento.Length > 1) where += " and sdc_movimiento like('" + movimiento.Trim() + "%') and sdc_causa like('" + causa.Trim() + "%')";
            if (oficinas.Length > 2) where += " and sdc_oficina in (" + EscaparListaSql(oficinas) + ")";
            // A voucher longer than one character replaces every other filter, state included, so
            // only that voucher's requests are returned.
            if (comprobante.Length > 1)
            {
                where = "";
                where += " where sdc_comprobante='" + comprobante + "'";
            }

            consulta += where + " order by sdc_fecha asc";

            return EjecutarConsulta(consulta);

        }

        /// <summary>
        /// Lists each configured cause-movement pair once. cod joins the two codes with an
        /// underscore, for example cause PLANINV with movement AJUSMAS gives "PLANINV_AJUSMAS".
        /// </summary>
        public DataTable ObtenerParametrizacionCausas()
        {
            string consulta = "select distinct mcc_tipo_causa+'_'+ mcc_tipo_mov cod,tc.descripcion causa,tm.descripcion movimiento from tbl_tipocausa tc with(nolock) inner join par.tbl_movimientoCausaCruce with(nolock) on tipo_causa = mcc_tipo_causa inner join tbl_tipomov tm with(nolock) on tipo_mov = mcc_tipo_mov";
            return EjecutarConsulta(consulta);
        }

        public DataTable ObtenerRegistrosParametrizacionCausas()
        {
            // Style 111 in CONVERT formats the registration date as yyyy/mm/dd text.
            string consulta = "select mcc_codigo,mcc_tipo_mov,tm.descripcion movimiento,mcc_tipo_causa,tc.descripcion causa,convert(nvarchar(10),mcc_fecha_registro,111) mcc_fecha_registro,mcc_estado from EasygestionEmpresarial.par.tbl_movimientoCausaCruce with(nolock) inner join EasygestionEmpresarial.dbo.tbl_tipocausa tc with(nolock) on tipo_causa = mcc_tipo_causa inner join EasygestionEmpresarial.dbo.tbl_tipomov tm with(nolock) on tipo_mov = mcc_tipo_mov";
            return EjecutarConsulta(consulta);
        }

        //Obtener valores para combos en [Bodega Modulo General]- [Ajustes de inventario]
        public DataTable ObtenerParametrizacionCausas(string top, string estado, string codigo)
        {
            // top goes in verbatim, as in the channel queries. The code condition is joined with "
            // and " when a state was given, and with " where " otherwise, so either filter works
            // alone or both together.
            string consulta = "select " + top + " * from EasygestionEmpresarial.par.tbl_movimientoCausaCruce WITH(nolock) ";
            if (!string.IsNullOrEmpty(estado)) consulta += "where mcc_estado=" + LiteralTexto(estado);
            if (!string.IsNullOrEmpty(codigo))
            {
                if (!string.IsNullOrEmpty(estado)) consulta += " and ";
                else consulta += " where ";
                consulta = consulta + " mcc_codigo = '" + EscaparComillas(codigo) + "'";
            }

            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Lists each cause that has at least one ACTIVO row in the cross table, once per cause.
        /// </summary>
        public DataTable obtenerListaCausasActivas()
        {
            string consulta = @"select distinct mcc_tipo_causa,descripcion as causa from EasygestionEmpresarial.par.tbl_movimientoCausaCruce with(nolock) 
                        inner join EasygestionEmpresarial.dbo.tbl_tipocausa tc with(nolock) on tipo_causa = mcc_tipo_causa
                        where mcc_estado = 'ACTIVO' ";
            return EjecutarConsulta(consulta);
        }

        //Categoria

        public DataTable ObtenerCategorias(string dato, string cruce)
        {
            // dato is wrapped as the text 'in(...)' for the procedure, with every quote doubled so
            // it stays inside the literal. For example, dato "'A1','B2'" becomes
            // 'in(''A1'',''B2'')'. cruce is upper-cased before it is passed.
            string parametros = " 'in(" + dato.Replace("'", "''") + ")','" + EscaparComillas(cruce.ToUpper()) + "'";
            string consulta = "exec par.pa_BuscarCategorias " + parametros;
            return EjecutarConsulta(consulta);
        }

        public DataTable ObtenerValoracionArticulos(string dato)
        {
            // Builds the same quoted 'in(...)' argument as ObtenerCategorias, without a cross
            // value.
            string parametros = " 'in(" + dato.Replace("'", "''") + ")'";
            string consulta = "exec par.pa_BuscarValoracionArticulos " + parametros;
            return EjecutarConsulta(consulta);
        }

        public DataTable EstructuraValoracionCategoria()
        {
            // Returns only the column layout of the category valuation table.
            string consulta = "select top 0  * from par.tbl_valoracionCategoria WITH(nolock)";
            return EjecutarConsulta(consulta);
        }
    }
}
