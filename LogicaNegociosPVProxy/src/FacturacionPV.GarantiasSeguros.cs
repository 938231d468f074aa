/*
 * Sends SQL text and service requests through the point-of-sale SOAP client for warranty
 * percentages, electronic segment classes, insurance sales, agreements, deposits and recharge
 * reports, and returns the results as DataTables or deserialized objects. Almost every method
 * creates a fresh ws_pventaSoapClient for one call and passes a query to
 * EjecutarConsultaNombreTabla, which also names the returned table; a few call EjecutarConsulta
 * instead. The insurance methods exchange JSON with the SETEC_ service operations through
 * Newtonsoft.Json and keep the last JSON sent and received in json_envio_datos and
 * json_recivo_datos. The agreement methods use the SD_esPedido flag and sd_ipServidorF to decide
 * which server the client talks to.
 */
using System;
using System.Data;
using LogicaNegociosPV.Proxy.Clases.Seguros;
using System.ServiceModel;
using Newtonsoft.Json;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// top(0) makes the server return the columns of the office segment class table with no
        /// rows, so the result is an empty table with that table's shape.
        /// </summary>
        public DataTable ObtenerEsquemaClaseElectronicaOficina()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select top(0)* from EasyGestionEmpresarial.par.tbl_par_TipoSegmentoOficina with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_TipoSegmentoOficina");

        }

        /// <summary>
        /// DISTINCT over the listed columns merges rows that are identical in all seven of them.
        /// </summary>
        public DataTable ObtenerDetalleClaseElectronica()
        {
            string cadena = "";
            cadena = "select DISTINCT TIP_CODIGO,tip_descripcion,tip_fechaIni,tip_fechaFin,tip_aplicaGarantia,tip_todasTiendas,tip_estado from EasyGestionEmpresarial.par.tbl_par_TipoSegmento with(nolock) ";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_TipoSegmento");
        }

        /// <summary>
        /// A null code becomes an empty string and each single quote is doubled, so "A'1" is sent
        /// as 'A''1' and stays inside the literal. An empty code matches only rows whose tip_codigo
        /// is empty.
        /// </summary>
        public DataTable ObtenerDetalleClaseOficina(string codigo)
        {
            string cadena = "";
            cadena = "SELECT * FROM EasyGestionEmpresarial.par.tbl_par_TipoSegmentoOficina with(nolock) where tip_codigo = '" + (codigo ?? "").Replace("'", "''") + "'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_TipoSegmentoOficina");
        }

        /// <summary>
        /// Uses the same null and quote handling as ObtenerDetalleClaseOficina, but reads the class
        /// table instead of its per-office rows.
        /// </summary>
        public DataTable ObtenerClaseElectronica(string codigo)
        {
            string cadena = "";
            cadena = "select * from EasyGestionEmpresarial.par.tbl_par_TipoSegmento with(nolock) where tip_codigo = '" + (codigo ?? "").Replace("'", "''") + "'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_TipoSegmento");
        }

        /// <summary>
        /// segmento is inserted unchanged into IN(...), so it must already be a SQL list such as
        /// 1,2,3 or '01','02'. An empty string produces in(), which the server rejects. The join on
        /// nivel = id_union adds cod_nivel from tbl_nivel, and the result is named
        /// tbl_par_TipoSegmento.
        /// </summary>
        public DataTable ObtenerSegmentosSeleccionados(string segmento)
        {
            string cadena = "";
            cadena = @"select n.cod_nivel,s.tip_codigo,s.nivel,s.profundidad,s.Descripcion,s.estado from [EasyGestionEmpresarial].[par].[tbl_par_SegmentoElectronica] as s with(nolock)
                            inner join EasyGestionEmpresarial.dbo.tbl_nivel as n with(nolock) on s.nivel = n.id_union
                            where id_union in(" + segmento + ")";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_TipoSegmento");
        }

        /// <summary>
        /// The LIKE prefix match means segmento "0102" also matches id_union values such as
        /// "010203". The aggregate always yields one row, with profundidad NULL when nothing
        /// matches. An empty segmento matches every non-null id_union.
        /// </summary>
        public DataTable ObtenerProfundidad(string segmento)
        {
            string cadena = "";
            cadena = "SELECT max(profundidad) as profundidad FROM EasyGestionEmpresarial.dbo.tbl_nivel with(nolock) where id_union like '" + (segmento ?? "").Replace("'", "''") + "%'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_TipoSegmento");
        }

        /// <summary>
        /// Computes the next id as max(id)+1. For example, a highest id of 7 gives 8, and an empty
        /// table gives NULL+1, which isnull turns into 1.
        /// </summary>
        public DataTable ObtenerCodigoPorcentajeGarantia()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select isnull((max(id)+1),1) as codigo from EasyGestionEmpresarial.par.tbl_par_PorcentajeGarantia with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_TipoSegmento");
        }

        /// <summary>
        /// Empty result with the columns of the warranty percentage table, using top(0) as in
        /// ObtenerEsquemaClaseElectronicaOficina.
        /// </summary>
        public DataTable ObtenerEsquemaGarantia()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select top(0)* from EasyGestionEmpresarial.par.tbl_par_PorcentajeGarantia with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_PorcentajeGarantia");
        }

        /// <summary>
        /// Empty result with the columns of the per-office warranty percentage table.
        /// </summary>
        public DataTable ObtenerEsquemaGarantiaOficina()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select top(0)* from EasyGestionEmpresarial.par.tbl_par_PorcentajeGarantiaOficina with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_PorcentajeGarantiaOficina");
        }

        /// <summary>
        /// Returns every warranty percentage row with no filter.
        /// </summary>
        public DataTable ObtenerDetalleGarantia()
        {
            string cadena = "";
            cadena = "SELECT *  FROM EasyGestionEmpresarial.par.tbl_par_PorcentajeGarantia with(nolock) ";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_PorcentajeGarantia");
        }

        /// <summary>
        /// Reads the generic parameter table, restricted to the rows grouped under IDTabla
        /// 'GarantiaExtendida'.
        /// </summary>
        public DataTable ObtenerProductoGarantia()
        {
            string cadena = "";
            cadena = "SELECT *  FROM EasyGestionEmpresarial.gen.tbl_par_Tabla WITH(NOLOCK) WHERE IDTabla = 'GarantiaExtendida'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_Tabla");
        }

        /// <summary>
        /// The code is compared as a quoted literal against Id_PorcentajeGarantia, after the same
        /// null-to-empty and quote-doubling step used elsewhere.
        /// </summary>
        public DataTable ObtenerDetalleGarantiaOficina(string codigo)
        {
            string cadena = "";
            cadena = "SELECT * FROM EasyGestionEmpresarial.par.tbl_par_PorcentajeGarantiaOficina with(nolock) where Id_PorcentajeGarantia = '" + (codigo ?? "").Replace("'", "''") + "'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_PorcentajeGarantiaOficina");
        }

        /// <summary>
        /// Lists the segment rows attached to one class code, with the same quote handling.
        /// </summary>
        public DataTable ObtenerSegmentosClaseElectronica(string codigo)
        {
            string cadena = "";
            cadena = "select * from [EasyGestionEmpresarial].[par].[tbl_par_SegmentoElectronica] with(nolock) where tip_codigo = '" + (codigo ?? "").Replace("'", "''") + "'";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(cadena, "tbl_par_SegmentoElectronica");
        }

        /// <summary>
        /// Picks one of three routes. When UbicacionLogicaNegocio equals "LOCAL" exactly
        /// (case-sensitive), Farma_Convenio.Convenio_Farma is called in process. Otherwise the SOAP
        /// client is used, readdressed when SD_esPedido is set, or left on its configured endpoint
        /// when it is not.
        /// </summary>
        public DataTable ObtenerConvenioFormasPagoMatriz()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().ObtenerConvenioFormasPagoMatriz();
            else
            {
                if (SD_esPedido)
                {
                    var objWS = new ws_pventa.ws_pventaSoapClient();
                    // The address must be replaced before the first operation call, because a WCF
                    // client fixes its endpoint once its channel opens. The host comes from
                    // sd_ipServidorF and the service path is fixed.
                    objWS.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return objWS.ObtenerConvenioFormasPagoMatriz();
                }
                else
                {
                    var objWS = new ws_pventa.ws_pventaSoapClient();
                    return objWS.ObtenerConvenioFormasPagoMatriz();
                }
            }
        }

        /// <summary>
        /// Returns the highest smt_id already used, or 0 when the table is empty, in a column named
        /// result. Unlike ObtenerCodigoPorcentajeGarantia it does not add 1. The schema name pv is
        /// not prefixed with a database, so it resolves in whatever database the service connection
        /// uses.
        /// </summary>
        public DataTable ObtenerSecuenciaSegurosMasivos()
        {
            string query = "select  isnull(max([smt_id]),0) as 'result' from [pv].[tbl_SeguroMasivoTransaccion] with(nolock) ";
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_SeguroMasivoTransaccion");
        }

        /// <summary>
        /// Sends the credentials to SETEC_ObtenerTiposSeguro and parses the JSON reply into
        /// cls_lista_productos. The instance created first is replaced by the deserialized result.
        /// Any exception, from the service call or from malformed JSON, is swallowed and returns
        /// null, so callers must check for null.
        /// </summary>
        public cls_lista_productos Setec_obtener_tipos(string usuariows, string clavews)
        {
            try
            {
                var objWS = new ws_pventa.ws_pventaSoapClient();
                string resp = objWS.SETEC_ObtenerTiposSeguro(usuariows, clavews);
                cls_lista_productos datos_dispositivo = new cls_lista_productos();
                datos_dispositivo = JsonConvert.DeserializeObject<cls_lista_productos>(resp);
               
              return datos_dispositivo;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds clsDatosCliente from the nine client and sale values in constructor order,
        /// serializes it, and records the JSON in json_envio_datos before delegating the request.
        /// fechaHoraTransacción is passed as a string, so its format is whatever the caller
        /// supplies.
        /// </summary>
        public clsDatosSeguro Setec_obtenerDatosSeguro(string usuariows, string clavews, string cedulaCliente, string emailCliente, string codigoProducto, string provincia,string ciudad ,string nombreLocal, string nombreCajero, string fechaHoraTransacción, string formaPago)
        {

            clsDatosCliente datosCliente = new clsDatosCliente(cedulaCliente, emailCliente, codigoProducto, provincia, ciudad, nombreLocal, nombreCajero, fechaHoraTransacción, formaPago);

            var json = JsonConvert.SerializeObject(datosCliente);
            json_envio_datos = json.ToString();
            return Setec_deserializar_datoscliente(usuariows, clavews, json.ToString());
        }

        /// <summary>
        /// The raw reply is stored in json_recivo_datos before parsing, so it stays available even
        /// when deserialization throws and the method returns null. If the service call itself
        /// fails, json_recivo_datos keeps its previous value.
        /// </summary>
        public clsDatosSeguro Setec_deserializar_datoscliente(string usuariows, string clavews, string datacliente)
        {
            try
            {
                var objWS = new ws_pventa.ws_pventaSoapClient();
                string resp = objWS.SETEC_ObtenerDatosClienteSeguro(usuariows, clavews, datacliente);
                json_recivo_datos = resp;
                return JsonConvert.DeserializeObject<clsDatosSeguro>(resp);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pulls fields out of the free text in ReferenciaTransaccion. The id lies between
        /// "Cliente:" (8 characters, hence +8) and " NOMBRE:". For "Cliente:123 NOMBRE:ANA Tipo:X",
        /// 'Cliente:' is at 1, the id starts at 9, ' NOMBRE:' is at 12, and the length is 12-1-8=3,
        /// giving "123". The name uses "Nombre:" (+7) up to " Tipo:". id_Seguro drops the first six
        /// characters of NumeroTransaccion. Rows missing a marker give SUBSTRING a negative length,
        /// which the server rejects.
        /// </summary>
        public DataTable buscarSegurosReimprimir(string oficina, string where)
        {
            // where is appended unchanged after the office filter, so it must be empty or start
            // with "and".
            string query = "Select NumeroTransaccion as Numero_Comprobante,\r\n                SUBSTRING(ReferenciaTransaccion, CHARINDEX('Cliente:', ReferenciaTransaccion) + 8,\r\n                CHARINDEX(' NOMBRE:', ReferenciaTransaccion) - CHARINDEX('Cliente:', ReferenciaTransaccion) - 8) AS 'numero_idcliente',\r\n                SUBSTRING(NumeroTransaccion, 7, LEN(NumeroTransaccion))  AS 'id_Seguro',\r\n                SUBSTRING(ReferenciaTransaccion, CHARINDEX('Nombre:', ReferenciaTransaccion) + 7,\r\n                CHARINDEX(' Tipo:', ReferenciaTransaccion) - CHARINDEX('Nombre:', ReferenciaTransaccion) - 7) AS 'nombre_cliente',\r\n                Valor as total, FechaProceso FROM EasyPagos.dbo.C_MOVIMIENTOS with (nolock)  WHERE Modulo='SEGUROS' and Agencia='" + (oficina ?? "").Replace("'", "''") + "' " + where + " order by NumeroTransaccion";

            var objWS = new ws_pventa.ws_pventaSoapClient();
                return objWS.EjecutarConsultaNombreTabla(query, "C_MOVIMIENTOS");
            
        }

        /// <summary>
        /// Fetches the stored reprint rows for module SEGUROS by document number; the comprobante
        /// goes through the usual quote doubling.
        /// </summary>
        public DataTable buscarCadenaSegurosReimprimir(string comprobante)
        {
            string query = "select * from pv.tbl_Reimpresion with (nolock)  where reim_modulo ='SEGUROS' and reim_numero_documento='" + (comprobante ?? "").Replace("'", "''") + "' ";

            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_Reimpresion");
        }
        /// <summary>
        /// Reads the stored insurance transaction for the office and voucher, uses only the first
        /// row, parses its smt_json_salida JSON into clsDatosSeguro, and flattens nine fields into
        /// a one-row, all-string table named tbl_DatosSeguro. When no row is found it returns that
        /// table with no columns and no rows, not null. Null comes only from an exception, such as
        /// invalid JSON.
        /// </summary>
        public DataTable obtener_reimp_deserializar(string oficina, string comprobante)
        {
            try
            {
                DataTable tbl = new DataTable("tbl_DatosSeguro");
                string query = "select * from [EasyGestionEmpresarial].pv.tbl_SeguroMasivoTransaccion with (nolock)  where smt_oficina='" + (oficina ?? "").Replace("'", "''") + "' and smt_serie_comprobante='" + (comprobante ?? "").Replace("'", "''") + "'";
                var objWS = new ws_pventa.ws_pventaSoapClient();
                DataTable dt = objWS.EjecutarConsultaNombreTabla(query, "tbl_SeguroMasivoTransaccion");

                if (dt != null && dt.Rows.Count > 0)
                {
                    clsDatosSeguro datos_seguros = JsonConvert.DeserializeObject<clsDatosSeguro>(dt.Rows[0]["smt_json_salida"].ToString());
                    tbl.Columns.Add("Seguro", typeof(string));
                    tbl.Columns.Add("NoCertificado", typeof(string));
                    tbl.Columns.Add("NombreAsegurado", typeof(string));
                    tbl.Columns.Add("Identificacion", typeof(string));
                    tbl.Columns.Add("FechaNacimiento", typeof(string));
                    tbl.Columns.Add("Email", typeof(string));
                    tbl.Columns.Add("MesesCobertura", typeof(string));
                    tbl.Columns.Add("ValorPrimaPagada", typeof(string));
                    tbl.Columns.Add("TextoTirilla", typeof(string));
                    DataRow fila = tbl.NewRow();
                    fila["Seguro"] = datos_seguros.Seguro;
                    fila["NoCertificado"] = datos_seguros.NoCertificado;
                    fila["NombreAsegurado"] = datos_seguros.NombreAsegurado;
                    fila["Identificacion"] = datos_seguros.Identificacion;
                    fila["FechaNacimiento"] = datos_seguros.FechaNacimiento;
                    fila["Email"] = datos_seguros.Email;
                    fila["MesesCobertura"] = datos_seguros.MesesCobertura;
                    fila["ValorPrimaPagada"] = datos_seguros.ValorPrimaPagada;
                    fila["TextoTirilla"] = datos_seguros.TextoTirilla;
                    tbl.Rows.Add(fila);

                }
                return tbl;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Passes the confirmation JSON to SETEC_ConfirmarSeguro and parses the reply into
        /// clsRespConfirm; any failure returns null.
        /// </summary>
        public clsRespConfirm Setec_ConfirmarSeguro(string usuariows, string clavews, string dataconfirm)
        {
            try
            {
                var objWS = new ws_pventa.ws_pventaSoapClient();
                string resp = objWS.SETEC_ConfirmarSeguro(usuariows, clavews, dataconfirm);
                return JsonConvert.DeserializeObject<clsRespConfirm>(resp);
            }
            catch
            {
                return null;
            }
        }

        public DataTable ObtenerDatosProvinciaCiudadOficina(string ofi)
        {
            
                // Left joins keep the office row even when its zona or canton has no match, and
                // isnull then supplies the placeholders 'PROVINCIA' and 'CIUDAD' ahead of all
                // office columns.
                string query = "select isnull(prov.descripcion,'PROVINCIA') as 'prov', isnull(c.descripcion,'CIUDAD')  as 'ciud',o.*  FROM [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock)  left join [EasyGestionEmpresarial].[dbo].[tbl_zona] prov with(nolock) on   o.zona = prov.zona left join [EasyGestionEmpresarial].[dbo].[tbl_ciudad] c with(nolock)  on o.canton = c.ciudad  where o.oficina ='" + (ofi ?? "").Replace("'", "''") + "'";
                var objWS = new ws_pventa.ws_pventaSoapClient();
                return objWS.EjecutarConsultaNombreTabla(query, "tbl_consulta");
            
        }

        /// <summary>
        /// Matches pes_nombre in any state. ObtenerGE_PAR_EmpresasIpServiciosSql reads the same
        /// table but also requires pes_estado='Activo'.
        /// </summary>
        public DataTable ObtenerParametrosGenIPServicios(string nombre)
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"SELECT *  FROM [EasyGestionEmpresarial].[dbo].[GE_PAR_EmpresasIpServicios] with(nolock) where pes_nombre = '" + (nombre ?? "").Replace("'", "''") + "' ";
            return objWS.EjecutarConsultaNombreTabla(query, "GE_PAR_EmpresasIpServicios");
        }

        /// <summary>
        /// Looks up agreement client rows by identification number; the returned table is named
        /// tbl_grupo.
        /// </summary>
        public System.Data.DataTable ObtenerNumeroIdGrupo_Local(string cedula)
        {

            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select * from EasygestionEmpresarial.[conve].[tbl_ConvenioCliente] with(nolock) where ccli_numero_id_cliente ='" + (cedula ?? "").Replace("'", "''") + "'";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_grupo");
        }
        /// <summary>
        /// Builds the agreements visible at this server's office. Branch and office come from
        /// pv_ipservidor; SET from a subquery errors if that table returns more than one row. Temp
        /// tables hold active agreements (estado 'A', indefinite or not yet ended), client logic
        /// rows, and this office's active agreement links. The first UNION half covers agreements
        /// for all offices (todas_oficina='S') with a blank oficina. The second half inner-joins
        /// the office links for office-specific ones. Starting from tbl_formapago keeps payment
        /// methods with no agreement, admitted by c.FORMA_PAGO is NULL. Style 111 turns dates into
        /// yyyy/mm/dd text, so the date checks compare whole days and ignore the time.
        /// </summary>
        public DataTable obtenerConvenioOficina_LOCAL()
        {
            DataTable dtConvenio = new DataTable("tbl_convenios");

            string query = @"declare @sucursal varchar(5), @oficina varchar(5);
            set @sucursal = (select sucursal from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));
            set @oficina = (select oficina from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));

            select c.*   into #tmpconvenio   from EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock)
            where c.estado = 'A' and(ES_INDEFINIDO = 'S' or FECHA_FIN_CONVENIO >= getdate());


            select cli.numero_idcliente, cli.cli_logica_convenios   into #tmpconvenioCliente from EasyGestionEmpresarial.conve.tbl_LogicaConvenioCliente cli (nolock) ;


            select*   into #tmpConvenioOficina  from EasyGestionEmpresarial.dbo.CONVENIO_OFICINA co (nolock)
            where sucursal = @sucursal and oficina = @oficina and estado = 'ACTIVO';



            with tbl_conv as ( 
                select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion,  
                t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , 
                '' oficina, tipo_idemisor, numero_idemisor,'ACTIVO' as estadoOficina,cli.cli_logica_convenios, cfc_aplica_acumulacion, cfc_beneficiario_acumulacion    
                from  
                EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  
                left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on 
                (fp.forma_pago = t.forma_pago) 
                left outer join #tmpconvenio c (nolock) on 
                ((t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA')) and c.todas_oficina='S' and c.estado='A' 
                left outer join #tmpconvenioCliente cli on cli.numero_idcliente=c.id_institucion and ((cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios)
                left outer join conve.[tbl_Convenios_Complemento] cfc (nolock) on c.id_convenio = cfc.cfc_id_convenio                   
                where  (((ES_INDEFINIDO  = 'S')  or 
                (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and 
                convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL)) 
                 and vistaFormaPagoConvenio = 'S' 
                 UNION ALL 
                 select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion, 
                t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , 
                co.oficina, tipo_idemisor, numero_idemisor,co.estado as estadoOficina,cli.cli_logica_convenios, cfc_aplica_acumulacion, cfc_beneficiario_acumulacion   
                from  
                EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  
                left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on 
                (fp.forma_pago = t.forma_pago) 
                left outer join #tmpconvenio c (nolock) on 
                (t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA') and c.todas_oficina='N' and c.estado='A' 
                left outer join #tmpconvenioCliente cli on cli.numero_idcliente=c.id_institucion and ((cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios)
                inner join #tmpConvenioOficina co (nolock) on c.id_convenio = co.id_convenio  AND co.oficina = @oficina 
                left outer join conve.[tbl_Convenios_Complemento] cfc (nolock) on c.id_convenio = cfc.cfc_id_convenio                  
                where    (((ES_INDEFINIDO  = 'S')  or 
                (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and 
                convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL)) 
                and vistaFormaPagoConvenio = 'S' 
            ) 
            select distinct * from tbl_conv with (nolock) order by tipoConvenio desc";

            // Routes the query like ObtenerConvenioFormasPagoMatriz, minus the LOCAL branch. The
            // empty tbl_convenios created first is replaced by the service result.
            if (SD_esPedido)
            {
                var objWS = new ws_pventa.ws_pventaSoapClient();
                objWS.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                dtConvenio = objWS.EjecutarConsultaNombreTabla(query, "tbl_convenios");
                return dtConvenio;
            }
            else
            {
                var objWS = new ws_pventa.ws_pventaSoapClient();
                dtConvenio = objWS.EjecutarConsultaNombreTabla(query, "tbl_convenios");
                return dtConvenio;
            }
        }

        /// <summary>
        /// Returns the CONVENIO_FORMAPAGO rows of agreements that are active and linked to this
        /// server's office. The office comes from pv_ipservidor as in obtenerConvenioOficina_LOCAL,
        /// but here the end date must be strictly later than the current time. Any exception
        /// returns null.
        /// </summary>
        public DataTable ObtenerConvenioFormasPago_Local()
        {
            try
            {
                DataTable dtConvenio = new DataTable("tbl_ConveniosFormasPago");

                string query = @"declare @sucursal varchar(5), @oficina varchar(5);
                set @sucursal = (select sucursal from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));
                set @oficina = (select oficina from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));

                select c.ID_CONVENIO,TODAS_FORMAPAGO into #tmpconvenio   from EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock)
                where c.estado = 'A' and(ES_INDEFINIDO = 'S' or FECHA_FIN_CONVENIO > getdate());

                select ID_CONVENIO into #tmpConvenioOficina  from EasyGestionEmpresarial.dbo.CONVENIO_OFICINA co (nolock)
                where sucursal = @sucursal and oficina = @oficina and estado = 'ACTIVO';

                SELECT cfp.* FROM #tmpconvenio AS cf WITH (nolock) 
			    INNER JOIN EasyGestionEmpresarial.dbo.CONVENIO_FORMAPAGO AS cfp WITH (nolock)ON
                cf.ID_CONVENIO = cfp.ID_CONVENIO
                INNER JOIN #tmpConvenioOficina AS CO WITH (nolock) ON 
                cfp.ID_CONVENIO = CO.ID_CONVENIO ";

                // Same endpoint choice as the other agreement methods: the sd_ipServidorF host
                // when SD_esPedido is set, otherwise the configured endpoint.
                if (SD_esPedido)
                {

                    var objWS = new ws_pventa.ws_pventaSoapClient();
                    objWS.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    dtConvenio = objWS.EjecutarConsultaNombreTabla(query, "tbl_ConveniosFormasPago");
                    return dtConvenio;
                }
                else
                {
                    var objWS = new ws_pventa.ws_pventaSoapClient();
                    dtConvenio = objWS.EjecutarConsultaNombreTabla(query, "tbl_ConveniosFormasPago");
                    return dtConvenio;
                }
            }
            catch
            {
                return null;
            }
        }

        public DataTable ObtenerDatoSMSRegistroDeposito(string oficina, string tipoDeposito)
        {
            try
            {
                // Both arguments are quote-doubled and passed as string literals to the stored
                // procedure.
                string query = @"exec pv.PA_PV_EnvioSMSRegistroDeposito '" + (oficina ?? "").Replace("'", "''") + "','" + (tipoDeposito ?? "").Replace("'", "''") + "'";
                return EjecutarConsulta(query);
            }
            catch (Exception)
            {
                // Any failure yields an empty DataTable instead of null, so callers get no rows
                // rather than a null check.
                return new DataTable();
            }
        }

        public DataTable ObtenerOficinasaux()
        {
            try
            {
                // Returns only offices with estado 'A' and five identifying columns; errors also
                // give an empty table here.
                string query = @"SELECT [Compania],[Sucursal],[Oficina],[Nombre],[estado] FROM [EasyGestionEmpresarial].dbo.Oficina with (nolock)  where estado = 'A'";

                return EjecutarConsulta(query);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

         public DataTable Obtenertablas(string id_tabla,string cx_argumento)
        {
            // cx_argumento is placed raw between the quotes of the IN list. One value X gives IN
            // ('X'), and two values must arrive as X','Y to become IN ('X','Y').
            string cadena = "select * from [EasyGestionEmpresarial].[gen].[tbl_par_Tabla] with(nolock) where idtabla='" + (id_tabla ?? "").Replace("'", "''") + "' and tablaargumento in ('" + cx_argumento + "') ";
            return EjecutarConsulta(cadena);
        }
        
        public DataTable ObtenerGE_PAR_EmpresasIpServiciosSql(string servicio)
        {
            // Like ObtenerParametrosGenIPServicios, but limited to rows whose state is Activo, and
            // run through EjecutarConsulta.
            string cadena = "select * from EasyGestionEmpresarial.[dbo].[GE_PAR_EmpresasIpServicios] with(nolock) where  pes_nombre='" + (servicio ?? "").Replace("'", "''") + "' and pes_estado='Activo'";
            return EjecutarConsulta(cadena);
        }
        
        public DataTable ObtenerParametrizacionRegistroDeposito()
        {
            // The temp table keeps active deposit settings in force today. CONVERT with style 101
            // strips the time, so the start must be on or before today at midnight, and the end
            // must be today or later unless rd_indefinido is 'S'. The report then lists migrated
            // offices (migrada=1) with either no active setting (rd_codigo is null from the left
            // join) or registration turned off ('N'), and estado says which. COLLATE aligns the
            // office codes so they compare across the two databases.
            string query = @"SELECT * into #temp1 FROM EasyGestionEmpresarial.par.tbl_par_RegistroDeposito with(nolock)
                            where rd_estado = 'ACTIVO' and  CONVERT(datetime, rd_fecha_inicio) <=  CONVERT(datetime, CONVERT(varchar, getdate(), 101))
                            and ( rd_indefinido = 'S' or (CONVERT(datetime, rd_fecha_fin) >= CONVERT(datetime, CONVERT(varchar, getdate(), 101))));

                            SELECT ofi.ofi_codigo_interno_empresa as 'CÓDIGO TIENDA', ofi.Nombre, case when (rd_registraDeposito='N') then 'NO REGISTRA DEPÓSITO' else 'NO TIENE PARAMETRIZACIÓN ACTIVA' end as estado 
                            FROM bdgeneral.dbo.OFICINA_IP_SERVER ip with(nolock) left join #temp1 rd with(nolock) on ip.oficina COLLATE Modern_Spanish_CI_AS = rd.rd_oficina 
                            inner join EasyGestionEmpresarial.dbo.Oficina ofi with(nolock) on ip.oficina COLLATE Modern_Spanish_CI_AS=ofi.Oficina
                            where migrada=1 and (rd_registraDeposito='N' or rd_codigo is Null);";

            return EjecutarConsulta(query);
        }

        public DataTable ObtenerReporteRecargas(string codigosProductos, string fechaInicio, string fechaFin)
        {
            // Valor is the line price plus its tax, rounded to two decimals; the third Round
            // argument 0 means round, not truncate, so 4.464+0.5357 gives 5.00. The time
            // 23:59:59.000 is appended to fechaFin, so a date-only end includes that whole day.
            // codigosProductos goes raw into IN and must already be a SQL list such as 'A1','B2'.
            string query = @"SELECT CONVERT(varchar, cab.fecha_factura, 111) as Fecha, ofi.Nombre AS Tienda, cab.EstacionId as Caja,
                            cab.Serie_Factura as Factura, cab.numero_idcliente as Cedula, cli.nombre_razon as 'Nombre Cliente',
                            Round((det.precio_total+det.Total_iva_Item), 2, 0) as Valor, cab.UserId as 'CAJERA/O', det.Descripcion as 'TIPO RECARGA'
                            FROM [EasyGestionEmpresarial].[dbo].[tbl_maestrofact] cab with(nolock) inner join [EasyGestionEmpresarial].[dbo].[tbl_detallefact] det with(nolock)
                            on det.Serie_Factura=cab.Serie_Factura inner join [EasyGestionEmpresarial].[dbo].[Oficina] ofi with(nolock) on
                            cab.Oficina=ofi.Oficina inner join [EasyGestionEmpresarial].[dbo].[tbl_clientes] cli with(nolock) on
                            cab.numero_idcliente = cli.numero_idcliente where cab.fecha_factura >= '" + (fechaInicio ?? "").Replace("'", "''") + "' and cab.fecha_factura <=  '" + (fechaFin ?? "").Replace("'", "''") + " 23:59:59.000' and det.codigo_producto in (" + codigosProductos + ") order by cab.fecha_factura asc;";

            return EjecutarConsulta(query);
        }

        /// <summary>
        /// Passes all arguments unchanged to the GEN_EnviarSMS service operation and returns its
        /// string reply; the mail fields go along with the SMS fields.
        /// </summary>
        public string GEN_EnviarSMS(string empresa, string idcliente, string mensaje, string celular, string codPais, bool flagEnvioMail, string remite, string[] para, string asunto, string servidor_correo)
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            return objWS.GEN_EnviarSMS(empresa, idcliente, mensaje, celular, codPais, flagEnvioMail, remite,para, asunto,servidor_correo);
           
        }

        /// <summary>
        /// Empty result with the gift-card article columns. Like ObtenerSecuenciaSegurosMasivos,
        /// the table is named without a database, so it resolves in the service connection's
        /// database.
        /// </summary>
        public DataTable schemaTR_Articulo()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select top 0 * from [par].[tbl_par_TarjetaRegaloArticulo] with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_TarjetaRegaloArticulo");
        }
        /// <summary>
        /// Returns the highest tra_codigo as ID, or 0 when the table has no rows.
        /// </summary>
        public DataTable getMaxIDTR_Articulo()
        {
            var objWS = new ws_pventa.ws_pventaSoapClient();
            string query = @"select ISNULL(max(tra_codigo),0) ID from [par].[tbl_par_TarjetaRegaloArticulo] with(nolock)";
            return objWS.EjecutarConsultaNombreTabla(query, "tbl_par_TarjetaRegaloArticulo");
        }

    }
}
