/*
 * Sends card payment authorizations, reversals and voids to a card switch by exchanging
 * fixed-layout text messages through two files in a shared server folder, and logs every message
 * to the DF_TRAMAS table. The five-argument constructor builds the file paths and loads the
 * terminal id, which every request needs. Requerimiento_autorizacion splits the swiped tracks with
 * RevisarPasoTarjeta, DevolverTramas and DevolverTramas1, builds the message and waits for the
 * shared request file to start with '*', which marks it free. It then writes the message and polls
 * the per-register response file until its first character is no longer '*'. An unanswered send
 * goes to Reversa_autorizacion, and Requerimiento_anulazion rebuilds a stored message as a void;
 * every outcome returns as a DataTable holding either approval columns or a single error column.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic;

namespace FormasPago.Clases
{
    public class ProcesarTarjeta
    {
        /// <summary>
        /// Static, so shared by every instance: set true once the request file was found free and
        /// the message was written; after the wait loop it tells a timed-out send from a sent one.
        /// </summary>
        static private bool escritura = false;
        /// <summary>
        /// Static like escritura: set true once a response whose first character is not '*' has
        /// been read; a send without it leads to the reversal.
        /// </summary>
        static private bool lectura = false;
        /// <summary>
        /// Per-transaction message fields kept between calls; GuardarTrama reads iva, lote and
        /// codigo_verificacion from here rather than from its arguments, so they must hold the
        /// current transaction's values when it runs.
        /// </summary>
        private string total, codigo_respuesta, numero_autorizacion, codigo_local, numero_caja, id_terminal, direccion_servidor,
            archivoentrada, archivorespuesta, archivogenerado, iva, codigo_verificacion, tipo_diferido, numero_meses, lote, interes;
        /// <summary>
        /// Replaced on each authorization by the largest numero_auditoria in DF_TRAMAS plus one,
        /// sent as six digits.
        /// </summary>
        private int numero_auditoria=1;
        private LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
        private object objConexion;
        /// <summary>
        /// Late-bound object set only by HabilitarCarpetas; ObtenerRutaXMLLISA calls into it, so
        /// HabilitarCarpetas must run first.
        /// </summary>
        private object conexion;
        /// <summary>
        /// Cardholder name filled as a side effect of DevolverTramas and copied into the approval
        /// row.
        /// </summary>
        private string nombre_cliente = "";
        private string strUbicacionLogicaNegocios = "";

        /// <summary>
        /// Leaves paths, terminal id and proxy unset; only the five-argument constructor prepares
        /// the object for the request methods.
        /// </summary>
        public ProcesarTarjeta()
        {  
        }//fin del constructor

        /// <summary>
        /// Prepares one register: creates the proxy, derives the request and response paths, makes
        /// the server folder reachable if needed and loads the terminal id.
        /// </summary>
        public ProcesarTarjeta(string codigo_local, string numero_caja, string direccion_servidor, string UbicacionLogicaNegocios, object Conexion)
        {
            strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            objConexion = Conexion;

            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(strUbicacionLogicaNegocios, objConexion);

            this.codigo_local = codigo_local;
            this.numero_caja = numero_caja;
            this.direccion_servidor = direccion_servidor;
            // The request file is shared by every register of the store, e.g. codigo_local 5 gives
            // Entra5.dat; the response file is per register, e.g. local 5 and caja 2 give R52.dat.
            archivoentrada = direccion_servidor + "\\Entra" + codigo_local + ".dat";
            archivorespuesta = direccion_servidor + "\\R" + codigo_local + numero_caja + ".dat";
            try
            {
                // When the folder is not reachable, a batch file that maps it with net use under a
                // fixed account is written and started without waiting, so the folder may still be
                // missing right after the constructor returns.
                if (!Directory.Exists(direccion_servidor))
                {
                    String cadena = "net use " + direccion_servidor + "  CONTRASENA_PLACEHOLDER /u:Administrador";
                    File.WriteAllText("C:\\WINDOWS\\system32\\habilitarcarpeta.bat", cadena);
                    Process compilador = new Process();
                    compilador.StartInfo.FileName = "C:\\WINDOWS\\system32\\habilitarcarpeta.bat";
                    compilador.Start();
                }
                // Terminal id of this store and register; both values are passed through
                // EscaparSql before being placed in the query.
                System.Data.DataTable dt=facturaPV.EjecutarConsulta("select * from dbo.DF_PARAMETROSCAJA with(nolock) where oficina='"
                    + EscaparSql(codigo_local) + "' and caja='" + EscaparSql(numero_caja) + "'");
                id_terminal = dt.Rows[0]["tid"].ToString();
            }
            catch
            {
                // Any failure above, including no matching row, leaves this sentinel, which
                // Requerimiento_autorizacion checks to refuse with the message that the register
                // data was not loaded.
                id_terminal = "11111111";
            }
        }//fin del metodo

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null stays null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Strips double quotes so a path can be wrapped in new quotes inside the move command
        /// EnviarXML writes; null stays null.
        /// </summary>
        private static string QuitarComillas(string valor)
        {
            return valor == null ? null : valor.Replace("\"", "");
        }

        /// <summary>
        /// Rebuilds track 1 as number^name^rest: the first character is kept, digits up to the
        /// first non-digit extend the number, every later non-digit goes to the name and every
        /// later digit to the rest. The name loses its first and last character and needs at least
        /// two non-digits. Example: B4111^AB^2512 gives B4111, name ^AB^ trimmed to AB, rest 2512,
        /// so B4111^AB^2512; for such input, running it again on its own output gives the same
        /// string.
        /// </summary>
        public string DevolverTramas(string cadena)
        {
            string track_1 = cadena[0].ToString();           
            string track_2 = "";
            bool enTrack1 = true;
            string nombre = "";
            char[] numeros = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            for (int i = 1; i < cadena.Length; i++)
            {
                if (numeros.Contains(cadena[i]))
                {
                    if (enTrack1)
                        track_1 += cadena[i];
                    else
                    {
                        track_2 += cadena[i];
                    }
                }
                else
                {
                    enTrack1 = false;
                    nombre += cadena[i];
                }
            }
            nombre_cliente = nombre.Substring(1, nombre.Length - 2);
            return track_1 + "^" + nombre.Substring(1, nombre.Length - 2) + "^" + track_2;
        }
        /// <summary>
        /// Reduces track 2 to digits: those before the first non-digit form the first part, all
        /// later digits are concatenated into the second part with every other non-digit dropped,
        /// joined by '='; e.g. 4111D2512 gives 4111=2512.
        /// </summary>
        public string DevolverTramas1(string cadena)
        {
            string track_1 = "";
            string track_2 = "";
            bool enTrack1 = true;
            char[] numeros = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            for (int i = 0; i < cadena.Length; i++)
            {
                if (numeros.Contains(cadena[i]))
                {
                    if (enTrack1)
                        track_1 += cadena[i];
                    else
                    {
                        track_2 += cadena[i];
                    }
                }
                else
                {
                    enTrack1 = false;
                }
            }

            return track_1 + "=" + track_2;
        }

        /// <summary>
        /// Takes the first two entries longer than 22 characters from the raw reader lines, track 1
        /// then track 2 in reading order; a missing one stays null, which the caller treats as a
        /// bad swipe, and shorter lines such as empty ones are skipped.
        /// </summary>
        public string[] RevisarPasoTarjeta(string[] datosleidos)
        {
            string[] respuestar = new string[2];
            int encontro=0;
            for(int i=0;i<datosleidos.Length;i++)
                if (datosleidos[i].Length > 22 && encontro<2)
                {
                    respuestar[encontro] = datosleidos[i];
                    encontro=encontro+1;
                }
            return respuestar;
        }

        /// <summary>
        /// Appends one line dumping the table (row index, then column name and value pairs) plus
        /// the current time to REspu.txt in the server folder; a null table logs a note instead.
        /// </summary>
        public void ImprimirRespuesta(DataTable imp)
        {
            string texto = "";
            if (imp != null)
            {
                for (int j = 0; j < imp.Rows.Count; j++)
                {
                    texto = texto + "fila " + j.ToString();
                    for (int i = 0; i < imp.Columns.Count; i++)
                    {
                        texto = texto + imp.Columns[i].ColumnName + " " + imp.Rows[j][i].ToString()+" ";
                    }
                }
            }
            else
                texto = texto + "la tabla respuesta es nula " + DateTime.Now.ToString();
            string nombrear = "\\REspu.txt";
            nombrear = direccion_servidor + nombrear;
            // Opened in append mode, so each call adds a line and the file keeps growing.
            StreamWriter escritor = new StreamWriter(nombrear, true);
            escritor.WriteLine(texto + DateTime.Now.ToString());
            escritor.Close();
        }
        /// <summary>
        /// Runs one authorization end to end and returns a table named Autorizacion with either the
        /// approval columns or one error column. total and iva are decimal strings using '.' or ','
        /// as separator.
        /// </summary>
        public DataTable Requerimiento_autorizacion(string[] trama1, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion)
        {
            DataTable respuesta;
            if (id_terminal != "11111111")
            {
                string[] datos = RevisarPasoTarjeta(trama1);
                respuesta = new DataTable("Autorizacion");
                if (datos[0] != null && datos[1] != null)
                {
                    // Cleared before DevolverTramas sets it again, so the previous customer's name
                    // is not carried over.
                    nombre_cliente = "";
                    this.total = total;
                    this.tipo_diferido = tipo_diferido;
                    // Months padded to 2 and CVV to 4 digits, e.g. 3 becomes 03 and 12 becomes
                    // 0012.
                    this.numero_meses = numero_meses.PadLeft(2, '0');
                    this.iva = iva;
                    this.codigo_verificacion = codigo_verificacion.PadLeft(4, '0');
                    // Reset the shared flags so the checks after the wait loop reflect only this
                    // request.
                    escritura = false;
                    lectura = false;
                    string[] LecturaTarjeta = datos;
                    string tipo_envio = "1";
                    // Placeholders for the outgoing message; numero_autorizacion and
                    // codigo_respuesta are replaced by any reply, lote only on approval.
                    numero_autorizacion = "000000";
                    codigo_respuesta = "00";
                    lote = "000000";
                    interes = "000000000000";
                    // Drops the first and last character of each raw track line before splitting
                    // it into fields.
                    string trk1 = LecturaTarjeta[0].Substring(1, LecturaTarjeta[0].Length - 2);
                    trk1 = DevolverTramas(trk1);
                    string trk2 = LecturaTarjeta[1].Substring(1, LecturaTarjeta[1].Length - 2);
                    trk2 = DevolverTramas1(trk2);
                    char[] delimitador = new char[] { '.', ',' };
                    string[] listado = trk1.Split('^');
                    string numero_tarjeta = "0";
                    string envio = tipo_envio;
                    // listado[0] is the format character plus the card digits, so one less gives
                    // the digit count; e.g. B followed by 16 digits gives 16, sent as the length
                    // field.
                    int longitud = listado[0].Length;
                    string cadena_envio = "";
                    longitud--;
                    cadena_envio = longitud.ToString();
                    envio += cadena_envio;
                    // The number field on the wire is zeros, 14 wide for a 14-digit card and 16
                    // wide otherwise; longitud becomes that width because every response offset
                    // below is shifted by it, while cadena_envio keeps the real count, e.g. 15
                    // digits send 15 with a 16-zero field.
                    if (longitud != 14)
                    {
                        numero_tarjeta = numero_tarjeta.PadLeft(16, '0');
                        longitud = 16;
                    }
                    else
                    {
                        numero_tarjeta = numero_tarjeta.PadLeft(14, '0');
                    }
                    if (Convert.ToInt32(cadena_envio) >= 14)//revisar que si es menor no haga nada pq son pasos de tarjetas sin leer los datos
                    {
                        // Position matters: type 1, length 2, number, expiry 4, amount 12, MMDD 4,
                        // HHmmss 6, store 3, register 3, credit type, months 2, authorization 6,
                        // audit 6, response code 2, terminal id, track 2 length and data, IVA 12,
                        // batch 6, interest 12, CVV 4, track 1 and 200 spaces.
                        envio += numero_tarjeta;//numero de tarjeta
                        envio += "0000";//fecha de caducidad
                        // Amount becomes 10 integer digits plus 2 decimals with no separator: 25.5
                        // gives 0000000025 and 50, so 000000002550; 25 gives 000000002500.
                        string[] tot = total.Split(delimitador);
                        string valor = tot[0].PadLeft(10, '0');
                        if (tot.Length > 1)
                            valor += tot[1].PadRight(2, '0');
                        else
                            valor += "00";
                        envio += valor;//valor
                        // Date and time come from facturaPV.ObtenerFecha rather than the local
                        // clock; the same value later fills fecha_aprobacion and hora_aprobacion.
                        DateTime fecha = facturaPV.ObtenerFecha();
                        string mes = fecha.Month.ToString().PadLeft(2, '0');
                        string dia = fecha.Day.ToString().PadLeft(2, '0');
                        string fecha_completa = mes + dia;
                        envio += fecha_completa;//fecha de transaccion
                        string hora = fecha.Hour.ToString().PadLeft(2, '0');
                        string minuto = fecha.Minute.ToString().PadLeft(2, '0');
                        string segundo = fecha.Second.ToString().PadLeft(2, '0');
                        string hora_completa = hora + minuto + segundo;
                        envio += hora_completa;//hora de transaccion
                        // Store is left-padded and register right-padded, e.g. 5 becomes 005 and 2
                        // becomes 200; GuardarTrama pads the register the same way so stored rows
                        // match the message.
                        envio += codigo_local.PadLeft(3, '0');//codigo de local
                        envio += numero_caja.PadRight(3, '0');//codigo de caja
                        envio += tipo_diferido; //tipo de transaccion
                        envio += numero_meses.PadLeft(2, '0');//numero de meses
                        envio += numero_autorizacion;// numero de autorizacion
                        // Next audit number is the table maximum plus one, 1 when the table is
                        // empty; e.g. a maximum of 41 sends 000042.
                        numero_auditoria = Convert.ToInt32(facturaPV.EjecutarConsulta("SELECT ISNULL(max(numero_auditoria),0) AS numero FROM dbo.DF_TRAMAS with(nolock)").Rows[0][0]) + 1;
                        envio += numero_auditoria.ToString().PadLeft(6, '0');//numero de auditoria
                        envio += codigo_respuesta;//codigo de respuesta
                        envio += id_terminal;
                        // Track 2 length is written as plain digits without padding; the response
                        // offsets below add trk2.Length to reach the fields after track 2.
                        envio += trk2.Length.ToString();
                        envio += trk2;//longitud de track 2 y track 2
                        // IVA uses the same 12-digit form as the amount and is kept in this.iva,
                        // which GuardarTrama writes; the approval row still gets the caller's
                        // original iva string.
                        string[] iv = iva.Split(delimitador);
                        this.iva = iv[0].PadLeft(10, '0');
                        if (iv.Length > 1)
                            this.iva += iv[1].PadRight(2, '0');
                        else
                            this.iva += "00";
                        envio += this.iva;//iva o base imponible
                        envio += lote;// lote
                        envio += interes;//interes
                        envio += this.codigo_verificacion;//codigo de verificacion
                        envio += trk1;//trak I
                        envio += " ".PadRight(200, ' ');//filler
                        string nombre = archivoentrada;
                        // Resets the response file to '*' plus 500 spaces before sending, so a
                        // leftover answer from an earlier request is not read as this one's reply.
                        File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                        // Up to 10 tries one second apart waiting for the shared request file to
                        // be free; about ten seconds without that ends in the timeout error.
                        for (int i = 0; i < 10; i++)
                        {
                            FileStream fs = new FileStream(nombre, FileMode.Open, FileAccess.Read);
                            StreamReader sr = new StreamReader(fs);
                            string primero = sr.ReadLine();
                            // The readers are closed before WriteAllText rewrites the same file.
                            if (primero[0].Equals('*'))
                            {
                                escritura = true;
                                sr.Close();
                                fs.Close();
                                sr.Dispose();
                                fs.Dispose();
                                File.WriteAllText(archivoentrada, envio);
                                // Logs the outgoing message before waiting; the expiry is the
                                // first four characters of the field after the name. If saving
                                // fails, a noguardo file named after the current time, with / and
                                // : replaced by _, is written to C:\ instead.
                                if (!GuardarTrama(tipo_envio, cadena_envio, numero_tarjeta, listado[2].Substring(0, 4), valor, fecha_completa, hora_completa, tipo_diferido, this.numero_meses, numero_autorizacion, numero_auditoria.ToString().PadLeft(6, '0'),
                                    codigo_respuesta, trk2.Length.ToString(), trk2, trk1, null, null, null, null, interes))
                                {
                                    String archivoNoGuardo = "noguardo" + DateTime.Now.ToString() + "";
                                    archivoNoGuardo = archivoNoGuardo.Replace('/', '_');
                                    archivoNoGuardo = archivoNoGuardo.Replace(':', '_');
                                    archivoNoGuardo = "C:\\" + archivoNoGuardo + ".txt";
                                    File.WriteAllText(archivoNoGuardo, "No guardo trama de envio " + numero_auditoria.ToString().PadLeft(6, '0'));
                                }
                                string nombrerespuesta = archivorespuesta;
                                // Short pause after writing, then up to 60 one-second polls of the
                                // response file.
                                Thread.Sleep(200);
                                for (int j = 0; j < 60; j++)//esperar la respuesta hasta un minuto
                                {
                                    string texto = File.ReadAllText(nombrerespuesta);
                                    // A first character other than '*' means the switch answered;
                                    // the reply follows the request layout, so with a 16-wide
                                    // number the authorization sits at 55 for 6 characters and the
                                    // code at 67 for 2.
                                    if (texto[0] != '*')
                                    {
                                        lectura = true;
                                        numero_autorizacion = texto.Substring(39 + longitud, 6);
                                        codigo_respuesta = texto.Substring(51 + longitud, 2);
                                        // Approved only when the code is 00 and a non-zero
                                        // authorization came back; anything else becomes an error
                                        // row.
                                        if (codigo_respuesta.Equals("00") && numero_autorizacion != "000000")
                                        {
                                            respuesta.Columns.Add("lote");
                                            respuesta.Columns.Add("caja");
                                            respuesta.Columns.Add("tid");
                                            respuesta.Columns.Add("numero_tarjeta");
                                            respuesta.Columns.Add("fecha_caducidad");
                                            respuesta.Columns.Add("numero_auditoria");
                                            respuesta.Columns.Add("adquiriente");
                                            respuesta.Columns.Add("fecha_aprobacion");
                                            respuesta.Columns.Add("hora_aprobacion");
                                            respuesta.Columns.Add("numero_autorizacion");
                                            respuesta.Columns.Add("valor");
                                            respuesta.Columns.Add("iva");
                                            respuesta.Columns.Add("interes");
                                            respuesta.Columns.Add("total");
                                            respuesta.Columns.Add("mensaje");
                                            respuesta.Columns.Add("nombre_cliente");
                                            respuesta.Columns.Add("banco");
                                            DataRow fila = respuesta.NewRow();
                                            // Fields after track 2 start at 75 + longitud +
                                            // trk2.Length: batch 6, interest 12 at 81, bank 50 at
                                            // 93, acquirer 50 at 143, total 12 at 193, message 80
                                            // at 205; e.g. width 16 and a 37-character track 2 put
                                            // the batch at 128.
                                            lote = texto.Substring(75 + longitud + trk2.Length, 6);
                                            fila["lote"] = texto.Substring(75 + longitud + trk2.Length, 6);
                                            fila["caja"] = numero_caja;
                                            fila["tid"] = id_terminal;
                                            // The reply carries its own two-digit number length at
                                            // positions 1 and 2, used to cut the displayed card
                                            // number from position 3.
                                            int tam = Convert.ToInt32(texto.Substring(1, 2));
                                            fila["numero_tarjeta"] = texto.Substring(3, tam);
                                            // Expiry shown with a slash after two characters, e.g.
                                            // 2512 becomes 25/12.
                                            fila["fecha_caducidad"] = listado[2].Substring(0, 4).Insert(2, "/");
                                            fila["numero_auditoria"] = numero_auditoria.ToString().PadLeft(6, '0');
                                            fila["adquiriente"] = texto.Substring(143 + longitud + trk2.Length, 50);
                                            fila["fecha_aprobacion"] = fecha.ToShortDateString();
                                            fila["hora_aprobacion"] = fecha.ToLongTimeString();
                                            fila["numero_autorizacion"] = numero_autorizacion;
                                            fila["valor"] = total;
                                            fila["iva"] = iva;
                                            fila["nombre_cliente"] = nombre_cliente;
                                            // 12-digit amounts get the current culture's decimal
                                            // separator before the last two digits, e.g.
                                            // 000000000350 becomes 0000000003.50 and parses as
                                            // 3.50 in that culture.
                                            interes = texto.Substring(81 + longitud + trk2.Length, 12);
                                            CultureInfo localGet = Application.CurrentCulture;
                                            string localS = localGet.NumberFormat.NumberDecimalSeparator;
                                            interes = interes.Insert(10, localS);
                                            decimal valorInteres = Convert.ToDecimal(interes);
                                            fila["interes"] = valorInteres;
                                            string funcionavalor = texto.Substring(193 + longitud + trk2.Length, 12);
                                            funcionavalor = funcionavalor.Insert(10, localS);
                                            decimal valorTotal = Convert.ToDecimal(funcionavalor);
                                            fila["total"] = valorTotal;
                                            fila["mensaje"] = texto.Substring(205 + longitud + trk2.Length, 80).Trim();
                                            fila["banco"] = texto.Substring(93 + longitud + trk2.Length, 50);
                                            respuesta.Rows.Add(fila);
                                        }
                                        else
                                        {
                                            // A rejection looks up a readable message in
                                            // DF_RESPUESTAS by code and falls back to the raw code
                                            // when no row exists.
                                            System.Data.DataTable dt = facturaPV.EjecutarConsulta("select * from dbo.DF_RESPUESTAS with(nolock) where codigo_respuesta='" + EscaparSql(codigo_respuesta) + "'");
                                            respuesta.Columns.Add("error");
                                            DataRow fila = respuesta.NewRow();
                                            if(dt.Rows.Count>0)
                                                fila["error"] = dt.Rows[0]["mensaje"].ToString();
                                            else
                                                fila["error"] = codigo_respuesta.ToString();
                                            respuesta.Rows.Add( fila);
                                        }
                                        // Logs the reply with fields cut from it: date at
                                        // 19+longitud, time at 23+longitud, audit at 45+longitud,
                                        // plus bank, acquirer, total, message and interest; on
                                        // approval this.lote already holds the returned batch, so
                                        // it is stored too.
                                        bool resultado = GuardarTrama(tipo_envio, cadena_envio, texto.Substring(3, longitud), listado[2].Substring(0, 4), valor, texto.Substring(19 + longitud, 4),
                                            texto.Substring(23 + longitud, 6), tipo_diferido, this.numero_meses, numero_autorizacion, texto.Substring(45 + longitud, 6), codigo_respuesta, trk2.Length.ToString(),
                                            trk2, trk1, texto.Substring(93 + longitud + trk2.Length, 50), texto.Substring(143 + longitud + trk2.Length, 50), texto.Substring(193 + longitud + trk2.Length, 12),
                                            texto.Substring(205 + longitud + trk2.Length, 80), texto.Substring(81 + longitud + trk2.Length, 12));
                                        if (!resultado)
                                        {
                                            String archivoNoGuardo = "noguardo1" + DateTime.Now.ToString() + "";
                                            archivoNoGuardo = archivoNoGuardo.Replace('/', '_');
                                            archivoNoGuardo = archivoNoGuardo.Replace(':', '_');
                                            archivoNoGuardo = "C:\\" + archivoNoGuardo + ".txt";
                                            File.WriteAllText(archivoNoGuardo, "No guardo trama de respuesta " + numero_auditoria.ToString().PadLeft(6, '0'));
                                        }
                                        // Frees the response file and leaves the poll loop.
                                        File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                                        j = 61;
                                        break;
                                    }
                                    else
                                        Thread.Sleep(1000);
                                }
                                // Leaves the outer loop after the single send so the message is
                                // never written twice.
                                i = 10;
                                break;
                            }
                            // File was busy: close it and retry after a second.
                            sr.Close();
			    fs.Close();
                            sr.Dispose();
                            fs.Dispose();
                            Thread.Sleep(1000);
                        }

                        // Not sent within the tries means the switch never saw the request, so no
                        // reversal is attempted.
                        if (!escritura)
                        {
                            respuesta.Columns.Add("error");
                            DataRow fila = respuesta.NewRow();
                            fila["error"] = "No envío el requerimiento tiempo vencido";
                            respuesta.Rows.Add(fila);
                        }
                        else
                        {
                            // Sent but unanswered: the authorization may have gone through, so a
                            // type 3 message built from the same request is sent to reverse it.
                            if (!lectura)
                            {
                                bool enviar_anulacion = Reversa_autorizacion(respuesta, "3", envio, trk1, trk2);
                                // When Reversa_autorizacion cannot send it adds its own error row,
                                // so only the sent case is reported here.
                                if (enviar_anulacion)
                                {
                                    respuesta.Columns.Add("error");
                                    DataRow fila = respuesta.NewRow();
                                    fila["error"] = "No obtuvo respuesta y envió una anulación";
                                    respuesta.Rows.Add(fila);
                                }
                            }
                        }
                    }
                    else
                    {
                        respuesta.Columns.Add("error");
                        DataRow fila = respuesta.NewRow();
                        fila["error"] = "No encuentra el número de la tarjeta, si es la primera vez que paso la tarjeta inténtelo otra vez ";
                        respuesta.Rows.Add(fila);
                    }
                }
                else
                {
                    respuesta.Columns.Add("error");
                    DataRow fila = respuesta.NewRow();
                    fila["error"] = "Vuelva a pasar la tarjeta";
                    respuesta.Rows.Add(fila);
                }
            }
            else
            {
                respuesta = new DataTable("Autorizacion");
                respuesta.Columns.Add("error");
                DataRow fila = respuesta.NewRow();
                fila["error"] = "No se cargaron los datos de la caja";
                respuesta.Rows.Add(fila);
            }
            return respuesta;
        }//fin del metodo de requerimiento de autorizacion

        /// <summary>
        /// Resends envio with its first character replaced by tipo_transaccion after an 8 second
        /// pause, waiting up to 10 tries 300 ms apart for the request file to be free. After
        /// writing and logging it waits 15 seconds and resets the response file without reading any
        /// reply. Returns true only when the message was written; otherwise adds an error row to
        /// respuesta.
        /// </summary>
        public bool Reversa_autorizacion(DataTable respuesta, string tipo_transaccion, string envio, string trk1, string trk2)
        {
            Thread.Sleep(8000);
            string envioReversa = envio;
            envioReversa = tipo_transaccion + envioReversa.Substring(1);
            bool res = false;
            string rutaEntrada = archivoentrada;
            // Field width comes back from the length digits at positions 1 and 2: 14 stays 14,
            // anything else becomes 16, as when the request was built; longitud keeps the real
            // count for the log.
            int tam = Convert.ToInt32(envioReversa.Substring(1, 2));
            string longitud = tam.ToString();
            if (tam != 14)
            {
                tam = 16;
            }
            File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
            for (int i = 0; i < 10; i++)
            {
                string primero = File.ReadAllText(rutaEntrada);
                if (primero[0].Equals('*'))
                {
                    res = true;
                    FileStream fs = new FileStream(rutaEntrada, FileMode.Open, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine(envioReversa);
                    sw.Close();
                    fs.Close();
                    sw.Dispose();
                    fs.Dispose();
                    // Log fields are cut from the message by offset: number at 3, expiry at 3+tam,
                    // amount at 7+tam, date, time, credit type at 35+tam, months, authorization,
                    // audit, code at 51+tam and track 2 length at 61+tam, leaving 8 characters of
                    // terminal id from 53+tam.
                    GuardarTrama("3", longitud, envioReversa.Substring(3, tam), envioReversa.Substring(3 + tam, 4), envioReversa.Substring(7 + tam, 12), envioReversa.Substring(19 + tam, 4),
                        envioReversa.Substring(23 + tam, 6), envioReversa.Substring(35 + tam, 2), envioReversa.Substring(37 + tam, 2), envioReversa.Substring(39 + tam, 6), envioReversa.Substring(45 + tam, 6), envioReversa.Substring(51 + tam, 2),
                        envioReversa.Substring(61 + tam, 2), trk2, trk1,null,null,null,null,"000000000000");
                    i = 11;
                    break;
                }
                Thread.Sleep(300);
            }
            // Fixed wait for the switch to consume the reversal; any reply is cleared by the reset
            // that follows.
            Thread.Sleep(15000);
            File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
            if (!res)
            {
                respuesta.Columns.Add("error");
                DataRow fila = respuesta.NewRow();
                fila["error"] = "No envío anulación tiempo vencido";
                respuesta.Rows.Add(fila);
            }
            return res;
        }//fin de la reversa

        /// <summary>
        /// Voids an approved transaction found by its audit and authorization numbers: the stored
        /// DF_TRAMAS row is turned back into a type 3 message with fresh date and time, sent
        /// through the same files, and both the void and its reply are logged. Returns approval
        /// columns, or one error column when the original is missing, the file stays busy or no
        /// reply arrives.
        /// </summary>
        public DataTable Requerimiento_anulazion(string numero_auditoria, string numero_autorizacion)
        {
            DataTable respuesta = new DataTable("Autorizacion");
            escritura = false;
            lectura = false;
            nombre_cliente = "";
            System.Data.DataTable dtdat = facturaPV.EjecutarConsulta("select * from dbo.DF_TRAMAS with(nolock) where numero_autorizacion='" + EscaparSql(numero_autorizacion) + "' and numero_auditoria='" + EscaparSql(numero_auditoria) + "'");
            if (dtdat.Rows.Count > 0)
            {//verificar si la autorizacion si existe si no existe error de que no existe
                escritura = false;
                // Width comes from the stored digit count with the authorization rule: 14 stays,
                // anything else becomes 16.
                int tam = Convert.ToInt32(dtdat.Rows[0]["longitud"].ToString());
                // Refills nombre_cliente from the stored track 1 for the approval row.
                string trackI = DevolverTramas(dtdat.Rows[0]["trackI"].ToString());
                if (tam != 14)
                {
                    tam = 16;
                }
                string track2 = dtdat.Rows[0]["trackII"].ToString();
                string envio = "3";
                string fecha = DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string numero_tarjeta = "0";
                string hora = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                string numero_meses = dtdat.Rows[0]["tipo_credito"].ToString();
                // Columns 1 to 21 of DF_TRAMAS are copied by position, so the message is right
                // only while the table's column order matches the wire layout; date, time and the
                // card number, sent as zeros of width tam, are replaced.
                for (int i = 1; i < 22; i++)
                {
                    if (dtdat.Columns[i].ColumnName.Equals("fecha_transaccion"))
                        envio += fecha;
                    else
                        if (dtdat.Columns[i].ColumnName.Equals("hora_transaccion"))
                        envio += hora;
                    else
                            if (dtdat.Columns[i].ColumnName.Equals("numero_tarjeta"))
                        envio += numero_tarjeta.PadRight(tam, '0');
                    else
                                if (dtdat.Columns[i].ColumnName.Equals("numero_meses"))
                    {
                        // numero_meses here holds the stored tipo_credito; when it is 00 the
                        // months field is sent as 00, otherwise the stored months value.
                        if (numero_meses == "00")
                            envio += "00";
                        else
                            envio += dtdat.Rows[0][i];
                    }
                    else
                        envio += dtdat.Rows[0][i];
                }
                string relleno = " ";
                envio += relleno.PadRight(200, ' ');
                string rutaEntrada = archivoentrada;
                // Same free-file wait as authorization, but 10 tries 300 ms apart.
                for (int i = 0; i < 10; i++)
                {
                    FileStream fs = new FileStream(rutaEntrada, FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fs);
                    string primero = sr.ReadLine();
                    if (primero[0].Equals('*'))
                    {
                        escritura = true;
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        File.WriteAllText(archivoentrada, envio);
                        // Logs the outgoing void as a copy of the original row with type 3 and the
                        // new date and time.
                        GuardarTramaAnulacion(dtdat.Rows[0], "3", fecha, hora);
                        string nombrerespuesta = archivorespuesta;
                        Thread.Sleep(200);
                        // Replies are awaited for only 12 polls 400 ms apart, about five seconds,
                        // far shorter than the minute given to authorizations.
                        for (int j = 0; j < 12; j++)
                        {
                            string texto = File.ReadAllText(nombrerespuesta);
                            if (texto[0] != '*')
                            {
                                lectura = true;
                                // Offsets after track 2 use the stored trackII length, since a
                                // void reads no new track data.
                                numero_autorizacion = texto.Substring(39 + tam, 6);
                                codigo_respuesta = texto.Substring(51 + tam, 2);
                                string fecha_a = DateTime.Now.ToShortDateString();
                                string hora_a = DateTime.Now.ToLongTimeString();
                                // Unlike authorization, code 00 alone counts as success, and the
                                // row has no banco column.
                                if (codigo_respuesta.Equals("00"))
                                {
                                    respuesta.Columns.Add("lote");
                                    respuesta.Columns.Add("caja");
                                    respuesta.Columns.Add("tid");
                                    respuesta.Columns.Add("numero_tarjeta");
                                    respuesta.Columns.Add("fecha_caducidad");
                                    respuesta.Columns.Add("numero_auditoria");
                                    respuesta.Columns.Add("adquiriente");
                                    respuesta.Columns.Add("fecha_aprobacion");
                                    respuesta.Columns.Add("hora_aprobacion");
                                    respuesta.Columns.Add("numero_autorizacion");
                                    respuesta.Columns.Add("valor");
                                    respuesta.Columns.Add("iva");
                                    respuesta.Columns.Add("interes");
                                    respuesta.Columns.Add("total");
                                    respuesta.Columns.Add("mensaje");
                                    respuesta.Columns.Add("nombre_cliente");
                                    DataRow fila = respuesta.NewRow();
                                    lote = texto.Substring(75 + tam + track2.Length, 6);
                                    fila["lote"] = texto.Substring(75 + tam + track2.Length, 6);
                                    fila["caja"] = numero_caja;
                                    fila["tid"] = id_terminal;
                                    fila["numero_tarjeta"] = texto.Substring(3, tam);
                                    // Expiry, audit and authorization numbers, amount and IVA come
                                    // from the stored row; the stored 12-digit amount and IVA are
                                    // converted like the reply amounts.
                                    fila["fecha_caducidad"] = dtdat.Rows[0]["fecha_caducidad"].ToString().Insert(2, "/");

                                    fila["numero_auditoria"] = dtdat.Rows[0]["numero_auditoria"].ToString();
                                    fila["adquiriente"] = texto.Substring(143 + tam + track2.Length, 50);
                                    fila["fecha_aprobacion"] = fecha_a;
                                    fila["hora_aprobacion"] = hora_a;
                                    fila["numero_autorizacion"] = dtdat.Rows[0]["numero_autorizacion"].ToString();
                                    CultureInfo localGet = Application.CurrentCulture;
                                    string localS = localGet.NumberFormat.NumberDecimalSeparator;
                                    string funcionavalor = dtdat.Rows[0]["valor"].ToString().Insert(10, localS);
                                    decimal valorTransaccion = Convert.ToDecimal(funcionavalor);
                                    fila["valor"] = valorTransaccion;
                                    string funcionaiva = dtdat.Rows[0]["iva"].ToString().Insert(10, localS);
                                    decimal valorIva = Convert.ToDecimal(funcionaiva);
                                    fila["iva"] = valorIva;
                                    interes = texto.Substring(81 + tam + track2.Length, 12);
                                    interes = interes.Insert(10, localS);
                                    decimal valorInteres = Convert.ToDecimal(interes);
                                    fila["interes"] = valorInteres;
                                    string funcionavalor1 = texto.Substring(193 + tam + track2.Length, 12);
                                    funcionavalor1 = funcionavalor1.Insert(10, localS);
                                    decimal valorTotal = Convert.ToDecimal(funcionavalor1);
                                    fila["total"] = valorTotal;
                                    // Message runs from offset 205 to the end of the reply,
                                    // untrimmed.
                                    fila["mensaje"] = texto.Substring(205 + tam + track2.Length);
                                    fila["nombre_cliente"] = nombre_cliente;
                                    respuesta.Rows.Add(fila);
                                }
                                else
                                {
                                    System.Data.DataTable dt = facturaPV.EjecutarConsulta("select * from dbo.DF_RESPUESTAS with(nolock) where codigo_respuesta='" + EscaparSql(codigo_respuesta) + "'");
                                    respuesta.Columns.Add("error");
                                    DataRow fila = respuesta.NewRow();
                                    if (dt.Rows.Count > 0)
                                        fila["error"] = dt.Rows[0]["mensaje"].ToString();
                                    else
                                        fila["error"] = codigo_respuesta.ToString();
                                    respuesta.Rows.Add(fila);
                                }
                                // Logs the reply: the type is the reply's own first character, and
                                // the stored promotional message is taken from offset 287 onward.
                                GuardarTramaAnulacionRespuesta(dtdat.Rows[0], texto.Substring(0, 1), texto.Substring(19 + tam, 4),
                                    texto.Substring(23 + tam, 6), numero_autorizacion, texto.Substring(45 + tam, 6), texto.Substring(93 + tam + track2.Length, 50),
                                    texto.Substring(143 + tam + track2.Length, 50), texto.Substring(193 + tam + track2.Length, 12),
                                    texto.Substring(287 + tam + track2.Length), texto.Substring(81 + tam + track2.Length, 12), codigo_respuesta);
                                // Frees the response file and leaves both loops.
                                File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                                j = 12;
                                break;
                            }
                            Thread.Sleep(400);
                        }//fin del for j
                        i = 11;
                        break;
                    }
                    sr.Close();
		    fs.Close();
                    sr.Dispose();
                    fs.Dispose();
                    Thread.Sleep(300);
                }//fin del for 10 vuelta
                if (!escritura)
                {
                    respuesta.Columns.Add("error");
                    DataRow fila = respuesta.NewRow();
                    fila["error"] = "No envío la anulación tiempo vencido";
                    respuesta.Rows.Add(fila);
                }
                else
                {
                    if (!lectura)
                    {
                        // Resets the response file so a late reply is not read by the next
                        // request.
                        File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                        respuesta.Columns.Add("error");
                        DataRow fila = respuesta.NewRow();
                        fila["error"] = "No obtuvo respuesta intente mas tarde";
                        respuesta.Rows.Add(fila);
                    }
                }
            }//fin del if que me busca la autorizacion
            else
            {
                respuesta.Columns.Add("error");
                DataRow fila = respuesta.NewRow();
                fila["error"] = "No existe esa autorización";
                respuesta.Rows.Add(fila);
            }
            return respuesta;
        }//fin del metodo de anulacion

        /// <summary>
        /// Creates the late-bound FacturacionPV object on ipServer, which ObtenerRutaXMLLISA needs,
        /// then runs HabilitarCarpeta.bat from the system directory and waits for it to finish.
        /// </summary>
        public void HabilitarCarpetas(string ipServer)
        {
            conexion = Interaction.CreateObject("FacturacionPV", ipServer);//crear el Control

            string systemRoot = Environment.SystemDirectory;                
            Process compilador = new Process();
            compilador.StartInfo.FileName = systemRoot + "\\HabilitarCarpeta.bat";
            compilador.Start();
            compilador.WaitForExit();
       
        }//fin del metodo

        /// <summary>
        /// Reads the PUNTOVENTA / DIRRUTAXML_LISA parameter through the object created by
        /// HabilitarCarpetas.
        /// </summary>
        private string ObtenerRutaXMLLISA(string ipServer)
        {
            object ruta;
            ruta = Interaction.CallByName(conexion, "GetParametroAccesPoint", CallType.Method, "PUNTOVENTA", "DIRRUTAXML_LISA");
            return ruta.ToString();
        }//fin del metodo

        /// <summary>
        /// Moves an XML file to the folder read from DIRRUTAXML_LISA by writing MoverArchivos.bat
        /// in the current directory and starting it without waiting; OK means only that the batch
        /// started, and any exception, such as conexion not yet created, comes back as its message.
        /// </summary>
        public string EnviarXML(string DirXMLOrigen)
        {
            try
            {
                string DirXMLDestino = ObtenerRutaXMLLISA("\\192.168.238.155\\");
                string DirXMLOrD = QuitarComillas(DirXMLOrigen);
                string DirXMLH = "MoverArchivos.bat";
                
                // Both paths lose their quotes and are requoted so spaces survive; the destination
                // gets a backslash in front.
                File.WriteAllText(DirXMLH, "move \"" + DirXMLOrD + "\" " + "\"\\" + QuitarComillas(DirXMLDestino) + "\"");
                Process moverArchivos = new Process();
                moverArchivos.StartInfo.FileName = "MoverArchivos.bat";

                moverArchivos.Start();
                return "OK";
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }//fin del metodo


        /// <summary>
        /// Logs a void: an empty DF_TRAMAS schema is fetched with top 0, columns 1 to 21 are copied
        /// by position from the original row, then type, date and time are replaced. The table with
        /// its eight-column key goes to GrabarBarrasDescuento, and true means that call returned
        /// OK.
        /// </summary>
        public bool GuardarTramaAnulacion(DataRow fila, string transaccion, string fecha_transaccion, string hora_transaccion)
        {
            System.Data.DataTable dtdat = facturaPV.EjecutarConsulta("select top 0 * from dbo.DF_TRAMAS with(nolock)");
            dtdat.TableName = "DF_TRAMAS";
            DataRow filaTrama = dtdat.NewRow();
            filaTrama["transaccion"] = transaccion;
            for(int i=1;i<22;i++)
            {
                filaTrama[i] = fila[i];
            }
            filaTrama["fecha_transaccion"] = fecha_transaccion;
            filaTrama["hora_transaccion"] = hora_transaccion;
            dtdat.Rows.Add(filaTrama);
            // Key is type, date, time, store, register, authorization, audit and response code;
            // Transaccion resolves to the transaccion column because column lookup by name ignores
            // case when only one column matches.
            dtdat.PrimaryKey = new DataColumn[] { dtdat.Columns["Transaccion"],dtdat.Columns["fecha_transaccion"],dtdat.Columns["hora_transaccion"],
                dtdat.Columns["codigo_local"],dtdat.Columns["codigo_caja"],dtdat.Columns["numero_autorizacion"],dtdat.Columns["numero_auditoria"],
                dtdat.Columns["codigo_respuesta"]};
            return facturaPV.GrabarBarrasDescuento(dtdat).Equals("OK");
        }

        /// <summary>
        /// Same as GuardarTramaAnulacion, then also overwrites the reply fields: code,
        /// authorization, audit, interest, bank, issuer, total and message.
        /// </summary>
        public bool GuardarTramaAnulacionRespuesta(DataRow fila, string transaccion, string fecha_transaccion, string hora_transaccion, string num_auto,
            string num_audi,string banco,string emisor,string totalrespuesta,string mensaj,string inter,string codirespu)
        {
            System.Data.DataTable dtdat = facturaPV.EjecutarConsulta("select top 0 * from dbo.DF_TRAMAS with(nolock)");
            dtdat.TableName = "DF_TRAMAS";
            DataRow filaTrama = dtdat.NewRow();
            filaTrama["transaccion"] = transaccion;
            for (int i = 1; i < 22; i++)
            {
                filaTrama[i] = fila[i];
            }
            filaTrama["fecha_transaccion"] = fecha_transaccion;
            filaTrama["hora_transaccion"] = hora_transaccion;
            filaTrama["codigo_respuesta"] =codirespu; 
            filaTrama["numero_autorizacion"] = num_auto;
            filaTrama["numero_auditoria"] = num_audi;
            filaTrama["interes"] = inter;
            filaTrama["banco"] = banco;
            filaTrama["emisor"] = emisor;
            filaTrama["total"] = totalrespuesta;
            filaTrama["mensaje_promocional"] = mensaj;
            dtdat.Rows.Add(filaTrama);
            dtdat.PrimaryKey = new DataColumn[] { dtdat.Columns["Transaccion"],dtdat.Columns["fecha_transaccion"],dtdat.Columns["hora_transaccion"],
                dtdat.Columns["codigo_local"],dtdat.Columns["codigo_caja"],dtdat.Columns["numero_autorizacion"],dtdat.Columns["numero_auditoria"],
                dtdat.Columns["codigo_respuesta"]};
            return facturaPV.GrabarBarrasDescuento(dtdat).Equals("OK");
        }

        /// <summary>
        /// Builds one DF_TRAMAS row from the arguments plus instance fields (store, register padded
        /// as in the message, terminal id, iva, lote, codigo_verificacion) and saves it through
        /// GrabarBarrasDescuento; returns true only when that call returns OK.
        /// </summary>
        public bool GuardarTrama(string transaccion, string longitud,string numero_tarjeta,string fecha_caducidad, 
            string valor, string fecha_transaccion, string hora_transaccion,string tipo_cred, string numero_mes,
            string auto, string num_audi, string respu, string lon_track2, string track2, string track1, string banco, 
            string emisor, string totalrespuesta, string mensaj, string inter)
        {
            System.Data.DataTable dtdat = facturaPV.EjecutarConsulta("select top 0 * from dbo.DF_TRAMAS with(nolock)");
            dtdat.TableName = "DF_TRAMAS";
            DataRow fila = dtdat.NewRow();
            fila["transaccion"] = transaccion;
            fila["longitud"] = longitud;
            fila["numero_tarjeta"] = numero_tarjeta;
            fila["fecha_caducidad"] = fecha_caducidad;
            fila["valor"] = valor;
            fila["fecha_transaccion"] = fecha_transaccion;
            fila["hora_transaccion"] = hora_transaccion;
            fila["codigo_local"] = codigo_local;
            fila["codigo_caja"] = numero_caja.PadRight(3, '0');
            fila["tipo_credito"] = tipo_cred;
            fila["numero_meses"] = numero_mes;
            fila["numero_autorizacion"] = auto;
            fila["numero_auditoria"] = num_audi;
            fila["codigo_respuesta"] = respu;
            fila["terminal_id"] = id_terminal;
            fila["longitud_trackII"] = lon_track2;
            fila["trackII"] = track2;
            fila["iva"] = iva;
            fila["lote"] = lote;
            fila["interes"] = inter;
            fila["cvv"] = codigo_verificacion;
            fila["trackI"] = track1;
            fila["banco"] = banco;
            fila["emisor"] = emisor;
            fila["total"] = totalrespuesta;
            fila["mensaje_promocional"] = mensaj;
            dtdat.Rows.Add(fila);
            dtdat.PrimaryKey = new DataColumn[] { dtdat.Columns["Transaccion"],dtdat.Columns["fecha_transaccion"],dtdat.Columns["hora_transaccion"],
                dtdat.Columns["codigo_local"],dtdat.Columns["codigo_caja"],dtdat.Columns["numero_autorizacion"],dtdat.Columns["numero_auditoria"],
                dtdat.Columns["codigo_respuesta"]};
            return facturaPV.GrabarBarrasDescuento(dtdat).Equals("OK");
        }//fin del metodo guardar tarjeta
        
    }//fin de la clase ProcesarTarjza
}//fin del namespace
