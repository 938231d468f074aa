/*
 * Reads and writes order and stock data through the inherited ADGenerico helpers. Each query is
 * built as SQL text, set into the shared ComandoSelect with CrearComando, and then run either with
 * Recuperar into a new DataTable or with EjecutarEscalar for a single value. Because every read
 * overwrites ComandoSelect, a query must be built and run before the next one starts. String
 * arguments are put into the text after Escapar or EscaparLista doubles their single quotes. Saves
 * open a transaction with CrearTransaccion, call Grabar for each table and commit, rolling back on
 * any exception.
 */
using EasySoft.LogicaDatos;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace LogicaDatosTrans
{

    public class LD_GenerarExcel : ADGenerico
    {

        public LD_GenerarExcel(string App, string BDD)
            : base(App, BDD)
        {
        }
        /// <summary>
        /// Returns the database server's current date and time as a boxed scalar, or null when the
        /// command fails, so callers must check for null before casting.
        /// </summary>
        public object ObtenerFecha()
        {
            try
            {
                string sqlFecha = "select getdate() as fecha";
                this.ComandoSelect = this.CrearComando(sqlFecha, CommandType.Text);
               return   this.EjecutarEscalar(ComandoSelect);
            }
            catch {
                return null;
            }

        }
        /// <summary>
        ///  Ejecutamos Comandos SQL normales.
        /// </summary>
        public System.Data.DataTable EjecutarSQL(String sql, string NameTable)
        {
            // There is no try block here, so errors from the caller's SQL reach the caller; the
            // returned table takes NameTable as its name.
            DataTable dtDatos = new System.Data.DataTable(NameTable);
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dtDatos);
            return dtDatos;
        }

        /// <summary>
        /// Reports failure by returning false after the rollback, whereas the DataSet overload
        /// throws.
        /// </summary>
        public bool grabarPedidosValravioValdaLor(DataTable dtCabecera, DataTable dtDetalles) {
            this.Transaccion = this.CrearTransaccion();

            try {
                // With no header rows nothing is saved, yet the method still returns true and
                // commits the empty transaction.
                if (dtCabecera.Rows.Count > 0)
                { 
                    this.Grabar(dtCabecera);
                    this.Grabar(dtDetalles);                  
                }
                Transaccion.Commit();
                return true;
            }
            catch (Exception )
            {
                if (Transaccion != null) { Transaccion.Rollback(); }
                return false;
            }
        }

        /// <summary>
        /// Utilizado para grabar pedidos
        /// </summary>
        public bool grabarPedidosValravioValdaLor(DataSet dsArtElimi)
        {
            // Uses a local transaction rather than the inherited Transaccion field.
            System.Data.IDbTransaction Transacion = this.CrearTransaccion();

            try
            {
                 
                // Only the second table of the DataSet is saved. A DataSet with fewer than two
                // tables throws inside the try, so the transaction is rolled back and the error is
                // rethrown as EasyExcepcion.
                DataTable dtDetPedido = dsArtElimi.Tables[1].Copy();
                if (dtDetPedido.Rows.Count > 0)
                {
                 this.Grabar(dtDetPedido);
             }

                Transacion.Commit();
                return true;
            } catch (Exception ex) {
                if (Transacion != null) { Transacion.Rollback(); }
                throw new EasySoft.Excepciones.EasyExcepcion("Error al Grabar ", ex);
            }
        }
        public System.Data.DataTable SacarArticulosExistentes(string compania,string codigos)
        {
            DataTable dtArticulos = new DataTable("tbl_articulos");
            try
            {
                // Stock comes from warehouse '001' only, and articles with linea 0 are left out;
                // codigos is the inner part of a quoted list, for example A1','B2.
                string sentenciaSQL = "select b.codigo,a.valor_pos,a.es_psicotropico,b.existencias,b.reservados,a.descripcion from tbl_articulos a with(nolock)  "
                                          + " INNER JOIN dbo.tbl_bodegaproducto b WITH(NOLOCK)  ON a.compania=b.Compania AND a.codigo=b.codigo AND b.idbodega='001' "
                                         + " where a.linea!=0 and a.compania='" + Escapar(compania) + "' and a.codigo in ('" + EscaparLista(codigos) + "')";
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtArticulos);
                return dtArticulos;
            }
            catch (Exception ex) {
                // On failure the table is returned as it is, possibly empty, so an error looks the
                // same as finding no matching articles.
                return dtArticulos;
            }

        }

        public System.Data.DataTable ObtenerArticulosBodegaProductos(string idBodega,string Oficina,string Sucursal, string codigos)
        {
            DataTable dtArticulos = new DataTable("tbl_bodegaproducto");
            try
            {
                // Only active rows (estado 'A') that match all three location values are returned.
                string sentenciaSQL = " SELECT * FROM dbo.tbl_bodegaproducto WITH (nolock) WHERE idbodega='" + Escapar(idBodega) + "' AND sucursal='" + Escapar(Sucursal) + "'"
                                      + " and  oficina='" + Escapar(Oficina) + "' and codigo in ('" + EscaparLista(codigos) + "') and estado='A'";
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtArticulos);
                return dtArticulos;
            }
            catch (Exception ex) { 
                // Unlike SacarArticulosExistentes, a failure here yields null rather than a table.
                return null;
            }

        }
        /// <summary>
        /// Sacamos el ultimo id del pedido puntual AUT
        /// </summary>
        public int sacarUltimoIdPedidoPuntualAUT()
        {
            DataTable dtOrdenCompra = new DataTable("tbl_ordencompra");
            try
            {
                // The next number is the largest numeric numero_orden_compra of the type
                // configured for the 'Traspasos' service, plus one. With no rows, ISNULL gives
                // 0+1, so the result is 1. For example, a largest existing number of 41 gives 42.
                string sentenciaSQL = "SELECT ISNULL(MAX(CONVERT(BIGINT,numero_orden_compra)),0)+1 FROM dbo.tbl_ordencompra with(nolock) where tipo=(select ip from VTA_GEN_DatosEmpresaServicios where servicio='Traspasos')";
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtOrdenCompra);
                DataRow[] filasOrden = dtOrdenCompra.Select();
                string idOrdenC = filasOrden[0].ItemArray[0].ToString();
                if (idOrdenC.Equals("")) { return 1; }

                // int.Parse throws if the BIGINT result is beyond the int range; the catch then
                // returns 0, so 0 marks a failed lookup.
                return int.Parse(idOrdenC);
            }
            catch (Exception ex) {
                return 0; }

        }

        public System.Data.DataTable sacarPedidoPuntualnumero(string numerocompra)
        {
            DataTable dtOrdenCompra = new DataTable("tbl_ordencompra");
            try
            {
                // Only type 'TM' orders still in state INCOMPLETA match, so a completed order
                // returns an empty table.
                string sentenciaSQL = "SELECT * FROM dbo.tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM' AND estado='INCOMPLETA' AND numero_orden_compra='" + Escapar(numerocompra) + "'";
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtOrdenCompra);
                return dtOrdenCompra;
            }
            catch (Exception ex) {
                return dtOrdenCompra; }

        }

        public System.Data.DataTable sacarPedidoPuntualDetalle(string numero_orden)
        {
            DataTable dtOrdenCompraDetalle = new DataTable("tbl_ordencompra_detalle");
            try
            {
                string sentenciaSQL = "SELECT * FROM dbo.tbl_ordencompra_detalle WITH(NOLOCK) WHERE tipo='TM' and numero_orden_compra='" + Escapar(numero_orden) + "'";
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtOrdenCompraDetalle);
                return dtOrdenCompraDetalle;
            }
            catch (Exception ex) {
                return dtOrdenCompraDetalle; }

        }

        public int sacarUltimoIdPedidoPuntualDetalle()
        {
            DataTable dtOrdenCompraDetalle = new DataTable("tbl_ordencompra_detalle");
            try
            {
                // The maximum is taken over the whole detail table, not per order, so the new id
                // is one above every existing detail id.
                string sentenciaSQL = "SELECT ISNULL(MAX(id_orden_compra_detalle),0)+1 FROM dbo.tbl_ordencompra_detalle WITH(NOLOCK)"; 
                this.ComandoSelect = this.CrearComando(sentenciaSQL, System.Data.CommandType.Text);
                this.Recuperar(dtOrdenCompraDetalle);
                DataRow[] filasOrden = dtOrdenCompraDetalle.Select();
                string idOrdenC = filasOrden[0].ItemArray[0].ToString();
                if (idOrdenC.Equals("")) { return 1; }

                return int.Parse(idOrdenC);
            }
            catch (Exception ex) {
                // A return of 0 means failure, since a successful read always gives at least 1.
                return 0; }

        }

        /// <summary>
        /// Doubling each single quote keeps the value inside its surrounding SQL literal; for
        /// example, a'b becomes a''b. Null passes through, and the string concatenation then adds
        /// nothing to the query.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Splits on the quote-comma-quote separators (spaces allowed around the comma), doubles
        /// quotes inside each item and rejoins with ','. For example, A1' , 'B'2 splits into A1 and
        /// B'2, which become A1 and B''2, giving A1','B''2 inside the caller's ('...').
        /// </summary>
        private static string EscaparLista(string valores)
        {
            if (valores == null) { return null; }
            string[] partes = Regex.Split(valores, @"'\s*,\s*'");
            for (int i = 0; i < partes.Length; i++)
            {
                partes[i] = partes[i].Replace("'", "''");
            }
            return string.Join("','", partes);
        }

    }
}
