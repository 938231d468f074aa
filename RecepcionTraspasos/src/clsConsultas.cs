/*
 * Records a stock transfer between two warehouses and provides the lookups its screens use.
 * GrabarTraspasoFarmacia drives the save. It calls TableKardex twice, first for the exit movement
 * at the origin and then for the entry movement at the destination, and merges the two results. It
 * then fills the guide header and detail XML templates and hands everything to LN_EASY in a single
 * call. The static fields are shared by every call. xmlGuiaCabecera sets the company, branch,
 * office, guide number and DatosGuia values, and xmlGuiaDetalle and the final save then read them,
 * so the header must be built before the detail.
 */
namespace RecepcionTraspasos
{
    using Bodega.LogicaNegocios;
    using LogicaNegociosRecepcionProxy;
    using System;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Security;

    /// <summary>
    /// Every member is static, so the fields below hold one process-wide copy, and each save
    /// overwrites them.
    /// </summary>
    public static class clsConsultas
    {
        private static string cajas;
        private static string fundas;
        private static string pacas;
        private static string totalGuia;
        private static string compania;
        private static string sucursal;
        private static string oficina;
        private static string numeroguiaremision;
        private static string numserial;
        private static string serie_factura;
        /// <summary>
        /// Folder that holds xmlMaestroGuia.xml and xmlDetalleGuia.xml. GrabarTraspasoFarmacia sets
        /// it from its argument before either template is read.
        /// </summary>
        public static string DirGuiaRemision = "";
        /// <summary>
        /// Width to which the movement number is zero-padded in serie_factura. It must hold an
        /// integer string before TableKardex runs, because Convert.ToInt32 fails on the empty
        /// initial value.
        /// </summary>
        public static string DigitosSRI = "";
        /// <summary>
        /// Pipe-joined guide settings built by xmlGuiaCabecera and passed unchanged to
        /// LN_EASY.GrabarTraspasoFarmacia.
        /// </summary>
        private static string DatosGuia = "";
        private static string idBodegaDestino = "";
        private static string oficinaoc = "";
        private static string sucursaloc = "";
        private static string numerooc = "";
        private static string tipooc = "";
        private static string SERIEGUIA = "";
        public static string OFICINA = "115";
        public static string IDBODEGA = "115";
        public static string CODCAJAREGISTRADOR = "0";
        public static string CENTRO_COSTO = "610";
        public static string MONEDA = "USD";
        public static string SUCURSAL = "003";
        public static string COMPANIA = "002";
        public static string IDBODEGAORG = "";
        public static string USUARIO = "";
        public static string IDBODEGADES = "";
        private static string MOVIMIENTO = "";

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is
        /// concatenated into, for example O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            if (valor == null)
            {
                return valor;
            }
            return valor.Replace("'", "''");
        }

