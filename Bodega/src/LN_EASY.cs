using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using EasySoft.LogicaDatos;

namespace Bodega.LogicaNegocios
{
    /// <summary>
    /// The warehouse's work on the ERP database (EasyGestionEmpresarial), ("PLBODEGA","CONEXIONBDDREC"),
    /// the database of its kardex: queries, articles, and the saves of a transfer at the warehouse
    /// (GrabarTraspasoFarmacia) and at the pharmacy that receives it (GrabarTraspasoVirtual).
    /// </summary>
    public class LN_EASY
    {
        private static ADGenerico Easy()
        {
            return new ADGenerico("PLBODEGA", "CONEXIONBDDREC");
        }

        public DataTable EjecutarSQL(string sql)
        {
            return LN_GENERAL.Consultar(Easy(), "tbl_DatosSQL", sql);
        }

        public DataTable ObtenerArticulos(string TOP, string Where)
        {
            return LN_GENERAL.Obtener(Easy(), "tbl_articulos", TOP, Where);
        }

        /// <summary>Saves the changed rows of the table that dtTabla.TableName names: "OK" or the error.</summary>
        public object GrabarTabla(DataTable dtTabla)
        {
            return Grabar(Easy(), ad => ad.Grabar(dtTabla));
        }

        /// <summary>
        /// Saves a new transfer from the warehouse: it takes the next folio of its type (TR_FOL, -1 in
        /// the rows), saves the header and detail on the WMS database, and on the ERP database the
        /// virtual transfer that the pharmacy receives, the kardex tables (exit at the origin, entry at
        /// the destination) and the remission guide that xmlCabecera and xmlDetalle describe (ADO rows),
        /// numbered from the active sequence (Secuencia) of its kind at the user's emission point. datosGuia
        /// is "compania|sucursal|oficina|punto de emisión|usuario|idbodega|documento|columna del número|ip|
        /// consulta de la cabecera|consulta del detalle|...". Answers "OK|folio" or the error.
        /// </summary>
        public object GrabarTraspasoFarmacia(DataTable dtVirtCab, DataTable dtVirtDet, DataTable dtCab, DataTable dtDet, object[] kardex,
            string datosGuia, string xmlCabecera, string xmlDetalle)
        {
            string[] datos = datosGuia.Split('|');
            ADGenerico wms = LN_GENERAL.Wms();
            ADGenerico easy = Easy();
            IDbTransaction txWms = wms.CrearTransaccion();
            IDbConnection conWms = txWms.Connection;
            IDbTransaction txEasy = null;
            IDbConnection conEasy = null;
            try
            {
                long folio = Convert.ToInt64(Escalar(wms, "SELECT ISNULL(MAX(TR_FOL), 0) + 1 FROM TRASPASOCAB WHERE TR_TIPOMOV = @p0", dtCab.Rows[0]["TR_TIPOMOV"]));
                foreach (DataTable dt in new DataTable[] { dtVirtCab, dtVirtDet, dtCab, dtDet })
                    foreach (DataRow fila in dt.Rows)
                        fila["TR_FOL"] = folio;
                wms.Grabar(dtCab);
                wms.Grabar(dtDet);

                txEasy = easy.CrearTransaccion();
                conEasy = txEasy.Connection;
                easy.Grabar(dtVirtCab);
                easy.Grabar(dtVirtDet);
                foreach (DataTable dt in kardex)
                    easy.Grabar(dt);

                DataTable guia = Filas(LN_GENERAL.Consultar(easy, "tbl_maestroguiaremision", datos[9]), xmlCabecera);
                DataTable guiaDet = Filas(LN_GENERAL.Consultar(easy, "tbl_detalleguiaremision", datos[10]), xmlDetalle);
                DataRow cabecera = guia.Rows[0];
                DataTable dtSecuencia = new DataTable("Secuencia");
                string filtro = " FROM Secuencia WHERE Compania = @p0 AND Sucursal = @p1 AND Oficina = @p2 AND NumeroSerieOficina = @p3 AND tipo_doc = @p4"
                    + " AND estado_autorizacion = 'Activa' AND estado_secuencia = 'Activa'";
                object[] clave = { datos[0], datos[1], datos[2], datos[3], cabecera["tipo_mov"] };
                easy.ComandoSelect = ADParametros.Agregar(easy.CrearComando("SELECT ISNULL(numero_doc, 0) + 1, NumeroSerieSucursal, digitos_secuencia_SRI" + filtro, CommandType.Text), clave);
                easy.Recuperar(dtSecuencia);
                if (dtSecuencia.Rows.Count == 0)
                    throw new Exception("No existe una secuencia activa de guías de remisión para el punto de emisión " + datos[2] + "-" + datos[3]);
                DataRow secuencia = dtSecuencia.Rows[0];
                long numero = Convert.ToInt64(secuencia[0]);
                easy.EjecutarNoQuery(ADParametros.Agregar(easy.CrearComando("UPDATE Secuencia SET numero_doc = @p5" + filtro.Substring(" FROM Secuencia".Length), CommandType.Text),
                    datos[0], datos[1], datos[2], datos[3], cabecera["tipo_mov"], numero));
                cabecera["no_guia"] = secuencia[1] + "-" + datos[3] + "-" + numero.ToString().PadLeft(Convert.ToInt32(secuencia[2]), '0');
                cabecera["num_mov"] = folio;
                foreach (DataTable dt in new DataTable[] { guia, guiaDet })
                    foreach (DataRow fila in dt.Rows)
                        fila[datos[7]] = numero;
                easy.Grabar(guia);
                easy.Grabar(guiaDet);

                txWms.Commit();
                txEasy.Commit();
                return "OK|" + folio;
            }
            catch (Exception ex)
            {
                if (txEasy != null && txEasy.Connection != null) txEasy.Rollback();
                if (txWms.Connection != null) txWms.Rollback();
                return ex.Message;
            }
            finally
            {
                conWms.Close();
                if (conEasy != null) conEasy.Close();
            }
        }

