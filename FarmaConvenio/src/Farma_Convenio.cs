/*
 * Wraps the convenio queries of LogicaNegocios_PV.LN_Convenios for the point of sale and checks a
 * sale's articles against a convenio. Most public methods build a new LN_Convenios with the
 * application name and one of two connection names, then return its table unchanged.
 * validarArticulos first calls cargarArticulosConv, which refills the shared article, segment and
 * level tables for one convenio. It then checks each grid row either against the convenio's active
 * article list or against the levels covered by its segments. The outcome comes back in a
 * ResultadoConvenio holding a status string, the rejected codes and the plan-tagged codes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Farma_Convenio
{
    /// <summary>
    /// The DataTable fields are instance state that cargarArticulosConv replaces on every
    /// validarArticulos call, so two validations on one instance overwrite each other's tables.
    /// </summary>
    public class Convenio_Farma
    {
        #region
        DataTable dtConvenios = new DataTable("dtConvenios");
        public DataTable dtdatosservicioinmedical = null;
        public DataTable dtArtMFconvenio = new DataTable("dtArtMFC");
        public DataTable dtArtconvenio = new DataTable("dtArtC");
        DataTable dtSegconvenio = new DataTable("dtSegC");
        DataTable dtNiveles = new DataTable("dtNivC");
        DataTable dtNivelesArticulos = new DataTable("dtNivArtC");
        DataTable dtConvenioPromo = new DataTable("dtPromoC");
        DataTable dtproformadet = new DataTable();
        /// <summary>
        /// Application name passed to every LN_Convenios constructor except the two in
        /// CargarConvenios.
        /// </summary>
        string strApp = "PUNTOVENTA";
        /// <summary>
        /// Used by the client, benefit, price, frequent-medication, article-query and
        /// EjecutarConsultaMatriz wrappers; the other matriz lookups use strConexionFarmacia.
        /// </summary>
        string strConexion = "CONEXIONWEBMF";
        /// <summary>
        /// Used for article, segment, level, office, payment, deferred and diagnostic lookups.
        /// </summary>
        string strConexionFarmacia = "CONPVEASY";
        #endregion
        #region modificar
        DataTable dtFormaPConv = new DataTable();
        string strOficina = "";
        string strdeducible;
        string strcopago;
        string strcopagoCabecera;
        string strdeducibleCabecera;
        Int64 idconvenio = 0;
        bool esRecetaElectronica = false;
        #endregion
        DataTable dtCliente = new DataTable("tbl_clientes");
        #region metodos
        /// <summary>
        /// Metodo que Permite Obtener Toda la Informacion de la Tabla prod_convenios.
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerConveniosAll(string strOficina)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).ObtenerConvenios(strOficina);
        }
        /// <summary>
        /// Metodo que Permite Obtener Toda la Informacion de la Tabla prod_convenio. Dependiendo de la Oficina
        /// </summary>
        /// <returns></returns>
        public void CargarConvenios(string strOficina)
        {
            // Uses the parameterless LN_Convenios constructor, so these two loads pass neither
            // strApp nor a connection name; both results replace the cached tables.
            dtConvenios = (new LogicaNegocios_PV.LN_Convenios().ObtenerConvenios(strOficina));
            dtFormaPConv = (new LogicaNegocios_PV.LN_Convenios().ObtenerConvenioFormasPago(strOficina));
        }
        public DataTable cargarConvenioArticulos(string where, string top) {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).ObtenerConvenioART(where, top);
        }
        /// <summary>
        /// Metodo Vigente
        /// </summary>
        /// <param name="idconvenio"></param>
        private void cargarArticulosConv(Int64 idconvenio)
        {
            // The filter keeps only ACTIVO rows of this convenio; for idconvenio 42 it reads "
            // estado='ACTIVO' and id_convenio = 42".
            dtArtconvenio = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioART(" estado='ACTIVO' and id_convenio = " + idconvenio.ToString()));
            new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioPromocion(" id_convenio = " + idconvenio.ToString());
            dtSegconvenio = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioSegmentos(idconvenio));
            // dtNiveles holds the full level table that validarArticulos filters per segment.
            dtNiveles = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerTblNiveles());
            // dtNivelesArticulos receives the matching level rows in validarArticulos, so
            // reloading it here keeps rows imported by an earlier validation out of this one.
            dtNivelesArticulos = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerTblNivelesTopO());
        }
        /// <summary>
        /// Metodo Desactualizado
        /// </summary>
        /// <param name="idconvenio"></param>
        public DataSet cargarArticulosConvenio(Int64 idconvenio)
        {
            DataTable dtprom = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioPromocion(" id_convenio = " + idconvenio.ToString()));
            DataSet ds = new DataSet();
            dtprom.TableName = "dtPromoC";
            ds.Tables.Add(dtprom);
            return ds;
        }
        /// <summary>
        /// Obtiene la relación orf_rel_convenios
        /// </summary>
        /// <param name="Where"></param>
        /// <returns></returns>
        public DataTable ObtenerConvenioOficinas(string Where) {

            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioOficinas(Where);

        }

        /// <summary>
        /// Obtiene la relación cnva_rel_convenio_formapago
        /// </summary>
        /// <param name="Oficina"></param>
        /// <returns></returns>
        public DataTable ObtenerConvenioFormasPago(string Oficina)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioFormasPago(Oficina);
        }
        /// <summary>
        /// Info Cliente miMedical
        /// </summary>
        /// <param name="numero_idcliente"></param>
        /// <returns></returns>
        public DataTable obtenerClienteConvenio(string numero_idcliente)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).ObtenerClienteConvenio(numero_idcliente);
        }
        /// <summary>
        /// Grid rows must have a codarticulo column, and also a codigo column when the convenio has
        /// segments.
        /// </summary>
        public ResultadoConvenio validarArticulos(Int64 idConvenio, DataTable dtCodigosArtGrid)
        {
            ResultadoConvenio convenio = new ResultadoConvenio();
            // Rejected article codes are collected here, one string column per row.
            convenio.dtArticulosError = new DataTable("consulta");
            convenio.dtArticulosError.Columns.Add("codigo", typeof(string));
            convenio.tipo = "ValArtCon";
            // Pairs of article code and its cnva_tipo_plan, filled only on the path without
            // segments.
            convenio.dtproductotipoPlan = new DataTable("dtproductoTP");
            convenio.dtproductotipoPlan.Columns.Add("codigo", typeof(string));
            convenio.dtproductotipoPlan.Columns.Add("codigoPlan", typeof(string));
            // Must run before the checks below, since it replaces dtArtconvenio, dtSegconvenio,
            // dtNiveles and dtNivelesArticulos with this convenio's data.
            cargarArticulosConv(idConvenio);
            string codigoProducto = "";
            if (dtSegconvenio == null || dtSegconvenio.Rows.Count == 0)
            {
                // With no segments and no listed articles the convenio sets no limit on articles,
                // so every code passes.
                if (dtArtconvenio == null || dtArtconvenio.Rows.Count == 0)
                {
                    convenio.strRespuesta = "OK";
                    return convenio;
                }
                else if (dtArtconvenio != null && dtArtconvenio.Rows.Count != 0)
                {
                    convenio.dtArticulosPertenece = dtArtconvenio;
                    for (int i = 0; i < dtCodigosArtGrid.Rows.Count; i++)
                    {
                        codigoProducto = dtCodigosArtGrid.Rows[i]["codarticulo"].ToString();
                        // A code absent from the convenio's active list is rejected; the code is
                        // placed between single quotes in the filter expression.
                        if (dtArtconvenio.Select("cod_articulos='" + codigoProducto + "'").Length == 0)
                        {
                            convenio.dtArticulosError.Rows.Add(new object[] { codigoProducto });
                        }
                        DataTable dtproductoTipoPlan = new DataTable();
                        // CopyToDataTable throws on an empty row set, so the match count is
                        // checked first.
                        if (convenio.dtArticulosPertenece.Select("cod_articulos='" + codigoProducto + "'").Length != 0)
                        {
                            dtproductoTipoPlan = convenio.dtArticulosPertenece.Select("cod_articulos='" + codigoProducto + "'").CopyToDataTable();
                        }
                        if (dtproductoTipoPlan != null && dtproductoTipoPlan.Rows.Count > 0)
                        {
                            foreach (DataRow r in dtproductoTipoPlan.Rows)
                            {                                
                                // A DBNull plan converts to an empty string and is skipped; for
                                // code A1 matching rows with plans P1 and empty, only (A1, P1) is
                                // added.
                                if (r["cnva_tipo_plan"].ToString() != null && r["cnva_tipo_plan"].ToString() != "")
                                {
                                    convenio.dtproductotipoPlan.Rows.Add(new object[] { codigoProducto, r["cnva_tipo_plan"].ToString() });
                                }
                            }
                        }
                    }
                    // Status is ERROR if at least one code was rejected, otherwise OK.
                    if (convenio.dtArticulosError.Rows.Count != 0)
                    {
                        convenio.strRespuesta = "ERROR";
                    }
                    else {
                        convenio.strRespuesta = "OK";
                    }
                }
                else {
                    convenio.strRespuesta = "OK";
                }
            }
            else
            {
                if (dtSegconvenio.Rows.Count != 0)
                {
                    int i = 0;                    
                    int j = 0;
                    DataTable dtNivel = new DataTable();
                    for (i = 0; i < dtSegconvenio.Rows.Count; i++)
                    {
                        // Filters levels by a column name built from the segment's depth; depth 2
                        // and level 15 give "cod_nivel2=15". The filter stays set on dtNiveles
                        // after the method returns.
                        dtNiveles.DefaultView.RowFilter = "cod_nivel" + dtSegconvenio.Rows[i]["profundidad"].ToString() + "=" + dtSegconvenio.Rows[i]["nivel"].ToString();
                        dtNivel = dtNiveles.DefaultView.ToTable().Copy();
                        for (j = 0; j < dtNivel.Rows.Count; j++)
                        {
                            // ImportRow appends copies that match columns by name, so
                            // dtNivelesArticulos ends up with the levels of every segment plus the
                            // rows ObtenerTblNivelesTopO returned.
                            dtNivelesArticulos.ImportRow(dtNivel.Rows[j]);
                        }
                    }
                    for (i = 0; i < dtCodigosArtGrid.Rows.Count; i++)
                    {
                        // A grid row passes when its codigo equals some cod_nivel_segmento in the
                        // gathered levels; otherwise its codarticulo is rejected and the status
                        // becomes ERROR.
                        dtNivelesArticulos.DefaultView.RowFilter = "cod_nivel_segmento =" + dtCodigosArtGrid.Rows[i]["codigo"].ToString();
                        codigoProducto = dtCodigosArtGrid.Rows[i]["codarticulo"].ToString();
                        if (dtNivelesArticulos.DefaultView.ToTable().Rows.Count == 0)
                        {
                            convenio.strRespuesta = "ERROR";
                            convenio.dtArticulosError.Rows.Add(new object[] { codigoProducto });
                        }
                    }
                    // Without an article list, OK is set only when no code was rejected; otherwise
                    // the ERROR set in the loop remains.
                    if (dtArtconvenio == null || dtArtconvenio.Rows.Count == 0)
                    {
                        if (convenio.dtArticulosError.Rows.Count == 0)
                        {
                            convenio.strRespuesta = "OK";
                        }
                        return convenio;
                    }
                    else {
                        // With an article list, the listed articles are returned but not compared
                        // on this path, and strRespuesta keeps what the loop set, either ERROR or
                        // null.
                        convenio.dtArticulosPertenece = dtArtconvenio;
                    }
                }
                
            }
            
            return convenio;
            
        }
        /// <summary>
        /// Works the other way round from validarArticulos: a code goes into dtArticulosError when
        /// it does appear in the convenio's frequent-medication list. strRespuesta and
        /// dtArticulosPertenece are never set here.
        /// </summary>
        public ResultadoConvenio validarArticulosMedicacionFrecuenteConvenio(Int64 idConvenio, DataTable dtCodigosArtGrid)
        {
            ResultadoConvenio convenio = new ResultadoConvenio();
            convenio.dtArticulosError = new DataTable("consulta");
            convenio.dtArticulosError.Columns.Add("codigo", typeof(string));
            convenio.tipo = "ValArtMF";
            // The result replaces the public dtArtMFconvenio field, so the list stays readable on
            // the instance after the call.
            dtArtMFconvenio = (new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).ObtenerConvenioMF(" id_convenio = " + idConvenio.ToString()));
            string codigoProducto = "";
            // A null or empty list leaves the error table empty, so every code passes.
            if (dtArtMFconvenio != null && dtArtMFconvenio.Rows.Count != 0)
            {
                for (int i = 0; i < dtCodigosArtGrid.Rows.Count; i++)
                {
                    codigoProducto = dtCodigosArtGrid.Rows[i]["codarticulo"].ToString();
                    if (dtArtMFconvenio.Select("cod_articulos='" + codigoProducto + "'").Length != 0)
                    {
                        convenio.dtArticulosError.Rows.Add(new object[] { codigoProducto });
                    }
                }
            }
            return convenio;
        }
        /// <summary>
        /// DiferidosXconvenio
        /// </summary>
        /// <param name="idconvenio"></param>
        /// <param name="monto"></param>
        /// <returns></returns>
        public DataTable ObtenerDiferidosConvenios(Int64 idconvenio, string monto)
        {
            // The amount is passed on as text together with the convenio id.
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerDiferidosConvenios(idconvenio, monto);
        }
        /// <summary>
        /// Tabla cnva_beneficio_cliente
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable ObtenerConvenioBeneficioCliente(string where)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).ObtenerConvenioBeneficioCliente(where);
        }
        /// <summary>
        /// Tabla cnva_rel_convenio_diagnostico
        /// </summary>
        /// <param name="idConvenio"></param>
        /// <param name="diag_codigo"></param>
        /// <returns></returns>
        public DataTable ObtenerDiagnosticosConvenios(Int64 idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerDiagnosticosConvenios(idConvenio, diag_codigo, diag_nombre_diagnostico, diag_estado, diag_grupo);
        }
        /// <summary>
        /// obtiene el precio encontrado en la tabla cnva_rel_convenio_articulos
        /// </summary>
        /// <param name="codigoArticulo"></param>
        /// <returns></returns>
        public DataTable obtenerPrecioArticuloConvenio(string codigoArticulo)
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).obtenerPrecioArticuloConvenio(codigoArticulo);
        }
        /// <summary>
        /// Obtiene información de la rel_convenios cuando es matriz = 1 y de la farmacia de la empresa
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerConvenioOficinaMatriz()
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).obtenerConvenioOficinaMatriz();
        }
        /// <summary>
        /// obtenerConvenioFormasPagoMatriz
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerConvenioFormasPagoMatriz()
        {
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexionFarmacia).ObtenerConvenioFormasPagoMatriz();
        }
        /// <summary>
        /// Ejecuta cualquier consulta en la matriz
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable EjecutarConsultaMatriz(string sql)
        {
            // The SQL text is passed through unchanged and run on the strConexion connection.
            return new LogicaNegocios_PV.LN_Convenios(strApp, strConexion).EjecutarConsultaMatriz(sql);
        }
        #endregion
    }
    /// <summary>
    /// Carries one validation outcome: tipo names the check (ValArtCon or ValArtMF), strRespuesta
    /// holds OK, ERROR or null, and dtArticulosError lists the rejected codes.
    /// </summary>
    public class ResultadoConvenio
    {
        /// <summary>
        /// Set to the convenio's active article table only on validarArticulos paths that found
        /// one; otherwise it stays null.
        /// </summary>
        public DataTable dtArticulosPertenece { get; set; }
        public DataTable dtArticulosError { get; set; }
        public string strRespuesta { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// Created only by validarArticulos; it stays null in frequent-medication results.
        /// </summary>
        public DataTable dtproductotipoPlan { get; set; }
    }
}