        private static string xmlGuiaCabecera(DataTable dtDatos, string datosORG, string datosDES, DateTime FECHA, string USUARIO)
        {
            string str = "";
            if (Directory.Exists(DirGuiaRemision))
            {
                str = File.ReadAllText(DirGuiaRemision + @"\xmlMaestroGuia.xml");
            }
            else
            {
                throw new Exception("No se ha encontrado la ruta C:\\EasyCashManagement\\GuiaRemision...");
            }
            DataRow row = dtDatos.Rows[0];
            // This marker is matched together with its surrounding single quotes, so the template
            // must write it as '@SucursalDestino'.
            str = str.Replace("'@SucursalDestino'", "'" + datosDES.Split(new char[] { '|' })[1] + "'");
            str = str.Replace("@OficinaDestino", datosDES.Split(new char[] { '|' })[2]);
            str = str.Replace("@IdBodegaDestino", datosDES.Split(new char[] { '|' })[3]);
            str = str.Replace("@Compania", datosORG.Split(new char[] { '|' })[0]);
            str = str.Replace("@Sucursal", datosORG.Split(new char[] { '|' })[1]);
            str = str.Replace("@Oficina", datosORG.Split(new char[] { '|' })[2]);
            str = str.Replace("@NumeroGuiaRemision", "-1");
            // The time part is always written as midnight, whatever time FECHA carries.
            str = str.Replace("@Fecha_Emision", FECHA.ToString("yyyy-MM-ddT00:00:00"));
            str = str.Replace("@tipo_mov", "M");
            str = str.Replace("@codigo_vendedor", "");
            str = str.Replace("@IdBodega", datosORG.Split(new char[] { '|' })[3]);
            str = str.Replace("@FechaInicioTraslado", FECHA.ToString("yyyy-MM-ddT00:00:00"));
            str = str.Replace("@FechaFinTraslado", FECHA.ToString("yyyy-MM-ddT00:00:00"));
            str = str.Replace("@Motivo", "TF");
            str = str.Replace("@NombreDestinatario", "");
            str = str.Replace("@NumeroIdDestinatario", "");
            str = str.Replace("@PuntoLLegada", row["TR_DIRBODH"].ToString());
            str = str.Replace("@NombreTransporte", "");
            str = str.Replace("@IdTransporte", "");
            str = str.Replace("@Comentario", "TRASPASO DE MERCADERIA A FARMACIAS");
            str = str.Replace("@NumBultos", "0");
            str = str.Replace("@Observacion", row["TR_OBS"].ToString());
            str = str.Replace("@serie_factura", "");
            str = str.Replace("@TotalGuia", totalGuia);
            str = str.Replace("@Tipo_idcliente", "");
            str = str.Replace("@Numero_idcliente", "");
            str = str.Replace("@Cajas", row["TR_CAJA"].ToString());
            str = str.Replace("@Fundas", row["TR_FUNDA"].ToString());
            str = str.Replace("@Pacas", row["TR_PACA"].ToString());
            str = str.Replace("@placa", "");
            str = str.Replace("@userid", USUARIO);
            // These static fields become the Compania, Sucursal and Oficina attributes of every
            // detail row written by xmlGuiaDetalle.
            compania = datosORG.Split(new char[] { '|' })[0];
            sucursal = datosORG.Split(new char[] { '|' })[1];
            oficina = datosORG.Split(new char[] { '|' })[2];
            numeroguiaremision = "-1";
            numserial = SERIEGUIA;
            string idBodega = datosORG.Split(new char[] { '|' })[3];
            string documento = "num_guiaremision";
            string columnaNumero = "NumeroGuiaRemision";
            // Takes the first address that the local host name resolves to. That address is one of
            // the DatosGuia fields.
            string ip = Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
            string sqlCabecera = "select top 0 * from tbl_maestroguiaremision ";
            string sqlDetalle = "select top 0 * from tbl_detalleguiaremision ";
            string secuencial = "Secuencial";
            // The order of these parts is the field order of DatosGuia: company, branch, office,
            // register, user, origin warehouse, document name, number column, local address, two
            // zero-row selects that return the table shapes, the sequence column and the server
            // setting.
            string[] partesDatosGuia = new string[] { 
                compania, "|", sucursal, "|", oficina, "|", CODCAJAREGISTRADOR, "|", USUARIO, "|", idBodega, "|", documento, "|", columnaNumero, "|", ip, 
                "|", sqlCabecera, "|", sqlDetalle, "|", secuencial, "|", RecepcionTraspasos.Properties.Settings.Default.IpServer
             };
            DatosGuia = string.Concat(partesDatosGuia);
            str = str.Replace("@estado_ingreso", "");
            return str;
        }