        /// <summary>
        /// Saves at the pharmacy the transfer that it received: its header and detail (a copy that
        /// this database may already hold, as when it is also the head office's, is overwritten) and
        /// the tables that go with it (the entry kardex, the rental items' barcodes and movements), in
        /// one transaction. "OK" or the error.
        /// </summary>
        public object GrabarTraspasoVirtual(DataTable dtCabecera, DataTable dtDetalle, object[] tablas)
        {
            return Grabar(Easy(), ad =>
            {
                foreach (DataTable dt in new DataTable[] { dtCabecera, dtDetalle })
                {
                    foreach (DataRow fila in dt.Select(null, null, DataViewRowState.Added))
                    {
                        List<object> valores = new List<object>();
                        string donde = "";
                        foreach (DataColumn c in dt.PrimaryKey)
                        {
                            donde += (donde.Length == 0 ? " WHERE " : " AND ") + ADParametros.Columna(c.ColumnName) + " = @p" + valores.Count;
                            valores.Add(fila[c]);
                        }
                        if (Convert.ToInt64(Escalar(ad, "SELECT COUNT(*) FROM " + dt.TableName + donde, valores.ToArray())) > 0)
                        {
                            fila.AcceptChanges();
                            fila.SetModified();
                        }
                    }
                    ad.Grabar(dt);
                }
                foreach (DataTable dt in tablas)
                    ad.Grabar(dt);
            });
        }

        private static object Escalar(ADGenerico ad, string sql, params object[] valores)
        {
            return ad.EjecutarEscalar(ADParametros.Agregar(ad.CrearComando(sql, CommandType.Text), valores));
        }

        /// <summary>Runs the saves in one transaction on ad: "OK", or the error and nothing saved.</summary>
        private static string Grabar(ADGenerico ad, Action<ADGenerico> grabar)
        {
            IDbTransaction tx = ad.CrearTransaccion();
            IDbConnection conexion = tx.Connection;
            try
            {
                grabar(ad);
                tx.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (tx.Connection != null) tx.Rollback();
                return ex.Message;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>Adds to dt one row per z:row of an ADO rowset XML, from its attributes (empty ones left null).</summary>
        private static DataTable Filas(DataTable dt, string xml)
        {
            XNamespace z = "#RowsetSchema";
            foreach (XElement elemento in XDocument.Parse(xml).Descendants(z + "row"))
            {
                DataRow fila = dt.NewRow();
                foreach (XAttribute atributo in elemento.Attributes())
                    if (dt.Columns.Contains(atributo.Name.LocalName) && atributo.Value.Length > 0)
                        fila[atributo.Name.LocalName] = atributo.Value;
                dt.Rows.Add(fila);
            }
            return dt;
        }
    }
}
