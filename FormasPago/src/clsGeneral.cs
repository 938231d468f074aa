/*
 * Wraps the payment-method module's database reads behind one object: most methods build a SQL
 * string, run it through the FacturacionPV proxy held in facturaPV, and return the resulting
 * DataTable. String arguments that reach SQL text go through EscaparSql first, and numeric ids are
 * appended with ToString. The query methods need facturaPV, which only the location-and-connection
 * constructor creates; otherwise it must be assigned through the public field. DatosFormasPago and
 * valorFPEncontrado share state: they store the matched parameter value and a found flag in fields
 * that ValorFPPar and ExisteParamFP expose, so read those properties after calling DatosFormasPago
 * with a non-empty tipoFP. RegistroCupoEfectivo builds a new row for the cash-quota table but does
 * not save it.
 */
using System;
using System.Linq;
//Versión: 01.000
//Fecha: 26/02/2011
//Justificacion: CREACION DE CLASE PARA MODULO DE FORMAS DE PAGO

using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace FormasPago
{
    public class clsGeneral
    {
        clsConexion conexion;
        private String strServidor = "";
        private String strBdd = "";
        private String strUsuario = "";
        private String strClave = "";
        private String strUbicacionLogicaNegocios;
        private Object objConexion;
        /// <summary>
        /// Holds the last vfpo_valor read by valorFPEncontrado and is exposed as ValorFPPar; it is
        /// reset to zero when a lookup finds no matching row or DatosFormasPago fails.
        /// </summary>
        decimal valorFPPar = 0;
        /// <summary>
        /// True only when the last matched vfpo_valor was greater than zero; exposed as
        /// ExisteParamFP.
        /// </summary>
        bool valorEncontrado = false;
		
        public clsGeneral() { }//clsGeneral

        /// <summary>
        /// Builds only the clsConexion; facturaPV stays unset here, so it must be assigned through
        /// the public field before any query method runs.
        /// </summary>
        public clsGeneral(String servidor, String bdd, String usuario, String clave)//clsGeneral
        {
            this.strServidor = servidor;
            this.strBdd = bdd;
            this.strUsuario = usuario;
            this.strClave = clave;

            conexion = new clsConexion(strServidor, strBdd, strUsuario, strClave);
        }//fin de clsGeneral

        public clsGeneral(String UbicacionLogicaNegocios, Object Conexion)
        {//clsGeneral
            this.strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            this.objConexion = Conexion;
            // Every query method below runs through this proxy instance.
            facturaPV = new FacturacionPV(strUbicacionLogicaNegocios, objConexion);
        }//fin de clsGeneral

        //01.000
        public DataTable ObtenerIpServidor()
        {
            DataTable dtRegistro = new DataTable();
            String strQuery = "SELECT * FROM dbo.PV_IPSERVIDOR(NOLOCK)";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);

            return dtRegistro;
        }
        //01.000
        public DataTable ObtenerTablaAmbiente()
        {
            DataTable dtLocal = new DataTable();
            // Returns one column for every row of tbl_ambiente; callers pick the row they need.
            String strQuerylocal = "select tiene_mf_institucion_publica from tbl_ambiente ";
            dtLocal = facturaPV.EjecutarConsulta(strQuerylocal);
            return dtLocal;

        }//Fin Obtener Tabla Ambiente
        //01.000
        public DataTable ObtenerTablaTablas()
        {
            DataTable dtRegistro = new DataTable();
            // Goes through LN_GENERAL_EjecutarSQL, which also takes a table name, rather than
            // EjecutarConsulta, and returns only the IP_MATRIZ entries.
            String strQuery = "SELECT * FROM EasyFacturas_Data.dbo.Tablas WITH(NOLOCK) WHERE IDTabla='IP_MATRIZ'";
            dtRegistro = facturaPV.LN_GENERAL_EjecutarSQL(strQuery, "Tablas");

            return dtRegistro;
        }
        
        //01.000
        public DataTable ObtenerShemaConvenios() {
            DataTable dtRegistro = new DataTable();
            // TOP 0 returns no rows, only the column layout of CONVENIO_FACturas, so callers get
            // an empty table with the right schema to fill.
            String strQuery = "SELECT TOP 0 * FROM dbo.CONVENIO_FACturas WITH(NOLOCK)";
            dtRegistro = facturaPV.LN_GENERAL_EjecutarSQL(strQuery, "CONVENIO_FACturas");

            return dtRegistro;

        }

        //01.000
        public DataTable ObtenerFecha()
        {
            DataTable dtFecha = new DataTable();
            // The date comes from the database server's clock, not from the local machine.
            String strQuery = "select getdate() as fecha";
            dtFecha = facturaPV.EjecutarConsulta(strQuery);
            return dtFecha;
        }//fin de obtner fecha

        /*
            * @Fecha: 09/06/2011
            * @Justificacion: Obtiene los bancos que gestiona Farmacia
            */
        //01.00
        public DataTable ObtnerBancosGestiona()
        {
            DataTable dtBancoGestiona = new DataTable();
            // Each banco value joins the two bank codes with a pipe (codes A and B give "A|B"), so
            // callers must split on '|' to recover them; rows are sorted by name for display.
            String strQuery = "SELECT bgf_codigo_banco_farma+'|'+bgf_codigo_banco_gestiona banco,bgf_nombre_banco descripcion FROM PV_BancoGestionaFarma WITH(NOLOCK) order by descripcion";
            dtBancoGestiona = facturaPV.EjecutarConsulta(strQuery);


            return dtBancoGestiona;
        }//ObtnerBanco Gestiona
        /*
            * @Fecha: 09/06/2011 
            * @Justificacion: Obtiene los bancos emisores de tarjetas
            * */
        public DataTable ObtenerBancosTar()
        {//bancos emisores de tarjeta
            DataTable dtBanco = new DataTable();
            // The inner join keeps only banks that appear as banco_emisor in at least one
            // frequency row, and DISTINCT removes the repeats that the join creates.
            string query = "select distinct banco,descripcion  from EasyContabilidad..bco_banco bc (nolock)  inner join vtc_frecuencia_pago fp (nolock) on bc.banco=fp.banco_emisor";
            dtBanco = facturaPV.EjecutarConsulta(query);
            return dtBanco;
        }//fin driver banco emisor tarjeta

        public DataTable ObtenerConvenioMF(long idconvenio)
        {
            DataTable dtConvenioMF = new DataTable();
            // idconvenio is a long, so its ToString text is digits with an optional minus sign and
            // goes into the query unquoted.
            String strQuery = "SELECT * FROM CONVENIO_MF (nolock) where id_convenio = " + idconvenio.ToString();
            dtConvenioMF = facturaPV.EjecutarConsulta(strQuery);
            return dtConvenioMF;
        }

        public DataTable ObtenerConvenioArticulos(long idconvenio)
        {
            DataTable dtConvenioArticulos = new DataTable();
            // Only ACTIVO articles are returned; the promotion query below has no state filter.
            String strQuery = "SELECT * FROM CONVENIO_ARTICULOS (nolock) where estado='ACTIVO' and id_convenio = " + idconvenio.ToString();
            dtConvenioArticulos = facturaPV.EjecutarConsulta(strQuery);
            return dtConvenioArticulos;
        }

        public DataTable ObtenerConvenioPromocion(long idconvenio)
        {
            DataTable dtConvenioPromocion = new DataTable();
            String strQuery = "SELECT * FROM CONVENIO_PROMOCION (nolock) where id_convenio  = " + idconvenio.ToString();
            dtConvenioPromocion = facturaPV.EjecutarConsulta(strQuery);
            return dtConvenioPromocion;
        }

        public DataTable ObtenerConvenioSegmentos(long idconvenio)
        {
            DataTable dtConvenioSegmentos = new DataTable();
            // As with articles, only ACTIVO segments of the convenio are returned.
            String strQuery = "SELECT * FROM CONVENIO_SEGMENTOS (nolock) where estado='ACTIVO' and id_convenio = " + idconvenio.ToString();
            dtConvenioSegmentos = facturaPV.EjecutarConsulta(strQuery);
            return dtConvenioSegmentos;
        }

        public DataTable ObtenerTblNiveles()
        {
            DataTable dtNiveles = new DataTable();
            String strQuery = "SELECT * FROM dbo.tbl_niveles AS tn WITH(NOLOCK)";
            dtNiveles = facturaPV.EjecutarConsulta(strQuery);
            return dtNiveles;
        }

        public DataTable ObtenerTblNivelesTopO()
        {
            DataTable dtNiveles = new DataTable();
            // Schema-only read of tbl_niveles; ObtenerTblNiveles returns every row instead.
            String strQuery = "SELECT top 0 * FROM dbo.tbl_niveles AS tn WITH(NOLOCK)";
            dtNiveles = facturaPV.EjecutarConsulta(strQuery);
            return dtNiveles;
        }


        public DataTable ObtenerConvenios(string oficina)
        {
            DataTable dtConvenios = new DataTable();
            // Starts from every payment method and attaches its cards and any convenio tied either
            // to a card or, for the CTA abbreviation, to the payment method alone. The office test
            // sits inside the join, so convenios with no row for this office still appear, with
            // null oficina and estadoOficina. WHERE keeps convenios that are open-ended, or whose
            // start and end dates (compared as yyyy/mm/dd text, inclusive) include today, plus
            // payment methods with no convenio, all limited to vistaFormaPagoConvenio = 'S'.
            String strQuery = "select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion,"+
                        "   t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , " +
                        " co.oficina, tipo_idemisor, numero_idemisor,co.estado as estadoOficina," +
	                    "cli.cli_logica_convenios from  tbl_formapago fp (nolock) " +
	                    " left outer join tbl_tarjetas t (nolock) on " +
	                    " fp.forma_pago = t.forma_pago left outer join CONVENIO_FAC c (nolock) on " +
	                    " (t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or"+
	                    "(fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA') " +
                        " left outer join tbl_clientes cli on cli.numero_idcliente=c.id_institucion and (cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) " +
	                    " left outer join dbo.CONVENIO_OFICINA co (nolock) on c.id_convenio = co.id_convenio " +
	                    " AND co.oficina = '"+ EscaparSql(oficina) +"' " +
	                    " where  (((ES_INDEFINIDO  = 'S')  or " +
		                    " (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and " +
		                    "  convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111))) " +
                            " or (c.FORMA_PAGO is NULL)) and vistaFormaPagoConvenio = 'S'";
            dtConvenios = facturaPV.EjecutarConsulta(strQuery);
            return dtConvenios;
        }

        public DataTable ObtenerComboTipoCredito(string tarjeta, string banco)
        {
            DataTable dtTiposCredito = new DataTable();
            // DISTINCT collapses a credit type that would otherwise repeat once for each frequency
            // row sharing its codigo_medianet.
            String strQuery = "select distinct tc.tipo_credito,descripcion,tc.codigo_medianet from vtc_tipocredito tc (nolock) "+
                                "left join vtc_frecuencia_pago fp (nolock) on tc.codigo_medianet=fp.codigo_medianet " +
                                " where Estado='A' and banco_emisor='"+EscaparSql(banco)+"' and Financiadora='"+EscaparSql(tarjeta)+"'";
            dtTiposCredito = facturaPV.EjecutarConsulta(strQuery);
            return dtTiposCredito;
        }

        //01.000
        public DataTable ObtenerPlazoTipoCredito(string banco, string tarjeta, string tipoCredito)
        {
            DataTable dtPlazos = new DataTable();
            // SQL Server ignores trailing spaces in = comparisons, so the space after the tarjeta
            // value does not change which rows match.
            String strQuery = "select * from vtc_frecuencia_pago (nolock) where banco_emisor='" + EscaparSql(banco) + "' and financiadora='" + EscaparSql(tarjeta) + " ' and codigo_medianet='" + EscaparSql(tipoCredito) + "' and Estado='A'";
            dtPlazos = facturaPV.EjecutarConsulta(strQuery);
            return dtPlazos;
        }

        //01.004
        public DataTable ObtenerVTCBines()
        {
            DataTable dtRegistro = new DataTable();
            // Sorted by BinDesde and then BinHasta, so callers receive the ranges in ascending
            // order of their lower bound.
            String strQuery = "select * from VTC_Bines (nolock) ORDER BY BinDesde, BinHasta ";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);

            return dtRegistro;
        }
        
        //01.005
        public System.Data.DataTable ObtenerTipoCredito(string codigo_financiadora)
        {
            DataTable dtRegistro = new DataTable();
            // The inner joins return a frequency row only when its credit type, issuing bank and
            // card all exist; this overload filters by codigo_Financiadora alone.
            String strQuery = "SELECT fp.*,bc.descripcion AS banco, t.nombre AS tarjeta,tc.Descripcion AS tipocredito, tipo_credito as tipo_creditovtc FROM dbo.VTC_Frecuencia_Pago AS fp with(nolock) ";
            strQuery += " INNER JOIN dbo.VTC_TipoCredito AS tc WITH(NOLOCK) ON fp.Codigo_MediaNet=tc.Codigo_Medianet ";
            strQuery += " INNER JOIN EasyContabilidad..bco_banco bc (nolock) ON bc.banco=fp.banco_emisor";
            strQuery += " INNER JOIN tbl_tarjetas t (nolock) on t.tarjeta=fp.Financiadora ";
            strQuery += " WHERE fp.Estado='A' and codigo_Financiadora='" + EscaparSql(codigo_financiadora) + "'";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);

            return dtRegistro;
        }       

        //01.006
        public DataTable ObtenerNotaCreditoMatriz(string num_facturab)
        {
            DataTable dtRegistro = new DataTable();
            // Matches credit-note headers (tipo_documento 'D') to their receivable rows ('R') by
            // Serie_Factura, with amounts rounded to two decimals. Unlike
            // ObtenerNotaCreditoFarmacia, any cxp.estado is accepted and the query runs through
            // MF_EjecutarConsulta with the tbl_cxpagar table name.
            String strQuery = "SELECT mfac.Sucursal,mfac.idbodega,mfac.numero_devolucion,mfac.tipo_idcliente,mfac.numero_idcliente,mfac.numero_factura,ROUND(cxp.valor_apagar,2)as valor_apagar,ROUND(cxp.valor_pagado,2)as valor_pagado,cxp.Serie_Factura,cxp.estado,cxp.fecha_documento ";
            strQuery += "FROM EasyGestionEmpresarial.dbo.tbl_maestrofact AS mfac(NOLOCK) ";
            strQuery += "INNER JOIN EasyGestionEmpresarial.dbo.tbl_cxpagar AS cxp(NOLOCK) ";
            strQuery += "ON mfac.Serie_Factura = cxp.Serie_Factura ";
            strQuery += "WHERE  cxp.tipo_documento='R' AND mfac.tipo_documento='D' ";
            strQuery += " AND cxp.Serie_Factura='" + EscaparSql(num_facturab) + "'";
            dtRegistro = facturaPV.MF_EjecutarConsulta(strQuery, "tbl_cxpagar");

            return dtRegistro;
        }
        //01.007
        public DataTable ObtenerNotaCreditoFarmacia(string num_facturab)
        {
            DataTable dtRegistro = new DataTable();
            String strQuery = "SELECT mfac.Sucursal,mfac.idbodega,mfac.numero_devolucion,mfac.tipo_idcliente,mfac.numero_idcliente,mfac.numero_factura,ROUND(cxp.valor_apagar,2)as valor_apagar,ROUND(cxp.valor_pagado,2)as valor_pagado,cxp.Serie_Factura,cxp.estado,cxp.fecha_documento ";
            strQuery += "FROM EasyGestionEmpresarial.dbo.tbl_maestrofact AS mfac(NOLOCK) ";
            strQuery += "INNER JOIN EasyGestionEmpresarial.dbo.tbl_cxpagar AS cxp(NOLOCK) ";
            strQuery += "ON mfac.Serie_Factura = cxp.Serie_Factura ";
            strQuery += "WHERE  cxp.tipo_documento='R' AND mfac.tipo_documento='D' ";
            strQuery += " AND cxp.Serie_Factura='" + EscaparSql(num_facturab) + "'";
            // This estado 'P' filter is the only SQL difference from ObtenerNotaCreditoMatriz;
            // this method also uses EjecutarConsulta instead.
            strQuery += "AND cxp.estado='P'";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);

            return dtRegistro;
        }

        //01.008
        public DataTable ObtenerDiasVigenciaNotaCredito() {
            DataTable dtRegistro = new DataTable();
            String strQuery = "select dias_vigencia_nc from tbl_ambiente (nolock)";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);
            
            return dtRegistro;
        }
        //01.009
        public DataTable ObtenerTopOTramas()
        {
            DataTable dtRegistro = new DataTable();
            // Schema-only read that gives callers an empty DF_TRAMAS table to fill.
            string query = "select top 0 * from dbo.DF_TRAMAS with(nolock)";
            dtRegistro = facturaPV.EjecutarConsulta(query);
            return dtRegistro;
        }

        public DataTable ObtenerTipoCredito(string banco, string codigo_financiadora)
        {
            DataTable dtRegistro = new DataTable();
            // Same columns and joins as the one-argument ObtenerTipoCredito, but filtered by
            // issuing bank and Financiadora instead of codigo_Financiadora.
            String strQuery = "SELECT fp.*,bc.descripcion AS banco, t.nombre AS tarjeta,tc.Descripcion AS tipocredito, tipo_credito as tipo_creditovtc FROM dbo.VTC_Frecuencia_Pago AS fp with(nolock) ";
            strQuery += " INNER JOIN dbo.VTC_TipoCredito AS tc WITH(NOLOCK) ON fp.Codigo_MediaNet=tc.Codigo_Medianet ";
            strQuery += " INNER JOIN EasyContabilidad..bco_banco bc (nolock) ON bc.banco=fp.banco_emisor";
            strQuery += " INNER JOIN tbl_tarjetas t (nolock) on t.tarjeta=fp.Financiadora ";
            strQuery += " where fp.Estado='A' and banco_emisor='" + EscaparSql(banco) + "' and Financiadora='" + EscaparSql(codigo_financiadora) + "'";
            dtRegistro = facturaPV.EjecutarConsulta(strQuery);

            return dtRegistro;
        }

        /*
         * @fecha: 21/02/2012
         * @Justificación: Obtiene el valor de la forma de pago desde la tabla de parametros
         * */

        public DataTable DatosFormasPago(string strOficina, string tipoFP)
        {
            try
            {
                // Builds the current local time as yyyy-MM-dd hh:mm:ss so it can be compared as
                // text with style-120 conversions. Month and day are left-padded, so month 3 gives
                // "03", and a seven-character time such as 9:05:07 becomes 09:05:07.
                // ToLongTimeString follows the current culture, and the comparison assumes it
                // yields style 120's 24-hour hh:mi:ss layout.
                String strFecha = DateTime.Now.Year.ToString() + "-"
                                  + (DateTime.Now.Month.ToString().Length < 2 ? DateTime.Now.Month.ToString().PadLeft(2, '0') : DateTime.Now.Month.ToString())
                                  + "-" + (DateTime.Now.Day.ToString().Length < 2 ? DateTime.Now.Day.ToString().PadLeft(2, '0') : DateTime.Now.Day.ToString());

                String strHora = DateTime.Now.ToLongTimeString().Length < 8 ? DateTime.Now.ToLongTimeString().PadLeft(8, '0') : DateTime.Now.ToLongTimeString();
                strFecha = strFecha + " " + strHora;
                DataTable dtvfp = new DataTable();

                // First pass reads dated parameters (vfp_es_indefinida = 0) for this office whose
                // start and end, as style-120 text, bracket the current time.
                string SqlParValoresFormasPago = "SELECT * FROM dbo.PV_PAR_ValorFormasPago (NOLOCK) vfp " +
                                                 "INNER JOIN dbo.PV_PAR_ValorFormasPagoOficina vfpo ON vfp.vfp_id=vfpo.vfp_id " +
                                                 "INNER JOIN dbo.tbl_formapago fp ON vfpo.forma_pago = fp.forma_pago " +
                                                 "WHERE vfp.vfp_estado='A' AND vfp.vfp_es_indefinida=0  " +
                                                 "AND '" + strFecha + "' BETWEEN convert(nvarchar,vfp_fecha_Hora_Inicio,120) and convert(nvarchar,vfp_fecha_Hora_Fin,120)  " +
                                                 "AND vfpo.oficina='" + EscaparSql(strOficina) + "'";

                dtvfp = facturaPV.EjecutarConsulta(SqlParValoresFormasPago);

                // A dated match takes precedence; open-ended parameters are read only when no
                // dated one applies.
                if (dtvfp.Rows.Count>0)
                {
                    // With an empty tipoFP the rows are returned without touching ValorFPPar or
                    // ExisteParamFP, which then keep the values from the previous call.
                    if (!tipoFP.Equals("")) 
                        valorFPEncontrado(dtvfp, tipoFP);
                }
                else
                {
                    // Fallback reads the office's open-ended parameters, with no date test.
                    SqlParValoresFormasPago = "SELECT * FROM dbo.PV_PAR_ValorFormasPago (NOLOCK) vfp " +
                                                 "INNER JOIN dbo.PV_PAR_ValorFormasPagoOficina vfpo ON vfp.vfp_id=vfpo.vfp_id " +
                                                 "INNER JOIN dbo.tbl_formapago fp ON vfpo.forma_pago = fp.forma_pago " +
                                                 "WHERE vfp.vfp_estado='A' AND vfp.vfp_es_indefinida=1  " +
                                                 "AND vfpo.oficina='" + EscaparSql(strOficina) + "'";

                    dtvfp = facturaPV.EjecutarConsulta(SqlParValoresFormasPago);
                    if (dtvfp.Rows.Count > 0)
                    {
                        if (!tipoFP.Equals("")) 
                            valorFPEncontrado(dtvfp, tipoFP);
                    }
                }

                // If both passes find nothing, the empty second result is returned and the two
                // shared fields keep their previous values.
                return dtvfp;
            }
            catch (Exception)
            {
                
                // Any failure, including a null tipoFP, yields an empty table and clears
                // ValorFPPar and ExisteParamFP.
                valorFPPar = 0;
                valorEncontrado = false;
                return new DataTable();
            }
            
            
        
        }

        /// <summary>
        /// Returns the found flag and also stores it, with the value, in the shared fields. Only
        /// the first row whose abreviatura equals tipoFP counts: a vfpo_valor of 15.50 sets
        /// ValorFPPar to 15.50 and returns true, while 0 sets it to 0 and returns false.
        /// </summary>
        public bool valorFPEncontrado(DataTable dtVFP, String tipoFP)
        {
            if (dtVFP.Rows.Count > 0)
            {
                // RowFilter is set on the caller's table, so that table keeps the abreviatura
                // filter on its DefaultView after this call; ToTable copies only the visible rows.
                dtVFP.DefaultView.RowFilter = "abreviatura='" + EscaparSql(tipoFP) + "'";
                dtVFP = dtVFP.DefaultView.ToTable();

                if (dtVFP.Rows.Count > 0) 
                {
                    // A DBNull value becomes empty text and makes Convert.ToDecimal throw; when
                    // called from DatosFormasPago, that exception lands in its catch.
                    valorFPPar = Convert.ToDecimal(dtVFP.Rows[0]["vfpo_valor"].ToString());

                    if (valorFPPar > 0)
                    {
                        valorEncontrado=true;
                        return true;
                    }
                    else
                    {
                        // A non-positive value stays in valorFPPar (for example -2); only the flag
                        // marks it as not found.
                        valorEncontrado = false;
                        return false;
                    }
                }
                else
                {
                    valorFPPar = 0;
                    valorEncontrado = false;
                    return false;
                }
            }
            else
            {
                valorFPPar = 0;
                valorEncontrado = false;
                return false;
            }

        
        }

        /*
         * @fecha: 29/03/2012
         * @Justificacion: registrar cupo en efectivo
         */
        public DataTable RegistroCupoEfectivo(string oficina, string usuario, string numero_idcliente,string tipo_idcliente, decimal valorcupo, decimal descuento, string numerofactura)
        {

            try
            {
                int correlativo = 0;

                DataTable dtregistro = new DataTable();
                // The next id is the current maximum plus one, so a maximum of 41 gives 42; isnull
                // makes an empty table start at 1.
                string query = "select isnull(max(fce_id_registro),0) as id from PV_FacturasCupoEfectivo ";
                DataTable dtregistros = facturaPV.EjecutarConsulta(query);

                // An aggregate query returns one row, so this is the normal path; otherwise the
                // method returns an empty table with no columns.
                if (dtregistros.Rows.Count > 0)
                {
                    correlativo = Convert.ToInt32(dtregistros.Rows[0]["id"].ToString()) + 1;
                    // TOP 0 gives an empty table with the real column layout, so the new row can
                    // be filled by column name.
                    query = "select top 0 * from PV_FacturasCupoEfectivo";
                    dtregistro = facturaPV.EjecutarConsulta(query);

                    DataRow dr = dtregistro.NewRow();

                    dr["fce_id_registro"] = correlativo;
                    dr["fce_oficina"] = oficina;
                    dr["tipo_idcliente"] = tipo_idcliente;
                    dr["numero_idcliente"] = numero_idcliente;
                    dr["fce_fecha_ingreso"] = DateTime.Now;
                    dr["fce_valor_cupo"] = valorcupo;
                    dr["fce_descuento_aplicado"] = descuento;
                    dr["fce_estado"] = "PROCESADA";
                    dr["fce_usuario"] = usuario;
                    dr["fce_numero_factura"] = numerofactura;

                    // The row is only added in memory, with state Added; nothing here writes it to
                    // the database, so the caller must persist the returned table.
                    dtregistro.Rows.Add(dr);
                    // The key on fce_id_registro lets the caller find or merge the row by its id.
                    dtregistro.PrimaryKey = new DataColumn[] { dtregistro.Columns["fce_id_registro"] };

                }

                return dtregistro;


            }
            catch (Exception)
            {
                // Any failure shows a message box and returns null, so callers must check for null
                // as well as for an empty table.
                MessageBox.Show("Error al ingresar la factura con cupo de efectivo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
                
            }
           

        }

        /// <summary>
        /// Written by valorFPEncontrado and by the catch in DatosFormasPago; the setter lets
        /// callers reset it between lookups.
        /// </summary>
        public decimal ValorFPPar
        {
            set { valorFPPar = value; }
            get { return valorFPPar; }
        }

        /// <summary>
        /// Set true only after valorFPEncontrado matched a row with vfpo_valor above zero; cleared
        /// by a failed lookup or by the catch in DatosFormasPago.
        /// </summary>
        public bool ExisteParamFP 
        {
            set { valorEncontrado = value; }
            get { return valorEncontrado; }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its '...' literal, e.g. ab'c becomes
        /// ab''c. A null comes back as null and concatenates as empty text, giving ''.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

		/// <summary>
		/// Public, so a caller that used the parameterless or four-string constructor can assign
		/// the proxy before calling the query methods.
		/// </summary>
		public LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

    }
}