        /// <summary>
        /// Builds one z:row element per detail row that has trd_canf &gt; 0 or trd_cod &gt; 0, the
        /// same filter that TableKardex uses. It relies on the static values set by
        /// xmlGuiaCabecera.
        /// </summary>
        private static string xmlGuiaDetalle(DataTable dtDatos, DataTable dtArt)
        {
            string str = "";
            if (Directory.Exists(DirGuiaRemision))
            {
                str = File.ReadAllText(DirGuiaRemision + @"\xmlDetalleGuia.xml");
            }
            else
            {
                throw new Exception("No se ha encontrado la ruta C:\\EasyCashManagement\\GuiaRemision...");
            }
            // Setting RowFilter changes the caller's DefaultView. ToTable then copies only the
            // visible rows into a new table.
            dtDatos.DefaultView.RowFilter = "trd_canf > 0 or trd_cod > 0";
            dtDatos = dtDatos.DefaultView.ToTable();
            string descripcion = "";
            // The key on codigo is what lets Rows.Find look an article up by pr_cod. If a product
            // is not in dtArt, Find returns null and the next line throws.
            dtArt.PrimaryKey = new DataColumn[] { dtArt.Columns["codigo"] };
            DataRow filaArticulo = null;
            foreach (DataRow filaDetalle in dtDatos.Rows)
            {
                filaArticulo = dtArt.Rows.Find(filaDetalle["pr_cod"]);
                // Escaped because the description goes into a single-quoted XML attribute.
                descripcion = SecurityElement.Escape(filaArticulo["descripcion"].ToString().Trim());
                // Each pass replaces the marker with a new row followed by a fresh marker, so the
                // rows accumulate in detail order.
                str = str.Replace("@NuevaFila", "<z:row Compania='" + compania + "' Sucursal='" + sucursal + "' Oficina='" + oficina + "' NumeroGuiaRemision='" + numeroguiaremision + "' codigo_producto='" + filaDetalle["pr_cod"].ToString().Trim() + "' cantidad='" + filaDetalle["TRD_CANF"] + "' Num_Serial='" + numserial + "' secuencial='0' serie_factura='' PVP='" + filaDetalle["PVP"] + "' PVF='" + filaDetalle["PVF"] + "' PPP='0' Bonificacion='0' Descripcion='" + descripcion + "' fraccion='" + filaDetalle["TRD_CANFF"] + "'/>\n@NuevaFila ");
            }
            // Removes the one marker left after the last row. With no qualifying rows, this
            // removes the original marker.
            str = str.Replace("@NuevaFila", "");
            return str;
        }

        /// <summary>
        /// Looks up the stock of one warehouse. Code and barcode are prefix matches and description
        /// is a contains match. enteros is existencias divided by valor_POS, truncated to int, and
        /// fracciones is the remainder: existencias 23 with valor_POS 10 gives 2 and 3.
        /// </summary>
        public static DataTable getArticulos(string codigo, string codbarra, string descripcion, string TOP, string IdBodega)
        {
            return new LN_EASY().EjecutarSQL("select es_principal, art.codigo,cb.codigo_barra, art.descripcion, pvp,pvf,ppp,valor_pos, um.unidadmedida, art.iva,CONVERT(int,(bp.existencias/valor_POS)) AS enteros,  (bp.existencias  -  (CONVERT(int,(bp.existencias/valor_POS))*valor_POS)) AS fracciones from tbl_articulos art (nolock)  left join tbl_articulos_codigosbarra cb (nolock) on  art.codigo =cb.codigo and es_principal = 'S'  inner join tbl_unidadmedida um (nolock) on  art.unidad_pos = um.idunidadmedida  INNER JOIN dbo.tbl_bodegaproducto bp (nolock) ON art.codigo = bp.codigo AND idbodega = '" + EscaparSql(IdBodega) + "' where art.codigo like '" + EscaparSql(codigo) + "%' and art.descripcion like '%" + EscaparSql(descripcion) + "%' and cb.codigo_barra like '" + EscaparSql(codbarra) + "%' and idbodega = '" + EscaparSql(IdBodega) + "'");
        }

