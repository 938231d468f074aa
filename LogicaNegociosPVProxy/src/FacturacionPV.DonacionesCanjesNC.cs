/*
 * Query helpers for a point-of-sale system that build SQL text and run it through the ws_pventa
 * SOAP service, returning the result as a DataTable. Each method creates its own service client.
 * That client uses its configured default endpoint unless the method redirects it to a host read
 * from shared class state (sd_ipServidorF or IPFarmacia). Values supplied by the caller pass
 * through EscaparSql or EscaparListaSql before they are placed in the text; the raw WHERE
 * fragments and the table name noted below are the exceptions. Sequence helpers read the current
 * maximum key, and schema helpers select zero rows so that only the column layout comes back.
 */
using System;
using System.Data;
using System.Linq;
using LogicaNegocios_PV;
using ConsultasRenvovel;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {

        #region "Nuevo consulta generica BDD"
        #region "Seguridad"
        public bool VerificarConexionBDD()
        {
            
            // The comparison is exact and case-sensitive: only the string "LOCAL" checks the
            // connection in process through LN_Promociones; any other value goes through the web
            // service.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LN_Promociones promocion = new LN_Promociones();
                return promocion.VerificarConexionBDD();
            }
            else
            {
                // When SD_esPedido is set, the check goes to the service on the host held in
                // sd_ipServidorF rather than to the client's configured endpoint.
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return ws.VerificarConexionBDD();
                }
                else
                {

                    // The client is not given an address here, so it checks the database behind
                    // the default configured endpoint.
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    return ws.VerificarConexionBDD();
                }
            }

            
        }
        #endregion


        #endregion


        #region "Nuevo, PV_PAR_Diagnostico"



        /// <summary>
        /// Selecting top(0) returns no rows but keeps the full column layout of
        /// par.tbl_Diagnostico.
        /// </summary>
        public DataTable ObtenerEsquemaDiagnostico()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            string consulta = "select top(0) * from EasyGestionEmpresarial.par.tbl_Diagnostico with(nolock)";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_Diagnostico");
        }

        public DataTable BuscarDiagnostico(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // codigo is a comma-separated list placed inside IN (...) through EscaparListaSql.
            // Every row starts with a constant sel column equal to 0 (false).
            string consulta = " select convert(bit,0) as sel, diag_codigo,diag_nombre_diagnostico,diag_grupo,diag_estado from EasyGestionEmpresarial.par.tbl_Diagnostico with (nolock) where diag_codigo in (" + EscaparListaSql(codigo) + ")";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_Diagnostico");
        }

        public DataTable RegistrosDiagnostico(string estado_A)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            string consulta = @"select convert(bit,0) as sel, diag_codigo,diag_nombre_diagnostico,diag_grupo,diag_estado 
                           from EasyGestionEmpresarial.par.tbl_Diagnostico with(nolock) ";
            // An empty estado_A leaves out the WHERE clause, so every diagnostic row is returned;
            // otherwise only rows whose diag_estado equals it are returned.
            if (estado_A != "")
            {
                consulta = consulta + " where diag_estado = '" + EscaparSql(estado_A) + "'";
            }


            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_Diagnostico");
        }
        #endregion


        #region "Nuevo, PV_PAR_ClaveRecetaElectronica"

        /// <summary>
        /// Computes the next cre_id as the current maximum plus one. For example, a maximum of 41
        /// gives 42.
        /// </summary>
        public int SecuenciaRecetaElectronica()
        {
            int numero = 1;
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            //Cabezera
            string consulta = "select max(cre_id) as codigo from EasyGestionEmpresarial.dbo.PV_PAR_ClaveRecetaElectronica with (nolock)";

            DataTable resultado = ws.EjecutarConsultaNombreTabla(consulta, "tbl_par_dineroElectronico_cab");
            // An empty table, a null result or a NULL max (no rows in the table) all start the
            // sequence at 1.
            if (resultado == null || resultado.Rows.Count == 0 || resultado.Rows[0]["codigo"] == DBNull.Value)
            {
                numero = 1;
            }
            else
            {
                // int.Parse on the text of the value, so a maximum that does not fit in an int
                // raises an exception to the caller.
                numero = int.Parse(resultado.Rows[0]["codigo"].ToString());
                numero = numero + 1;
            }

            return numero;
        }


        public DataTable BuscarRecetaElectronica(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Rows are matched on cre_id_convenio, not on cre_id, against the escaped
            // comma-separated list in codigo.
            string consulta = "select * from EasyGestionEmpresarial.dbo.PV_PAR_ClaveRecetaElectronica with (nolock) where cre_id_convenio in (" + EscaparListaSql(codigo) + ")";

            return ws.EjecutarConsultaNombreTabla(consulta, "dbo.PV_PAR_ClaveRecetaElectronica");

        }

        #endregion

        #region "Nuevo, PV_PAR_Convenio_diagnostico"
        public DataTable BuscarConvenio_diagnostico(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Rows whose id_convenio appears in the escaped comma-separated list codigo.
            string consulta = "select * from EasyGestionEmpresarial.par.tbl_ConvenioDiagnostico with (nolock) where id_convenio in (" + EscaparListaSql(codigo) + ")";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_ConvenioDiagnostico");

        }

        public DataTable Estructura_Convenio_diagnostico(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Zero-row select that returns only the column layout of par.tbl_ConvenioDiagnostico;
            // the codigo argument plays no part in it.
            string consulta = "select top(0) * from EasyGestionEmpresarial.par.tbl_ConvenioDiagnostico with (nolock) ";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_ConvenioDiagnostico");

        }
        #endregion

        #region "Nuevo, Seguros - Proveedores"

        public DataTable Traer_instituciones(string id, string nombre)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Only suppliers with estatus '0' are selected, so the CASE always yields 'ACTIVO'
            // here. At most 100 rows come back.
            string consulta = @"SELECT top(100)  [numero_idproveedor] as 'CI/RUC'  ,[nombre_razon] as 'NOMBRE' ,CASE  [estatus] WHEN 0 THEN 'ACTIVO' ELSE 'INACTIVO' END AS 'ESTADO'
                        FROM [EasygestionEmpresarial].[dbo].[tbl_proveedores] WITH(NOLOCK) where [estatus] ='0' ";
            // id takes precedence: when it is non-empty, nombre is not considered. The id match is
            // a substring match on the left-trimmed identifier.
            if (id != "")
            {
                consulta = consulta + " and LTRIM([numero_idproveedor]) like '%" + EscaparSql(id) + "%' ";

            }
            else if (nombre != "")
            {
                consulta = consulta + "and [nombre_razon] like '%" + EscaparSql(nombre) + "%'";
            }
            else
            {
                // With both filters empty, a semicolon is appended and the query returns up to 100
                // active suppliers in no set order.
                consulta = consulta + ";";
            }

            return ws.EjecutarConsultaNombreTabla(consulta, "tbl_proveedores");
        }

        public DataTable obtenerProveedores(string id, string nombre)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Same search as Traer_instituciones, but capped at 10 rows. It adds nombre_comercial
            // and labels the identifier column 'RUC' instead of 'CI/RUC'.
            string consulta = @"SELECT top(10)  [numero_idproveedor] as 'RUC'  ,[nombre_razon] as 'NOMBRE' , nombre_comercial, CASE  [estatus] WHEN 0 THEN 'ACTIVO' ELSE 'INACTIVO' END AS 'ESTADO'
                        FROM [EasygestionEmpresarial].[dbo].[tbl_proveedores] WITH(NOLOCK) where [estatus] ='0' ";
            // The id filter wins over nombre; when both are empty, the query is only terminated
            // with a semicolon.
            if (id != "")
            {
                consulta = consulta + " and LTRIM([numero_idproveedor]) like '%" + EscaparSql(id) + "%' ";

            }
            else if (nombre != "")
            {
                consulta = consulta + "and [nombre_razon] like '%" + EscaparSql(nombre) + "%'";
            }
            else
            {
                consulta = consulta + ";";
            }

            return ws.EjecutarConsultaNombreTabla(consulta, "tbl_proveedores");
        }
        #endregion


        #region "Mantenimiento de insituticiones que donan"

        /// <summary>
        /// The next di_codigo is the current maximum plus one. Because ISNULL turns an empty table
        /// into 0, the first code issued is 1.
        /// </summary>
        public int RetornarSecuenciaDonacion()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            System.Data.DataTable resultado = ws.EjecutarConsultaNombreTabla("select isnull(max([di_codigo]),0) as 'result' FROM [EasygestionEmpresarial].[par].[tbl_par_DonacionInstitucion] with(nolock) ", "par.tbl_par_DonacionInstitucion");

            if (resultado != null && resultado.Rows.Count > 0)
            {
                // int.Parse on the text of the maximum; for example, a stored maximum of 17
                // returns 18.
                return int.Parse(resultado.Rows[0]["result"].ToString()) + 1;
            }
            else return 1;

        }

        public DataTable BuscarDonacionInstitucion(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Exact match on di_codigo, returning every column of the institution record.
            string consulta = @"select * FROM [EasygestionEmpresarial].[par].[tbl_par_DonacionInstitucion] (nolock) where [di_codigo]='" + EscaparSql(codigo) + "'";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_DonacionInstitucion");
        }


        public DataTable BuscarDonacionInstitucionCriterio1(string cedula, string nombre, string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Grid query returning up to 100 institutions with display headers for code, ID
            // number, name and state.
            string consulta = "select top(100) [di_codigo] as 'CÓDIGO',[di_codigo_institucion] AS 'CÉDULA/RUC',[di_institucion] AS 'NOMBRE',[di_estado] AS 'ESTADO' FROM [EasygestionEmpresarial].[par].[tbl_par_DonacionInstitucion] with(nolock) ";
            // Only one filter applies, in this order of precedence: cedula (substring), then
            // nombre (substring), then codigo (exact).
            if (cedula != "")
            {
                consulta = consulta + " where [di_codigo_institucion] like '%" + EscaparSql(cedula) + "%'";
            }
            else if (nombre != "")
            {
                consulta = consulta + "where [di_institucion] like '%" + EscaparSql(nombre) + "%'";
            }
            else if (codigo != "")
            {
                consulta = consulta + "where [di_codigo]='" + EscaparSql(codigo) + "'";
            }
            else
            {

                // With no filter, the text is left unchanged, so the first 100 rows are returned
                // without a WHERE clause.
                consulta = consulta ?? "";
            }

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_DonacionInstitucion");
        }



        public DataTable BuscarDonacionInstitucionCriterio2(string fecha_inicio, string fecha_fin, string estado)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Style 120 of CONVERT expects 'yyyy-mm-dd hh:mi:ss' text. A row matches when its
            // whole validity period lies inside the range, i.e. it starts on or after fecha_inicio
            // and ends on or before fecha_fin, and its state equals estado.
            string consulta = "select top(100) [di_codigo] as 'CÓDIGO',[di_codigo_institucion] AS 'CÉDULA/RUC',[di_institucion] AS 'NOMBRE',[di_estado] AS 'ESTADO' FROM [EasygestionEmpresarial].[par].[tbl_par_DonacionInstitucion] with(nolock)  WHERE [di_estado] ='" + EscaparSql(estado) + "' AND [di_fecha_inicio] >= CONVERT(Datetime, '" + EscaparSql(fecha_inicio) + "', 120)  and [di_fecha_fin] <= CONVERT(Datetime, '" + EscaparSql(fecha_fin) + "', 120)";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_DonacionInstitucion");
        }

        public DataTable BuscarDonacionInstitucionOficina(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Office rows linked to one institution code.
            string consulta = @"SELECT *  FROM [EasyGestionEmpresarial].[par].[tbl_par_DonacionInstitucionOficina] (nolock) where [di_codigo] ='" + EscaparSql(codigo) + "'";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_DonacionInstitucionOficina");

        }

        public DataTable BuscarDonacionInstitucionSucursal(string codigo)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Branch rows linked to one institution code.
            string consulta = @"SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_DonacionInstitucionSucursal]  (nolock) where [di_codigo] ='" + EscaparSql(codigo) + "'";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_DonacionInstitucionSucursal");

        }

        public DataTable RetornarOficinasParaGrid(string oficinas, string sucursales)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Office and branch are tested independently against their own lists, not as pairs.
            // With offices (1,2) and branches (A,B), office 1 in branch B is also returned.
            // IDBODEGA repeats the office value and ESTADO starts empty.
            string consulta = "SELECT  [Oficina] AS 'OFICINA',[Sucursal] AS 'SUCURSAl',[Nombre] AS 'NOMBRE',[Oficina] as 'IDBODEGA' , '' AS 'ESTADO'  FROM [EasyGestionEmpresarial].[dbo].[Oficina] WITH(NOLOCK) WHERE [Oficina] IN (" + EscaparListaSql(oficinas) + ") AND [Sucursal] IN(" + EscaparListaSql(sucursales) + ")";

            return ws.EjecutarConsultaNombreTabla(consulta, "tbl_Oficina");
        }

        public DataTable ObtenerDonaciones(string oficina, string sucursal, string where)
        {
            try
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

                // The CTE joins four sets: donations for all branches, donations for all offices,
                // donations limited to listed active branches, and donations limited to listed
                // active offices. Only the last two carry a sucursal or oficina value. UNION and
                // DISTINCT drop duplicate rows, and each row gains valor_a_donar set to 0.00.
                string consulta = @"with tbl_donacionesInst as (
                        select d.*,'' as sucursal,'' as oficina from [par].[tbl_par_DonacionInstitucion] d with(nolock)
                        where di_todas_sucursales='S' and di_descripcion='S'
                        UNION
                        select d.*,'' as sucursal,'' as oficina from [par].[tbl_par_DonacionInstitucion] d with(nolock)
                        where di_todas_oficinas='S' and di_descripcion='O'
                        UNION
                        select d.*,dis_sucursal,'' as oficina from [par].[tbl_par_DonacionInstitucion] d with(nolock)
                        inner join [par].[tbl_par_DonacionInstitucionSucursal] ds with(nolock)
                        on d.di_codigo=ds.di_codigo AND di_todas_sucursales='N' AND di_descripcion='S' AND dis_estado='Activo' @filtroSuc
                        UNION
                        select d.*,dio_sucursal,dio_oficina from [par].[tbl_par_DonacionInstitucion] d with(nolock)
                        inner join [par].[tbl_par_DonacionInstitucionOficina] do with(nolock)
                        on d.di_codigo=do.di_codigo AND di_todas_oficinas='N' AND di_descripcion='O' AND dio_estado='Activo' @filtroOfi
                        )
                        select distinct *,0.00 as 'valor_a_donar' from tbl_donacionesInst ";

                // The @filtroOfi placeholder is replaced by text, not bound as a parameter. A
                // non-empty oficina adds a WHERE to the office branch of the CTE only. The
                // all-offices and all-branches rows are still returned whatever the filters.
                if (oficina.Trim().Length > 0)
                    consulta = consulta.Replace("@filtroOfi", " where dio_oficina='" + EscaparSql(oficina) + "'");
                else
                    consulta = consulta.Replace("@filtroOfi", " ");

                // Same substitution for @filtroSuc, which limits only the branch-specific part of
                // the CTE.
                if (sucursal.Trim().Length > 0)
                    consulta = consulta.Replace("@filtroSuc", " where dis_sucursal='" + EscaparSql(sucursal) + "'");
                else
                    consulta = consulta.Replace("@filtroSuc", " ");

                // where is appended verbatim after the final FROM, so the caller must supply the
                // full clause, including the WHERE keyword.
                consulta += (where.Trim().Length > 0) ? " " + where : "";

                return ws.EjecutarConsultaNombreTabla(consulta, "tbl_par_DonacionInstitucion");
            }
            catch
            {
                // Any failure, including a null argument reaching Trim, yields an empty table with
                // no columns instead of an exception.
                return new DataTable();
            }

        }


        public DataTable ObtenerDonaciones_Reporte(string fecha_ini, string fecha_fin)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Callers see the aliases, not the source names: NumeroDocumento comes back as bodega,
            // CodigoCaja as nombre, the client name as fecha and Valor as cedula, while the last
            // four columns are empty strings. Clients are joined on SecuencialBanco, and only
            // movements with service code 'DON' whose FechaProceso falls inclusively in the range
            // are included.
            string consulta = @" select  cm.NumeroDocumento as 'bodega',cm.CodigoCaja as 'nombre',cli.[nombre_razon] as 'fecha',cm.Valor as 'cedula',''as 'empleado' ,'' as 'valor_desc', '' as 'tipo','' as 'estado' from
                              [EasyPagos].[dbo].[C_MOVIMIENTOS] cm with(nolock)
                              inner join [EasyGestionEmpresarial].[dbo].[tbl_clientes] cli with(nolock)
                              on cli.[numero_idcliente] = cm.[SecuencialBanco] 
                              where CodigoServicio = 'DON' and FechaProceso between '" + EscaparSql(fecha_ini) + "' and '" + EscaparSql(fecha_fin) + "'";

            return ws.EjecutarConsultaNombreTabla(consulta, "C_MOVIMIENTOS");
        }

        #endregion

        #region "Nuevo, PV_REPORTE_GARANTIAS"

      
        public System.Data.DataTable Obtener_Garantias_Servicio( DateTime fechaInic, DateTime fechaFin, string usuario)
        {


            // Returns guarantees the user either registered or returned inside the range, together
            // with the description of their payment form.
            string consulta = "SELECT pg.*,fp.descripcion AS formapago FROM dbo.PV_GARANTIAS_SERVICIOS  AS pg with(nolock) ";
            consulta+= " INNER JOIN dbo.tbl_formapago AS fp with(nolock) ON pg.forma_pago = fp.forma_pago";
            // In a .NET custom format, '/' and ':' are replaced by the current culture's date and
            // time separators, so the text sent depends on the thread culture. Both BETWEEN bounds
            // are inclusive.
            consulta += " WHERE ((fecha_ingreso_garantia BETWEEN '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "' AND '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "' AND usuario_ingreso='"+ EscaparSql(usuario) + "') ";
            consulta += " OR ";
            consulta += " (fecha_devolucion BETWEEN '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "' AND '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "' AND usuario_devolucion='" + EscaparSql(usuario) + "'))";

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Outside the "FARMACIA" location, and when IPFarmacia is set, the query goes to the
            // service on that host. Otherwise the default configured endpoint is used.
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.EjecutarConsultaNombreTabla(consulta, "PV_GARANTIAS_SERVICIOS");
        }

        #endregion

        public DataTable Obtener_NC_cierre(DateTime fechaInic, DateTime fechaFin, string usuario)
        {
            // Lists type 'D' documents of one user in the date range. A document appears only if
            // it has a matching pv_reimpr_cabecera row and a matching client. Hyphens are removed
            // from NUM_FACTURA, so "001-002-000000123" becomes "001002000000123".
            string consulta = "SELECT replace(NUM_FACTURA,'-','') as seriefactura,mf.fecha_factura as fechafactura,usu.Nombre+ ' ' + usu.Apellido AS USUARIO, mf.numero_idcliente AS 'CI. CLIENTE',cli.nombre_razon AS 'NOMBRE CLIENTE',mf.totalfactura AS valor_factura,mf.estacionid as puntofacturacion FROM dbo.tbl_maestrofact mf (NOLOCK) inner join pv_reimpr_cabecera rc with(nolock) on rc.serie_factura= mf.serie_factura INNER JOIN EasySeguridad.dbo.Usuarios usu (nolock) ON mf.UserId = usu.NombreCorto INNER JOIN dbo.tbl_clientes cli (nolock) ON mf.tipo_idcliente = cli.tipo_idcliente AND mf.numero_idcliente = cli.numero_idcliente WHERE mf.tipo_documento IN ('D') and mf.fecha_factura between '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "' and '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "' and usu.nombrecorto = '" + EscaparSql(usuario) + "'";
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Same endpoint redirection rule as Obtener_Garantias_Servicio.
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.EjecutarConsultaNombreTabla(consulta,"tbl_consulta");
        }

        public DataTable Obtener_usuario_by_nombrecorto(string usuario)
        {
            // Unqualified table name, so the database it resolves against is the one the service's
            // security operation connects to.
            string consulta = "select * from usuarios (nolock) where NombreCorto = '" + EscaparSql(usuario) +"'";

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            // Uses the LN_Seguridad_EjecutarSQL service operation instead of
            // EjecutarConsultaNombreTabla.
            return ws.LN_Seguridad_EjecutarSQL(consulta);
        }

        public DataTable Obtener_FormaPagoConvenio()
        {
            // One row for each distinct payment form used in CONVENIO_FAC.
            string consulta = "SELECT DISTINCT(FORMA_PAGO) AS IDFORMAS FROM CONVENIO_FAC with(nolock)";

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            
            return ws.EjecutarConsultaNombreTabla(consulta,"CONVENIO_FAC");
        }

        public bool IngresarUsuarioPlanificacion(string id_plan, string tipo,string usuario,string estado)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // The INSERT has no column list, so the four values must match the column order of
            // PLAN_USUARIO. The trailing SELECT returns one 'ok' row when the batch completes, and
            // that row is what signals success.
            DataTable resultado = ws.EjecutarConsultaNombreTabla("insert into [EasyGestionEmpresarial].[dbo].[PLAN_USUARIO] values ('" + EscaparSql(id_plan) + "','" + EscaparSql(tipo) + "','"+EscaparSql(usuario)+"','"+EscaparSql(estado)+ "');select 'ok' as result;", "result");
            // A null or empty result returns false. Exceptions from the service call are not
            // caught and reach the caller.
            if (resultado != null && resultado.Rows.Count > 0)
            {
                return true;
            }
            else return false;

        }

        public DataTable BuscarUsuarioPlanificacion(string id_plan, string tipo, string estado)
        {
            
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // tipo is compared with the ORIGEN column. All three filters are exact matches.
            return ws.EjecutarConsultaNombreTabla("select * from [EasyGestionEmpresarial].[dbo].[PLAN_USUARIO] (nolock) where [ID_PLAN] ='" + EscaparSql(id_plan) + "' and [ORIGEN] ='" + EscaparSql(tipo) + "'  and [estado] ='" + EscaparSql(estado) + "'", "result");

        }

        public DataTable obtenerEsquemaTabla(string nombreTabla)
        {
            // nombreTabla is concatenated without EscaparSql and is also used as the name of the
            // returned table, so it must be a valid table identifier.
            string consulta = "select top 0 * from " + nombreTabla;
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.EjecutarConsultaNombreTabla(consulta, nombreTabla);
        }

        #region "Canjes NC"

        /// <summary>
        /// Zero-row select that returns only the column layout of the credit-note exchange header
        /// table.
        /// </summary>
        public DataTable ObtenerSchemaCanjeNotasCredito()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            string consulta = "select top 0 * from EasyGestionEmpresarial.[par].[tbl_par_CanjeNotasCredito] with(nolock) ";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeNotasCredito");
        }

        public DataTable ObtenerSchemaCanjeFormasPago()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Column layout of the exchange payment-form table.
            string consulta = "select top 0 * from EasyGestionEmpresarial.[par].[tbl_par_CanjeFormasPago] (nolock)";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeFormasPago");
        }


        public DataTable ObtenerSchemaCanjeOficina()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Column layout of the exchange office table.
            string consulta = "select top 0 * from EasyGestionEmpresarial.[par].[tbl_par_CanjeOficina] (nolock)";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeOficina");
        }

        public DataTable ObtenerSchemaCanjeSucursal()
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Column layout of the exchange branch table.
            string consulta = "select top 0 * from EasyGestionEmpresarial.[par].[tbl_par_CanjeSucursal] (nolock)";

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeSucursal");
        }


        /// <summary>
        /// RETORNA EL SECUENCIAL DE LA TABLA CANJENOTASCREDITO PARA INGRESAR EL NUEVO REGISTRO
        /// </summary>
        /// <returns></returns>
        public long secuencialIDCanjeNotasCredito()
        {
            // The query is unqualified by database, so it runs against the service's default
            // database.
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Returns the current maximum cnc_codigo itself, not the maximum plus one; ISNULL
            // makes an empty table return 0. For example, a stored maximum of 17 returns 17.
            string consulta = "select ISNULL(MAX(cnc_codigo),0) as codigo from  [par].[tbl_par_CanjeNotasCredito] with(nolock) ";

            DataTable dtDatos = ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeNotasCredito");

            if(dtDatos!=null && dtDatos.Rows.Count>0)
                return Convert.ToInt64(dtDatos.Rows[0]["codigo"].ToString());

            // -1 is returned only when the service gives back no table or no rows.
            return -1;

        }

        /// <summary>
        /// RETORNA REGISTROS DEPENDIENDO DEL CRITERIO SQL ENVIADO
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerCanjesNotasCredito(string where)
        {
            // Consulta sql - armamos el query

            string consulta = @" select * from [par].[tbl_par_CanjeNotasCredito] (nolock) "+where;

            // where is appended verbatim after the table, so it must start with WHERE or be empty;
            // an empty string returns every exchange record.
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeNotasCredito");
        }

        public DataTable ObtenerAllCanjesNC(string where)
        {
            // Consulta sql - armamos el query

            string consulta = @"with tbl_canjesNC as (
            select c.*,cfp_forma_pago,cfp_monto_efectivo,cfp_monto_efectivo_dd,cfp_estado,'' AS sucursal, '' AS oficina, '' estadoDependencia
            from [par].[tbl_par_CanjeNotasCredito]   c with(nolock) 
            INNER JOIN [par].[tbl_par_CanjeFormasPago] cfp with(nolock)
            ON c.cnc_codigo=cfp.cnc_codigo and cnc_toda_dependencia='S'
            UNION ALL 
            select c.*,cfp_forma_pago,cfp_monto_efectivo,cfp_monto_efectivo_dd,cfp_estado,csu_sucursal AS sucursal,'' AS oficina,csu_estado estadoDependencia from [par].[tbl_par_CanjeNotasCredito]   c with(nolock) 
            INNER JOIN [par].[tbl_par_CanjeFormasPago] cfp with(nolock)
            ON c.cnc_codigo=cfp.cnc_codigo and cnc_toda_dependencia='N' AND cnc_tipo_dependencia='S'
            INNER JOIN par.tbl_par_CanjeSucursal cs with(nolock)
            ON c.cnc_codigo=cs.cnc_codigo
            UNION ALL  
            select c.*,cfp_forma_pago,cfp_monto_efectivo,cfp_monto_efectivo_dd,cfp_estado,cof_sucursal AS sucursal,cof_oficina AS oficina,cof_estado estadoDependencia from [par].[tbl_par_CanjeNotasCredito]   c with(nolock)
            INNER JOIN [par].[tbl_par_CanjeFormasPago] cfp with(nolock)
            ON c.cnc_codigo=cfp.cnc_codigo and cnc_toda_dependencia='N' AND cnc_tipo_dependencia='O'
            INNER JOIN par.tbl_par_CanjeOficina co with(nolock)
            ON c.cnc_codigo=co.cnc_codigo
            ) 
            select * from tbl_canjesNC " + where;

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // The caller's where applies to the combined CTE, so it can filter on sucursal,
            // oficina or estadoDependencia.
            return ws.EjecutarConsultaNombreTabla(consulta, "par.tbl_par_CanjeNotasCredito");
        }




        #endregion



        public System.Data.DataTable Obtener_CXP_Matriz(string tipo_doc, string serie, string oficina)
        {
            try
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

                // Exact match on document type, series and office in accounts payable.
                string consulta = "select * from EasyGestionEmpresarial.dbo.tbl_cxpagar  with (nolock)  WHERE  tipo_documento='" + EscaparSql(tipo_doc) + "' and serie_factura = '" + EscaparSql(serie) + "' and oficina='" + EscaparSql(oficina) +"' ";

                // The query runs through EjecutarConsultaMatriz, not through the service client
                // created above. Any exception becomes an empty table.
                return EjecutarConsultaMatriz(consulta);

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        #region"Nota de Credito Farmacia "
        public System.Data.DataTable ObtenerNotaCreditoFarmacia(string notaCredito, string oficina,string numero_idcliente,string fechaDesde, string fechaHasta)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            string reemplazoFarm = "";
            string reemplazoPVnt = "";
            string reemplazoFechasP = "";
            // An empty oficina leaves the office filter out.
            if (oficina.Length > 0)
                reemplazoFarm = " and mfac.oficina='" + EscaparSql(oficina) + "' ";

            // A non-empty notaCredito searches by series alone and ignores the client and dates.
            // Otherwise the search uses the client plus an inclusive fecha_factura range.
            // reemplazoFechasP stays empty on both paths.
            if (notaCredito.Length > 0)
            {
                reemplazoPVnt = " AND cxp.Serie_Factura='" + EscaparSql(notaCredito) + "' ";
                reemplazoFechasP = "";
            }
            else
            {
                reemplazoFechasP = "";
                reemplazoPVnt = " AND mfac.numero_idcliente='" + EscaparSql(numero_idcliente) + "' AND fecha_factura between '" + EscaparSql(fechaDesde) + "' AND '" + EscaparSql(fechaHasta) + "' ";

            }

            // Only pending ('P') receivables of type 'R' joined to type 'D' documents are
            // returned. valor_apagar is the rounded balance: a charge of 25.50 with 10.25 paid
            // shows 15.25.
            string consulta = "SELECT mfac.Sucursal,mfac.idbodega,mfac.numero_devolucion,mfac.tipo_idcliente,mfac.numero_idcliente,mfac.numero_factura,(ROUND(cxp.valor_apagar,2)-ROUND(cxp.valor_pagado,2))as valor_apagar,ROUND(cxp.valor_pagado,2)as valor_pagado,cxp.Serie_Factura,cxp.estado,cxp.fecha_documento,fecha_factura,nombretransporte \r\n                        FROM EasyGestionEmpresarial.dbo.tbl_maestrofact AS mfac(NOLOCK) \r\n                        INNER JOIN EasyGestionEmpresarial.dbo.tbl_cxpagar AS cxp(NOLOCK)\r\n                        ON mfac.Serie_Factura = cxp.Serie_Factura \r\n                        WHERE  cxp.tipo_documento='R' AND mfac.tipo_documento='D' " + reemplazoPVnt + reemplazoFechasP + reemplazoFarm + " AND cxp.estado='P'";
            return ws.EjecutarConsultaNombreTabla(consulta,"tbl_consulta");
        }
        #endregion

        #region "Consulta Canjes NC"
        public DataTable BuscarNotaCreditoCanjeada(string nota_credito)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // The credit-note value is matched against the NivelAutorizacion column of the payment
            // movements.
            string consulta = @"select *  FROM [EasyPagos].[dbo].[C_MOVIMIENTOS] with(nolock)  where NivelAutorizacion ='"+EscaparSql(nota_credito)+"'";

            return ws.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
        }
        #endregion

        #region "Reportes Canje Notas Credito"
        //REPORTES

        public DataTable CNC_CanjesNotasCredito(string usuario, DateTime fechaInic, DateTime fechaFin)
        {
            try
            {
                // The stored procedure takes its arguments by position: start, end, user. The
                // dates use the culture-dependent format described for Obtener_Garantias_Servicio.
                string sqlQuery = "execute PA_PV_ObtenerVentasCanjesNotasCredito '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "', '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + EscaparSql(usuario) + "'";

                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

                // Same endpoint redirection rule as the other reports.
                if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

                return ws.EjecutarConsultaNombreTabla(sqlQuery,"tbl_consulta");

            }
            catch (Exception)
            {
                // Unlike most methods here, a failure returns null rather than an empty table, so
                // callers must check for null.
                return null;
            }
        }






          public DataTable SG_ActivacionSeguros(string usuario, DateTime fechaInic, DateTime fechaFin)
        {
            try
            {
                // Same pattern as CNC_CanjesNotasCredito but with the insurance-activation
                // procedure; arguments are start, end, user.
                string sqlQuery = "execute PA_PV_ObtenerVentasActivacionSeguros '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "', '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + EscaparSql(usuario) + "'";

                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

                if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

                return ws.EjecutarConsultaNombreTabla(sqlQuery, "tbl_consulta");

            }
            catch (Exception)
            {
                // Any exception yields null.
                return null;
            }
        }














        #endregion
    }
}
