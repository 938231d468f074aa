/*
 * Runs card payments at a till by exchanging fixed-width frames through two files in a shared
 * folder. A request is written into the Entra file only when its first character is '*', and the
 * reply is polled from the till's R file until its first character is no longer '*', after which
 * that file is set back to the '*' marker. Requerimiento_autorizacion sends a sale and falls back
 * to Reversa_autorizacion when no reply arrives; Requerimiento_anulazion rebuilds a stored frame
 * to void it. Every frame sent and every reply received is recorded through the GuardarTrama
 * methods, and GenerarResumenVentas builds a daily .Far file from those records.
 */
using System;
using System.Linq;
using System.Data;
using LogicaNegociosDataFast;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic;
namespace Credito
{
    public class ProcesarTarjeta
    {
        private string total;
        private string codigo_respuesta;
        private string codigo_local;
        private string numero_caja;
        private string tipo_diferido;
        private string numero_meses;
        private int numero_auditoria = 1;
        private string numero_autorizacion;
        private string id_terminal;
        /// <summary>
        /// Kept as a field, not a local, because Reversa_autorizacion adds its error row to the
        /// same table the calling request returns. Each request replaces it with a fresh table.
        /// </summary>
        private DataTable respuesta = new DataTable("Autorizacion");
        private string iva;
        private string lote;
        private string interes;
        private string codigo_verificacion;
        /// <summary>
        /// Static, so every ProcesarTarjeta in the process shares these two handshake flags; each
        /// request clears them before it starts.
        /// </summary>
        private static bool escritura = false;
        private static bool lectura = false;
        private string direccion_servidor;
        private string nombre_cliente = "";
        private string archivoentrada;
        private string archivorespuesta;
        private string archivogenerado;
        private ADM_DataFast logicanegocios = new ADM_DataFast();
        /// <summary>
        /// Set only by HabilitarCarpetas and read by ObtenerRutaXMLLISA, so HabilitarCarpetas must
        /// run first.
        /// </summary>
        private object conexion;
        /// <summary>
        /// When set, supplies the year used by GenerarResumenVentas; when null, the year comes from
        /// ObtenerFecha.
        /// </summary>
        private DateTime? fecha_resumen;

        public ProcesarTarjeta()
        {
        }

        public ProcesarTarjeta(string codigo_local, string numero_caja, string direccion_servidor)
        {
            this.codigo_local = codigo_local;
            this.numero_caja = numero_caja;
            this.direccion_servidor = direccion_servidor;
            // With codigo_local "015" and numero_caja "02", the request file is direccion_servidor
            // + "\Entra015.dat" and the reply file is direccion_servidor + "\R01502.dat". The
            // request file is shared by every till of the office, while each till has its own
            // reply file.
            archivoentrada = direccion_servidor + "\\Entra" + codigo_local + ".dat";
            archivorespuesta = direccion_servidor + "\\R" + codigo_local + numero_caja + ".dat";
            DataTable tabla = logicanegocios.ParametrosCaja(codigo_local,numero_caja);
            // ParametrosCaja must return at least one row, otherwise Rows[0] throws
            // IndexOutOfRangeException; the tid found here is written into every frame and every
            // saved record.
            id_terminal = tabla.Rows[0]["tid"].ToString();
        }
        
        // metodo que cambia de formato la informcion que esta almacenada en el chip.
        public String DevolverTramas(String cadena)
        {
            // The first character is always kept. Digits that follow it go to numero until the
            // first non-digit; after that, non-digits go to letras and digits go to resto. For
            // example, "B4111^DOE/J^2512" gives numero "B4111", letras "^DOE/J^" and resto "2512".
            string numero = cadena[0].ToString();
            string resto = "";
            bool verificador = true;
            string letras = "";
            char[] numeros={'0','1','2','3','4','5','6','7','8','9'};
            for (int i = 1; i < cadena.Length; i++)
            {
                if (numeros.Contains(cadena[i]))
                {

                    if (verificador == true)
                        numero += cadena[i];
                    else
                        resto += cadena[i];

                }
                else
                {
                    verificador = false;
                    letras += cadena[i];
                }


            }
            // Drops the first and last collected non-digit, so "^DOE/J^" becomes the name "DOE/J".
            // Fewer than two non-digits make Substring throw ArgumentOutOfRangeException.
            nombre_cliente = letras.Substring(1, letras.Length - 2);

            // Rebuilds the track with '^' separators, for example "B4111^DOE/J^2512"; the caller
            // then splits it back into three fields.
            return numero + "^" + letras.Substring(1, letras.Length - 2) + "^" + resto;
        }
        public String DevolverTramas1(String cadena)
        {
            // Unlike DevolverTramas, this starts at index 0 and throws away every non-digit.
            // Digits before the first non-digit become the part before '=', and all later digits
            // become the part after it, so "4111D2512" gives "4111=2512".
            string numero = "";
            string resto = "";
            bool verificador = true;
            char[] numeros = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            for (int i = 0; i < cadena.Length; i++)
            {
                if (numeros.Contains(cadena[i]))
                {
                    if (verificador == true)
                        numero += cadena[i];
                    else
                        resto += cadena[i];

                }
                else
                {
                    verificador = false;
                }


            }

            return numero + "=" + resto;
        }