        /// <summary>
        /// Returns the ctcosto of the first matching row, or the text NO EXISTE.
        /// GrabarTraspasoFarmacia stores whichever comes back as the cost centre without checking
        /// it.
        /// </summary>
        public static string getCentroCosto(string COMPANIA, string SUCURSAL, string OFICINA)
        {
            string sQL = "select * from easycontabilidad.dbo.ctcosto (nolock)where compania = '" + EscaparSql(COMPANIA) + "' and sucursal = '" + EscaparSql(SUCURSAL) + "'  and oficina = '" + EscaparSql(OFICINA) + "'";
            DataTable table = new LN_EASY().EjecutarSQL(sQL);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0]["ctcosto"].ToString();
            }
            return "NO EXISTE";
        }

        /// <summary>
        /// Returns "city description|address". If the office is not found it returns S/A|S/D. The
        /// left join means the description is empty when the office has no matching city.
        /// </summary>
        public static string getCiudad(string Oficina)
        {
            string sQL = "select c.*,ofi.direccion1 from oficina ofi (nolock) left join tbl_ciudad c (nolock) on ofi.canton = c.ciudad where oficina  = '" + EscaparSql(Oficina) + "'";
            DataTable table = new LN_EASY().EjecutarSQL(sQL);
            if (table.Rows.Count > 0)
            {
                return (table.Rows[0]["descripcion"].ToString() + "|" + table.Rows[0]["direccion1"]);
            }
            return "S/A|S/D";
        }

        /// <summary>
        /// Returns the zone of the first zone-office link for the office, or 777 when there is
        /// none.
        /// </summary>
        public static string getIdZona(string oficina)
        {
            string strWhere = " azt_oficina = '" + EscaparSql(oficina) + "'";
            DataTable table = new LN_Zona().ObtenerZonasOficinas("", strWhere);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0]["azt_zona"].ToString();
            }
            return "777";
        }

        /// <summary>
        /// Returns the zone description, or SIN ZONA when no zone matches.
        /// </summary>
        public static string getNombreZona(string idZona)
        {
            string strWhere = " id_zona = '" + EscaparSql(idZona) + "'";
            DataTable table = new LN_Zona().ObtenerZona("", strWhere);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0]["z_desc"].ToString();
            }
            return "SIN ZONA";
        }

        /// <summary>
        /// TOP and Where are inserted as given, so Where must include its own where keyword, and
        /// either may be empty.
        /// </summary>
        public static DataTable get_VirtTraspasoCab(string TOP, string Where)
        {
            string sQL = "select " + TOP + " * from dbo.VIRT_TRASPASOCAB (nolock) " + Where;
            return new LN_EASY().EjecutarSQL(sQL);
        }

        public static DataTable get_VirtTraspasoDet(string TOP, string Where)
        {
            string sQL = "select " + TOP + " * from dbo.VIRT_TRASPASODET (nolock) " + Where;
            return new LN_EASY().EjecutarSQL(sQL);
        }

        /// <summary>
        /// Returns the save result as text, or the exception message if the save throws, so callers
        /// always receive a string.
        /// </summary>
        public static string GrabarTabla(DataTable dtVirCab)
        {
            try
            {
                return new LN_EASY().GrabarTabla(dtVirCab).ToString();
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

        public static DataTable getTraspasocab(string TOP, string Where)
        {
            return new LN_Traspasos().ObtenerTraspasosCabecera(TOP, Where);
        }

        public static DataTable getTraspasodet(string TOP, string Where)
        {
            return new LN_Traspasos().ObtenerTraspasosDetalle(TOP, Where);
        }

        /// <summary>
        /// codigos goes into the IN list exactly as given, so it must already be a comma-separated
        /// list of quoted codes, like the one TableKardex builds.
        /// </summary>
        public static DataTable getUbicaciones(string codigos)
        {
            string sQL = "select * from ubicacion (nolock) where pr_cod in (" + codigos + ")";
            return new LN_GENERAL().EjecutarConsulta(sQL);
        }

        /// <summary>
        /// Saves a full transfer and returns either the save result or an exception message, both
        /// as text. The public COMPANIA, SUCURSAL and OFICINA fields are first set to the origin
        /// for the exit movement and then to the destination for the entry movement, and they keep
        /// the destination values afterwards.
        /// </summary>
        public static string GrabarTraspasoFarmacia(DataTable dtVirCab, DataTable dtVirDet, DataTable dtCab, DataTable dtDet, string datosORG, string datosDES, DateTime FECHA, DataTable dtArt, decimal TotGuia, string CAJAPV, string dirGuiaRemision)
        {
            try
            {
                DirGuiaRemision = dirGuiaRemision;
                CODCAJAREGISTRADOR = CAJAPV;
                totalGuia = TotGuia.ToString();
                COMPANIA = datosORG.Split(new char[] { '|' })[0];
                SUCURSAL = datosORG.Split(new char[] { '|' })[1];
                OFICINA = datosORG.Split(new char[] { '|' })[2];
                IDBODEGAORG = datosORG.Split(new char[] { '|' })[3];
                // The user recorded on both movements and on the guide comes from the first header
                // row.
                USUARIO = dtCab.Rows[0]["TR_USUD"].ToString();
                CENTRO_COSTO = getCentroCosto(COMPANIA, SUCURSAL, OFICINA);
                IDBODEGADES = datosDES.Split(new char[] { '|' })[3];
                // The exit movement STRASPASOS is posted against the origin warehouse and names
                // the destination as idbodegadestino.
                DataSet dsSalida = TableKardex(dtDet, COMPANIA, SUCURSAL, OFICINA, IDBODEGAORG, USUARIO, CODCAJAREGISTRADOR, MONEDA, CENTRO_COSTO, "STRASPASOS", IDBODEGADES);
                COMPANIA = datosDES.Split(new char[] { '|' })[0];
                SUCURSAL = datosDES.Split(new char[] { '|' })[1];
                OFICINA = datosDES.Split(new char[] { '|' })[2];
                IDBODEGADES = datosDES.Split(new char[] { '|' })[3];
                CENTRO_COSTO = getCentroCosto(COMPANIA, SUCURSAL, OFICINA);
                // The entry movement TRASPASOS uses the destination warehouse as both its own
                // warehouse and its destination.
                DataSet dsEntrada = TableKardex(dtDet, COMPANIA, SUCURSAL, OFICINA, IDBODEGADES, USUARIO, CODCAJAREGISTRADOR, MONEDA, CENTRO_COSTO, "TRASPASOS", IDBODEGADES);
                // The entry rows are appended to the exit tables so that both movements are saved
                // together. tbl_articulos is taken only from the exit result.
                dsSalida.Tables["tbl_maestromovinvent"].Merge(dsEntrada.Tables["tbl_maestromovinvent"]);
                dsSalida.Tables["tbl_movinvent"].Merge(dsEntrada.Tables["tbl_movinvent"]);
                dsSalida.Tables["tbl_bodegaproducto"].Merge(dsEntrada.Tables["tbl_bodegaproducto"]);
                object[] dsK = new object[] { dsSalida.Tables["tbl_maestromovinvent"].Copy(), dsSalida.Tables["tbl_movinvent"].Copy(), dsSalida.Tables["tbl_articulos"].Copy(), dsSalida.Tables["tbl_bodegaproducto"].Copy() };
                // Must run before xmlGuiaDetalle, which reads the static company, office and guide
                // values this call sets, and before DatosGuia is passed below.
                string xmlstrGuia_cabecera = xmlGuiaCabecera(dtCab, datosORG, datosDES, FECHA, USUARIO);
                string xmlstrGuia_det = xmlGuiaDetalle(dtDet, dtArt);
                return new LN_EASY().GrabarTraspasoFarmacia(dtVirCab, dtVirDet, dtCab, dtDet, dsK, DatosGuia, xmlstrGuia_cabecera, xmlstrGuia_det).ToString();
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

        /// <summary>
        /// Builds one inventory movement: a single header row plus one detail row per line with
        /// trd_canf &gt; 0 or trd_cod &gt; 0. Its number comes from the proxy for the given
        /// company, branch, office, warehouse and TIPOMOV. The proxy's TablasKardex turns these
        /// into the DataSet whose tables GrabarTraspasoFarmacia merges.
        /// </summary>
        public static DataSet TableKardex(DataTable dtDetalle, string COMPANIA, string SUCURSAL, string OFICINA, string IDBODEGA, string USUARIO, string CAJA, string MONEDA, string CENTRO_COSTO, string TIPOMOV, string BODEGADES)
        {
            string serieFactura = "";
            DateTime time = new LN_GENERAL().FechaServer();
            KardexProxy proxy = new KardexProxy("PLBODEGA");
            DataTable dtCabeceraK = proxy.crearCabeceraK();
            DataTable dtDetalleK = proxy.crearDetalleK();
            string filtro = "";
            string codigos = "";
            foreach (DataRow row in dtDetalle.Rows)
            {
                if ((Convert.ToDecimal(row["trd_canf"].ToString()) > 0) || (Convert.ToDecimal(row["trd_cod"]) > 0))
                {
                    codigos = codigos + "'" + row["pr_cod"].ToString().Trim() + "',";
                }
            }
            // Strips the trailing comma. At least one qualifying line is required: with none, the
            // length passed is -1 and Substring throws.
            codigos = codigos.Substring(0, codigos.Length - 1);
            filtro = "codigo in (" + codigos + ")";
            // Article rows keyed by codigo supply valor_POS and PPP for each detail line.
            DataTable dtArticulos = new LN_EASY().ObtenerArticulos(" distinct ", filtro);
            dtArticulos.PrimaryKey = new DataColumn[] { dtArticulos.Columns["codigo"] };
            decimal cantidad = 0;
            int secuencial = 0;
            long numMovInvent = proxy.SacarNumMaestroMovInvent(COMPANIA, SUCURSAL, OFICINA, IDBODEGA, TIPOMOV);
            string numDocumento = numMovInvent.ToString();
            if (TIPOMOV.Equals("STRASPASOS"))
            {
                // serie_factura is company, then STF or ETF, then office, then the padded number.
                // Company 002, office 115, number 45 and DigitosSRI 9 give 002STF115000000045.
                serieFactura = COMPANIA + "STF" + OFICINA + numDocumento.PadLeft(Convert.ToInt32(DigitosSRI), '0');
            }
            else
            {
                serieFactura = COMPANIA + "ETF" + OFICINA + numDocumento.PadLeft(Convert.ToInt32(DigitosSRI), '0');
            }
            DataRow nuevaFila = dtCabeceraK.NewRow();
            nuevaFila["compania"] = COMPANIA;
            nuevaFila["sucursal"] = SUCURSAL;
            nuevaFila["oficina"] = OFICINA;
            nuevaFila["tipo_mov"] = TIPOMOV;
            nuevaFila["num_mov"] = numMovInvent;
            nuevaFila["fecha_mov"] = time;
            nuevaFila["tx_referencia"] = "REF. TRASPASO# " + numDocumento;
            nuevaFila["tipo_idcliente"] = "R";
            nuevaFila["numero_idcliente"] = "9999999999999";
            nuevaFila["tipo_documento"] = "F";
            nuevaFila["num_documento"] = numDocumento;
            nuevaFila["monto"] = 0;
            nuevaFila["idbodega"] = IDBODEGA;
            nuevaFila["contabilizado"] = null;
            nuevaFila["fechacontabilizacion"] = DBNull.Value;
            nuevaFila["tipocomprobante"] = null;
            nuevaFila["numerocomprobante"] = DBNull.Value;
            nuevaFila["estacionid"] = CAJA;
            nuevaFila["userid"] = USUARIO;
            nuevaFila["fecharegistro"] = time;
            nuevaFila["fecha_ingreso_aduana"] = DBNull.Value;
            nuevaFila["dui"] = null;
            nuevaFila["orden_compra"] = "";
            nuevaFila["factura_exterior"] = "";
            nuevaFila["numero_referencia"] = null;
            nuevaFila["fecha_vencimiento_pago"] = DBNull.Value;
            nuevaFila["fecha_pago"] = DBNull.Value;
            nuevaFila["idbodegadestino"] = BODEGADES;
            nuevaFila["tipo_mov_prod"] = null;
            nuevaFila["num_mov_prod"] = DBNull.Value;
            nuevaFila["excedente"] = DBNull.Value;
            nuevaFila["tipo_mov_exc"] = null;
            nuevaFila["num_mov_exc"] = DBNull.Value;
            nuevaFila["ctcosto"] = CENTRO_COSTO;
            nuevaFila["cuenta_motivo"] = null;
            nuevaFila["estado"] = "A";
            nuevaFila["seriefactura"] = "";
            nuevaFila["noautorizacionsri"] = "";
            nuevaFila["tipo_doc_inv"] = "";
            nuevaFila["numero_doc_inv"] = "";
            nuevaFila["tipo_doc_exterior"] = "";
            nuevaFila["serie_factura"] = serieFactura;
            nuevaFila["tipo_causa"] = "TRASPASOS";
            nuevaFila["sucursalasiento"] = SUCURSAL;
            nuevaFila["oficinaasiento"] = OFICINA;
            nuevaFila["ctcostoasiento"] = CENTRO_COSTO;
            dtCabeceraK.Rows.Add(nuevaFila);
            // numerosecuencialmovimiento starts at 1 and secuencial starts at 0. Both advance once
            // per detail row.
            long numeroSecuencial = 1L;
            foreach (DataRow filaDetalle in dtDetalle.Select("trd_canf > 0 or trd_cod > 0"))
            {
                // Quantity is trd_canf times the article's valor_POS, plus trd_cod. Values of 2,
                // 10 and 3 give 23.
                cantidad = (Convert.ToDecimal(filaDetalle["trd_canf"]) * Convert.ToDecimal(dtArticulos.Rows.Find(filaDetalle["pr_cod"])["valor_POS"])) + Convert.ToDecimal(filaDetalle["trd_cod"]);
                nuevaFila = dtDetalleK.NewRow();
                nuevaFila["compania"] = COMPANIA;
                nuevaFila["sucursal"] = SUCURSAL;
                nuevaFila["oficina"] = OFICINA;
                nuevaFila["tipo_mov"] = TIPOMOV;
                nuevaFila["num_mov"] = numMovInvent;
                nuevaFila["codigo_producto"] = filaDetalle["pr_cod"];
                nuevaFila["secuencial"] = secuencial;
                nuevaFila["fecha_mov"] = time;
                nuevaFila["cantidad"] = cantidad;
                // Price is PPP divided by valor_POS, rounded to four decimals: 12.50 / 10 = 1.25.
                nuevaFila["precio"] = Math.Round((Convert.ToDecimal(dtArticulos.Rows.Find(filaDetalle["pr_cod"])["PPP"]) / Convert.ToDecimal(dtArticulos.Rows.Find(filaDetalle["pr_cod"])["valor_POS"])), 4);
                nuevaFila["tx_referencia"] = "REF. TRASPASO# " + numDocumento;
                nuevaFila["moneda"] = MONEDA;
                nuevaFila["idbodega"] = IDBODEGA;
                nuevaFila["estacionid"] = CAJA;
                nuevaFila["userid"] = USUARIO;
                nuevaFila["fechaingreso"] = time;
                nuevaFila["fob"] = DBNull.Value;
                nuevaFila["flete"] = DBNull.Value;
                nuevaFila["otros_costos_importacion"] = DBNull.Value;
                nuevaFila["costo_importacion_unitario"] = DBNull.Value;
                nuevaFila["idbodegadestino"] = BODEGADES;
                nuevaFila["saldoexistencias"] = DBNull.Value;
                nuevaFila["costopromedio"] = 0;
                nuevaFila["otros_gastos_nacionalizacion"] = DBNull.Value;
                nuevaFila["numerosecuencialmovimiento"] = numeroSecuencial;
                nuevaFila["iva_unitario"] = 0;
                nuevaFila["tbl_movinvent"] = 0;
                nuevaFila["cantidad_total"] = 0;
                nuevaFila["estado"] = "ACTIVO";
                nuevaFila["ice_unitario"] = 0;
                nuevaFila["serie_factura"] = serieFactura;
                nuevaFila["tipo_causa"] = "TRASPASOS";
                nuevaFila["entero"] = 0;
                nuevaFila["fraccion"] = 0;
                // Cost is quantity times the rounded price, for example 23 × 1.25 = 28.75.
                nuevaFila["costo_inv"] = cantidad * Convert.ToDecimal(nuevaFila["precio"]);
                nuevaFila["costo_total"] = 0;
                nuevaFila["costo_unitario"] = 0;
                dtDetalleK.Rows.Add(nuevaFila);
                numeroSecuencial++;
                secuencial++;
            }
            if ((dtCabeceraK != null) && (dtCabeceraK.Rows.Count > 0))
            {
                // Passes both tables to the proxy, with the office, warehouse, company and branch,
                // to produce the DataSet of tbl_maestromovinvent, tbl_movinvent, tbl_articulos and
                // tbl_bodegaproducto.
                return proxy.TablasKardex(dtCabeceraK, dtDetalleK, false, OFICINA, IDBODEGA, COMPANIA, SUCURSAL, true);
            }
            return null;
        }
    }
}
