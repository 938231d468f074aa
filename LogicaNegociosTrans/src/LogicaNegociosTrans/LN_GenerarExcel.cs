/*
 * Turns a spreadsheet of requested articles into transfer orders. abrirArchivo is the entry point:
 * it checks that the office is active, renames the columns and merges duplicate codes. It then
 * runs the state, Siembra and stock checks, which record each problem in dtEliminar and remove
 * rows from dtExcel or swap in a generic article. OrganizarPedidos splits the remaining rows by
 * warehouse location and folio limits, and cargarPedidos builds header and detail rows in dtordc
 * and dtordcdet. Each order is then saved under a fresh number, and the file PrintTable writes is
 * emailed. The instance fields carry all of this state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using LogicaDatosTrans;
using LogicaNegociosFileDraneVia;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.TextFormats;

namespace LogicaNegociosTrans
{
    /// <summary>
    /// Business layer over LD_GenerarExcel. The DataTable fields below are shared by every step of
    /// an upload, so the methods must run in the order abrirArchivo uses, on a single instance, and
    /// one upload at a time.
    /// </summary>
    public class LN_GenerarExcel
    {
        /// <summary>
        /// Data-access object behind every query in the class. OrganizarPedidos replaces it with a
        /// new instance before each save attempt and again after the save loop, so nothing may keep
        /// a reference to the old one.
        /// </summary>
        LogicaDatosTrans.LD_GenerarExcel ld_excel = new LD_GenerarExcel("PUNTOVENTA", "CONPVEASY");

        /// <summary>
        /// Returns the date the data layer reports, converted with Convert.ToDateTime. When that
        /// value is null, it falls back to the local clock of the machine running this code.
        /// </summary>
        public DateTime ObtenerFecha()
        {
            object fecha = ld_excel.ObtenerFecha();
            if (fecha != null)
            {
                return Convert.ToDateTime(fecha);
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Every hand-built SELECT in this class passes through here. The SQL text is sent as
        /// given, so values joined into it must already have their quotes doubled by
        /// escaparComillas.
        /// </summary>
        public DataTable EjecutarSQL(string sql,string NameTable)
        {                        
            return ld_excel.EjecutarSQL(sql,NameTable);            
        }

        /// <summary>
        /// The codigos argument is the quoted list that callers build in the form "','A','B". How
        /// the data layer wraps that list is decided there.
        /// </summary>
        public DataTable SacarArticulosExistentes(string compania, string codigos)
        { return ld_excel.SacarArticulosExistentes(compania, codigos); }

        public DataTable ObtenerArticulosBodegaProductos(string idBodega, string Oficina, string Sucursal, string codigos)
        { return ld_excel.ObtenerArticulosBodegaProductos(idBodega, Oficina, Sucursal, codigos); }

        /// <summary>
        /// OrganizarPedidos uses this number twice. First it is the key under which cargarPedidos
        /// groups headers and details. It is asked for again just before each save, and the saved
        /// rows get that second number.
        /// </summary>
        public int sacarUltimoIdPedidoPuntualAUT()
        { return ld_excel.sacarUltimoIdPedidoPuntualAUT(); }

        public DataTable sacarPedidoPuntualnumero(string numerocompra)
        { return ld_excel.sacarPedidoPuntualnumero(numerocompra); }

        public DataTable sacarPedidoPuntualDetalle(string numero_orden)
        { return ld_excel.sacarPedidoPuntualDetalle(numero_orden); }

        public int sacarUltimoIdPedidoPuntualDetalle()
        { return ld_excel.sacarUltimoIdPedidoPuntualDetalle(); }

        /// <summary>
        /// Messages for the caller, collected across the whole upload. Some paths append to it and
        /// others overwrite it. abrirArchivo returns it after "OK|" on success, or on its own on
        /// failure.
        /// </summary>
        private string msg = "";
        /// <summary>
        /// Full path of the Excel file PrintTable exports. OrganizarPedidos attaches it to the
        /// email, so PrintTable must run before the email step.
        /// </summary>
        private string fileName="";
        /// <summary>
        /// Sender address for the novelty email. abrirArchivo sets it from its correoUser argument.
        /// </summary>
        private string correoUsuario = "";

        //duplica las comillas simples de un valor que se inserta en una sentencia SQL
        private static string escaparComillas(string valor)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil. A null value passes through as null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Loads the whole generics table, which abrirArchivo uses to find substitutes for articles
        /// that are fully out of stock. On any error it writes a warning to the event log and
        /// returns null.
        /// </summary>
        public DataTable ObtenerGenericos()
        {
            try
            {
                // WITH (NOLOCK) tells SQL Server to read without taking shared locks. Rows from
                // transactions that have not committed yet can therefore appear in the result.
                string sql = "SELECT * FROM tbl_articulos_genericos WITH (NOLOCK) ";
                return EjecutarSQL(sql, "tbl_articulosGenericos");
            }
            catch (Exception catchEx)
            {
                // This logging pattern repeats in every catch block of the class. The first time
                // the TRASPASOS source is missing, it is registered under the Application log.
                // Then a Warning entry is written that names the method and includes the exception
                // message and source.
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("ObtenerGenericos() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);
                // abrirArchivo reads DefaultView on this result straight away. A null return
                // therefore leads to an exception there, which that method's outer catch turns
                // into its error string.
                return null;
            }
        }
        /// <summary>
        /// Working copy of the uploaded sheet. abrirArchivo fills it, the validations remove or
        /// replace its rows, and OrganizarPedidos drains it location by location until every
        /// article sits in some order.
        /// </summary>
        DataTable dtExcel = new DataTable("dtExcel");
        DataTable dtArticulos = new DataTable("dtArticulos");
        /// <summary>
        /// Article rows whose reservations were raised during the stock checks. It is saved
        /// together with dtEliminar before the orders themselves are saved.
        /// </summary>
        DataTable dtArticulosPedido = new DataTable("dtArticulosPedido");
        /// <summary>
        /// One row per article code with a problem, the "novedades". The Eliminar column decides
        /// whether the article is dropped from the upload (SI) or kept (NO). The same table is
        /// printed to the Excel attachment and saved.
        /// </summary>
        DataTable dtEliminar = new DataTable("dtEliminar");
        DataTable dtGenericos = new DataTable("dtGenericos");
        /// <summary>
        /// Order headers, built up by cargarPedidos. dtordcdet holds their detail lines. Both are
        /// keyed by the temporary order number until the save loop assigns real ones.
        /// </summary>
        DataTable dtordc = new DataTable("dtordc");
        DataTable dtordcdet = new DataTable("dtordcdet");
        DataTable ctCostos = new DataTable("ctCostos");

        /// <summary>
        /// Defines the columns of dtEliminar. The columns are added without any check, so this runs
        /// once per instance; abrirArchivo calls it before any error row exists.
        /// </summary>
        public void estrEliminar()
        {
            dtEliminar.Columns.Add("id_Traspaso");
            dtEliminar.Columns.Add("codigo");
            dtEliminar.Columns.Add("descripcion");
            dtEliminar.Columns.Add("tipo");
            dtEliminar.Columns.Add("cantidadPedida");
            dtEliminar.Columns.Add("cantidadEnviada");
            dtEliminar.Columns.Add("oficina");
            dtEliminar.Columns.Add("nombreOficina");
            dtEliminar.Columns.Add("sucursal");
            dtEliminar.Columns.Add("nombreSucursal");
            dtEliminar.Columns.Add("Eliminar");
            dtEliminar.Columns.Add("usuarioCreacion");
            dtEliminar.Columns.Add("fechaCreacion");
            // Filled only by verificarStockGenericos, with text that abrirArchivo later splits on
            // ':'. The other paths leave it empty or DBNull, and both read as an empty string
            // after ToString().
            dtEliminar.Columns.Add("Cambio_Generico");
        }

        /// <summary>
        /// Builds the quoted code list from the sheet and hands the Siembra check to
        /// pedidoSiembraVer. It returns "OK", or the exception message followed by the method name,
        /// and abrirArchivo compares that result with "OK".
        /// </summary>
        public string validarProductosSiembra(DataTable dtXLS, string bodegaEnvia, string idTraspaso, string sucursalEnvia, string Usuario, DateTime fecha)
        {
            try
            {
                string codigos = "";
                for (int i = 0; i < dtXLS.Rows.Count; i++)
                {
                    // Each code is prefixed with "','". For codes A and B this gives "','A','B",
                    // and callers wrap it as "IN ('" + codigos + "')", which yields IN
                    // ('','A','B'). An empty sheet gives IN (''), which matches no code.
                    codigos += "','" + escaparComillas(dtXLS.Rows[i]["codigo"].ToString().Trim());
                }
                // bodegaEnvia is passed both as the warehouse to query and as the office written
                // into the error rows.
                return pedidoSiembraVer(codigos, bodegaEnvia, dtXLS, idTraspaso, bodegaEnvia, sucursalEnvia, Usuario, fecha);
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("validarProductosSiembra() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);
                // Errors come back as text rather than exceptions. The caller stops the upload
                // whenever the result is not exactly "OK".
                return catchEx.Message + " validarProductosSiembra";
            }
        }

        /// <summary>
        /// Builds the quoted code list exactly as validarProductosSiembra does and passes it to
        /// pedidoStado. That method drops articles whose status excludes them from shipping.
        /// </summary>
        public string validarProductosStado(DataTable dtXLS, string bodegaEnvia, string idTraspaso, string sucursalEnvia, string Usuario, DateTime fecha)
        {
            try
            {
                string codigos = "";
                for (int i = 0; i < dtXLS.Rows.Count; i++)
                {
                    codigos += "','" + escaparComillas(dtXLS.Rows[i]["codigo"].ToString().Trim());
                }
                return pedidoStado(codigos, bodegaEnvia, dtXLS, idTraspaso, bodegaEnvia, sucursalEnvia, Usuario, fecha);
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("validarProductosStado() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);
                return catchEx.Message + " validarProductosStado";
            }
        }

        /// <summary>
        /// Records one problem for an article in dtEliminar. Each code gets at most one row. Later
        /// problems for the same code only extend that row's tipo text, so its quantities and its
        /// Eliminar flag stay as the first caller set them.
        /// </summary>
        public void ponerErrores(string idTraspaso, string codigo, string descripcion, string Msg, long pedido, long totalPedido, string bodegaEnvia, string NombreBodegaEnvia, string sucursalEnvia, string NombreSucursalEnvia, string Eliminar, string Usuario, DateTime fecha)
        {
            try
            {
                if (dtEliminar != null)
                {
                    // The code is put into the filter expression as it is. A code that contains a
                    // quote would break the expression, and the catch below would then add the
                    // exception text to msg.
                    if (dtEliminar.Select("codigo='" + codigo + "'").Length != 0)
                    {
                        DataRow[] drElim = null;
                        //se consulta el codigo en el datatable de errores y se pone el mensaje del error en el campo mensaje
                        drElim = dtEliminar.Select("codigo='" + codigo + "'");
                        // The messages are joined with "|". For example, "Articulo no tiene
                        // precio" followed by "Falta Stock Total" gives "Articulo no tiene
                        // precio|Falta Stock Total". abrirArchivo's generic search filters on tipo
                        // being exactly "Falta Stock Total", so a row with joined messages is not
                        // offered a generic.
                        drElim[0]["tipo"] = drElim[0]["tipo"] + "|" + Msg;
                        return;
                    }
                }

                // This is the first problem for the code. The row keeps pedido and totalPedido as
                // the requested and sendable quantities. The name columns are left empty.
                DataRow drElimi = dtEliminar.NewRow();

                drElimi["id_Traspaso"] = idTraspaso;
                drElimi["codigo"] = codigo;
                drElimi["descripcion"] = descripcion;
                drElimi["tipo"] = Msg;
                drElimi["cantidadPedida"] = pedido;
                drElimi["cantidadEnviada"] = totalPedido;
                drElimi["oficina"] = bodegaEnvia;
                drElimi["nombreOficina"] = "";
                drElimi["sucursal"] = sucursalEnvia;
                drElimi["nombreSucursal"] = "";
                drElimi["Eliminar"] = Eliminar;
                drElimi["usuarioCreacion"] = Usuario;
                drElimi["fechaCreacion"] = fecha;
                drElimi["Cambio_Generico"] = "";
                dtEliminar.Rows.Add(drElimi);
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("ponerErrores() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);
                // The error is added to msg and not thrown, so the caller carries on with the next
                // article.
                msg += catchEx.Message + " ponerErrores";
            }
        }

        /// <summary>
        /// Checks every sheet row against the articles and the warehouse stock and reserves what
        /// can be sent. It rewrites the pedido column to the number of packs that will actually
        /// ship. Shortfalls, blocked articles, unknown articles and (for MATRIZ offices) articles
        /// without a price become rows in dtEliminar through ponerErrores.
        /// </summary>
        public string verificarStock(DataTable dtXLS, string bodegaEnvia, string oficinaEnvia, string sucursalEnvia, string idTraspaso, string Usuario, DateTime fecha)
        {
            try
            {
                string codigos = "";
                string listasPrecios = "''";
                for (int i = 0; i < dtXLS.Rows.Count; i++)
                {
                    codigos += "','" + escaparComillas(dtXLS.Rows[i]["codigo"].ToString().Trim());
                }
                // Replaces the dtArticulos field with the article rows for these codes. The rows
                // carry existencias, reservados and valor_pos, and the reservation counts are
                // updated in memory as the loop runs.
                dtArticulos = SacarArticulosExistentes("002", codigos);
                DataTable dtstock = ObtenerArticulosBodegaProductos(bodegaEnvia, oficinaEnvia, sucursalEnvia, codigos);
                // Rows.Find needs a primary key, and both lookups below search by codigo. A
                // duplicate codigo in either result would make setting the key throw.
                dtArticulos.PrimaryKey = new DataColumn[] { dtArticulos.Columns["codigo"] };
                dtstock.PrimaryKey = new DataColumn[] { dtstock.Columns["codigo"] };
                // Clone copies only the schema. The key on compania plus codigo means that
                // reserving the same article twice in one upload raises a constraint error.
                dtArticulosPedido = dtArticulos.Clone();
                dtArticulosPedido.PrimaryKey = new DataColumn[] { dtArticulosPedido.Columns["compania"], dtArticulosPedido.Columns["codigo"] };
                //para controlar si la oficina es la matriz
                string sql = "select * from Oficina where ofi_tipo_facturacion ='MATRIZ'";
                DataTable dto = null;
                dto = EjecutarSQL(sql, "Oficina");
                dto.DefaultView.RowFilter = "Oficina='" + bodegaEnvia + "'";
                dto = dto.DefaultView.ToTable();
                if (dto!=null && dto.Rows.Count > 0)
                {
                    // Loads the price-list lines whose lpc_codigo is 9. Only their article codes
                    // are used here, to find sheet rows that have no price.
                    string sql2 = "select lpd_codigo_articulo,lpd_precio from [dbo].[COM_ListasPrecios_Det] WITH (NOLOCK) where lpc_codigo=9 ";
                    DataTable dtlistpre = EjecutarSQL(sql2, "COM_ListasPrecios_Det");
                    foreach (DataRow dr in dtlistpre.Rows)
                    {
                        // listasPrecios starts as "''", so an empty price list gives the filter
                        // codigo not in (''). That filter flags every sheet article.
                        listasPrecios += ",'" + dr["lpd_codigo_articulo"] + "'";
                    }
                    DataTable dtXLSP = dtXLS.Copy();
                    // Filters a copy, so dtXLS itself is not filtered. The articles found here are
                    // still checked for stock below, and any later message is joined onto the same
                    // dtEliminar row.
                    dtXLSP.DefaultView.RowFilter = "codigo not in (" + listasPrecios + ")";
                    dtXLSP = dtXLSP.DefaultView.ToTable();
                    if(dtXLSP.Rows.Count>0)
                    {
                        foreach (DataRow dr in dtXLSP.Rows)
                        {
                            ponerErrores(idTraspaso, dr["codigo"].ToString().Trim(), dr["descripcion"].ToString().Trim(), "Articulo no tiene precio", Convert.ToInt64(dr["pedido"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                        }
                    }
                }
                // Each sheet row takes exactly one of these paths: full reservation, partial
                // reservation, total shortfall, unknown article, or blocked.
                foreach (DataRow dr in dtXLS.Rows)
                {
                    // A code missing from the warehouse product list is reported as "Articulo
                    // Bloqueado". A code that is in the warehouse but missing from the article
                    // rows is reported as "Articulo no Encontrado".
                    DataRow drArt = dtstock.Rows.Find(dr["codigo"].ToString().Trim());
                    if (drArt != null)
                    {                        
                        DataRow drArticulo = dtArticulos.Rows.Find(dr["codigo"].ToString().Trim());
                        if (drArticulo != null)
                        {
                            // The sheet gives packs and stock is counted in units, so pedido is
                            // first converted to units. For example, 3 packs with valor_pos 10
                            // become 30 units. pedido is divided back to packs on every path
                            // below.
                            dr["pedido"] = Convert.ToInt64(dr["pedido"]) * Convert.ToInt64(drArticulo["valor_pos"]);
                            dr["esPsicotropico"] = drArticulo["es_psicotropico"];

                            long reservado = 0;
                            reservado = Convert.ToInt64(drArticulo["reservados"]);

                            // This is what reservados would become if the whole order were
                            // reserved. With reservados 5 and 30 units ordered, it is 35.
                            reservado += Convert.ToInt64(dr["pedido"]);

                            DataRow drArtPed = dtArticulosPedido.NewRow();

                            // The free stock before this order, taken before reservados changes.
                            // With existencias 25 and reservados 5, it is 20.
                            long stockParcial = Convert.ToInt64(drArticulo["existencias"]) - Convert.ToInt64(drArticulo["reservados"]);
                            // The whole order fits when the new reservation total stays within
                            // existencias. For example, 5 + 30 = 35 ≤ 40 reserves everything.
                            if (reservado <= Convert.ToInt64(drArticulo["existencias"]))
                            {
                                drArticulo["reservados"] = reservado;
                                drArtPed = drArticulo;
                                // ItemArray copies the values, not the row, so the change above
                                // reaches dtArticulosPedido only through this copy.
                                dtArticulosPedido.Rows.Add(drArtPed.ItemArray);
                                // SetModified only works on a row in the Unchanged state.
                                // AcceptChanges puts the new row there first, which leaves it
                                // marked Modified for the later save.
                                dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].AcceptChanges();
                                dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].SetModified();
                                // Converts back to packs, for example 30 / 10 = 3, so pedido again
                                // holds what the sheet asked for.
                                dr["pedido"] = Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_pos"]);
                            }
                            else
                            {
                                // A zero free stock goes straight to "Falta Stock Total" with
                                // nothing reserved.
                                if (stockParcial != 0)
                                {
                                    // stockParcial is existencias minus reservados. This test
                                    // fails only when reservados is negative.
                                    if (stockParcial <= Convert.ToInt64(drArticulo["existencias"]))
                                    {
                                        // Integer division gives whole packs only. With 20 free
                                        // units and valor_pos 10 this gives 2 packs. With 8 free
                                        // units it gives 0, and that case is a total shortfall.
                                        long pedFinal = stockParcial / Convert.ToInt64(drArticulo["valor_pos"]);
                                        if (pedFinal > 0)
                                        {
                                            // The whole free stock is added to the reservation.
                                            // With 20 free units, reservados goes from 5 to 25.
                                            reservado = stockParcial + Convert.ToInt64(drArticulo["reservados"]);
                                            drArticulo["reservados"] = reservado;
                                            drArtPed = drArticulo;
                                            dtArticulosPedido.Rows.Add(drArtPed.ItemArray);
                                            dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].AcceptChanges();
                                            dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].SetModified();
                                            
                                            // Quantities are reported in packs. In the example, 30
                                            // / 10 = 3 packs were requested and 20 / 10 = 2 can be
                                            // sent. Eliminar is NO, so the article stays in the
                                            // upload at the reduced quantity.
                                            ponerErrores(idTraspaso, drArticulo["codigo"].ToString().Trim(), drArticulo["descripcion"].ToString().Trim(), "Falta Stock Parcial", Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_pos"]), stockParcial / Convert.ToInt64(drArticulo["valor_POS"]), bodegaEnvia, "", sucursalEnvia, "", "NO", Usuario, fecha);
                                            // The sheet row now asks only for what can be sent, 2
                                            // packs in the example. That is the number
                                            // cargarPedidos writes as cantidad_pedida.
                                            dr["pedido"] = stockParcial / Convert.ToInt64(drArticulo["valor_pos"]);
                                        }
                                        else
                                        {
                                            // Fewer free units than one pack, or a negative free
                                            // stock. The article is flagged for removal, with
                                            // Eliminar set to SI.
                                            ponerErrores(idTraspaso, drArticulo["codigo"].ToString().Trim(), drArticulo["descripcion"].ToString().Trim(), "Falta Stock Total", Convert.ToInt64(dr["pedido"])/Convert.ToInt64(drArticulo["valor_pos"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                                            dr["pedido"] = Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_POS"]);
                                        }
                                    }
                                    else
                                    {
                                        // Reached only when reservados is negative. Like the other
                                        // total shortfalls, the article is flagged for removal.
                                        dr["pedido"] = Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_pos"]);
                                        ponerErrores(idTraspaso, drArticulo["codigo"].ToString().Trim(), drArticulo["descripcion"].ToString().Trim(), "Falta Stock Total", Convert.ToInt64(dr["pedido"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                                    }
                                }
                                else
                                {
                                    // With no free stock, the row is converted back to packs
                                    // before reporting, so cantidadPedida shows packs.
                                    dr["pedido"] = Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_pos"]);
                                    ponerErrores(idTraspaso, drArticulo["codigo"].ToString().Trim(), drArticulo["descripcion"].ToString().Trim(), "Falta Stock Total", Convert.ToInt64(dr["pedido"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                                }
                            }
                        }
                        else
                        {                            
                            // Here pedido has not been multiplied yet, so the reported quantity is
                            // already in packs.
                            ponerErrores(idTraspaso, dr["codigo"].ToString().Trim(), dr["descripcion"].ToString().Trim(), "Articulo no Encontrado", Convert.ToInt64(dr["pedido"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                        }
                    }
                    else
                    {
                        ponerErrores(idTraspaso, dr["codigo"].ToString().Trim(), dr["descripcion"].ToString().Trim(), "Articulo Bloqueado", Convert.ToInt64(dr["pedido"]), 0, bodegaEnvia, "", sucursalEnvia, "", "SI", Usuario, fecha);
                    }
                }
                // "OK" means every row was handled. It does not mean every article can be sent,
                // because the shortfalls are in dtEliminar.
                return "OK";
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("verificarStock() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);

                return catchEx.Message + " verificarStock";
            }
        }

        /// <summary>
        /// Tries the candidate generics of one article that is fully out of stock. The first
        /// candidate with enough stock is reserved, and the replacement is written into
        /// drModificar's Cambio_Generico. Candidates without stock are skipped without any error
        /// row.
        /// </summary>
        public string verificarStockGenericos(DataTable dtXLS, DataRow drModificar, string bodegaEnvia, string oficinaEnvia, string sucursalEnvia)
        {
            try
            {
                DataTable dtArtGenerico = new DataTable("dtArticuloGenerico");
                string codigos = "";
                for (int i = 0; i < dtXLS.Rows.Count; i++)
                {
                    codigos += "','" + escaparComillas(dtXLS.Rows[i]["codigo"].ToString().Trim());
                }
                // Overwrites the dtArticulos field with the candidates' article rows. Reservations
                // made on the earlier article rows live on only through their copies in
                // dtArticulosPedido.
                dtArticulos = SacarArticulosExistentes("002", codigos);
                DataTable dtstock = ObtenerArticulosBodegaProductos(bodegaEnvia, oficinaEnvia, sucursalEnvia, codigos);
                dtArticulos.PrimaryKey = new DataColumn[] { dtArticulos.Columns["codigo"] };
                dtstock.PrimaryKey = new DataColumn[] { dtstock.Columns["codigo"] };
                // Sets the key again, to the same columns verificarStock used, because this method
                // can run without verificarStock having built the table in this call.
                dtArticulosPedido.PrimaryKey = new DataColumn[] { dtArticulosPedido.Columns["compania"], dtArticulosPedido.Columns["codigo"] };
                foreach (DataRow dr in dtXLS.Rows)
                {
                    DataRow drArt = dtstock.Rows.Find(dr["codigo"].ToString().Trim());
                    if (drArt != null)
                    {
                        DataRow drArticulo = dtArticulos.Rows.Find(dr["codigo"].ToString().Trim());
                        if (drArticulo != null)
                        {
                            // The same pack-to-unit conversion as in verificarStock. The
                            // candidate's pedido is the original article's pack count, multiplied
                            // by the candidate's own valor_pos.
                            dr["pedido"] = Convert.ToInt64(dr["pedido"]) * Convert.ToInt64(drArticulo["valor_pos"]);
                            long reservado = 0;
                            reservado = Convert.ToInt64(drArticulo["reservados"]);

                            reservado += Convert.ToInt64(dr["pedido"]);

                            DataRow drArtPed = dtArticulosPedido.NewRow();

                            long stockParcial = Convert.ToInt64(drArticulo["existencias"]) - Convert.ToInt64(drArticulo["reservados"]);
                            
                            // Only a candidate that can cover the whole order is accepted. There
                            // is no partial reservation for generics.
                            if (reservado <= Convert.ToInt64(drArticulo["existencias"]))
                            {
                                drArticulo["reservados"] = reservado;
                                drArtPed = drArticulo;
                                dtArticulosPedido.Rows.Add(drArtPed.ItemArray);
                                dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].AcceptChanges();
                                dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1].SetModified();
                                dr["pedido"] = Convert.ToInt64(dr["pedido"]) / Convert.ToInt64(drArticulo["valor_POS"]);

                                // Stored as "Articulo cambiado por Genérico : CODE : DESC:PSICO".
                                // abrirArchivo splits it on ':' and reads the code from part 1,
                                // the description from part 2 and the psychotropic flag from part
                                // 3.
                                drModificar["Cambio_Generico"] = "Articulo cambiado por Genérico : " + dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1]["codigo"].ToString().Trim() + " : " + dtArticulosPedido.Rows[dtArticulosPedido.Rows.Count - 1]["descripcion"].ToString().Trim() + ":" + drArticulo["es_psicotropico"];
                                // Stops at the first accepted candidate, so at most one generic
                                // replaces each article.
                                break;
                            }
                        }
                    }                   
                }
                // "OK" is returned whether or not a generic was found. The outcome shows only in
                // drModificar's Cambio_Generico.
                return "OK";
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("verificarStockGenericos() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);

                return catchEx.Message + "verificarStockGenericos";
            }
        }

        //suma los articulos para el total del pedido.
        private int sumarcant(DataTable dtartaux)
        {
            // Total of the pedido column, used to compare a location group against
            // pef_cantidad_articulos. Values go through Convert.ToInt16. If one fails, the catch
            // ends the loop and returns the total summed so far.
            int total = 0;
            try
            {
                foreach (DataRow drcopy in dtartaux.Rows)
                {
                    total = total + Convert.ToInt16(drcopy["pedido"]);
                }
            }
            catch
            {
            }
            return total;
        }

        /// <summary>
        /// Splits the validated rows of dtExcel into orders of between minFolio and maxFolio items,
        /// grouped by warehouse location. It builds their rows through cargarPedidos and saves the
        /// novelties and every order, then emails the office. It returns true after the save loop
        /// and sets msg to explain a false result.
        /// </summary>
        public bool OrganizarPedidos(string bodegaEnvia, string bodegaRecibe, string oficinaEnvia, string sucursalEnvia, string Usuario, DateTime fecha, string Observacion)
        {
            try
            {
                LN_PL objPL = new LN_PL();
                // Only the first row of the folio table is read. An empty table makes the method
                // return false, with a message that the folios are not set up.
                DataTable foliosramdom = ld_excel.EjecutarSQL("SELECT * FROM TBL_PEDIDOSFOLIOS WITH (NOLOCK)", "TBL_PEDIDOSFOLIOS");
                if (foliosramdom.Rows.Count > 0)
                {
                    #region DatosPedidosPuntuales
                    // minFolio and maxFolio bound the number of items per order.
                    // pef_cantidad_items and pef_cantidad_articulos bound how many items and units
                    // one location group may have before it is split by shelf range.
                    int minFolio = Convert.ToInt32(foliosramdom.Rows[0]["minFolio"]);
                    int maxFolio = Convert.ToInt32(foliosramdom.Rows[0]["maxFolio"]);
                    int cantidad_items = Convert.ToInt32(foliosramdom.Rows[0]["pef_cantidad_items"]);
                    int cantidad_articulos = Convert.ToInt32(foliosramdom.Rows[0]["pef_cantidad_articulos"]);
                    #endregion
                    //consulto para organizar los registros-articulos
                    #region ConsultaOrganizacionPedidos
                    string sql = "SELECT * FROM ( SELECT pasillo UbiBodega,estanteini,estantefin,pasillo ubigruporesto,orden FROM dbo.tbl_UbicacionesCortes WITH(NOLOCK)  where estado='ACTIVO' UNION ALL SELECT ub.UbiBodega,'' estanteini,'' estantefin,ub.UbiBodega ubigruporesto,999 FROM dbo.tbl_UbicacionesPL ub WITH(NOLOCK) )V ORDER BY UbiBodega,orden";
                    // The location plan. Rows from tbl_UbicacionesCortes carry shelf ranges and
                    // their own orden. Each location from tbl_UbicacionesPL is added with empty
                    // ranges and orden 999, so the plain location sorts after its cuts.
                    DataTable dtPL = EjecutarSQL(sql, "tbl_UbicacionesPL");
                    // Two plan rows with the same location and shelf range would make setting this
                    // key throw, and the outer catch would then return false.
                    dtPL.PrimaryKey = new DataColumn[] { dtPL.Columns["ubiBodega"], dtPL.Columns["estanteini"], dtPL.Columns["estantefin"] };
                    #endregion

                    //llena un datatable con los codigos de productos para la busqueda de la ubicacionPL
                    string codigos = "";
                    // dtExcel here already holds only the rows that survived abrirArchivo's
                    // removals and substitutions.
                    for (int i = 0; i < dtExcel.Rows.Count; i++)
                    {
                        codigos += "','" + escaparComillas(dtExcel.Rows[i]["codigo"].ToString().Trim());
                    }

                    //datatable de ubicaciones con el codigo de producto
                    DataTable dtubicacionPL = objPL.ObtenerUbicacionPL(codigos);
                    // The ubicacionPL and ubicacion columns are added only when at least one
                    // article has a location. Otherwise nothing is ordered and false is returned.
                    if (dtubicacionPL.Rows.Count > 0)
                    {
                        dtubicacionPL.PrimaryKey = new DataColumn[] { dtubicacionPL.Columns["pr_cod"] };

                        // ubicacionPL holds the full location code from ub_detal. ubicacion holds
                        // the plan location whose UbiBodega matches its first character.
                        dtExcel.Columns.Add("ubicacionPL");
                        dtExcel.Columns.Add("ubicacion", typeof(string));
                        #region RecorreExceldGenericoYConsultaubicacionPL
                        foreach (DataRow dr in dtExcel.Rows)
                        {
                            DataRow drubic = dtubicacionPL.Rows.Find(dr["codigo"].ToString().Trim());
                            if (drubic != null)
                            {
                                //por cada registro trae la ubicacionPL y ubicacion del excel                        
                                dr["ubicacionPL"] = drubic["ub_detal"];
                                // Only the first character of ub_detal is matched. For example,
                                // "A-12" finds plan rows with UbiBodega 'A'. An article whose code
                                // finds no plan row keeps an empty ubicacion and is not picked up
                                // by any location filter below.
                                DataRow[] drub = dtPL.Select("UbiBodega='" + dr["ubicacionPL"].ToString().ToCharArray()[0] + "'");
                                if (drub != null && drub.Length > 0)
                                {
                                    dr["ubicacion"] = drub[0]["ubiBodega"];
                                }
                            }
                        }
                        #endregion
                        //ordeno por ubicacion ascendente
                        dtExcel.DefaultView.Sort = "ubicacion asc,esPsicotropico desc";
                        // With the sort set, ToTable returns rows ordered by location and, within
                        // each location, psychotropic articles first. Clearing RowFilter first
                        // makes sure no earlier filter drops rows.
                        dtExcel.DefaultView.RowFilter = "";
                        dtExcel = dtExcel.DefaultView.ToTable();

                        #region DatatablePedidosAUT
                        // The starting temporary order number. Every order built below takes the
                        // next value, so headers and details can be matched up later.
                        int ultimoNroOrdC = sacarUltimoIdPedidoPuntualAUT();
                        // Loads the header rows for that number, and cargarPedidos adds new
                        // headers to this table. Unlike the detail table below, these loaded rows
                        // are not cleared, so they remain in dtordc next to the new headers.
                        dtordc = sacarPedidoPuntualnumero(ultimoNroOrdC.ToString());
                        dtordc.PrimaryKey = new DataColumn[] { dtordc.Columns["numero_orden_compra"], dtordc.Columns["compania"], dtordc.Columns["tipo"], dtordc.Columns["oficina_org"], dtordc.Columns["idbodega_org"] };

                        //ultima orden para el detalle de pedido.
                        dtordcdet = sacarPedidoPuntualDetalle(ultimoNroOrdC.ToString());
                        // Only the schema is kept, so dtordcdet ends up holding just the details
                        // cargarPedidos creates.
                        dtordcdet.Rows.Clear();
                        dtordcdet.PrimaryKey = new DataColumn[] { dtordcdet.Columns["numero_orden_compra"], dtordcdet.Columns["compania"], dtordcdet.Columns["codigo_producto"], dtordcdet.Columns["tipo"], dtordcdet.Columns["oficina_org"], dtordcdet.Columns["idbodega_org"] };
                        #endregion


                        DataTable dtExcelAux = new DataTable("dtUbicacionesAux");

                        DataTable dtPedidoAcumulado = new DataTable("dtPedidoAcumulado");
                        DataTable dtPedidoVariosFolios = new DataTable("dtPedidoVariosFolios");
                        string grupoAnterior = "";
                        string grupoActual = "";
                        #region RecorreDataTablePL
                        // One pass per plan row. The rows come in UbiBodega and orden order, so a
                        // location with cuts is visited once per cut and then once more for its
                        // orden-999 row.
                        for (int i = 0; i < dtPL.Rows.Count; i++)
                        {
                            // grupoAnterior starts as the first row's group. From then on it
                            // changes only when an accumulated small order is flushed.
                            if (grupoAnterior.Equals(""))
                                grupoAnterior = dtPL.Rows[i]["ubigruporesto"].ToString().Trim();

                            grupoActual = dtPL.Rows[i]["ubigruporesto"].ToString().Trim();

                            //por cada estanteria y las ubicaciones del datatable ubicacion se hace un pedido.
                            dtPL.DefaultView.RowFilter = "ubiBodega='" + dtPL.Rows[i]["ubiBodega"] + "'";
                            // All plan rows for the current location. Only their UbiBodega is
                            // used, so the list below repeats the same value, for example
                            // "','A','A".
                            DataTable dtestanterias = dtPL.DefaultView.ToTable();

                            string ubicaciones = "";
                            for (int j = 0; j < dtestanterias.Rows.Count; j++)
                            {
                                ubicaciones += "','" + dtestanterias.Rows[j]["ubiBodega"].ToString().Trim();
                            }
                            //consulta Excel
                            #region primerConsultaExcel
                            dtExcel.DefaultView.RowFilter = "ubicacion in ('" + ubicaciones + "')";
                            dtExcelAux = dtExcel.DefaultView.ToTable();
                            // Item and unit counts for the whole location. They decide between
                            // taking the location at once and cutting it by shelf range.
                            int totalCant = sumarcant(dtExcelAux);
                            // If the location fits both limits, the whole location is taken in one
                            // go.
                            if (dtExcelAux.Rows.Count <= cantidad_items && totalCant <= cantidad_articulos)
                            {
                                dtExcel.DefaultView.RowFilter = "ubicacion in ('" + ubicaciones + "')";
                            }
                            else
                            {
                                if (!dtPL.Rows[i]["estanteini"].ToString().Trim().Equals(""))
                                {
                                    // String ranges on the full location code. For example, with
                                    // UbiBodega A, estanteini 01 and estantefin 05, it keeps codes
                                    // from 'A-01' to 'A-05' plus any that start with 'A-01' or
                                    // 'A-05'. This is how 'A-05-3', which sorts after 'A-05', is
                                    // still included.
                                    dtExcel.DefaultView.RowFilter = "(ubicacionpl >= '" + dtPL.Rows[i]["ubiBodega"].ToString().Trim() + "-" + dtPL.Rows[i]["estanteini"].ToString().Trim() + "' and ubicacionpl <= '" + dtPL.Rows[i]["ubiBodega"].ToString().Trim() + "-" + dtPL.Rows[i]["estantefin"].ToString().Trim() + "') or (ubicacionpl like '" + dtPL.Rows[i]["ubiBodega"].ToString().Trim() + "-" + dtPL.Rows[i]["estanteini"].ToString().Trim() + "%') or (ubicacionpl like '" + dtPL.Rows[i]["ubiBodega"].ToString().Trim() + "-" + dtPL.Rows[i]["estantefin"].ToString().Trim() + "%')";
                                    
                                }
                                else
                                    dtExcel.DefaultView.RowFilter = "ubicacion in ('" + ubicaciones + "')";
                            }
                            #endregion
                            //consulta Excel
                            #region segundaConsultaExcel
                            dtExcelAux = dtExcel.DefaultView.ToTable();

                            // The codes just taken are removed from dtExcel so that no article can
                            // land in two orders. Later passes over the same location find only
                            // what earlier cuts left.
                            string codigosPedido = "''";
                            foreach (DataRow dr in dtExcelAux.Rows)
                            {
                                codigosPedido += ",'" + dr["codigo"] + "'";
                            }
                            dtExcel.DefaultView.RowFilter = "codigo not in (" + codigosPedido + ")";
                            dtExcel = dtExcel.DefaultView.ToTable();

                            // A group smaller than minFolio is too small to stand alone and is
                            // added to dtPedidoAcumulado.
                            if (dtExcelAux.Rows.Count > 0 && dtExcelAux.Rows.Count < minFolio)
                            {

                                // When the group changes, whatever has built up so far is sent as
                                // its own order before the new rows are merged in, so small
                                // remainders from different groups are not mixed.
                                if (dtPedidoAcumulado.Rows.Count > 0 && dtPedidoAcumulado.Rows.Count < maxFolio && grupoAnterior != grupoActual)
                                {
                                    cargarPedidos(ultimoNroOrdC, dtPedidoAcumulado, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario,Observacion);
                                    ultimoNroOrdC += 1;
                                    dtPedidoAcumulado.Rows.Clear();
                                    grupoAnterior = grupoActual;
                                }

                                dtPedidoAcumulado.Merge(dtExcelAux);
                                // Once the build-up reaches maxFolio, it is cut into orders.
                                if (dtPedidoAcumulado.Rows.Count >= maxFolio)
                                {
                                    DataTable dtPedidoAcumuladoCLON = dtPedidoAcumulado.Clone();
                                    int cantCont = 0;
                                    foreach (DataRow dr in dtPedidoAcumulado.Rows)
                                    {
                                        dtPedidoAcumuladoCLON.Rows.Add(dr.ItemArray);
                                        cantCont++;

                                        // cantCont is never reset, so only the first maxFolio rows
                                        // become an order here. For example, with 23 rows and
                                        // maxFolio 10, one order of 10 is made and 13 rows go back
                                        // into dtPedidoAcumulado.
                                        if (cantCont == maxFolio)
                                        {
                                            cargarPedidos(ultimoNroOrdC, dtPedidoAcumuladoCLON, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario, Observacion);
                                            ultimoNroOrdC += 1;
                                            dtPedidoAcumuladoCLON.Rows.Clear();
                                        }
                                    }
                                    // The rows left in the clone after the cut become the new
                                    // build-up.
                                    dtPedidoAcumulado.Rows.Clear();
                                    dtPedidoAcumulado.Merge(dtPedidoAcumuladoCLON);
                                }



                            }
                            else
                            {
                                // A group whose size is within [minFolio, maxFolio] becomes
                                // exactly one order.
                                if (dtExcelAux.Rows.Count >= minFolio && dtExcelAux.Rows.Count <= maxFolio)
                                {
                                    cargarPedidos(ultimoNroOrdC, dtExcelAux, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario, Observacion);
                                    ultimoNroOrdC += 1;
                                }
                                else
                                {
                                    // An oversized group is cut into orders of maxFolio rows, and
                                    // the rest forms one more order. For example, 25 rows with
                                    // maxFolio 10 give orders of 10, 10 and 5. The rest is sent
                                    // even if it is below minFolio.
                                    if (dtExcelAux.Rows.Count > maxFolio)
                                    {
                                        dtPedidoVariosFolios = dtExcelAux.Clone();
                                        foreach (DataRow dr in dtExcelAux.Rows)
                                        {
                                            dtPedidoVariosFolios.Rows.Add(dr.ItemArray);
                                            if (dtPedidoVariosFolios.Rows.Count == maxFolio)
                                            {
                                                cargarPedidos(ultimoNroOrdC, dtPedidoVariosFolios, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario, Observacion);
                                                ultimoNroOrdC += 1;
                                                dtPedidoVariosFolios.Rows.Clear();
                                            }
                                        }
                                        if (dtPedidoVariosFolios.Rows.Count > 0 && dtPedidoVariosFolios.Rows.Count < maxFolio)
                                        {
                                            cargarPedidos(ultimoNroOrdC, dtPedidoVariosFolios, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario, Observacion);
                                            ultimoNroOrdC += 1;
                                            dtPedidoVariosFolios.Rows.Clear();
                                        }

                                    }

                                }
                            }
                            // The same flush as before the merge, repeated after the group's rows
                            // are handled, so a change of group also closes the build-up when this
                            // pass added nothing to it.
                            if (dtPedidoAcumulado.Rows.Count > 0 && dtPedidoAcumulado.Rows.Count < maxFolio && grupoAnterior != grupoActual)
                            {
                                cargarPedidos(ultimoNroOrdC, dtPedidoAcumulado, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario,Observacion);
                                ultimoNroOrdC += 1;
                                dtPedidoAcumulado.Rows.Clear();
                                grupoAnterior = grupoActual;
                            }
                            #endregion
                        }
                        #endregion
                        // Sends the final build-up when it is smaller than maxFolio. Every order
                        // number used so far was consumed by a cargarPedidos call.
                        if (dtPedidoAcumulado.Rows.Count > 0 && dtPedidoAcumulado.Rows.Count < maxFolio)
                        {
                            cargarPedidos(ultimoNroOrdC, dtPedidoAcumulado, bodegaEnvia, sucursalEnvia, bodegaRecibe, fecha, Usuario,Observacion);
                            ultimoNroOrdC += 1;
                            grupoAnterior = grupoActual;
                        }
                        //grabar Estructura de Pedido.
                        DataSet dsped;
                        #region InsercionPedido
                        // Copies the headers taken so far. Orders are saved only if at least one
                        // detail line was built.
                        dsped = new DataSet("PEDIDO");

                        dsped.Tables.Add(dtordc.Copy());
                        if (dtordcdet.Rows.Count > 0)
                        {
                            dsped.Tables.Add(dtordcdet.Copy());

                            #region Insercion tbl_NovedadesTraspasos
                            DataSet dsArtElim = new DataSet("ARTELIM");
                            dsArtElim.Tables.Add(dtArticulosPedido.Copy());
                            // The novelty rows are keyed by traspaso and code and renamed to
                            // tbl_NOVEDADES_TRASPASOS before being copied into the data set given
                            // to the data layer.
                            dtEliminar.PrimaryKey = new DataColumn[] { dtEliminar.Columns["id_traspaso"], dtEliminar.Columns["codigo"] };
                            dtEliminar.TableName = "tbl_NOVEDADES_TRASPASOS";
                            dsArtElim.Tables.Add(dtEliminar.Copy());
                            // The attachment is written from the full novelty table here, before
                            // any order is saved.
                            PrintTable(dtEliminar,fecha);
                            DataTable dtordcAux = dsped.Tables[0].Copy();
                            DataTable dtordcdetAux = dsped.Tables[1].Copy();
                            DataTable dtordcLoop = null;
                            DataTable dtordcdetLoop = null;

                            try
                            {
                                // Saving the reserved articles and the novelties happens first.
                                // Any exception it throws is swallowed, and the orders are saved
                                // anyway.
                                ld_excel.grabarPedidosValravioValdaLor(dsArtElim);
                            }
                            catch { }
                            // Each header is saved together with the details that share its
                            // temporary number. The filters are reset on every pass, so each pass
                            // sees exactly one order.
                            foreach (DataRow drLoop in dtordcAux.Rows)
                            {
                                //Filtrar por numero de pedido en los dos datatables
                                dtordcAux.DefaultView.RowFilter = "numero_orden_compra=" + drLoop["numero_orden_compra"];
                                dtordcdetAux.DefaultView.RowFilter = "numero_orden_compra=" + drLoop["numero_orden_compra"];

                                //se crean los dos datatables a partir del filtro para guardar pedido Cabecera y su Detalle.
                                 dtordcLoop = dtordcAux.DefaultView.ToTable();
                                 dtordcdetLoop = dtordcdetAux.DefaultView.ToTable();

                                //Guardar pedido
                                bool correcto = false;
                                // Each attempt takes a new order number (another upload may have taken
                                // the last one); after three failed attempts the upload fails.
                                int intentos = 0;
                                do
                                {
                                    try
                                    {
                                        // A new data-access instance for each attempt. Setting
                                        // ld_excel also replaces the field used by every later
                                        // call.
                                        ld_excel = new LD_GenerarExcel("PUNTOVENTA", "CONPVEASY");
                                        //sacar nueva orden de pedido y asignarla para la cabecera y el detalle.
                                        int nuevoNroOrdC = sacarUltimoIdPedidoPuntualAUT();
                                        // The real number overwrites the temporary key in the
                                        // header and in every detail line, and the creation and
                                        // entry dates are reset to now.
                                        dtordcLoop.Rows[0]["numero_orden_compra"] = nuevoNroOrdC;
                                        dtordcLoop.Rows[0]["fecha_creacion_registro"] = System.DateTime.Now;
                                        dtordcLoop.Rows[0]["fecha_ingreso"] = System.DateTime.Now;
                                        foreach (DataRow drdet in dtordcdetLoop.Rows)
                                        {
                                            drdet["numero_orden_compra"] = nuevoNroOrdC;
                                            // SetAdded requires the Unchanged state. AcceptChanges
                                            // puts the row there first, so it ends up marked as
                                            // Added for the insert.
                                            drdet.AcceptChanges();
                                            drdet.SetAdded();
                                        }
                                        dtordcLoop.Rows[0].AcceptChanges();
                                        dtordcLoop.Rows[0].SetAdded();

                                        //marcando los primaryKey de los dos datatable.
                                        dtordcLoop.PrimaryKey = new DataColumn[] { dtordcLoop.Columns["numero_orden_compra"], dtordcLoop.Columns["compania"], dtordcLoop.Columns["tipo"], dtordcLoop.Columns["oficina_org"], dtordcLoop.Columns["idbodega_org"] };
                                        dtordcdetLoop.PrimaryKey = new DataColumn[] { dtordcdetLoop.Columns["numero_orden_compra"], dtordcdetLoop.Columns["compania"], dtordcdetLoop.Columns["codigo_producto"], dtordcdetLoop.Columns["tipo"], dtordcdetLoop.Columns["oficina_org"], dtordcdetLoop.Columns["idbodega_org"] };
                                        try
                                        {
                                            // Copies are sent, so a failed attempt leaves
                                            // dtordcLoop and dtordcdetLoop ready for the next try
                                            // with another number.
                                            correcto = ld_excel.grabarPedidosValravioValdaLor(dtordcLoop.Copy(), dtordcdetLoop.Copy());
                                        }
                                        catch (Exception ex)
                                        {
                                            EventLog event_Log = null;
                                            event_Log = new EventLog();

                                            if (!EventLog.SourceExists("TRASPASOS"))
                                            {

                                                EventLog.CreateEventSource("TRASPASOS", "Application");
                                            }
                                            event_Log.Source = "TRASPASOS";
                                            event_Log.WriteEntry("Error al Grabar el Traspaso " + "Catch1: " + ex.Message + "---" + ex.Source, EventLogEntryType.Warning);
                                            correcto = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLog event_Log = null;
                                        event_Log = new EventLog();

                                        if (!EventLog.SourceExists("TRASPASOS"))
                                        {

                                            EventLog.CreateEventSource("TRASPASOS", "Application");
                                        }
                                        event_Log.Source = "TRASPASOS";
                                        event_Log.WriteEntry("Error al Grabar el Traspaso " + "Catch2: " + ex.Message + "---" + ex.Source, EventLogEntryType.Warning);
                                        correcto = false;
                                    }

                                    // A save that returns false or throws counts as a failed
                                    // attempt.
                                    if (!correcto)
                                    {
                                        EventLog event_Log = null;
                                        event_Log = new EventLog();

                                        if (!EventLog.SourceExists("TRASPASOS"))
                                        {

                                            EventLog.CreateEventSource("TRASPASOS", "Application");
                                        }
                                        event_Log.Source = "TRASPASOS";
                                        event_Log.WriteEntry("Error al Grabar el Traspaso " + "Falso" , EventLogEntryType.Warning);
                                        correcto = false;
                                        if (++intentos >= 3)
                                            return false;
                                    }
                                } while (!correcto);
                            }


                            // Replaced once more, so the calls after the save loop run on a new
                            // instance.
                            ld_excel = new LD_GenerarExcel("PUNTOVENTA", "CONPVEASY");

                            //enviar correo a la oficina que genero el pedido.
                            #region enviarCorreo
                            bool enviaMail = false;
                            ADEnvioCorreo objenvio = new ADEnvioCorreo();                    
                            // Only the first mail row for the sending office and branch is used.
                            // With no row, the address and name stay empty.
                            DataTable dtEmailOficinaCiudad = new LN_GenerarGuiasTraspasos().sacarMailsOficinas(oficinaEnvia, sucursalEnvia);
                            string emailTo = "";
                            string Nombre = "";
                            string texto = "";
                            if (dtEmailOficinaCiudad.Rows.Count > 0)
                            {
                                emailTo = dtEmailOficinaCiudad.Rows[0]["correo_electronico"].ToString();
                                Nombre = dtEmailOficinaCiudad.Rows[0]["nombre"].ToString();
                            }

                            // The body says that the attached file lists the articles that will
                            // not arrive or will arrive incomplete, and it is signed with the user
                            // name.
                            texto = "Sr(s) Farmacia " + Nombre + " \r Revisar el Archivo Adjunto que por algun motivo los artículos del Archivo no llegarán en su Pedido o llegaran incompletos. \r\nSaludos Cordiales\n" + Usuario;
                            // correoUsuario is passed in two argument positions and fileName is
                            // the file PrintTable wrote. Whatever the mail result, it only changes
                            // msg, and the method still returns true.
                            if (objenvio.EnviarCorreo(correoUsuario, emailTo, correoUsuario, "Artículos con Novedades en el Pedido", texto, fileName).Equals("OK"))
                            {
                                msg = "Correo Enviado..";
                            }
                            else
                            {
                                msg = "Error al Enviar Correo...";
                            }
                            #endregion
                            return true;
                            #endregion
                        }
                        else
                            msg = "La Tabla detalles Pedido se encuentra vacia " + dtordc.Rows.Count + " ";
                        #endregion
                    }
                    else
                        msg = "No se encontraron las Ubicaciones para los Artículos, consulte con el Administrador del Sistema";
                }
                else
                    msg = "Falta parametrizar el Folio de los Pedidos, consulte con el Administrador del Sistema";
                // Reached only through one of the three messages above. No order was saved on
                // these paths.
                return false;
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + "OrganizarPedidos() " + ("Catch: " + (catchEx.Message + ("---" + catchEx.Source)))), EventLogEntryType.Warning);
                msg = catchEx.Message + " OrganizarPedidos";
                return false;
            }
        }

        /// <summary>
        /// Adds one order under numOrdenCompra: a header row in dtordc, and one detail row in
        /// dtordcdet for each row of dtExcelP. Nothing is saved here; the save loop in
        /// OrganizarPedidos later writes the rows under new numbers.
        /// </summary>
        public void cargarPedidos(int numOrdenCompra, DataTable dtExcelP, string bodegaEnvia, string sucursalEnvia, string bodegaRecibe, DateTime fecha, string Usuario, string Observaciones)
        {
            try
            {
                //Carga la IP del las bodegas
                DataTable dtdatos = ld_excel.EjecutarSQL("select ip from VTA_GEN_DatosEmpresaServicios where servicio='Traspasos'", "VTA_GEN_DatosEmpresaServicios");
                DataTable dtRuc = ld_excel.EjecutarSQL("select RucEmpresa from [dbo].tbl_ambiente", "tbl_ambiente");
                // The service IP is stored in the tipo column of the header and of every detail.
                // tipo is part of both primary keys, so it also decides which rows count as
                // duplicates. An empty result throws, and the catch below sets msg.
                string ipBod = dtdatos.Rows[0]["IP"].ToString();

                // The amounts are zero, the state is PROCESADO and the provider id is the company
                // RUC. oficina and idbodega hold the sending warehouse, while oficina_org and
                // idbodega_org hold the receiving one.
                DataRow drNEW = dtordc.NewRow();
                drNEW["numero_orden_compra"] = numOrdenCompra;
                drNEW["tipo_idproveedor"] = "R";
                drNEW["numero_idproveedor"] = dtRuc.Rows[0]["RucEmpresa"].ToString();
                drNEW["numero_idcomprador"] = "0";
                drNEW["tipo_idcomprador"] = "0";
                drNEW["idbodega"] = bodegaEnvia;
                drNEW["iva"] = "0";
                drNEW["subtotal"] = "0";
                drNEW["descuento"] = "0";
                drNEW["total"] = "0";
                drNEW["estado"] = "PROCESADO";
                drNEW["fecha_creacion_registro"] = fecha;
                drNEW["usuario_aceptacion"] = Usuario;
                drNEW["fecha_aceptacion"] = fecha;
                drNEW["compania"] = "002";
                drNEW["sucursal"] = sucursalEnvia;
                drNEW["oficina"] = bodegaEnvia;
                drNEW["fecha_ingreso"] = fecha;
                drNEW["usuario_modificacion"] = "automatico";
                drNEW["fecha_modificacion"] = fecha;
                drNEW["usuario_ingreso"] = Usuario;
                drNEW["id_convenio"] = "0";
                drNEW["fecha_recepcion"] = fecha;
                drNEW["dias_prontopago"] = "0";
                drNEW["porcentaje_prontopago"] = "0";
                drNEW["nombre_corto"] = "Pedido Automático";
                drNEW["ultima_version"] = "N";
                drNEW["tipo"] = ipBod;
                drNEW["oficina_org"] = bodegaRecibe;
                drNEW["idbodega_org"] = bodegaRecibe;
                drNEW["observaciones"] = Observaciones;
                // If this header clashes with an existing key in dtordc, Add throws, and the catch
                // then skips every detail line of this order.
                dtordc.Rows.Add(drNEW);


                //Cargar Excel.

                #region CargaDataTableArticuloPedido

                #region PedidoXLS
                for (int i = 0; i < dtExcelP.Rows.Count; i++)
                {
                    DataRow drNew = dtordcdet.NewRow();
                    drNew["numero_orden_compra"] = drNEW["numero_orden_compra"];
                    drNew["compania"] = drNEW["compania"];
                    // Items are numbered from 0, in the order of the rows in dtExcelP.
                    drNew["numero_item"] = i;
                    drNew["codigo_producto"] = dtExcelP.Rows[i]["codigo"].ToString().Trim();
                    // An empty pedido becomes 0. Otherwise decimal.Parse is used, and a value it
                    // cannot read throws into the method's catch, leaving the header without all
                    // of its details.
                    drNew["cantidad_pedida"] = dtExcelP.Rows[i]["pedido"].ToString().Equals("") ? 0 : decimal.Parse(dtExcelP.Rows[i]["pedido"].ToString());
                    try
                    {
                        // precio_total takes the sheet's Stock column. A blank or unreadable value
                        // becomes 0.
                        drNew["precio_total"] = decimal.Parse(dtExcelP.Rows[i]["stock"].ToString());
                    }
                    catch
                    {
                        drNew["precio_total"] = 0;
                    }

                    drNew["cantidad_actual"] = 0;
                    drNew["cantidad_sugerida"] = 0;
                    try
                    {
                        // Per1, Per2 and Per3 go to the three discount percentages and Per4 to the
                        // bonus percentage. Each one falls back to 0 when it is blank or cannot be
                        // parsed.
                        drNew["porcentaje_descuento"] = decimal.Parse(dtExcelP.Rows[i]["Per1"].ToString());
                    }
                    catch
                    {
                        drNew["porcentaje_descuento"] = 0;
                    }

                    try
                    {
                        drNew["porcentaje_descuento1"] = decimal.Parse(dtExcelP.Rows[i]["Per2"].ToString());
                    }
                    catch
                    {
                        drNew["porcentaje_descuento1"] = 0;
                    }


                    try
                    {
                        drNew["porcentaje_descuento2"] = decimal.Parse(dtExcelP.Rows[i]["Per3"].ToString());
                    }
                    catch
                    {
                        drNew["porcentaje_descuento2"] = 0;
                    }

                    try
                    {
                        drNew["porcentaje_bonificacion"] = float.Parse(dtExcelP.Rows[i]["Per4"].ToString());
                    }
                    catch
                    {
                        drNew["porcentaje_bonificacion"] = 0;
                    }

                    drNew["precio_compra"] = 0;
                    drNew["unidad_medida_bodega"] = "PROCESADO";
                    drNew["unidad_medida_empaque_proveedor"] = "PROCESADO";
                    drNew["cantidad_bonificacion"] = 0;
                    drNew["costo_compra"] = 0;
                    drNew["utilidad"] = 0;
                    drNew["tipo"] = ipBod;
                    drNew["oficina_org"] = bodegaRecibe;
                    drNew["idbodega_org"] = bodegaRecibe;
                    drNew["cantidad_enviada"] = 0;

                    drNew["PVP"] = 0;
                    drNew["PVF"] = 0;
                    drNew["iva"] = 0;

                    dtordcdet.Rows.Add(drNew);
                }
                #endregion

                #endregion
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("cargarPedidos() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);
                // msg is overwritten here, so earlier text in it is lost. The caller's loop keeps
                // building further orders.
                msg = catchEx.Message + " cargarPedidos";
            }
        }

        //genera el reporte en excel
        private void PrintTable(DataTable data, DateTime fecha)
        {
            //Create new report instance
            StiReport report = new StiReport();


            //Register datatable in report
            report.RegData("data", data);

            //Synchronize dictionary
            report.Dictionary.Synchronize();

            //Change name and alias for data source
            report.Dictionary.DataSources[0].Name = "data";
            report.Dictionary.DataSources[0].Alias = "data";

            //Get report page
            StiPage page = report.Pages[0];
            // The two columns skipped below are left out of the count. The 14 columns of
            // dtEliminar give 12 printed columns, which is more than 9, so the page is landscape.
            if ((data.Columns.Count - 2) > 9)
            {
                page.Orientation = StiPageOrientation.Landscape;
            }
            else
            {
                page.Orientation = StiPageOrientation.Portrait;
            }


            //Create page header                
            StiHeaderBand header = new StiHeaderBand();
            header.Height = 0.5;
            header.Name = "HeaderBand";
            header.PrintOn = StiPrintOnType.OnlyFirstPage;
            page.Components.Add(header);

            //Create page data
            StiDataBand dataBand = new StiDataBand();
            dataBand.DataSourceName = "data";
            dataBand.Height = 0.5;
            dataBand.Name = "DataBand";
            page.Components.Add(dataBand);

            //Calculate widths
            double x = 0;
            // Every column gets the same width, the page width divided by (columns − 1), rounded
            // to a 0.1 grid. With dtEliminar that means width / 13 for 12 printed columns, so the
            // table ends one column width short of the page edge.
            double dataWidth = Stimulsoft.Base.StiAlignValue.AlignToMinGrid(page.Width / (data.Columns.Count - 1), 0.1, true);

            int index = 1;

            //Create and populate report title
            StiReportTitleBand reportTitle = new StiReportTitleBand();

            //Create report title text
            StiText text = new StiText(new Stimulsoft.Base.Drawing.RectangleD(0, 0, dataWidth * (data.Columns.Count - 1), 0.5));
            // The report title "ARTICULOS" spans (columns − 1) widths and has a border on every
            // side.
            text.Text.Value = "ARTICULOS";

            text.Font = new Font("Arial", 8, FontStyle.Bold);
            text.HorAlignment = Stimulsoft.Base.Drawing.StiTextHorAlignment.Center;
            // index makes each text component's name unique. The title uses 1, and each printed
            // column takes the next value.
            text.Name = "HeaderText" + index;
            text.Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.All;

            reportTitle.Components.Add(text);
            page.Components.Add(reportTitle);

            index += 1;

            //Create and populate header and data colums
            foreach (DataColumn col in data.Columns)
            {
                // Eliminar and nombreSucursal are not printed.
                if (col.ColumnName != "Eliminar" && col.ColumnName != "nombreSucursal")
                {
                    //Create header text for column
                    StiText header_text = new StiText(new Stimulsoft.Base.Drawing.RectangleD(x, 0, dataWidth, 0.5));
                    header_text.Font = new Font("Arial", 8, FontStyle.Bold);
                    header_text.Text.Value = col.Caption;
                    header_text.HorAlignment = Stimulsoft.Base.Drawing.StiTextHorAlignment.Center;
                    header_text.Name = "HeaderText" + index;
                    header_text.Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.All;
                    header.Components.Add(header_text);


                    //Create data text for column
                    StiText data_text = new StiText(new Stimulsoft.Base.Drawing.RectangleD(x, 0, dataWidth, 0.5));

                    // Binds the cell to the data-source column. ReplaceSymbols turns the column
                    // name into a form the report expression can use.
                    data_text.Text.Value = "{data." + Stimulsoft.Report.CodeDom.StiCodeDomSerializator.ReplaceSymbols(col.ColumnName) + "}";
                    data_text.Name = "DataText" + index;
                    if (col.ColumnName == "VENDEDOR")
                    {
                        data_text.HorAlignment = Stimulsoft.Base.Drawing.StiTextHorAlignment.Right;
                    }
                    data_text.Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.All;
                    if (col.ColumnName == "id_Traspaso" || col.ColumnName == "codigo" || col.ColumnName == "oficina" || col.ColumnName == "sucursal")
                    {
                        // These identifier columns are shown with a number format instead of plain
                        // text.
                        StiNumberFormatService nForm = new StiNumberFormatService(1, 0, "", 0, "", 1, false, false, "");//#,##0
                        data_text.TextFormat = nForm;
                    }
                    dataBand.Components.Add(data_text);

                    x += dataWidth;



                    index += 1;
                }

            }

            report.Render(false);

            string pathTemp = System.Environment.GetEnvironmentVariable("TEMP");
            // The file goes to the TEMP folder, named with the upload date down to the second, for
            // example NovedadesPedido20240131154500.xls. Two reports with the same fecha overwrite
            // each other.
            fileName = pathTemp + "\\NovedadesPedido" + fecha.ToString("yyyyMMddHHmmss") + ".xls";
            report.ExportDocument(StiExportFormat.Excel, fileName);
            report.Dispose();
        }

        /// <summary>
        /// Handles articles listed in an active Siembra (tipo S, estado A) whose end date has not
        /// passed. An article whose free stock covers the order gets an informational novelty and
        /// stays. If the order exceeds the free stock, the article is flagged and removed from
        /// dtXSL. A code that already has a novelty row is left untouched.
        /// </summary>
        public string pedidoSiembraVer(string codigos, string bodega, DataTable dtXSL, string idTraspaso, string bodegaEnvia, string sucursalEnvia, string Usuario, DateTime fecha)
        {
            try
            {
                // existencias and reservados are divided by valor_POS so they are in packs, the
                // same unit as the sheet's pedido. The quoted codigos list goes directly inside IN
                // ('...').
                string sql = "select s.Fecha_hasta,ais.codigo,ais.idBodega,s.tipo,s.estado,ais.Cantidad " + 
                                            ",art.existencias/art.valor_POS existencias" +
                                            ",art.reservados/art.valor_POS reservados " +
                                            " from dbo.tbl_articulos_inventario_siembra ais WITH(NOLOCK) " +
                                            "INNER JOIN dbo.tbl_Inventario_Siembra s " +
                                            "  WITH(NOLOCK) ON ais.id_siembra = s.id_siembra " +
                                            "  AND ais.Compania = s.Compania " +
                                            "  AND ais.idbodega = s.idbodega " +
                                            "INNER JOIN dbo.tbl_bodegaproducto bp WITH(NOLOCK) " +
                                            "  ON bp.Compania=ais.Compania " +
                                            "  AND ais.idbodega = bp.idbodega " +
                                            "  AND ais.codigo=bp.codigo " +
                                            "INNER JOIN dbo.tbl_articulos art WITH(NOLOCK) " +
                                            "  ON art.codigo=ais.codigo " +
                                            " where ais.idBodega='" + escaparComillas(bodega) + "' and ais.codigo IN ('" + codigos + "') AND s.tipo='S' and s.estado='A'";                                
                DataTable dtbodega = EjecutarSQL(sql, "TBL_SIEMBRA");
                // The same conditions are applied again in memory to the rows the query returned.
                dtbodega.DefaultView.RowFilter = "idBodega='" + bodega + "' and codigo in ('" + codigos + "') AND tipo='S' and estado='A'";
                DataTable dtbodegaF = dtbodega.DefaultView.ToTable();
                if (dtbodegaF != null)
                {
                    foreach (DataRow dr in dtbodegaF.Rows)
                    {
                        // Rows.Find needs dtXSL to have a primary key on codigo; abrirArchivo sets
                        // it before this runs.
                        DataRow drXLS = dtXSL.Rows.Find(dr["codigo"].ToString().Trim());
                        if (drXLS != null)
                        {
                            // A null Fecha_hasta would make this cast throw, and the catch would
                            // return the error text, which stops the upload.
                            DateTime fechaSiembra = (DateTime)dr["Fecha_hasta"];
                            if (fechaSiembra >= DateTime.Today)
                            {
                                long pedido = Convert.ToInt64(drXLS["pedido"]);
                                long existencias = Convert.ToInt64(dr["existencias"]);
                                long reservados = Convert.ToInt64(dr["reservados"]);

                                // Free packs left after this order. For example, existencias 50,
                                // reservados 10 and pedido 15 leave 25, so the article stays. With
                                // pedido 45 the result is −5 and the article is flagged for
                                // removal.
                                long stock = Convert.ToInt64(existencias - reservados - pedido);
                                if (stock >= 0)
                                {
                                    if (dtEliminar.Select("codigo='" + drXLS["codigo"] + "'").Length == 0)
                                    {
                                        // cantidadEnviada records the full pedido, and the sheet's
                                        // pedido value stays the same.
                                        stock = pedido;
                                        DataRow drElim = dtEliminar.NewRow();
                                        drElim["id_Traspaso"] = idTraspaso;
                                        drElim["codigo"] = drXLS["codigo"];
                                        drElim["descripcion"] = drXLS["descripcion"];
                                        drElim["tipo"] = "Articulo registrado en Siembra";
                                        drElim["cantidadPedida"] = drXLS["pedido"];
                                        drElim["cantidadEnviada"] = stock;
                                        drElim["oficina"] = bodegaEnvia;
                                        drElim["nombreOficina"] = "";
                                        drElim["sucursal"] = sucursalEnvia;
                                        drElim["nombreSucursal"] = "";
                                        drElim["Eliminar"] = "NO";
                                        drElim["usuarioCreacion"] = Usuario;
                                        drElim["fechaCreacion"] = fecha;
                                        dtEliminar.Rows.Add(drElim);
                                        drXLS["pedido"] = stock;
                                    }
                                }
                                else
                                {
                                    if (dtEliminar.Select("codigo='" + drXLS["codigo"] + "'").Length == 0)
                                    {
                                        DataRow drElim = dtEliminar.NewRow();
                                        drElim["id_Traspaso"] = idTraspaso;
                                        drElim["codigo"] = drXLS["codigo"];
                                        drElim["descripcion"] = drXLS["descripcion"];
                                        drElim["tipo"] = "El Stock del Articulo es mayor al valor registrado en Siembra";
                                        drElim["cantidadPedida"] = drXLS["pedido"];
                                        drElim["cantidadEnviada"] = 0;
                                        drElim["oficina"] = bodegaEnvia;
                                        drElim["nombreOficina"] = "";
                                        drElim["sucursal"] = sucursalEnvia;
                                        drElim["nombreSucursal"] = "";
                                        drElim["Eliminar"] = "SI";
                                        drElim["usuarioCreacion"] = Usuario;
                                        drElim["fechaCreacion"] = fecha;
                                        dtEliminar.Rows.Add(drElim);
                                    }
                                }
                            }
                        }
                    }
                }
                // Setting the key throws if dtEliminar holds the same code twice. This pass covers
                // every novelty row, including those from pedidoStado, whose sheet rows are
                // already gone and so are not found.
                dtEliminar.PrimaryKey = new DataColumn[] { dtEliminar.Columns["codigo"] };
                foreach (DataRow dr in dtEliminar.Rows)
                {
                    DataRow drXLS = dtXSL.Rows.Find(dr["codigo"].ToString().Trim());
                    if (drXLS != null)
                    {
                        if (dr["Eliminar"].ToString().Equals("SI"))
                            dtXSL.Rows.Remove(drXLS);
                    }
                }
                return "OK";
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("pedidoSiembraVer() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);

                return catchEx.Message + " pedidoSiembraVer";
            }
        }

        /// <summary>
        /// Every sheet article whose status is P gets a novelty flagged for removal with the
        /// price-change message, and is then removed from dtXSL. abrirArchivo calls this first,
        /// when dtEliminar is still empty.
        /// </summary>
        public string pedidoStado(string codigos, string bodega, DataTable dtXSL, string idTraspaso, string bodegaEnvia, string sucursalEnvia, string Usuario, DateTime fecha)
        {
            try
            {
                // The quoted code list is joined in as IN ('...'), the same way as in
                // pedidoSiembraVer.
                string sql = " select codigo from tbl_articulos with(nolock) where codigo IN ('" + codigos + "') and status='P'";
                DataTable dtbodega = EjecutarSQL(sql, "tbl_articulos");
                DataTable dtbodegaF = dtbodega.DefaultView.ToTable();
                if (dtbodegaF != null)
                {
                    foreach (DataRow dr in dtbodegaF.Rows)
                    {
                        DataRow drXLS = dtXSL.Rows.Find(dr["codigo"].ToString().Trim());
                        if (drXLS != null)
                        {
                            // No check for an existing row is made here, unlike the other paths.
                            DataRow drElim = dtEliminar.NewRow();
                            drElim["id_Traspaso"] = idTraspaso;
                            drElim["codigo"] = drXLS["codigo"];
                            drElim["descripcion"] = drXLS["descripcion"];
                            drElim["tipo"] = "El Artículo no se envia por cambio de precio";
                            drElim["cantidadPedida"] = drXLS["pedido"];
                            drElim["cantidadEnviada"] = 0;
                            drElim["oficina"] = bodegaEnvia;
                            drElim["nombreOficina"] = "";
                            drElim["sucursal"] = sucursalEnvia;
                            drElim["nombreSucursal"] = "";
                            drElim["Eliminar"] = "SI";
                            drElim["usuarioCreacion"] = Usuario;
                            drElim["fechaCreacion"] = fecha;
                            dtEliminar.Rows.Add(drElim);
                        }
                    }
                }
                // The key on codigo lets the later steps look rows up with Rows.Find. The removal
                // loop below uses dtXSL's own key.
                dtEliminar.PrimaryKey = new DataColumn[] { dtEliminar.Columns["codigo"] };
                foreach (DataRow dr in dtEliminar.Rows)
                {
                    DataRow drXLS = dtXSL.Rows.Find(dr["codigo"].ToString().Trim());
                    if (drXLS != null)
                    {
                        if (dr["Eliminar"].ToString().Equals("SI"))
                            dtXSL.Rows.Remove(drXLS);
                    }
                }
                return "OK";
            }
            catch (Exception catchEx)
            {
                EventLog event_Log_catch = null;
                event_Log_catch = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log_catch.Source = "TRASPASOS";
                event_Log_catch.WriteEntry(("Error al Grabar el Traspaso " + ("pedidoStado() " + ("Catch1: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);

                return catchEx.Message + " pedidoStado";
            }
        }

        /// <summary>
        /// Returns "OK" only when the office's estado is A. Otherwise it returns the estado text, a
        /// "does not exist" message, or the exception message. abrirArchivo puts any result other
        /// than "OK" into its inactive-office message.
        /// </summary>
        public string revizarestoficina(string oficina)
        {
            try
            {
                DataTable dt = EjecutarSQL("SELECT Compania,Sucursal,Oficina,estado FROM dbo.Oficina WITH(NOLOCK) WHERE Oficina='" + escaparComillas(oficina) + "'", "Oficina");
                if ((dt != null) && dt.Rows.Count != 0)
                {
                    if (dt.Rows[0]["estado"].ToString().Equals("A"))
                        return "OK";
                    else
                        return dt.Rows[0]["estado"].ToString();
                }
                else
                    return "No existe información de esta oficina: " + oficina;
            }
            catch (Exception catchEx)
            {
                return catchEx.Message + " revizarestoficina";
            }
        }

        /// <summary>
        /// Entry point for one upload. It checks the office and the sheet layout, merges duplicate
        /// codes and runs the checks in a fixed order, with any result other than "OK" ending the
        /// upload. It then swaps in generics, checks the credit limit of MATRIZ offices and hands
        /// the rest to OrganizarPedidos. It returns "OK|" plus msg on success, or the accumulated
        /// error text otherwise.
        /// </summary>
        public string abrirArchivo(DataTable dtxls, string url, string bodegaEnvia, string sucursalEnvia, string oficinaEnvia, string bodegaRecibe, string Usuario, string idTraspaso, DateTime fecha, string correoUser, string Observacion)
        {
            EventLog event_Log = null;
            try
            {
                #region CodigoActivo
                // The progress entries below are written to the TRASPASOS source at Warning level.
                event_Log = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log.Source = "TRASPASOS";
                event_Log.WriteEntry("Entra a abrir Archivo", EventLogEntryType.Warning);
                string estadoOficina = revizarestoficina(oficinaEnvia);
                if (estadoOficina.Equals("OK"))
                {
                    // This must run before any novelty row is added. Every later step writes into
                    // dtEliminar.
                    estrEliminar();//Inicializando estructura de Datatable
                    string res = "";
                    dtExcel = dtxls.Copy();
                    correoUsuario = correoUser;
                    // The novelty rows are cleared here, but msg is not.
                    dtEliminar.Rows.Clear();
                    // Keeps only the rows whose F3 column has a value, which drops blank sheet
                    // rows before the layout checks.
                    dtExcel.DefaultView.RowFilter = "f3<>''";
                    dtExcel = dtExcel.DefaultView.ToTable();
                    // The sheet must have exactly 11 columns, and the first remaining row must
                    // have "PEDIDO" in F10 (column J). That row is taken as the header row.
                    if (dtExcel.Columns.Count == 11)
                    {
                        if (dtExcel.Rows[0]["F10"].ToString().Trim().ToUpper().Equals("PEDIDO"))
                        {
                            // The columns are renamed by position. Later code reads them as
                            // "pedido", "descripcion" and so on; DataTable looks names up without
                            // regard to case when the exact spelling is missing, so those reads
                            // still find these columns.
                            dtExcel.Columns[0].ColumnName = "codigo";
                            dtExcel.Columns[1].ColumnName = "Descripcion";
                            dtExcel.Columns[2].ColumnName = "Bo";
                            dtExcel.Columns[3].ColumnName = "Stock";
                            dtExcel.Columns[4].ColumnName = "Per1";
                            dtExcel.Columns[5].ColumnName = "Per2";
                            dtExcel.Columns[6].ColumnName = "Per3";
                            dtExcel.Columns[7].ColumnName = "Per4";
                            dtExcel.Columns[8].ColumnName = "Dias";
                            dtExcel.Columns[9].ColumnName = "Pedido";
                            dtExcel.Columns[10].ColumnName = "Laboratorio";
                            dtExcel.Columns.Add("esPsicotropico");

                            // The header row is deleted so only article rows take part in the
                            // checks.
                            dtExcel.Rows[0].Delete();
                            foreach (DataRow dr in dtExcel.Rows)
                            {
                                dr["codigo"] = dr["codigo"].ToString().Trim();
                            }
                            DataTable dtDuplicados = dtExcel.Copy();
                            DataTable dtNoDuplicados = dtExcel.Clone();
                            #region AcumulaPedidosDuplicados
                            // Rows that share a code are merged into one, with their orders
                            // summed. For example, code X with pedido 3 and 5 becomes one row with
                            // pedido 8. A code that is already in dtNoDuplicados is skipped, so
                            // each code is added only once.
                            foreach (DataRow dr in dtDuplicados.Rows)
                            {
                                string codigoBuscar = dr["codigo"].ToString().Trim();
                                DataRow[] drBuscados = dtExcel.Select("codigo='" + codigoBuscar + "'");
                                if (drBuscados.Length == 1)
                                {
                                    dtNoDuplicados.Rows.Add(drBuscados[0].ItemArray);
                                    continue;
                                }

                                int totalPedido = 0;
                                dtNoDuplicados.DefaultView.RowFilter = "codigo='" + codigoBuscar + "'";
                                int enNoDuplicados = dtNoDuplicados.DefaultView.ToTable().Rows.Count;
                                if (enNoDuplicados == 0)
                                {
                                    for (int i = 0; i < drBuscados.Length; i++)
                                    {
                                        totalPedido += Convert.ToInt32(drBuscados[i]["pedido"]);
                                    }
                                    //suma los pedidos del ducplicado
                                    drBuscados[0]["pedido"] = totalPedido;
                                    dtNoDuplicados.Rows.Add(drBuscados[0].ItemArray);
                                }
                            }
                            #endregion
                            dtExcel = dtNoDuplicados.Copy();
                            // The key on codigo is what the Rows.Find calls in pedidoStado,
                            // pedidoSiembraVer and the loops below use.
                            dtExcel.PrimaryKey = new DataColumn[] { dtExcel.Columns["codigo"] };
                            dtExcel.PrimaryKey = new DataColumn[] { dtExcel.Columns["codigo"] };
                            event_Log.WriteEntry("Entra a abrir validarProductosStado", EventLogEntryType.Warning);
                            // The order is state, then Siembra, then stock. Each step removes rows
                            // before the next one sees them, so a removed article never reaches
                            // the stock reservation.
                            res = validarProductosStado(dtExcel, bodegaEnvia, idTraspaso, sucursalEnvia, Usuario, fecha);
                            if (res.Equals("OK"))
                            {
                                event_Log.WriteEntry("Entra a abrir validarProductosSiembra", EventLogEntryType.Warning);
                                res = validarProductosSiembra(dtExcel, bodegaEnvia, idTraspaso, sucursalEnvia, Usuario, fecha);
                                if (res.Equals("OK"))
                                {
                                    event_Log.WriteEntry("Entra a abrir verificarStock", EventLogEntryType.Warning);
                                    res = verificarStock(dtExcel, bodegaEnvia, oficinaEnvia, sucursalEnvia, idTraspaso, Usuario, fecha);
                                    if (res.Equals("OK"))
                                    {
                                        event_Log.WriteEntry("Entra a abrir ObtenerGenericos", EventLogEntryType.Warning);
                                        // Only novelties whose tipo is exactly "Falta Stock Total"
                                        // are offered a generic.
                                        dtEliminar.DefaultView.RowFilter = "tipo='Falta Stock Total'";
                                        DataTable dtFiltro = dtEliminar.DefaultView.ToTable();
                                        dtGenericos = ObtenerGenericos();
                                        event_Log.WriteEntry("Entra a despues ObtenerGenericos", EventLogEntryType.Warning);
                                        foreach (DataRow dr in dtFiltro.Rows)
                                        {
                                            // The candidates are the generics listed for the
                                            // article, except any whose codArt is the article
                                            // itself.
                                            dtGenericos.DefaultView.RowFilter = "codigo_articulo='" + dr["codigo"].ToString().Trim() + "' and codArt<> '" + dr["codigo"].ToString().Trim() + "'";
                                            dtExcel.DefaultView.RowFilter = "codigo='" + dr["codigo"].ToString().Trim() + "'";
                                            DataTable dtAux = dtExcel.DefaultView.ToTable();
                                            DataTable dtGenAux = dtGenericos.DefaultView.ToTable();
                                            // The candidate table is reshaped to the sheet's
                                            // layout, with codigo, descripcion and pedido, because
                                            // verificarStockGenericos reads those names. Every
                                            // candidate gets the original article's pack count.
                                            dtGenAux.Columns.Add("pedido");
                                            dtGenAux.Columns["codArt"].ColumnName = "codigo";
                                            dtGenAux.Columns["Generico"].ColumnName = "descripcion";
                                            for (int i = 0; i < dtGenAux.Rows.Count; i++)
                                            {
                                                dtGenAux.Rows[i]["Pedido"] = dtAux.Rows[0]["Pedido"];
                                            }
                                            // Rows.Find on dtEliminar works here because
                                            // pedidoSiembraVer and pedidoStado keyed it on codigo.
                                            DataRow drModificar = dtEliminar.Rows.Find(dr["codigo"].ToString().Trim());
                                            if (dtGenAux.Rows.Count > 0)
                                                verificarStockGenericos(dtGenAux, drModificar, bodegaEnvia, oficinaEnvia, sucursalEnvia);
                                            event_Log.WriteEntry("Entra a abrir verificarStockGenericos", EventLogEntryType.Warning);
                                        }
                                        dtEliminar.PrimaryKey = new DataColumn[] { dtEliminar.Columns["codigo"] };

                                        // Applies the result. An article flagged SI with no
                                        // generic is removed. One with a generic keeps its row,
                                        // now holding the generic's code, description and
                                        // psychotropic flag, and its novelty is changed to NO.
                                        foreach (DataRow dr in dtEliminar.Rows)
                                        {
                                            DataRow drXLS = dtExcel.Rows.Find(dr["codigo"].ToString().Trim());
                                            if (drXLS != null)
                                            {
                                                if (dr["Eliminar"].ToString().Equals("SI"))
                                                {
                                                    if (dr["cambio_generico"].ToString().Equals(""))
                                                    {
                                                        dtExcel.Rows.Remove(drXLS);
                                                    }
                                                    else
                                                    {
                                                        // Splitting "Articulo cambiado por Genérico : G1 :
                                                        // Desc G1:S" on ':' gives the code " G1 " in part 1,
                                                        // the description " Desc G1" in part 2 and "S" in
                                                        // part 3, each trimmed before use.
                                                        string[] datosGenericoremp = dr["cambio_generico"].ToString().Split(':');
                                                        drXLS["codigo"] = datosGenericoremp[1].ToString().Trim();
                                                        drXLS["descripcion"] = datosGenericoremp[2].ToString().Trim();
                                                        dr["eliminar"] = "NO";
                                                        drXLS["esPsicotropico"] = datosGenericoremp[3].ToString().Trim();
                                                    }
                                                }
                                            }
                                        }
                                        #region BloquesigEsOficinaPelraro
                                        // An upload left with no rows is not ordered. Its
                                        // novelties are printed, and the failure message is
                                        // returned.
                                        if (dtExcel.Rows.Count > 0)
                                        {
                                            // PEDIDO PELRARO DEBE FILTRAR SI ES OFICINA PELRARO 
                                            string consultaOficinaPelraro = "select * from Oficina where ofi_tipo_facturacion ='MATRIZ'";
                                            DataTable dtOficinaPelraro = null;
                                            dtOficinaPelraro = EjecutarSQL(consultaOficinaPelraro, "Oficina");
                                            dtOficinaPelraro.DefaultView.RowFilter = "Oficina='" + bodegaEnvia + "'";
                                            dtOficinaPelraro = dtOficinaPelraro.DefaultView.ToTable();

                                            if (dtOficinaPelraro != null && dtOficinaPelraro.Rows.Count > 0)
                                            {
                                                event_Log.WriteEntry("Es oficina Pelraro ", EventLogEntryType.Warning);
                                                string codigos = "''";
                                                //Listas de códigos que envia la bodega 
                                                string listasPreciosCodigoPedidos = "''";

                                                //Llenar la lista con los codigos de los artículos para consultar en la tabla lista precios
                                                foreach (DataRow dr in dtExcel.Rows)
                                                {
                                                    // Unlike the IN lists above, this one starts with
                                                    // "''" and adds ",'code'", for example '','A','B'.
                                                    codigos += ",'" + escaparComillas(dr["codigo"].ToString()) + "'";
                                                }

                                                //Consulta listas precios y los registros de la tabla listas precios no se filtran por bodega
                                                string consultaCodigosDptF2 = "select lpd_codigo_articulo,lpd_precio from [dbo].[COM_ListasPrecios_Det] WITH (NOLOCK) where lpc_codigo=9 and lpd_codigo_articulo in (" + codigos + ") ";
                                                DataTable dtListaPreciosDeCodigos = EjecutarSQL(consultaCodigosDptF2, "COM_ListasPrecios_Det");

                                                #region TODOS_ORGANIZADO
                                                // The order value is the sum of pedido times price
                                                // over the articles that have a price on list 9.
                                                // Articles without a price add nothing.
                                                double valorPedido = 0;

                                                #region ConsultarProductosQueNoEstanEnLaListaDePedidosParaEliminarlos
                                                foreach (DataRow dr in dtExcel.Rows)
                                                {
                                                    // Only the first price row for each code is used.
                                                    DataTable dtPrecio = dtListaPreciosDeCodigos.Copy();
                                                    dtPrecio.DefaultView.RowFilter = ("lpd_codigo_articulo='" + escaparComillas(dr["codigo"].ToString()) + "'");
                                                    dtPrecio = dtPrecio.DefaultView.ToTable();
                                                    //Consulta articulos y los suma por el precio de la lista de precio
                                                    if (dtPrecio.Rows.Count > 0)
                                                        valorPedido += (double.Parse(dr["Pedido"].ToString()) * double.Parse(dtPrecio.Rows[0]["lpd_precio"].ToString()));
                                                }
                                                #endregion

                                                #region ConsultaInfoCupoOficina
                                                string consultaSQL = "select * from tbl_ClienteCupoPorOficina WITH (NOLOCK) where cpo_oficina='" + escaparComillas(bodegaEnvia) + "'";
                                                DataTable dtClientesCupoPorOficina = EjecutarSQL(consultaSQL, "tbl_ClienteCupoPorOficina");
                                                if (dtClientesCupoPorOficina != null && dtClientesCupoPorOficina.Rows.Count > 0)
                                                {
                                                    // The order goes ahead while the amount already used
                                                    // plus this order stays within the authorised
                                                    // amount. For example, with 1000 authorised and 700
                                                    // used, an order of 250 gives 950 and passes, while
                                                    // 350 gives 1050 and is refused.
                                                    if ((valorPedido + double.Parse(dtClientesCupoPorOficina.Rows[0]["cpo_monto_utilizado"].ToString())) <= double.Parse(dtClientesCupoPorOficina.Rows[0]["cpo_monto_autorizado"].ToString()))
                                                    {
                                                        event_Log.WriteEntry("Oficina pelraro, pedido actual, menor al cupo ", EventLogEntryType.Warning);
                                                        if (OrganizarPedidos(bodegaEnvia, bodegaRecibe, oficinaEnvia, sucursalEnvia, Usuario, fecha,Observacion))
                                                        {
                                                            return "OK|" + msg;
                                                        }
                                                        else
                                                        {
                                                            msg += "" + "Ocurrio un Error al Guardar el Pedido";

                                                            return msg;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        event_Log.WriteEntry("Execede del monto", EventLogEntryType.Warning);
                                                        // This is the amount still free. In the example it
                                                        // is 1000 − 700 = 300, and it is reported together
                                                        // with the order value, both rounded to two places.
                                                        double cupoDisponible = double.Parse(dtClientesCupoPorOficina.Rows[0]["cpo_monto_autorizado"].ToString()) - double.Parse(dtClientesCupoPorOficina.Rows[0]["cpo_monto_utilizado"].ToString());

                                                        event_Log.WriteEntry("No se pudo grabar en las tablas [tbl_ClientesCupoPorOficina] y [tbl_ClientesCupoPorOficinaDetalle]", EventLogEntryType.Warning);

                                                        msg += "" +
                                                                "Error, carga pedido. Ha excedido el cupo. \n" +
                                                                "Cupo disponible: " + Math.Round(cupoDisponible, 2) + " \n" +
                                                                "Valor pedido actual: " + Math.Round(valorPedido, 2);

                                                        return msg;
                                                    }
                                                }
                                                else
                                                {
                                                    // An office with no credit row cannot place an order
                                                    // here.
                                                    msg += "" + "No existe cupo para la oficina seleccionada";

                                                    return msg;
                                                }
                                                #endregion
                                                #endregion
                                            }
                                            else
                                            {
                                                event_Log.WriteEntry("No es oficina Pelraro ", EventLogEntryType.Warning);
                                                // Offices that are not MATRIZ go straight to
                                                // building the orders, with no price or credit
                                                // check.
                                                if (OrganizarPedidos(bodegaEnvia, bodegaRecibe, oficinaEnvia, sucursalEnvia, Usuario, fecha,Observacion))
                                                {
                                                    return "OK|" + msg;
                                                }
                                                else
                                                {
                                                    msg += "" + "Ocurrio un Error al Guardar el Pedido";

                                                    return msg;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // The novelty file is written even though nothing is
                                            // ordered. No email is sent on this path.
                                            PrintTable(dtEliminar,fecha);

                                            msg += "" + "No se pudo cargar el Pedido, revise el Archivo de Errores";
                                            return msg;

                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        return res;
                                    }
                                }
                                else
                                {
                                    return res;
                                }
                            }
                            else
                            {
                                return res;
                            }

                        }
                        else
                        {
                            msg += "" + "La Columna (J) indica el # de Pedido...";
                            return msg;
                        }
                    }
                    else
                    {
                        msg += "" + "El # de Columnas no coincide con las especificadas en el Formato....";
                        return msg;
                    }

                }
                else
                {
                    // estadoOficina carries the reason from revizarestoficina, whether that is the
                    // office's state or a lookup message.
                    return msg = msg + "La oficina " + oficinaEnvia + " no se encuentra activa" + "\nError: " + estadoOficina;
                }
                #endregion //CodigoActivo
            }
            catch (Exception catchEx)
            {
                event_Log = null;
                event_Log = new EventLog();

                if (!EventLog.SourceExists("TRASPASOS"))
                {

                    EventLog.CreateEventSource("TRASPASOS", "Application");
                }
                event_Log.Source = "TRASPASOS";
                event_Log.WriteEntry(("Error al Grabar el Traspaso " + ("AbrirArchivo() " + ("Catch2: " + (catchEx.Message + ("---" + catchEx.Source))))), EventLogEntryType.Warning);

                // Any exception not handled further down ends up here. The returned text replaces
                // the whole content of msg.
                return msg = "Error " + catchEx.Message + " abrirArchivo";
            }
        }
    }
}
