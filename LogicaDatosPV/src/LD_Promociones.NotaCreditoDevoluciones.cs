/*
 * Persists point-of-sale credit notes, exchange invoices, and customer and pharmacy returns, with
 * each public method doing its writes inside a transaction obtained from CrearTransaccion.
 * Incoming DataSets are read by table position, copied, and handed to Grabar. Document numbers are
 * checked or advanced against the secuencia table through parameterized selects, built with
 * AgregarParametroComando and run by Recuperar. The return paths build inventory movements through
 * a KardexProxy kept in the krdex field and write the tables it produces. The credit-note and
 * customer-return paths commit only if XML generation succeeds. A failed check rolls back and
 * returns false or null, exceptions roll back and are rethrown as EasyExcepcion, and finally
 * blocks close the connection.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using EasySoft.Util;
using LogicaNegociosRecepcionProxy;
using System.Net.Mail;

using CALRIRO.LogicaNegocios;

using System.Runtime.Serialization.Json;


namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {
        /// <summary>
        /// Builds a one-row PV_Recargas table from the given values. Columns added without a type
        /// hold text, so rec_valor, rec_fecha and the other untyped columns carry string forms;
        /// only rec_secuencial is Int32. rec_autorizacion must not be null, since its Length is
        /// read. rec_fecha takes the current local time and rec_factura_auxiliar starts empty.
        /// </summary>
        private DataTable CrearTabla(string rec_serie_factura, string rec_cuenta, double rec_valor, string rec_autorizacion, string rec_respuesta, string codigo_producto, string proveedor)
        {
            DataTable dtRecargas = new DataTable();
            dtRecargas.TableName = "PV_Recargas";
            dtRecargas.Columns.Add("rec_secuencial", System.Type.GetType("System.Int32"));
            dtRecargas.Columns.Add("rec_serie_factura");
            dtRecargas.Columns.Add("rec_cuenta");
            dtRecargas.Columns.Add("rec_valor");
            dtRecargas.Columns.Add("rec_autorizacion");
            dtRecargas.Columns.Add("rec_respuesta");
            dtRecargas.Columns.Add("rec_fecha");
            dtRecargas.Columns.Add("rec_codigo_producto");
            dtRecargas.Columns.Add("rec_proveedor");
            dtRecargas.Columns.Add("rec_factura_auxiliar");

            DataRow drRecargasNew = dtRecargas.NewRow();

            drRecargasNew["rec_secuencial"] = 0;
            drRecargasNew["rec_serie_factura"] = rec_serie_factura;
            drRecargasNew["rec_cuenta"] = rec_cuenta;
            drRecargasNew["rec_valor"] = rec_valor;
            // Keeps only the last six characters of a longer authorization: "12345678" becomes
            // "345678", while "1234" stays as it is.
            drRecargasNew["rec_autorizacion"] = (rec_autorizacion.Length > 6 ? rec_autorizacion.Substring(rec_autorizacion.Length - 6) : rec_autorizacion);
            drRecargasNew["rec_respuesta"] = rec_respuesta;
            drRecargasNew["rec_fecha"] = DateTime.Now;
            drRecargasNew["rec_codigo_producto"] = codigo_producto;
            drRecargasNew["rec_proveedor"] = proveedor;
            drRecargasNew["rec_factura_auxiliar"] = "";
            dtRecargas.Rows.Add(drRecargasNew);

            // AutoIncrement and the key are set after the row is added, so the single row keeps
            // the explicit secuencial 0 it was given above.
            dtRecargas.Columns["rec_secuencial"].AutoIncrement = true;
            dtRecargas.PrimaryKey = new DataColumn[] { dtRecargas.Columns["rec_secuencial"] };

            return dtRecargas;
        }

        /// <summary>
        /// Adds a named parameter to a command. A null value is sent as DBNull.Value, the form
        /// ADO.NET expects for a database null. Most callers here pass ToString() results, which
        /// are never null.
        /// </summary>
        private void AgregarParametroComando(IDbCommand comando, string nombre, object valor)
        {
            IDbDataParameter parametro = comando.CreateParameter();
            parametro.ParameterName = nombre;
            parametro.Value = valor ?? DBNull.Value;
            comando.Parameters.Add(parametro);
        }


        public bool GuardarNotaCreditoFactura(DataSet dsPuntoVenta,DataSet dsNotaCredito, DataSet dsFactura, string stripServer, string ip_cliente)
        {
            // The event log object gets its Source further down; WriteEntry cannot be called
            // before a Source is set.
            System.Diagnostics.EventLog MyEventLogguardarNotaCreditoFactura = new System.Diagnostics.EventLog();
            // The transaction is created before the try, so both the catch and the finally blocks
            // can reach it to roll back and to close its connection.
            IDbTransaction Transaccion = this.CrearTransaccion();
               
            // Registers the PUNTOVENTA source in the Application log the first time it is needed;
            // registering a source requires administrative rights on the machine.
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");

            MyEventLogguardarNotaCreditoFactura.Source = "PUNTOVENTA";

            try
            {
                #region Puntio venta
                // The tables written are copies, so row changes made while saving do not touch
                // dsPuntoVenta. The DataSet must hold at least four tables, or the indexing throws
                // inside the try and ends in rollback and EasyExcepcion.
                DataTable dtPuntoVenta01 = dsPuntoVenta.Tables[0].Copy();
                DataTable dtPuntoVenta02 = dsPuntoVenta.Tables[1].Copy();
                DataTable dtPuntoVenta03 = dsPuntoVenta.Tables[2].Copy();
                DataTable dtPuntoVenta04 = dsPuntoVenta.Tables[3].Copy();


                MyEventLogguardarNotaCreditoFactura.WriteEntry("Copiado Dataset empieza grabar ", System.Diagnostics.EventLogEntryType.Warning);
                // Tables 1 to 3 are written only when table 0 has rows; with an empty table 0,
                // none of the four is saved, whatever the others hold.
                if (dtPuntoVenta01.Rows.Count>0)
                {
                    if (dtPuntoVenta01.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta01);

                    if (dtPuntoVenta02.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta02);

                    if (dtPuntoVenta03.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta03);

                    if (dtPuntoVenta04.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta04);

                }

                
                #endregion

                //Actualizar secuancia NC
                DataTable dtNotaCred= dsNotaCredito.Tables[0].Copy();
                // The key covers the same eight columns that the sequence lookup below filters on.
                // Setting it throws if those columns hold duplicate or null values, or if one of
                // them is absent from the copy.
                dtNotaCred.PrimaryKey = new DataColumn[] { dtNotaCred.Columns["Compania"], dtNotaCred.Columns["Sucursal"], dtNotaCred.Columns["Oficina"], 
                    dtNotaCred.Columns["NumeroSerieSucursal"], dtNotaCred.Columns["NumeroSerieOficina"], dtNotaCred.Columns["tipo_doc"], dtNotaCred.Columns["IdBodega"], 
                    dtNotaCred.Columns["Numero_Autorizacion_Doc"]};
                // An empty credit-note table skips both the check and the write. The invoice
                // branch below still reads row 0 of this table to build serie_factura_NC.
                if (dtNotaCred.Rows.Count > 0)
                {
                    MyEventLogguardarNotaCreditoFactura.WriteEntry("entra a sql secuencia nota credito", System.Diagnostics.EventLogEntryType.Warning);

                    DataTable dtSecuenciaSql = new DataTable("dtsecuencia");
                    // Returns the stored numero_doc plus one as numero_docAct, the number the next
                    // document should take, alongside all secuencia columns. with(nolock) reads
                    // without taking shared locks, so values not yet committed by another session
                    // can be returned.
                    string query = " select numero_doc+1 as numero_docAct,* from secuencia with(nolock) where " +
                        "compania=@compania and Sucursal=@sucursal " +
                        "and Oficina=@oficina  and Oficina=@oficina " +
                        "and NumeroSerieSucursal=@numeroSerieSucursal and NumeroSerieOficina=@numeroSerieOficina " +
                        " and tipo_doc=@tipo_doc and IdBodega=@idBodega " +
                        "and Numero_Autorizacion_Doc=@numero_Autorizacion_Doc ";

                    this.ComandoSelect = this.CrearComando(query, CommandType.Text);
                    AgregarParametroComando(this.ComandoSelect, "@compania", dtNotaCred.Rows[0]["Compania"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@sucursal", dtNotaCred.Rows[0]["Sucursal"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@oficina", dtNotaCred.Rows[0]["Oficina"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numeroSerieSucursal", dtNotaCred.Rows[0]["NumeroSerieSucursal"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numeroSerieOficina", dtNotaCred.Rows[0]["NumeroSerieOficina"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@tipo_doc", dtNotaCred.Rows[0]["tipo_doc"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@idBodega", dtNotaCred.Rows[0]["IdBodega"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numero_Autorizacion_Doc", dtNotaCred.Rows[0]["Numero_Autorizacion_Doc"].ToString());
                    // If no secuencia row matches, the log line below reads Rows[0] and throws,
                    // and the catch turns that into a rollback and an EasyExcepcion.
                    this.Recuperar(dtSecuenciaSql);

                    MyEventLogguardarNotaCreditoFactura.WriteEntry("recupera secuencia- sa:" + dtSecuenciaSql.Rows[0]["numero_docAct"].ToString() + 
                        " -se:" + dtNotaCred.Rows[0]["numero_doc"].ToString() + " - " + dtSecuenciaSql.Rows.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);

                    // The save goes ahead only when the incoming numero_doc equals the stored
                    // number plus one, compared as text. Example: a stored 41 gives numero_docAct
                    // 42, so an incoming 42 is written. An incoming 41, or "042", fails the check
                    // and returns false.
                    if (dtSecuenciaSql.Rows[0]["numero_docAct"].ToString() == dtNotaCred.Rows[0]["numero_doc"].ToString())
                    {
                        // Forces the row to Modified so that Grabar receives it as a changed row;
                        // the call is skipped when the row is already Modified.
                        if (dtNotaCred.Rows[0].RowState != DataRowState.Modified)
                            dtNotaCred.Rows[0].SetModified();

                        this.Grabar(dtNotaCred);
                    }
                    else
                    {
                        MyEventLogguardarNotaCreditoFactura.WriteEntry("secuencia nota de credito ya existe", System.Diagnostics.EventLogEntryType.Warning);
                        // Returning false without an exception lets the caller tell a number that
                        // is already taken apart from an error, which is thrown instead.
                        if (Transaccion != null) Transaccion.Rollback();
                        return false;
                    }

                }

                MyEventLogguardarNotaCreditoFactura.WriteEntry("graba secuencial nota credito ", System.Diagnostics.EventLogEntryType.Warning);

                //Actualizar secuancia Factura
                DataTable dtFactura = dsFactura.Tables[0].Copy();
                // Applies the same key and the same plus-one sequence check as the credit note
                // above, this time for the invoice's secuencia row.
                dtFactura.PrimaryKey = new DataColumn[] { dtFactura.Columns["Compania"], dtFactura.Columns["Sucursal"], dtFactura.Columns["Oficina"], 
                    dtFactura.Columns["NumeroSerieSucursal"], dtFactura.Columns["NumeroSerieOficina"], dtFactura.Columns["tipo_doc"], dtFactura.Columns["IdBodega"], 
                    dtFactura.Columns["Numero_Autorizacion_Doc"]};
                if (dtFactura.Rows.Count > 0)
                {
                    MyEventLogguardarNotaCreditoFactura.WriteEntry("entra a sql secuencia Factura", System.Diagnostics.EventLogEntryType.Warning);

                    DataTable dtSecuenciaSqlFact = new DataTable("dtsecuencia");
                    string query = " select numero_doc+1 as numero_docAct,* from secuencia with(nolock) where " +
                        "compania=@compania and Sucursal=@sucursal " +
                        "and Oficina=@oficina  and Oficina=@oficina " +
                        "and NumeroSerieSucursal=@numeroSerieSucursal and NumeroSerieOficina=@numeroSerieOficina " +
                        " and tipo_doc=@tipo_doc and IdBodega=@idBodega " +
                        "and Numero_Autorizacion_Doc=@numero_Autorizacion_Doc ";

                    this.ComandoSelect = this.CrearComando(query, CommandType.Text);
                    AgregarParametroComando(this.ComandoSelect, "@compania", dtFactura.Rows[0]["Compania"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@sucursal", dtFactura.Rows[0]["Sucursal"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@oficina", dtFactura.Rows[0]["Oficina"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numeroSerieSucursal", dtFactura.Rows[0]["NumeroSerieSucursal"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numeroSerieOficina", dtFactura.Rows[0]["NumeroSerieOficina"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@tipo_doc", dtFactura.Rows[0]["tipo_doc"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@idBodega", dtFactura.Rows[0]["IdBodega"].ToString());
                    AgregarParametroComando(this.ComandoSelect, "@numero_Autorizacion_Doc", dtFactura.Rows[0]["Numero_Autorizacion_Doc"].ToString());
                    this.Recuperar(dtSecuenciaSqlFact);

                    MyEventLogguardarNotaCreditoFactura.WriteEntry("recupera secuencia- sa:" + dtSecuenciaSqlFact.Rows[0]["numero_docAct"].ToString() + 
                        " -se:" + dtFactura.Rows[0]["numero_doc"].ToString() + " - " + dtSecuenciaSqlFact.Rows.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);

                    if (dtSecuenciaSqlFact.Rows[0]["numero_docAct"].ToString() == dtFactura.Rows[0]["numero_doc"].ToString())
                    {
                        if (dtFactura.Rows[0].RowState != DataRowState.Modified)
                            dtFactura.Rows[0].SetModified();

                        // The digit count of the sequence part is the length of whatever follows
                        // the first six characters of the invoice's Serie_Factura. A value shorter
                        // than six characters makes Substring throw. Example: "001002000123"
                        // leaves "000123", so the length is 6.
                        int intSeqLenght = dsFactura.Tables[1].Rows[0]["Serie_Factura"].ToString().Substring(6).Length;
                        // The exchange invoice number is 002F, then the first six characters of
                        // Serie_Factura, then the new numero_doc padded with zeros. Example: serie
                        // "001002000123" and numero_doc 124 give "002F001002000124".
                        string serie_factura_canje = "002F" + dsFactura.Tables[1].Rows[0]["Serie_Factura"].ToString().Substring(0, 6) + dtFactura.Rows[0]["numero_doc"].ToString().PadLeft(intSeqLenght, '0');
                        // The credit-note number is 002R, then the note's own six-character serie
                        // prefix, then its numero_doc padded to the invoice's sequence length, a
                        // D, and the same padded number again. Example: prefix "001002", note
                        // number 57 and length 6 give "002R001002000057D000057".
                        string serie_factura_NC = "002R" + dsNotaCredito.Tables[1].Rows[0]["Serie_Factura"].ToString().Substring(0, 6) + dtNotaCred.Rows[0]["numero_doc"].ToString().PadLeft(intSeqLenght, '0') + "D" + dtNotaCred.Rows[0]["numero_doc"].ToString().PadLeft(intSeqLenght, '0');
                        MyEventLogguardarNotaCreditoFactura.WriteEntry("serie_factura_canje " + serie_factura_canje, System.Diagnostics.EventLogEntryType.Warning);
                        MyEventLogguardarNotaCreditoFactura.WriteEntry("serie_factura_NC " + serie_factura_NC, System.Diagnostics.EventLogEntryType.Warning);

                        MyEventLogguardarNotaCreditoFactura.WriteEntry("serie_factura_NC " + dsFactura.Tables[1].Rows[0]["NombreTransporte"]?.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        // These two replacements write into table 1 of the caller's DataSets, not
                        // into copies, so the caller sees the filled comments. Each document's
                        // comment receives the other document's number: the credit note names the
                        // exchange invoice, and the invoice names the credit note.
                        dsNotaCredito.Tables[1].Rows[0]["comentario"] = dsNotaCredito.Tables[1].Rows[0]["comentario"].ToString().Replace("@FACTURACANJE", serie_factura_canje);
                        dsFactura.Tables[1].Rows[0]["comentario"] = dsFactura.Tables[1].Rows[0]["comentario"].ToString().Replace("@FACTURACANJE", serie_factura_NC);

                        this.Grabar(dtFactura);
                    }
                    else
                    {
                        MyEventLogguardarNotaCreditoFactura.WriteEntry("secuencia Factura ya existe", System.Diagnostics.EventLogEntryType.Warning);
                        if (Transaccion != null) Transaccion.Rollback();
                        return false;
                    }
                }

                MyEventLogguardarNotaCreditoFactura.WriteEntry("graba secuencial Factura ", System.Diagnostics.EventLogEntryType.Warning);

                MyEventLogguardarNotaCreditoFactura.WriteEntry("antes xml", System.Diagnostics.EventLogEntryType.Warning);
                // The XML step receives both DataSets with their comments already filled. Commit
                // happens only when it returns true; otherwise the transaction is rolled back and
                // false is returned.
                if (GeneraXMLNotasFacruras(dsNotaCredito, dsFactura, stripServer, ip_cliente))
                    Transaccion.Commit();
                else
                {
                    if (Transaccion != null) Transaccion.Rollback();
                    return false;
                }




                return true;
               
            }
            catch (Exception ex)
            {
                // Any exception, including one from a missing table or row, is rolled back and
                // rethrown with the original as the inner exception.
                if (Transaccion != null) Transaccion.Rollback();
                MyEventLogguardarNotaCreditoFactura.WriteEntry("Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // Runs on every exit, including the early false returns, and closes the connection
                // after the commit or rollback.
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null) Transaccion.Connection.Close();
                    Transaccion = null;
                }
            }
        }

        /// <summary>
        /// Saves a customer return or an invoice together with its inventory movement. Tablas is
        /// read by position. dtPuntoVenta08's first row is the header that drives the movement,
        /// dtPuntoVenta09 is its detail, and both go to generaXML along with dtPuntoVenta10.
        /// dsKardex supplies tipo_mov and tipo_causa for D documents. The auxiliary invoice save
        /// can return a second transaction, and both transactions are committed only when generaXML
        /// succeeds. Returns true after commit and false on any failed check; errors are rethrown
        /// as EasyExcepcion.
        /// </summary>
        public bool guardarDevolucionesClientes(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente)
        {
            System.Diagnostics.EventLog MyEventLog = new System.Diagnostics.EventLog();
            IDbTransaction Transaccion = this.CrearTransaccion();
            // TransaccionMF stays null unless dtPuntoVenta11 has rows, and every rollback and
            // commit below checks it for null before use.
            IDbTransaction TransaccionMF = null;
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");

            MyEventLog.Source = "PUNTOVENTA";

            try
            {
                #region Puntio venta
                // Tablas must hold at least 22 tables, since index 21 is copied below; indexes 16
                // to 19 are not read by this method.
                DataTable dtPuntoVenta01 = Tablas.Tables[0].Copy();
                DataTable dtPuntoVenta02 = Tablas.Tables[1].Copy();
                DataTable dtPuntoVenta03 = Tablas.Tables[2].Copy();
                DataTable dtPuntoVenta04 = Tablas.Tables[3].Copy();
                DataTable dtPuntoVenta05 = Tablas.Tables[4].Copy();
                DataTable dtPuntoVenta06 = Tablas.Tables[5].Copy();
                DataTable dtPuntoVenta07 = Tablas.Tables[6].Copy();
                DataTable dtPuntoVenta08 = Tablas.Tables[7].Copy();
                DataTable dtPuntoVenta09 = Tablas.Tables[8].Copy();
                DataTable dtPuntoVenta10 = Tablas.Tables[9].Copy();
                DataTable dtPuntoVenta11 = Tablas.Tables[10].Copy();
                DataTable dtPuntoVenta12 = Tablas.Tables[11].Copy();
                DataTable dtPuntoVenta13 = Tablas.Tables[12].Copy();
                DataTable dtPuntoVenta14 = Tablas.Tables[13].Copy();
                DataTable dtPuntoVenta15 = Tablas.Tables[14].Copy();
                DataTable dtPuntoVenta16 = Tablas.Tables[15].Copy();
                #endregion
                DataTable dtPuntoVenta21 = Tablas.Tables[20].Copy();
                DataTable dtPuntoVenta22 = Tablas.Tables[21].Copy();

                MyEventLog.WriteEntry("Copiado Dataset empieza grabar ", System.Diagnostics.EventLogEntryType.Warning);
                // dtPuntoVenta13 to dtPuntoVenta16 are written only when dtPuntoVenta12 has rows.
                if (dtPuntoVenta12.Rows.Count > 0)
                {
                    if (dtPuntoVenta12.Rows.Count > 0)
                         this.Grabar(dtPuntoVenta12);

                    if (dtPuntoVenta13.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta13);

                    if (dtPuntoVenta14.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta14);

                    if (dtPuntoVenta15.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta15);

                    if (dtPuntoVenta16.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta16);
                }

                // dtPuntoVenta01, 02, 04, 03, 05 and 06 are each written on their own when they
                // have rows, in that order.
                if (dtPuntoVenta01.Rows.Count > 0)
                {
                    this.Grabar(dtPuntoVenta01);
                }

                if (dtPuntoVenta02.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta02);

                // Renaming the table before saving makes Grabar receive it as
                // TBL_PROMOCIONES_GANADORES, whatever name it had in Tablas.
                if (dtPuntoVenta04.Rows.Count > 0)
                {
                    dtPuntoVenta04.TableName = "TBL_PROMOCIONES_GANADORES";
                    this.Grabar(dtPuntoVenta04);
                }

                if (dtPuntoVenta03.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta03);

                if (dtPuntoVenta05.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta05);

                if (dtPuntoVenta06.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta06);

                // dtPuntoVenta22 is written before dtPuntoVenta21, and only when dtPuntoVenta21
                // has rows.
                if (dtPuntoVenta21.Rows.Count > 0)
                {
                    if (dtPuntoVenta22.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta22);

                    if (dtPuntoVenta21.Rows.Count > 0)
                        this.Grabar(dtPuntoVenta21);
                }

                LD_CLIENTE ldCliente = new LD_CLIENTE("PUNTOVENTA", "CONPVEASY");
                // Looks up stripServer in PV_IPSERVIDOR through a separate LD_CLIENTE object. The
                // value goes into the SQL text with single quotes doubled and null taken as empty,
                // so a'b becomes 'a''b' inside the literal.
                DataTable dtIpServidor = ldCliente.EjecutarConsulta("SELECT ipServidor,ipcomponente FROM dbo.PV_IPSERVIDOR WITH(NOLOCK) WHERE ipServidor='" + (stripServer ?? "").Replace("'", "''") + "'");
                // dtPuntoVenta07 gets a key on the eight secuencia columns only when the server is
                // not listed. A null lookup result skips this as well.
                if (dtIpServidor != null && dtIpServidor.Rows.Count == 0)
                {
                    dtPuntoVenta07.PrimaryKey = new DataColumn[] { dtPuntoVenta07.Columns["Compania"], dtPuntoVenta07.Columns["Sucursal"], dtPuntoVenta07.Columns["Oficina"], 
                        dtPuntoVenta07.Columns["NumeroSerieSucursal"], dtPuntoVenta07.Columns["NumeroSerieOficina"], dtPuntoVenta07.Columns["tipo_doc"], dtPuntoVenta07.Columns["IdBodega"], 
                        dtPuntoVenta07.Columns["Numero_Autorizacion_Doc"]};
                }

                if (dtPuntoVenta11.Rows.Count > 0)
                {
                    MyEventLog.WriteEntry("entra grabar ", System.Diagnostics.EventLogEntryType.Warning);
                    // Saves dtPuntoVenta11 through ADM_MF, which hands back its own transaction. A
                    // null result ends the save with a rollback of the main transaction and a
                    // return of false. A non-null transaction is later committed or rolled back
                    // together with the main one.
                    TransaccionMF = new CALRIRO.LogicaNegocios.ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtPuntoVenta11);
                    if (TransaccionMF == null)
                    {
                        if (Transaccion != null) Transaccion.Rollback();
                        return false;
                    }
                }

                // The inventory movement is built only from dtPuntoVenta08's first row. With no
                // rows, the matching else rolls back both transactions and returns false.
                if (dtPuntoVenta08.Rows.Count > 0)
                {
                    MyEventLog.WriteEntry("Ingreso creación Objeto de kardex ", System.Diagnostics.EventLogEntryType.Warning);
                    // krdex is a field and is replaced on each call. The cabecera and detalle
                    // tables it creates are passed by reference to ingresarjardex, and copies of
                    // them go to TablasKardex.
                    krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");
                    DataTable cabeceraK = krdex.crearCabeceraK();
                    DataTable cuerpoK = krdex.crearDetalleK();

                    string oficinaej = dtPuntoVenta08.Rows[0]["oficina"].ToString();
                    string bodegaej = dtPuntoVenta08.Rows[0]["idbodega"].ToString();
                    string companiaej = dtPuntoVenta08.Rows[0]["compania"].ToString();
                    string sucursalej = dtPuntoVenta08.Rows[0]["sucursal"].ToString();
                    string coddocumento = dtPuntoVenta08.Rows[0]["numero_factura"].ToString();
                    Int32 iNumCodigoCajaReg = Convert.ToInt32(dtPuntoVenta08.Rows[0]["estacionId"]);
                    string cod_moneda = dtPuntoVenta08.Rows[0]["moneda"].ToString();
                    string ccosto = dtPuntoVenta08.Rows[0]["centrodecosto"].ToString();
                    string vendedorId = dtPuntoVenta08.Rows[0]["userId"].ToString();
                    string num_id = dtPuntoVenta08.Rows[0]["numero_idcliente"].ToString();
                    string tipid = dtPuntoVenta08.Rows[0]["tipo_idcliente"].ToString();
                    // nombrerazon holds '|'-separated fields, and the customer name is the third
                    // one. Fewer than three fields makes the index throw, and the save fails
                    // through the catch.
                    string[] cliente = dtPuntoVenta08.Rows[0]["nombrerazon"].ToString().Split('|');
                    string nombre_cliente = cliente[2];
                    DateTime datefecha = Convert.ToDateTime(dtPuntoVenta08.Rows[0]["fecha_factura"].ToString());
                    string numcod_factura = "";
                    string tipo_documento = dtPuntoVenta08.Rows[0]["tipo_documento"].ToString();
                    string tipo_mov = "";
                    string tipo_causa = "";
                    string texto_referencia = "";
                    // Defaults to the first three characters of serie_factura; D documents replace
                    // it with the NumeroSerieSucursal of the sequence row read below.
                    string numDocOficina = dtPuntoVenta08.Rows[0]["serie_factura"].ToString().Substring(0, 3);
                    string numEgrOficina = "";
                    decimal total_factura;
                    string numero_factura;
                    DataSet dsTablasKardex;

                    // A D document takes a new number from the active R sequence for this company,
                    // branch, office, cash register and warehouse. Any other document type reuses
                    // its serie_factura as the movement number.
                    if (dtPuntoVenta08.Rows[0]["tipo_documento"].ToString() == "D")
                    {
                        MyEventLog.WriteEntry("entra a sql secuencia mejora", System.Diagnostics.EventLogEntryType.Warning);

                        DataTable dtSecuenciaSql = new DataTable("secuencia");
                        string query = " select * from secuencia with(nolock) where " +
                            "compania=@compania and Sucursal=@sucursal and Oficina=@oficina" +
                            "  AND estado_autorizacion = 'ACTIVA' AND estado_secuencia = 'ACTIVA' and NumeroSerieOficina = @numeroSerieOficina " +
                            " and tipo_doc='R' and IdBodega=@idBodega  ";
                        this.ComandoSelect = this.CrearComando(query, CommandType.Text);
                        AgregarParametroComando(this.ComandoSelect, "@compania", companiaej);
                        AgregarParametroComando(this.ComandoSelect, "@sucursal", sucursalej);
                        AgregarParametroComando(this.ComandoSelect, "@oficina", oficinaej);
                        // The cash register number is sent padded to three digits, so an
                        // estacionId of 5 becomes "005".
                        AgregarParametroComando(this.ComandoSelect, "@numeroSerieOficina", iNumCodigoCajaReg.ToString().Trim().PadLeft(3, '0'));
                        AgregarParametroComando(this.ComandoSelect, "@idBodega", bodegaej);
                        this.Recuperar(dtSecuenciaSql);

                        MyEventLog.WriteEntry("recupera secuencia- sa:" + (dtSecuenciaSql.Rows.Count > 0 ? dtSecuenciaSql.Rows[0]["numero_doc"].ToString() : "") + " -se num cabeceraxml:" + coddocumento + " - " + query, System.Diagnostics.EventLogEntryType.Warning);

                        // The first matching sequence row is advanced by one and written back
                        // under the table name dbo.secuencia with the eight-column key. When no
                        // row matches, both transactions are rolled back and false is returned.
                        if (dtSecuenciaSql.Rows.Count > 0)
                        {
                            dtSecuenciaSql.TableName = "dbo.secuencia";
                            dtSecuenciaSql.PrimaryKey = new DataColumn[] { 
                                dtSecuenciaSql.Columns["Compania"], dtSecuenciaSql.Columns["Sucursal"], dtSecuenciaSql.Columns["Oficina"], 
                                dtSecuenciaSql.Columns["NumeroSerieSucursal"], dtSecuenciaSql.Columns["NumeroSerieOficina"], 
                                dtSecuenciaSql.Columns["tipo_doc"], dtSecuenciaSql.Columns["IdBodega"],dtSecuenciaSql.Columns["Numero_Autorizacion_Doc"]};
                            // Example: a stored numero_doc of 41 is saved as 42. The movement
                            // number built further down uses coddocumento, not this new value.
                            dtSecuenciaSql.Rows[0]["numero_doc"] = Convert.ToInt64(dtSecuenciaSql.Rows[0]["numero_doc"]) + 1;

                            numDocOficina = dtSecuenciaSql.Rows[0]["NumeroSerieSucursal"].ToString();

                            if (dtSecuenciaSql.Rows[0].RowState != DataRowState.Modified)
                            {
                                dtSecuenciaSql.Rows[0].SetModified();
                            }
                            this.Grabar(dtSecuenciaSql);
                        }
                        else
                        {
                            MyEventLog.WriteEntry("secuencia no existe " + query, System.Diagnostics.EventLogEntryType.Warning);
                            if (Transaccion != null) Transaccion.Rollback();
                            if (TransaccionMF != null) TransaccionMF.Rollback();
                            return false;
                        }

                        /*armar el numcod factura*/
                        numcod_factura = companiaej + "R" + numDocOficina + string.Format("{0,3}", Convert.ToString(iNumCodigoCajaReg)).Replace(' ', '0') + string.Format("{0,7}", coddocumento).Replace(' ', '0');
                        // numcod_factura is the company, R, the sequence's NumeroSerieSucursal,
                        // the register in three digits and coddocumento in seven, followed by the
                        // document type and coddocumento again. string.Format pads with spaces,
                        // which Replace turns into zeros, and it does not cut longer values.
                        // Example: company 01, serie 001, register 5, document 123 and type D give
                        // "01R0010050000123D0000123".
                        numcod_factura = numcod_factura + tipo_documento + string.Format("{0,7}", coddocumento).Replace(' ', '0');

                        // An empty dsKardex table 0 leaves tipo_mov as D. Table 1 must still hold
                        // a row for tipo_causa, or the read throws.
                        if (dsKardex.Tables[0].Rows.Count > 0)
                            tipo_mov = dsKardex.Tables[0].Rows[0]["tipo_mov"].ToString().Trim();
                        else
                            tipo_mov = "D";

                        tipo_causa = dsKardex.Tables[1].Rows[0]["tipo_causa"].ToString().Trim();

                        texto_referencia = "REF. NOTA D# ";
                    }
                    else
                    {
                        // Non-D documents get 002F plus the trimmed serie_factura as their number,
                        // and F as both movement type and cause.
                        numcod_factura = "002F" + dtPuntoVenta08.Rows[0]["serie_factura"].ToString().Trim();
                        tipo_mov = tipo_causa = "F";
                        texto_referencia = "REF. FA#";
                    }
                    // totalfactura must convert to decimal; a DBNull here throws, and the save
                    // fails through the catch.
                    total_factura = System.Convert.ToDecimal(  dtPuntoVenta08.Rows[0]["totalfactura"]);
                    numero_factura = "";

                    MyEventLog.WriteEntry("Antes de llamar funcion  ingresarjardex", System.Diagnostics.EventLogEntryType.Warning);
                  
                    ingresarjardex(numcod_factura, dtPuntoVenta09, ref cabeceraK, ref cuerpoK, companiaej, sucursalej, oficinaej, bodegaej, coddocumento, total_factura, datefecha, iNumCodigoCajaReg, cod_moneda,
                                        ccosto, vendedorId, num_id, tipid, nombre_cliente, tipo_mov, tipo_documento, tipo_causa, texto_referencia, numEgrOficina, numero_factura, "");

                    MyEventLog.WriteEntry("Antes de llamar funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);
                    // Copies are passed, so cabeceraK and cuerpoK stay as built. A null result, or
                    // a DataSet with exactly one table, counts as failure and rolls back both
                    // transactions. A result with any other number of tables is written.
                    dsTablasKardex = krdex.TablasKardex(cabeceraK.Copy(), cuerpoK.Copy(), false, oficinaej, bodegaej, companiaej,
                                        sucursalej, true);
                    if (dsTablasKardex != null)

                        if (dsTablasKardex.Tables.Count != 1)
                        {

                            #region ACTUALIZA STOCK EN LA OTRA BODEGAS
                            // For warehouse 001, each tbl_bodegaproducto row of that warehouse
                            // whose product appears in tbl_movinvent has its cantidad added to
                            // existencias before saving. Example: existencias 10 and cantidad 3
                            // become 13. Rows for other warehouses, and products with no movement,
                            // are left alone.
                            if (bodegaej == "001")
                            {
                                DataRow[] drMovInventKardex;

                                foreach (DataRow drInventTbleBod in dsTablasKardex.Tables["tbl_bodegaproducto"].Rows)
                                {
                                    if (drInventTbleBod["idbodega"].ToString().Trim().Equals("001"))
                                    {
                                        drMovInventKardex = dsTablasKardex.Tables["tbl_movinvent"].Select("codigo_producto = '" + drInventTbleBod["codigo"]?.ToString() + "'");
                                        if (drMovInventKardex.Length != 0)
                                        {
                                            drInventTbleBod["existencias"] = Convert.ToInt32(drInventTbleBod["existencias"]) + Convert.ToInt32(drInventTbleBod["cantidad"]);
                                        }
                                    }
                                }
                            }
                            #endregion
                            // For warehouse 001, every non-null result table is written in order.
                            // For any other warehouse, the table at index 2 is skipped.
                            for (Int32 i = 0; i < dsTablasKardex.Tables.Count; i++)
                            {
                                if (dsTablasKardex.Tables[i] != null)
                                    if (bodegaej == "001")
                                        this.Grabar(dsTablasKardex.Tables[i].Copy());
                                    else
                                    {
                                        if (i != 2)
                                            this.Grabar(dsTablasKardex.Tables[i].Copy());
                                    }
                            }

                            MyEventLog.WriteEntry("despues de grabar kardex ", System.Diagnostics.EventLogEntryType.Warning);
                            MyEventLog.WriteEntry("antes de llamar al Método generaXML", System.Diagnostics.EventLogEntryType.Warning);
                            //generamos el xml
                            if (generaXML(dtPuntoVenta08, dtPuntoVenta09, dtPuntoVenta10, stripServer, notacred, ip_cliente))
                            {
                                // The auxiliary transaction is committed before the main one, and
                                // only after generaXML returns true.
                                if (TransaccionMF != null) TransaccionMF.Commit();
                                Transaccion.Commit();
                            }
                            else
                            {
                                if (Transaccion != null) Transaccion.Rollback();
                                if (TransaccionMF != null) TransaccionMF.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            // Reached when TablasKardex returns a DataSet with exactly one table.
                            MyEventLog.WriteEntry("Error, al obtener información de TablasKardex", System.Diagnostics.EventLogEntryType.Error);
                            if(Transaccion!=null) Transaccion.Rollback();
                            if(TransaccionMF!=null)TransaccionMF.Rollback();
                            return false;
                        }
                    else
                    {
                        // Reached when TablasKardex returns null.
                        MyEventLog.WriteEntry("Error, no tienes Kardex a Grabar", System.Diagnostics.EventLogEntryType.Error);
                        if(Transaccion!=null) Transaccion.Rollback();
                        if(TransaccionMF!=null)TransaccionMF.Rollback();
                        return false;
                    }
                }
                else
                {
                    // Reached when dtPuntoVenta08 has no rows, so a call without a header always
                    // ends in rollback and false.
                    MyEventLog.WriteEntry("Error, no tiene datos en Maestro Fact", System.Diagnostics.EventLogEntryType.Error);
                    if(Transaccion!=null) Transaccion.Rollback();
                    if(TransaccionMF!=null)TransaccionMF.Rollback();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A transaction already finished (its Connection is null) is not rolled back, so
                // the error reported is the one that happened.
                if(Transaccion!=null && Transaccion.Connection!=null) Transaccion.Rollback();
                if (TransaccionMF != null && TransaccionMF.Connection != null) TransaccionMF.Rollback();
                MyEventLog.WriteEntry("Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // Closes both connections whatever the outcome, the main one first, and drops the
                // local references.
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null) Transaccion.Connection.Close();
                    Transaccion = null;
                }
                if (TransaccionMF != null)
                {
                    if (TransaccionMF.Connection != null) TransaccionMF.Connection.Close();
                    TransaccionMF = null;
                }
            }
        }

        /// <summary>
        /// Saves pharmacy returns, building one inventory movement per header row of
        /// dtPuntoVenta03. The movements for all rows are merged into one DataSet and written. Then
        /// the traspaso header is marked TERMINADO and tables 0, 1, 3 and 4 are written. For
        /// warehouse 001, the return details are also written as DEVCLI_IMPRESION rows. Everything
        /// is committed together. An empty DataTable named dtDatos means success, null means
        /// TablasKardex returned no tables, and errors are rethrown as EasyExcepcion.
        /// </summary>
        public DataTable GuardarDevolucionesFarmacias(DataSet Tablas)
        {
            System.Diagnostics.EventLog MyEventLog = new System.Diagnostics.EventLog();
            IDbTransaction Transaccion = this.CrearTransaccion();
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");

            MyEventLog.Source = "PUNTOVENTA";

            try
            {
                #region PUNTOVENTA
                DataTable dtPuntoVenta01 = Tablas.Tables[0].Copy();
                DataTable dtPuntoVenta02 = Tablas.Tables[1].Copy();
                DataTable dtPuntoVenta03 = Tablas.Tables[2].Copy();
                DataTable dtPuntoVenta04 = Tablas.Tables[3].Copy();
                DataTable dtPuntoVenta05 = Tablas.Tables[4].Copy();

                #endregion
                // dtPuntoVenta04 and dtPuntoVenta05 take the names of dtPuntoVenta01 and
                // dtPuntoVenta02, so Grabar later receives them under those same table names.
                dtPuntoVenta04.TableName = dtPuntoVenta01.TableName;
                dtPuntoVenta05.TableName = dtPuntoVenta02.TableName;

                DataTable dtCabeceraTraspasoDevoluciones = new DataTable();
                // The traspaso header table is optional. Without it an empty table is used, and
                // the status update further down is skipped.
                if (Tablas.Tables.Contains("GEN_MovTraspasosDevoluciones_Cab"))
                    dtCabeceraTraspasoDevoluciones = Tablas.Tables["GEN_MovTraspasosDevoluciones_Cab"].Copy();

                // dsKardex holds the movement of the current row and dsKardexBodega the merged
                // movements of earlier rows. bodegaMatriz keeps the warehouse of the last row
                // whose oficina is 001, and stays empty if there is no such row.
                DataSet dsKardex = null, dsKardexBodega = null;
                string bodegaMatriz = "";

                for (int intCounter = 0; intCounter < dtPuntoVenta03.Rows.Count; intCounter++)
                {
                    MyEventLog.WriteEntry("Ingreso creación Objeto de kardex ", System.Diagnostics.EventLogEntryType.Warning);
                    // A new KardexProxy is created for every return row and stored in the krdex
                    // field.
                    krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");
                    DataTable cabeceraK = krdex.crearCabeceraK();
                    DataTable cuerpoK = krdex.crearDetalleK();

                    string oficinaej = dtPuntoVenta03.Rows[intCounter]["oficina"].ToString();
                    string bodegaej = dtPuntoVenta03.Rows[intCounter]["idbodega"].ToString();
                    if (oficinaej == "001") bodegaMatriz = bodegaej;
                    string companiaej = dtPuntoVenta03.Rows[intCounter]["compania"].ToString();
                    string sucursalej = dtPuntoVenta03.Rows[intCounter]["sucursal"].ToString();
                    Int32 iNumCodigoCajaReg = Convert.ToInt32(dtPuntoVenta03.Rows[intCounter]["codCajaRegistrador"]);
                    string cod_moneda = dtPuntoVenta03.Rows[intCounter]["moneda"].ToString();
                    string ccosto = dtPuntoVenta03.Rows[intCounter]["centrodecosto"].ToString();
                    string vendedorId = dtPuntoVenta03.Rows[intCounter]["userId"].ToString();
                    string num_id = dtPuntoVenta03.Rows[intCounter]["numero_idcliente"].ToString();
                    string tipid = dtPuntoVenta03.Rows[intCounter]["tipo_idcliente"].ToString();
                    string nombre_cliente = dtPuntoVenta03.Rows[intCounter]["nombrerazon"].ToString();
                    // An empty fecha falls back to the current time. A non-empty value that
                    // DateTime.Parse cannot read throws and ends the save in rollback.
                    DateTime datefecha = DateTime.Now;
                    if (!dtPuntoVenta03.Rows[intCounter]["fecha"].ToString().Equals(""))
                        datefecha = DateTime.Parse(dtPuntoVenta03.Rows[intCounter]["fecha"].ToString());
                    string tipo_documento = "A";
                    string tipo_mov = dtPuntoVenta03.Rows[intCounter]["Tipo_Mov"].ToString();
                    string tipo_causa = dtPuntoVenta03.Rows[intCounter]["Tipo_Causa"].ToString();
                    string texto_referencia = dtPuntoVenta03.Rows[intCounter]["Texto_Referencia"].ToString();
                    // numDoc joins the company, movement type, branch and office with the return
                    // id padded to seven digits. Example: company 01, type E, branch 02, office
                    // 003 and id 45 give "01E020030000045".
                    string numDoc = companiaej + tipo_mov + sucursalej + oficinaej + dtPuntoVenta03.Rows[intCounter]["iddevolucion"].ToString().Trim().PadLeft(7, '0');

                    string numDocOficina = dtPuntoVenta03.Rows[intCounter]["numDocOficina"].ToString();
                    // The movement number comes from the kardex service for this company, branch,
                    // office, warehouse and movement type. In the call below it fills the slot
                    // that the customer-returns call fills with coddocumento, and numDocOficina
                    // fills the slot that call gives to numEgrOficina.
                    long numEgrOficina = krdex.SacarNumMaestroMovInvent(companiaej, sucursalej, oficinaej, bodegaej, tipo_mov);
                    string numero_factura = "";
                    decimal total_factura = decimal.Zero;

                    MyEventLog.WriteEntry("Antes de llamar funcion  ingresarjardex", System.Diagnostics.EventLogEntryType.Warning);

                    DataTable tblDetalle;
                    DataView dv = new DataView(dtPuntoVenta05);
                    // The detail comes from dtPuntoVenta05 when that table has rows for this
                    // return id, and otherwise from dtPuntoVenta02. The whole chosen table is
                    // passed, not just the filtered rows.
                    dv.RowFilter = "iddevoluciones=" + dtPuntoVenta03.Rows[intCounter]["iddevolucion"].ToString().Trim();
                    if (dv.ToTable().Rows.Count > 0)
                        tblDetalle = dtPuntoVenta05;
                    else
                        tblDetalle = dtPuntoVenta02;

                    // The last argument is the warehouse of dtPuntoVenta04's first row, so that
                    // table must have a row whenever dtPuntoVenta03 does.
                    ingresarjardex(numDoc, tblDetalle,ref cabeceraK, ref cuerpoK, companiaej, sucursalej, oficinaej, bodegaej, numEgrOficina.ToString(), total_factura, datefecha, iNumCodigoCajaReg, cod_moneda,
                                        ccosto, vendedorId, num_id, tipid, nombre_cliente, tipo_mov, tipo_documento,
                                        tipo_causa, texto_referencia, numDocOficina, numero_factura, dtPuntoVenta04.Rows[0]["idbodega"].ToString());

                    MyEventLog.WriteEntry("Antes de llamar funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);

                    // The results of earlier rows are gathered here before TablasKardex replaces
                    // dsKardex. The merge after the loop joins these two.
                    if (dsKardex != null)
                    {
                        // Trace for rows A, B, C: on B, dsKardexBodega becomes A itself; on C, B's
                        // tables are merged into A. After the loop, A plus B is merged into C.
                        // Only tables 0 to 3 are carried across rows.
                        if (dsKardexBodega == null) dsKardexBodega = dsKardex;
                        else
                            for (int i = 0; i < 4; i++)
                                dsKardexBodega.Tables[i].Merge(dsKardex.Tables[i].Copy());
                    }
                    // Copies of the cabecera and detalle are passed, so cabeceraK and cuerpoK stay
                    // as built for this row.
                    dsKardex = krdex.TablasKardex(cabeceraK.Copy(), cuerpoK.Copy(), false, oficinaej, bodegaej, companiaej,
                                        sucursalej, true);

                    MyEventLog.WriteEntry("Objeto Kardex"+dsKardex.Tables.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    // A result with no tables rolls back and returns null at once, ending the loop
                    // before the remaining rows.
                    if (dsKardex != null)
                        if (dsKardex.Tables.Count>0)
                            MyEventLog.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + dsKardex.Tables.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        else
                        {
                            MyEventLog.WriteEntry("Error, al obtener información de TablasKardex", System.Diagnostics.EventLogEntryType.Error);
                            if (Transaccion != null) Transaccion.Rollback();
                            return null;
                        }
                }

                // With no return rows, dsKardex is still null and the whole movement section is
                // skipped.
                if (dsKardex != null)
                    if (dsKardex.Tables.Count > 0)
                    {
                        MyEventLog.WriteEntry("antes de grabar kardex ", System.Diagnostics.EventLogEntryType.Warning);

                        #region union datasets devoluciones de clientes con farmacias
                        // en este parte solo entra cuando existe varias bodegas a devolver
                        // caso contrario la variable dsKardexBodega nunca entra a verificación
                        if (dsKardexBodega != null)
                        {
                            dsKardex.Tables[0].Merge(dsKardexBodega.Tables[0].Copy());
                            dsKardex.Tables[1].Merge(dsKardexBodega.Tables[1].Copy());
                            dsKardex.Tables[2].Merge(dsKardexBodega.Tables[2].Copy());
                            dsKardex.Tables[3].Merge(dsKardexBodega.Tables[3].Copy());
                        }
                        #endregion

                        #region ACTUALIZA STOCK EN LA OTRA BODEGAS
                        // Uses the same stock adjustment and write rules as the customer-returns
                        // path, keyed on bodegaMatriz. Only when an office-001 row carried
                        // warehouse 001 are warehouse-001 existences raised and the table at index
                        // 2 written.
                        if (bodegaMatriz == "001")
                        {
                            DataRow[] drMovInventKardex;

                            foreach (DataRow drInventTbleBod in dsKardex.Tables["tbl_bodegaproducto"].Rows)
                            {
                                if (drInventTbleBod["idbodega"].ToString().Trim().Equals("001"))
                                {
                                    drMovInventKardex = dsKardex.Tables["tbl_movinvent"].Select("codigo_producto = '" + drInventTbleBod["codigo"]?.ToString() + "'");
                                    if (drMovInventKardex.Length != 0)
                                    {
                                        drInventTbleBod["existencias"] = Convert.ToInt32(drInventTbleBod["existencias"]) + Convert.ToInt32(drInventTbleBod["cantidad"]);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Inserta
                        for (Int32 i = 0; i < dsKardex.Tables.Count; i++)
                        {
                            if (dsKardex.Tables[i] != null)
                            {
                                if (bodegaMatriz == "001")
                                    this.Grabar(dsKardex.Tables[i].Copy());
                                else
                                {
                                    if (i != 2)
                                        this.Grabar(dsKardex.Tables[i].Copy());
                                }
                            }
                        }
                      
                        MyEventLog.WriteEntry("despues de grabar kardex ", System.Diagnostics.EventLogEntryType.Warning);
                        #endregion
                    }

                #region GEN_MovTraspasosDevoluciones_Cab, Actualizar estado de documetno
                // Only the first header row is updated, matched on its traspaso number and origin
                // office.
                if (dtCabeceraTraspasoDevoluciones != null && dtCabeceraTraspasoDevoluciones.Rows.Count > 0)
                {
                    MyEventLog.WriteEntry("entra actualizar GEN_MovTraspasosDevoluciones_Cab", System.Diagnostics.EventLogEntryType.Warning);

                    string strSql = "UPDATE dbo.GEN_MovTraspasosDevoluciones_Cab SET mtc_estado='TERMINADO'  WHERE " +
                        "mtc_numero_tras_dev=@mtc_numero_tras_dev AND " +
                        "mtc_oficina_origen=@mtc_oficina_origen ";

                    MyEventLog.WriteEntry(strSql, System.Diagnostics.EventLogEntryType.Warning);

                    this.ComandoUpdate = this.CrearComando(strSql, CommandType.Text);
                    // The traspaso number is passed as its raw value, so a DBNull stays DBNull,
                    // while the office is sent as text.
                    AgregarParametroComando(this.ComandoUpdate, "@mtc_numero_tras_dev", dtCabeceraTraspasoDevoluciones.Rows[0]["mtc_numero_tras_dev"]);
                    AgregarParametroComando(this.ComandoUpdate, "@mtc_oficina_origen", dtCabeceraTraspasoDevoluciones.Rows[0]["mtc_oficina_origen"].ToString());
                    // The affected-row count is only logged; an update that touches zero rows does
                    // not stop the save.
                    Int32 intUpdates = this.EjecutarNoQuery(this.ComandoUpdate);
                    MyEventLog.WriteEntry("registros afectados " + intUpdates.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                #endregion
                // These tables are written after the kardex tables and the status update.
                if (dtPuntoVenta01.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta01);

                if (dtPuntoVenta02.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta02);

                if (dtPuntoVenta04.Rows.Count > 0)
                    this.Grabar(dtPuntoVenta04);

                if (dtPuntoVenta05.Rows.Count > 0)
                {
                    // The copy is taken before dtPuntoVenta05 is written, so any changes made to
                    // that table while saving do not reach the print rows.
                    DataTable tblPromoGanadorAux = dtPuntoVenta05.Copy();
                    this.Grabar(dtPuntoVenta05);

                    // Reads dtPuntoVenta01's first row, so that table needs a row whenever
                    // dtPuntoVenta05 has any.
                    if (dtPuntoVenta01.Rows[0]["idbodega"].ToString().Trim() == "001")//Solo si almacena en Matriz
                    {
                        MyEventLog.WriteEntry("antes de enviar a grabar impresion ", System.Diagnostics.EventLogEntryType.Warning);

                        tblPromoGanadorAux.TableName = "DEVCLI_IMPRESION";
                        // AcceptChanges marks every row Unchanged first, because SetAdded accepts
                        // only Unchanged rows. Each row is then marked Added, so Grabar receives
                        // the whole table as new DEVCLI_IMPRESION rows.
                        tblPromoGanadorAux.AcceptChanges();

                        foreach (DataRow dr in tblPromoGanadorAux.Rows)
                            dr.SetAdded();

                        MyEventLog.WriteEntry("despues de cambiar al estado: aniadido en " + tblPromoGanadorAux.Rows.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);

                        this.Grabar(tblPromoGanadorAux);
                    }
                }

                // Commit happens only here, after every write above has completed without an
                // exception or an early return.
                Transaccion.Commit();
                MyEventLog.WriteEntry("devoluciones de farmacias grabado ok", System.Diagnostics.EventLogEntryType.Warning);
                // Callers read success as an empty table named dtDatos.
                return new DataTable("dtDatos");
            }
            catch (Exception ex)
            {
                // The exception message is logged, and the original is kept as the inner exception
                // of the EasyExcepcion.
                if (Transaccion != null) Transaccion.Rollback();
                MyEventLog.WriteEntry("Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null) Transaccion.Connection.Close();
                    Transaccion = null;
                }
            }
        }
    }
}