        // metodo que procesa la trama de requerimiento de autorizacion.
        public DataTable Requerimiento_autorizacion(string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion)
        {
            // A new table on every call, so the columns added below never clash with the columns
            // from an earlier call.
            respuesta = new DataTable("Autorizacion");
            // Requires exactly three track pieces; any other count returns only the "Vuelva a
            // pasar la tarjeta" error row.
            if (trama.Length == 3)                                                      // si la trama esta bien formada, es decir, no esta vacia
            {
                nombre_cliente = "";
                this.total = total;
                this.tipo_diferido = tipo_diferido;
                // Left-padding: numero_meses "3" becomes "03" and a three-digit
                // codigo_verificacion becomes four digits. These padded forms are the ones saved
                // through GuardarTrama.
                this.numero_meses = numero_meses.PadLeft(2, '0');
                this.iva = iva;
                this.codigo_verificacion = codigo_verificacion.PadLeft(4, '0');
                escritura = false;
                lectura = false;
                string transaccion = "1";
                // Placeholders sent in the request. The reply overwrites numero_autorizacion and
                // codigo_respuesta, and overwrites lote and interes only when the sale is
                // approved.
                numero_autorizacion = "000000";
                codigo_respuesta = "00";
                lote = "000000";
                interes = "000000000000";
                // Removes the first and last character of each raw track before it is reformatted.
                string track1 = trama[0].Substring(1, trama[0].Length - 2);
                track1 = DevolverTramas(track1);
                String track2 = trama[1].Substring(1, trama[1].Length - 2);
                track2 = DevolverTramas1(track2);
                char[] punto = { '.', ',' };
                string[] camposTrack1 = track1.Split('^');
                string numero_tarjeta = "0";
                string envio = transaccion;
                // The first '^' field still carries DevolverTramas' leading character, so one is
                // subtracted: "B" plus 16 digits gives 16. longitudTarjeta keeps that count as it
                // is sent.
                int longitud = camposTrack1[0].Length;
                string longitudTarjeta = "";
                longitud--;
                longitudTarjeta = longitud.ToString();
                envio += longitudTarjeta;
                // The card digits themselves are never put in the frame; zeros stand in their
                // place. A 14-digit card gets 14 zeros, and every other length gets 16 zeros with
                // longitud forced to 16, so that all reply offsets below use the width of the
                // zeros actually sent.
                if (longitud != 14)
                {
                    numero_tarjeta = numero_tarjeta.PadLeft(16, '0');
                    longitud = 16;
                }
                else
                    numero_tarjeta = numero_tarjeta.PadLeft(14, '0');
                envio += numero_tarjeta;
                envio += "0000";
                // Splits on '.' or ',' and writes ten integer digits plus two decimals: "25.5"
                // becomes "000000002550" and "25" becomes "000000002500". Only the first two
                // pieces are read.
                String[] partesValor = total.Split(punto);
                String valor = partesValor[0].PadLeft(10, '0');
                if (partesValor.Length > 1)
                    valor += partesValor[1].PadRight(2, '0');
                else
                    valor += "00";
                envio += valor;
                // Month, day and time for the frame come from ObtenerFecha, not from DateTime.Now;
                // the same value later supplies the approval date and time.
                DateTime date = new ADM_DataFast().ObtenerFecha();
                string mes = date.Month.ToString().PadLeft(2, '0');
                string dia = date.Day.ToString().PadLeft(2, '0');
                string dmtransaccion = mes + dia;
                envio += dmtransaccion;
                string hora = date.Hour.ToString().PadLeft(2, '0');
                string minu = date.Minute.ToString().PadLeft(2, '0');
                string seg = date.Second.ToString().PadLeft(2, '0');
                string htransaccion = hora + minu + seg;
                envio += htransaccion;
                // The two paddings differ: a local "15" becomes "015", while a till "2" becomes
                // "200".
                envio += codigo_local.PadLeft(3, '0');
                envio += numero_caja.PadRight(3, '0');
                envio += tipo_diferido;
                envio += numero_meses.PadLeft(2, '0');
                envio += numero_autorizacion;
                // A fresh audit number is fetched for every request and written as six digits.
                numero_auditoria = Convert.ToInt32(logicanegocios.NumeroAuditoria());
                envio += numero_auditoria.ToString().PadLeft(6, '0');
                envio += codigo_respuesta;
                envio += id_terminal;
                envio += track2.Length.ToString();
                envio += track2;
                // this.iva must hold its twelve-digit form before GuardarTrama runs, because
                // GuardarTrama reads the field and not a parameter.
                String[] partesIva = iva.Split(punto);
                this.iva = partesIva[0].PadLeft(10, '0');
                if (partesIva.Length > 1)
                    this.iva += partesIva[1].PadRight(2, '0');
                else
                    this.iva += "00";
                envio += this.iva;
                envio += lote;
                envio += interes;
                envio += this.codigo_verificacion;
                envio += track1;
                // Appends 200 spaces after track1.
                envio += " ".PadRight(200, ' ');
                // Writes '*' followed by 500 spaces into the reply file before sending, so an
                // older reply cannot be taken as the answer to this request.
                File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                // Up to ten tries, 300 ms apart, waiting for the shared request file to be free;
                // if that file does not exist, FileStream throws.
                for (int i = 0; i < 10; i++)     //iterando para ver si hay archivos temporales SOLO para uno la desventaja es que no mira si la carpeta existe 
                {
                    FileStream fs = new FileStream(archivoentrada, FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fs);
                    String linea = sr.ReadLine();
                    // A leading '*' marks the request file as free to take a new frame.
                    if (linea[0].Equals('*'))
                    {
                        escritura = true;
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        File.WriteAllText(archivoentrada, envio);
                        // Records the outgoing request, with the reply-only fields set to null.
                        // The first four characters of the third track1 field are saved as
                        // fecha_caducidad.
                        GuardarTrama(transaccion, longitudTarjeta, numero_tarjeta, camposTrack1[2].Substring(0, 4), valor, dmtransaccion, htransaccion, tipo_diferido, this.numero_meses, numero_autorizacion, numero_auditoria.ToString().PadLeft(6, '0'),codigo_respuesta, track2.Length.ToString(), track2, track1, null, null, null,  null, interes);
                        Thread.Sleep(200);
                        // Polls the reply file up to 11 times, one second apart, so it waits for
                        // an answer for roughly eleven seconds.
                        for (int j = 0; j < 11; j++)     //iterando para ver si hay archivos temporales SOLO para uno la desventaja es que no mira si la carpeta existe 
                        {
                            string salida = File.ReadAllText(archivorespuesta);
                            if (salida[0] != '*')
                            {
                                lectura = true;
                                // The reply is read at the same positions the request used. The
                                // fields before the authorization take 1+2+16+4+12+4+6+3+3
                                // characters for a 16-digit card, then tipo_diferido and the
                                // two-digit months, which puts the authorization at 55 and the
                                // response code at 67 when tipo_diferido is two characters.
                                numero_autorizacion = salida.Substring(39 + longitud, 6);
                                codigo_respuesta = salida.Substring(51 + longitud, 2);
                                // Approved only when the code is "00" and the authorization is not
                                // the all-zero placeholder; anything else takes the error branch.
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
                                    DataRow fila = respuesta.NewRow();
                                    // Offsets after the track2 block shift by track2.Length. The
                                    // lote is also kept in the field so that the GuardarTrama call
                                    // below saves it.
                                    lote = salida.Substring(75 + longitud + track2.Length, 6);
                                    fila["lote"] = salida.Substring(75 + longitud + track2.Length, 6);
                                    fila["caja"] = numero_caja;
                                    fila["tid"] = id_terminal;
                                    fila["numero_tarjeta"] = salida.Substring(3, longitud);
                                    // The first four characters of the third track1 field, such as
                                    // "2512", are shown as "25/12".
                                    fila["fecha_caducidad"] = camposTrack1[2].Substring(0, 4).Insert(2, "/");
                                    fila["numero_auditoria"] = numero_auditoria.ToString().PadLeft(6, '0');
                                    fila["adquiriente"] = salida.Substring(143 + longitud + track2.Length, 50);
                                    fila["fecha_aprobacion"] = date.ToShortDateString();
                                    fila["hora_aprobacion"] = date.ToLongTimeString();
                                    fila["numero_autorizacion"] = numero_autorizacion;
                                    fila["valor"] = total;
                                    // Uses the iva parameter as the caller passed it, not the
                                    // twelve-digit this.iva.
                                    fila["iva"] = iva;
                                    fila["nombre_cliente"] = nombre_cliente;
                                    // The reply holds amounts as twelve digits with two implied
                                    // decimals. The current culture's separator is inserted so
                                    // Convert.ToDecimal can parse them: "000000001234" becomes
                                    // "0000000012.34", which is 12.34.
                                    interes = salida.Substring(81 + longitud + track2.Length, 12);
                                    System.Globalization.CultureInfo miCultura = Application.CurrentCulture;
                                    string signoDecimal = miCultura.NumberFormat.NumberDecimalSeparator;
                                    interes = interes.Insert(10, signoDecimal);
                                    fila["interes"] = Convert.ToDecimal(interes);
                                    string totalrespuesta = salida.Substring(193 + longitud + track2.Length, 12);
                                    totalrespuesta = totalrespuesta.Insert(10, signoDecimal);
                                    fila["total"] = Convert.ToDecimal(totalrespuesta);
                                    fila["mensaje"] = salida.Substring(205 + longitud + track2.Length, 80);
                                    respuesta.Rows.Add(fila);
                                }
                                else
                                {
                                    // The message for the response code comes from the database;
                                    // when no row is found, the raw two-character code is shown
                                    // instead.
                                    DataTable dtRespuesta = logicanegocios.Respuesta(codigo_respuesta);
                                    respuesta.Columns.Add("error");
                                    DataRow fila = respuesta.NewRow();
                                    if (dtRespuesta.Rows.Count > 0)
                                        fila["error"] = dtRespuesta.Rows[0]["mensaje"].ToString();
                                    else
                                        fila["error"] = codigo_respuesta;
                                    respuesta.Rows.Add(fila);
                                }
                                // Second record, now with the card field, time, audit number and
                                // the bank, issuer, total, message and interest taken from the
                                // reply.
                                GuardarTrama("1", longitudTarjeta, salida.Substring(3, longitud), camposTrack1[2].Substring(0, 4), valor, salida.Substring(19 + longitud, 4), salida.Substring(23+longitud,6), tipo_diferido, this.numero_meses, numero_autorizacion, salida.Substring(45 + longitud, 6), codigo_respuesta, track2.Length.ToString(), track2, track1,salida.Substring(93+longitud+track2.Length,50),salida.Substring(143+longitud+track2.Length,50),salida.Substring(193+longitud+track2.Length,12),salida.Substring(205+longitud+track2.Length,80),salida.Substring(81+longitud+track2.Length,12));
                                // Puts the marker back so the next request on this till starts
                                // from an empty reply file.
                                File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                                j = 11;
                                break;
                            }
                            else
                                Thread.Sleep(1000);
                        }
                        i = 10;
                        break;
                    }
                    else
                    {
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        Thread.Sleep(300);
                    }
                }
                // The request file never became free within the ten tries, so nothing was sent and
                // no reversal is needed.
                if (!escritura)
                {
                    respuesta.Columns.Add("error");
                    DataRow fila = respuesta.NewRow();
                    fila["error"] = "No envío el requerimiento tiempo vencido";
                    respuesta.Rows.Add(fila);
                }
                else
                {
                    // The frame was sent but no reply arrived, so a reversal goes out. If even the
                    // reversal cannot be written, Reversa_autorizacion puts its own error row into
                    // respuesta instead.
                    if (!lectura)
                    {
                        bool anulacionEnviada=Reversa_autorizacion("3", envio, track1, track2);
                        if (anulacionEnviada)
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
                fila["error"] = "Vuelva a pasar la tarjeta";
                respuesta.Rows.Add(fila);
            }
            return respuesta;
        }

        // metodo que procesa la trama de la reversa de autorizacion para q se anule. si no recibe la respuesta enviada por requerimiento de 
        //autorizacion aveces este metodo se hace.
        public bool Reversa_autorizacion(string tipo_transaccion, string envio, string trk1, string trk2)
        {
            // Waits eight seconds before trying to send the reversal.
            Thread.Sleep(8000);
            // Replaces only the first character of the sent frame, so a sale frame starting with
            // "1" goes out as "3" with every other field unchanged.
            string envia = tipo_transaccion + envio.Substring(1);
            bool enviado = false;
            // Characters 1 and 2 hold the card length written by Requerimiento_autorizacion; any
            // length other than 14 means 16 zeros were sent.
            int longitud = Convert.ToInt32(envia.Substring(1, 2));
            string longitudTarjeta = longitud.ToString();
            if (longitud != 14)
            {
                longitud = 16;
            }
            // Resets the reply file to the marker. No reply to the reversal is read here.
            File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
            for (int i = 0; i < 10; i++)     //iterando para ver si hay archivos temporales SOLO para uno la desventaja es que no mira si la carpeta existe 
            {
                String salida = File.ReadAllText(archivoentrada);
                // Same free-file test as in the requests: the whole file is read and its first
                // character checked, up to ten times, 300 ms apart.
                if (salida[0].Equals('*'))
                {
                    enviado = true;
                    FileStream fs = new FileStream(archivoentrada, FileMode.Open, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine(envia);
                    sw.Close();
                    fs.Close();
                    sw.Dispose();
                    fs.Dispose();
                    // Records the reversal using slices of the frame itself at the request
                    // offsets, such as tipo_diferido at 35+longitud and the track2 length at
                    // 61+longitud. Interest is saved as twelve zeros.
                    GuardarTrama("3", longitudTarjeta, envia.Substring(3, longitud), envia.Substring(3 + longitud, 4), envia.Substring(7 + longitud, 12), envia.Substring(19 + longitud, 4), envia.Substring(23 + longitud, 6), envia.Substring(35 + longitud, 2), envia.Substring(37 + longitud, 2), envia.Substring(39 + longitud, 6), envia.Substring(45 + longitud, 6), envia.Substring(51 + longitud, 2), envia.Substring(61 + longitud, 2), trk2, trk1, null, null, null, null, "000000000000");
                    break;
                }
                Thread.Sleep(300);

            }
            // Adds the error row to the shared respuesta table, which the calling request then
            // returns.
            if (!enviado)
            {
                respuesta.Columns.Add("error");
                DataRow fila = respuesta.NewRow();
                fila["error"] = "No envío anulación tiempo vencido";
                respuesta.Rows.Add(fila);              
            }
            return enviado;
        }

        // metodo que procesa la trama que dependiendo de la autorizacion y del numero de autorizacion, envia la anulacion.
        public DataTable Requerimiento_anulazion(string numero_auditoria, string numero_autorizacion)
        {
            // Clears this instance's state and the shared flags, because this can run on an
            // instance that already served an earlier request.
            respuesta = new DataTable("Autorizacion");
            escritura = false;
            lectura = false;
            nombre_cliente = "";
            // The authorization is passed first and the audit number second, the reverse of this
            // method's own parameter order.
            DataTable tabla = logicanegocios.Trama(numero_autorizacion, numero_auditoria);
            if (tabla.Rows.Count > 0)
            {
                escritura = false;
                // The stored card length decides the frame width: 14 stays 14, and anything else
                // becomes 16.
                int longitud = Convert.ToInt32(tabla.Rows[0]["longitud"].ToString());
                // Called mainly because it fills nombre_cliente from the stored trackI; that name
                // goes into the approval row.
                String track1 = DevolverTramas(tabla.Rows[0]["trackI"].ToString());
                if (longitud != 14)
                {
                    longitud = 16;
                }
                String track2 = tabla.Rows[0]["trackII"].ToString();
                string transaccion = "3";      //transaccion de anulacion
                // Date and time of the void come from DateTime.Now, unlike a sale, which takes
                // them from ObtenerFecha.
                string dmtransaccion = DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string numero_tarjeta = "0";
                string htransaccion = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                // Builds the frame by appending stored columns 1 to 21 in their table order, so
                // that order has to match the frame layout. Only the date, the time and the card
                // field are replaced, the card field by longitud zeros.
                for (int j = 1; j < 22; j++)
                {
                    if (tabla.Columns[j].ColumnName.Equals("fecha_transaccion"))
                        transaccion += dmtransaccion;
                    else if (tabla.Columns[j].ColumnName.Equals("hora_transaccion"))
                        transaccion += htransaccion;
                    else if (tabla.Columns[j].ColumnName.Equals("numero_tarjeta"))
                        transaccion += numero_tarjeta.PadRight(longitud, '0');
                    else
                        transaccion += tabla.Rows[0][j].ToString();
                }
                // Appends 200 spaces after the last stored column.
                transaccion += " ".PadRight(200, ' ');
                for (int i = 0; i < 10; i++)     //iterando para ver si hay archivos temporales SOLO para uno la desventaja es que no mira si la carpeta existe 
                {
                    FileStream fs = new FileStream(archivoentrada, FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fs);
                    String linea = sr.ReadLine();
                    if (linea[0].Equals('*'))
                    {
                        escritura = true;
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        File.WriteAllText(archivoentrada, transaccion);
                        GuardarTramaAnulacion(tabla.Rows[0],"3", dmtransaccion, htransaccion);
                        Thread.Sleep(200);
                        // Polls up to 12 times, 400 ms apart, so it waits for an answer for about
                        // five seconds.
                        for (int j = 0; j < 12; j++)     //iterando para ver si hay archivos temporales SOLO para uno la desventaja es que no mira si la carpeta existe 
                        {
                            String salida = File.ReadAllText(archivorespuesta);
                            if (salida[0] != '*')
                            {
                                lectura = true;
                                numero_autorizacion = salida.Substring(39 + longitud, 6);
                                codigo_respuesta = salida.Substring(51 + longitud, 2);
                                string fecha = DateTime.Now.ToShortDateString();
                                string hora = DateTime.Now.ToLongTimeString();
                                // A void only needs code "00"; the authorization in the reply is
                                // not checked.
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
                                    lote = salida.Substring(75 + longitud + track2.Length, 6);
                                    fila["lote"] = salida.Substring(75 + longitud + track2.Length, 6);
                                    fila["caja"] = numero_caja;
                                    fila["tid"] = id_terminal;
                                    fila["numero_tarjeta"] = salida.Substring(3, longitud);
                                    fila["fecha_caducidad"] = tabla.Rows[0]["fecha_caducidad"].ToString().Insert(2, "/");
                                    // The audit and authorization numbers shown are those of the
                                    // original sale in the stored row, not the ones in the reply.
                                    fila["numero_auditoria"] = tabla.Rows[0]["numero_auditoria"].ToString();
                                    fila["adquiriente"] = salida.Substring(143 + longitud + track2.Length, 50);
                                    fila["fecha_aprobacion"] = fecha;
                                    fila["hora_aprobacion"] = hora;
                                    fila["numero_autorizacion"] = tabla.Rows[0]["numero_autorizacion"].ToString();
                                    System.Globalization.CultureInfo miCultura = Application.CurrentCulture;
                                    string signoDecimal = miCultura.NumberFormat.NumberDecimalSeparator;
                                    // The stored value and iva are twelve digits, so the separator
                                    // goes after the tenth: "000000002550" becomes 25.50.
                                    string valor = tabla.Rows[0]["valor"].ToString().Insert(10, signoDecimal);
                                    fila["valor"] = Convert.ToDecimal(valor);
                                    string iva = tabla.Rows[0]["iva"].ToString().Insert(10, signoDecimal);
                                    fila["iva"] = Convert.ToDecimal(iva);
                                    interes = salida.Substring(81 + longitud + track2.Length, 12);
                                    interes = interes.Insert(10, signoDecimal);
                                    fila["interes"] = Convert.ToDecimal(interes);
                                    string totalrespuesta = salida.Substring(193 + longitud + track2.Length, 12);
                                    totalrespuesta = totalrespuesta.Insert(10, signoDecimal);
                                    fila["total"] = Convert.ToDecimal(totalrespuesta);
                                    // Takes everything from this offset to the end of the reply,
                                    // with no fixed length.
                                    fila["mensaje"] = salida.Substring(205 + longitud + track2.Length);
                                    fila["nombre_cliente"] = nombre_cliente;
                                    respuesta.Rows.Add(fila);
                                }
                                else
                                {
                                    DataTable dtRespuesta = logicanegocios.Respuesta(codigo_respuesta);
                                    respuesta.Columns.Add("error");
                                    DataRow fila = respuesta.NewRow();
                                    if (dtRespuesta.Rows.Count > 0)
                                        fila["error"] = dtRespuesta.Rows[0]["mensaje"].ToString();
                                    else
                                        fila["error"] = codigo_respuesta;
                                    respuesta.Rows.Add(fila);
                                }
                                // The record's transaction code is the reply's first character;
                                // the other fields are copied from the stored row by
                                // GuardarTramaAnulacionRespuesta.
                                GuardarTramaAnulacionRespuesta(tabla.Rows[0],salida.Substring(0,1),salida.Substring(19+longitud,4),salida.Substring(23+longitud,6),numero_autorizacion,salida.Substring(45+longitud,6),salida.Substring(93+longitud+track2.Length,50),salida.Substring(143+longitud+track2.Length,50),salida.Substring(193+longitud+track2.Length,12),salida.Substring(287+longitud+track2.Length),salida.Substring(81+longitud+track2.Length,12),codigo_respuesta);
                                File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                                j = 12;
                                break;
                            }
                            else
                                Thread.Sleep(400);
                        }
                        i = 11;
                        break;
                    }
                    else
                    {
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        Thread.Sleep(300);
                    }
                }
                if (!escritura)
                {
                    respuesta.Columns.Add("error");
                    DataRow fila = respuesta.NewRow();
                    fila["error"] = "No envío la anulación tiempo vencido";
                    respuesta.Rows.Add(fila);
                }
                else
                {
                    // Unlike a sale, an unanswered void sends no reversal. The reply file is reset
                    // and the user is asked to try later.
                    if (!lectura)
                    {
                        File.WriteAllText(archivorespuesta, "*".PadRight(501, ' '));
                        respuesta.Columns.Add("error");
                        DataRow fila = respuesta.NewRow();
                        fila["error"] = "No obtuvo respuesta intente mas tarde";
                        respuesta.Rows.Add(fila);
                    }
                }
            }
            else
            {
                // No stored record matches the authorization and audit pair, so nothing is sent.
                respuesta.Columns.Add("error");
                DataRow fila = respuesta.NewRow();
                fila["error"] = "No existe esa autorización";
                respuesta.Rows.Add(fila);
            }
            return respuesta;
        }

        // metodo que habilita los folders para el envio de archivos.
        public void HabilitarCarpetas(string ipServer)
        {
            // Creates the FacturacionPV COM object on the given server and keeps it in conexion
            // for ObtenerRutaXMLLISA.
            conexion = Interaction.CreateObject("FacturacionPV", ipServer);
            string directorioSistema = Environment.SystemDirectory;
            Process p = new Process();
            // Runs HabilitarCarpeta.bat from the Windows system directory and blocks until it
            // finishes.
            p.StartInfo.FileName = directorioSistema + "\\HabilitarCarpeta.bat";
            p.Start();
            p.WaitForExit();
        }

        // metodo que obtiene la ruta en donde se encuntran los archivos XMLs
        private String ObtenerRutaXMLLISA(string ipServer)
        {
            // Late-bound call of GetParametroAccesPoint on the COM object with "PUNTOVENTA" and
            // "DIRRUTAXML_LISA"; its result becomes the destination folder.
            return Interaction.CallByName(conexion, "GetParametroAccesPoint", CallType.Method, "PUNTOVENTA","DIRRUTAXML_LISA").ToString();
        }

        // metodo que envia los archivos xmls a la carpeta donde esta la aplicacion liquidacion. haciendo MOVE + Archviv
        public String EnviarXML(String DirXMLOrigen)
        {
            try
            {
                // If HabilitarCarpetas has not run, conexion is null, the call throws, and the
                // catch below returns the exception message.
                String DirXMLDestino = ObtenerRutaXMLLISA("\\192.168.238.155\\");
                // Quotes, percent signs and line breaks are refused because they could end the
                // quoted paths or expand variables in the batch line written below.
                char[] noPermitidos = { '"', '%', '\r', '\n' };
                if ((DirXMLOrigen ?? "").IndexOfAny(noPermitidos) >= 0 || (DirXMLDestino ?? "").IndexOfAny(noPermitidos) >= 0)
                    return "Ruta no válida";

                // The batch file is written to the current working directory, and the destination
                // gets an extra leading backslash.
                System.IO.File.WriteAllText("MoverArchivos.bat", "move \"" + DirXMLOrigen + "\" \"\\" + DirXMLDestino + "\"");
                Process p = new Process();
                p.StartInfo.FileName = @"MoverArchivos.bat";
                // The batch file is started but not waited for, so "OK" only means the move was
                // launched.
                p.Start();

                return "OK";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        // metodo que genera el .far para el log de transacciones realizadas en tarjeta de credito. hecho para un dia exacto
        public void GenerarResumenVentasAutomatico()
        {
            // Today's month and day; fecha_resumen is cleared so the year also comes from
            // ObtenerFecha.
            String mesdia = DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            fecha_resumen = null;
            GenerarResumenVentas(mesdia,"002");
        }

        // metodo que genera el .far para el log de transacciones realizadas en tarjeta de credito.
        public void GenerarResumenVentasManual(DateTime fecha)
        {
            String mesdia = fecha.Month.ToString().PadLeft(2, '0') + fecha.Day.ToString().PadLeft(2, '0');
            // The chosen date sets both the month and day and the year of the summary.
            fecha_resumen = fecha;
            GenerarResumenVentas(mesdia,"002");
            // Cleared so a later automatic run does not reuse this year.
            fecha_resumen = null;
        }

        // metodo q ejecuta la solicitud de los trans realizadas por tarjeta de credito para general el .far.
        private void GenerarResumenVentas(String mesdia, String compania)
        {
            DateTime date = new ADM_DataFast().ObtenerFecha();
            // Only the year comes from fecha_resumen; the records themselves are chosen by mesdia.
            int anio = (fecha_resumen ?? date).Year;
            DataTable cajas = logicanegocios.Cajas(codigo_local);
            // The file name always uses the current date from ObtenerFecha, not the summary date,
            // and FileMode.Create replaces any file already there, so a manual run for an earlier
            // day writes to the same name as today's run.
            archivogenerado = direccion_servidor + "\\Enviados\\" + codigo_local +"_"+ date.Month.ToString().PadLeft(2, '0') + date.Day.ToString().PadLeft(2, '0') + date.Year.ToString() + ".Far";
            FileStream fs = new FileStream(archivogenerado, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            int numerolinea = 1;
            for (int i = 0; i < cajas.Rows.Count; i++)
            {
                String lote = logicanegocios.Lote(mesdia,cajas.Rows[i]["tid"].ToString());
                DataTable tb = logicanegocios.TramasFecha(mesdia, cajas.Rows[i]["tid"].ToString());
                // A till without a lot, or without frames for that day, writes no header, detail
                // or trailer lines.
                if (lote != null && tb != null && tb.Rows.Count > 0)
                {
                    String trans= "";
                    String escribir = "1";
                    ADM_DataFast adm = new ADM_DataFast();
                    String mid = adm.MID(compania,codigo_local);
                    // Header line: "1", the merchant id right-padded with zeros to 12, the
                    // two-digit year plus MMDD, the lot left-padded to 7, the terminal id, then
                    // 166 spaces.
                    escribir += mid.PadRight(12, '0');
                    escribir += anio.ToString().Substring(2) + mesdia;
                    escribir += lote.PadLeft(7, '0');
                    escribir += cajas.Rows[i]["tid"].ToString();
                    escribir += " ".PadLeft(166);
                    sw.WriteLine(escribir);
                    numerolinea++;
                    for (int j = 0; j < tb.Rows.Count; j++)
                    {
                        // One detail line per stored frame, built from fixed constants and the
                        // stored columns in this order.
                        String transaccion = "2";
                        transaccion += tb.Rows[j]["numero_tarjeta"].ToString().PadRight(19, ' ');
                        transaccion += "003000";
                        transaccion += anio.ToString().Substring(2) + tb.Rows[j]["fecha_transaccion"].ToString();
                        transaccion += tb.Rows[j]["hora_transaccion"].ToString();
                        transaccion += tb.Rows[j]["numero_auditoria"].ToString();
                        transaccion += tb.Rows[j]["numero_autorizacion"].ToString();
                        // Stored twelve-digit values become thirteen digits with one more leading
                        // zero.
                        transaccion += tb.Rows[j]["valor"].ToString().PadLeft(13, '0');
                        transaccion += "1";
                        transaccion += tb.Rows[j]["tipo_credito"].ToString();
                        transaccion += tb.Rows[j]["numero_meses"].ToString();
                        transaccion += "022";
                        transaccion += "840";
                        transaccion += tb.Rows[j]["iva"].ToString().PadLeft(13, '0');
                        transaccion += "0000000000000";
                        transaccion += "0000000000000";
                        transaccion += tb.Rows[j]["interes"].ToString().PadLeft(13, '0');
                        transaccion += "0000000000000";
                        transaccion += "00";
                        transaccion += "000";
                        transaccion += "0000000000000";
                        transaccion += "0000000000000";
                        transaccion += "0000000000000";
                        transaccion += " ".PadRight(17);
                        sw.WriteLine(transaccion);
                        numerolinea++;
                    }
                    // Trailer line for the till: the same merchant id, date and lot as its header,
                    // plus the number of detail lines written as six digits.
                    trans = "3";
                    trans += mid.PadRight(12, '0');
                    trans += anio.ToString().Substring(2) + mesdia;
                    trans += lote.PadLeft(7, '0');
                    trans += tb.Rows.Count.ToString().PadLeft(6, '0');
                    trans += " ".PadLeft(168, ' ');
                    sw.WriteLine(trans);
                    numerolinea++;
                }
            }
            // numerolinea starts at 1 and grows with every line written, so it counts this final
            // line too. One till with two frames gives a header, two details and a trailer, which
            // puts "000005" here; an empty file gives "000001".
            String final = "9";
            final += anio.ToString().Substring(2) + mesdia;
            final += numerolinea.ToString().PadLeft(6, '0');
            final += " ".PadLeft(187,' ');
            sw.WriteLine(final);
            sw.Close();
            fs.Close();
            sw.Dispose();
            fs.Dispose();
        }

        // metodo que guarda en la base de datos la anulacion.
        public bool GuardarTramaAnulacion(DataRow fila, string transaccion, string fecha_transaccion, string hora_transaccion)
        {
            // Builds the new row from the columns of the table that Trama returns for empty keys,
            // then saves it with Grabar.
            ADM_DataFast adm = new ADM_DataFast();
            DataTable tabla = adm.Trama("", "");
            DataRow filaNueva = tabla.NewRow();
            filaNueva["transaccion"] = transaccion;
            // Copies columns 1 to 21 of the original sale in column order, so the void record
            // keeps the card, amounts, tracks and numbers of the sale. Only the transaction code,
            // date and time are overwritten afterwards.
            for (int i = 1; i < 22; i++)
            {
                filaNueva[i] = fila[i];
            }
            filaNueva["fecha_transaccion"] = fecha_transaccion;
            filaNueva["hora_transaccion"] = hora_transaccion;
            tabla.Rows.Add(filaNueva);
            return adm.Grabar(tabla);
        }

        // metodo que guarda en la base de datos la respuesta de la anulacion.
        public bool GuardarTramaAnulacionRespuesta(DataRow fila, string transaccion, string fecha_transaccion, string hora_transaccion, string num_auto, string num_audi, string banco, string emisor, string totalrespuesta, string mensaj, string inter, string codirespu)
        {
            // Same copy as GuardarTramaAnulacion, then overwrites the fields that came back in the
            // void's reply.
            ADM_DataFast adm = new ADM_DataFast();
            DataTable tabla = adm.Trama("", "");
            DataRow filaNueva = tabla.NewRow();
            filaNueva["transaccion"] = transaccion;
            for (int i = 1; i < 22; i++)
            {
                filaNueva[i] = fila[i];
            }
            filaNueva["fecha_transaccion"] = fecha_transaccion;
            filaNueva["hora_transaccion"] = hora_transaccion;
            filaNueva["codigo_respuesta"] = codirespu;
            filaNueva["numero_autorizacion"] = num_auto;
            filaNueva["numero_auditoria"] = num_audi;
            filaNueva["interes"] = inter;
            filaNueva["banco"] = banco;
            filaNueva["emisor"] = emisor;
            filaNueva["total"] = totalrespuesta;
            filaNueva["mensaje_promocional"] = mensaj;
            tabla.Rows.Add(filaNueva);
            return adm.Grabar(tabla);
        }
        public bool GuardarTrama(string transaccion, string longitud, string numero_tarjeta, string fecha_caducidad, string valor, string fecha_transaccion, string hora_transaccion, string tipo_cred, string numero_mes, string auto, string num_audi, string respu, string lon_track2, string track2, string track1, string banco, string emisor, string totalrespuesta, string mensaj, string inter)
        {
            // iva, lote, cvv, codigo_local, codigo_caja and terminal_id come from instance fields,
            // not parameters, so the calling method must set those fields before calling.
            ADM_DataFast adm = new ADM_DataFast();
            DataTable tabla = adm.Trama("","");
            DataRow fila = tabla.NewRow();
            fila["transaccion"] = transaccion;
            fila["longitud"] = longitud;
            fila["numero_tarjeta"] = numero_tarjeta; 
            fila["fecha_caducidad"]=fecha_caducidad;
            fila["valor"]=valor;
            fila["fecha_transaccion"]=fecha_transaccion;
            fila["hora_transaccion"] = hora_transaccion;
            fila["codigo_local"] = codigo_local;
            fila["codigo_caja"] = numero_caja.PadRight(3, '0');
            fila["tipo_credito"] = tipo_cred;
            fila["numero_meses"]=numero_mes;
            fila["numero_autorizacion"]=auto;
            fila["numero_auditoria"]=num_audi;
            fila["codigo_respuesta"]=respu;
            fila["terminal_id"]=id_terminal;
            fila["longitud_trackII"]=lon_track2;
            fila["trackII"]=track2;
            // Saves the twelve-digit this.iva written by Requerimiento_autorizacion, and lote,
            // which is still "000000" until an approved reply replaces it.
            fila["iva"]=iva;
            fila["lote"]=lote;
            fila["interes"]=inter; ;
            fila["cvv"]=codigo_verificacion;
            fila["trackI"]=track1;
            fila["banco"]=banco;
            fila["emisor"]=emisor;
            fila["total"]=totalrespuesta;
            fila["mensaje_promocional"]=mensaj;
            tabla.Rows.Add(fila);
            return adm.Grabar(tabla);
        }
        
    }
}
