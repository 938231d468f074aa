/*
 * Builds fixed-width card payment request messages for a point-of-sale till, sends them with
 * Trx.Messaging.Envio.Envio_requerimiento to the configured host and port, reads the
 * fixed-position reply, and logs every exchange. The constructor loads connection and terminal
 * settings and shapes dtTramas. Each public Procesar method builds a message with one of the Armar
 * methods, which also fill the private fields that later steps read. It then sends the message,
 * fills dtrespuesta on an approved reply, appends log rows through TramaRespuesta, and passes
 * dtTramas to facturaPV.GrabarBarrasDescuento. Because those fields are shared, an Armar method
 * must run before TramaRespuesta or before the result row is built. Callers learn the outcome from
 * the bool result, msg_error and dtrespuesta.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using LogicaNegociosPV.Proxy;

namespace FormasPago.Clases
{
    /// <summary>
    /// One instance serves one office and till. The message fields below are overwritten by each
    /// Armar call, so an instance handles one operation at a time, and a later call replaces the
    /// values an earlier call left behind.
    /// </summary>
    public class Medianet
    {
        /// <summary>
        /// Runs every query, fetches the system date and receives the logged rows. It is built in
        /// the constructor from the same location and connection values given to this class.
        /// </summary>
        private FacturacionPV facturaPV;

        private string ipservidor = "1.1.1.1";
        private int puerto;
        /// <summary>
        /// Passed as-is to Envio_requerimiento; the constructor uses 30000 when the stored value is
        /// empty.
        /// </summary>
        private int timeout;
        /// <summary>
        /// This field and grabalogmesg are read from the company row and only passed through to
        /// Envio_requerimiento.
        /// </summary>
        private int grabalogtransac;
        private int grabalogmesg;
        /// <summary>
        /// Read once in the constructor. Every time field, date field and batch (lote) value built
        /// later comes from this moment, not from when a message is sent, so a long-lived instance
        /// reuses the same time.
        /// </summary>
        private DateTime fechasistema;

        //INFORMACION DE LA OPERACIONS
        private string numero_tarjeta;
        /// <summary>
        /// Four digits, two then two, as taken from the track or the manual entry. Result rows show
        /// it with a slash inserted after the second digit.
        /// </summary>
        private string fecha_caducidad;
        //campo 6
        private string tipotx;
        /// <summary>
        /// The fields from here to trackI hold the last message's values in their wire form.
        /// TramaRespuesta copies them into the log row, so they must still describe the message
        /// that was just sent.
        /// </summary>
        private string tipotarjeta;
        private string tipocredito;
        private string plazo_credito;
        private string trackII;
        private string modoentrada;
        private string cvv;
        /// <summary>
        /// Twelve digits with no separator: ten integer digits followed by two decimals.
        /// </summary>
        private string montotx;
        private string montobaseiva;
        private string montobasenoiva;
        private string ivatx;
        /// <summary>
        /// Six-digit sequence number. The approved result row reports it as numero_auditoria, and a
        /// reversal later finds the stored message by it.
        /// </summary>
        private string secuencialtx;
        private string horatx;
        private string fechatx;
        private string num_autori;
        private string tid;
        private string mid;
        /// <summary>
        /// Six characters in yyMMdd form built from fechasistema; a reversal reuses the stored
        /// value instead.
        /// </summary>
        private string lote;
        private string trackI;

        /// <summary>
        /// Replaced in the constructor by the culture's decimal separator. Amounts are split on it
        /// after ToString and rebuilt with it before Convert.ToDecimal, and both use the current
        /// culture, so the two steps agree.
        /// </summary>
        private char separadorDec = '.';

        /// <summary>
        /// Kept only so it can be passed to FacturacionPV.
        /// </summary>
        private object objConexion;
        /// <summary>
        /// Result rows for the caller: one row per approved sale or reversal, or an error-only row
        /// when a reversal fails. Columns are added on first use by CrearTabla, or an "error"
        /// column is added by the reversal error paths.
        /// </summary>
        public DataTable dtrespuesta = new DataTable();
        /// <summary>
        /// Holds the log rows that are passed to GrabarBarrasDescuento. The constructor gives it
        /// the md_tramas columns and a primary key, so two rows with the same type, sequence,
        /// terminal and mid cannot sit in it together.
        /// </summary>
        private DataTable dtTramas = new DataTable();
        /// <summary>
        /// Set on every failure path to a message for the operator; the success paths never clear
        /// it.
        /// </summary>
        public string msg_error = "";
        //Nombre del cliente cuando se obtiene los datos de la tarjeta
        private string nombre_cliente = "";
        private string strUbicacionLogicaNegocios = "";

        //Datos de la terminal
        private string strOficina = "";
        private string strCaja = "";


        /// <summary>
        /// Loads settings and prepares shared state, and must finish before any processing call.
        /// Query failures are not thrown to the caller; they leave the instance in the
        /// no-configuration state.
        /// </summary>
        public Medianet(string UbicacionLogicaNegocios, object Conexion, string oficina, string caja)
        {
            strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            objConexion = Conexion;
            strOficina = oficina;
            strCaja = caja;
            facturaPV =new  FacturacionPV(strUbicacionLogicaNegocios, objConexion);
            // Any exception from the queries or conversions below lands in the catch. Values
            // already assigned before the failing line are kept.
            try
            {
                DataTable dt;
                // The office value is quote-doubled by EscaparSql before it is placed inside the
                // literal.
                dt = facturaPV.EjecutarConsulta("select * from DF_PARAMETROSCOMPANIA with(nolock) where oficina='" + EscaparSql(strOficina) + "'");
                if (dt.Rows.Count == 1)
                {
                    ipservidor = dt.Rows[0]["ipservidor"].ToString();
                    puerto = Convert.ToInt32(dt.Rows[0]["puerto"].ToString());
                    // An empty timeout column gives 30000. Any other non-numeric value makes
                    // Convert.ToInt32 throw into the catch.
                    if (dt.Rows[0]["timeout"].ToString()!="")
                        timeout = Convert.ToInt32(dt.Rows[0]["timeout"].ToString());
                    else
                        timeout = 30000;

                    grabalogtransac = Convert.ToInt32(dt.Rows[0]["grabalogtransaccion"].ToString());
                    grabalogmesg = Convert.ToInt32(dt.Rows[0]["grabalogmsg"].ToString());
                    // Padded on the right to 15 characters because the message carries mid at a
                    // fixed width. PadRight never shortens, so a longer stored value widens the
                    // message.
                    mid = dt.Rows[0]["mid"].ToString().PadRight(15, ' ');
                }
                // The till is left-padded to three zeros before lookup, so a till value of "7"
                // matches the row stored as "007".
                dt = facturaPV.EjecutarConsulta("select * from DF_PARAMETROSCAJA with(nolock) where oficina='" + EscaparSql(strOficina) + "' AND caja='"+EscaparSql(strCaja.PadLeft(3,'0'))+"'");
                if (dt.Rows.Count == 1)
                {
                   
                    // Padded to the eight-character terminal field. If no till row matches, tid
                    // stays null and later strings concatenate it as empty.
                    tid = dt.Rows[0]["tid"].ToString().PadRight(8, ' ');
                }

                // top(0) returns no rows but gives the table the md_tramas column set, so
                // TramaRespuesta can fill columns by name.
                dtTramas=facturaPV.EjecutarConsulta(" select top(0) * from md_tramas with(nolock) ");
                dtTramas.TableName = "md_tramas";
                // Key of type, sequence, terminal and mid. Adding a second row with the same four
                // values to dtTramas throws, which is why reversal rows switch tipotx before they
                // are logged.
                dtTramas.PrimaryKey = new DataColumn[] { dtTramas.Columns["tipo_tx"], dtTramas.Columns["secuencial"], dtTramas.Columns["terminal"], dtTramas.Columns["mid"] };

            }
            catch
            {
                // Restores the marker so that a partial load, for example a bad port value after
                // ipservidor was read, still blocks processing.
                ipservidor = "1.1.1.1";
            }

            //Observar si windows es de habla inglesa o hispana y verificar que separador de decimales utiliza la maquina
            CultureInfo culture = Application.CurrentCulture;
            // Takes the first character of the culture's decimal separator; for a culture using a
            // comma, amounts are split and rebuilt with ','.
            separadorDec = Convert.ToChar(culture.NumberFormat.NumberDecimalSeparator);          

            // Runs outside the try, so a failure here propagates out of the constructor.
            fechasistema = facturaPV.ObtenerFecha();

        }

        /*Funcion que duplica las comillas simples de un valor que se incluye en una consulta*/
        private static string EscaparSql(string valor)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null is returned as null, which string concatenation then treats as
            // empty.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /*Funcion que crea la tabla donde se guardara la respuesta de la transaccion*/
        private void CrearTabla()
        {
            // Adds the columns only once, so repeated sales on one instance keep adding rows to
            // the same table. Columns added by name default to string type, so decimals stored
            // later are kept as text.
            if (dtrespuesta.Columns.Count == 0)
            {
                dtrespuesta.Columns.Add("lote");
                dtrespuesta.Columns.Add("caja");
                dtrespuesta.Columns.Add("tid");
                dtrespuesta.Columns.Add("numero_tarjeta");
                dtrespuesta.Columns.Add("fecha_caducidad");
                dtrespuesta.Columns.Add("numero_auditoria");
                dtrespuesta.Columns.Add("adquiriente");
                dtrespuesta.Columns.Add("fecha_aprobacion");
                dtrespuesta.Columns.Add("hora_aprobacion");
                dtrespuesta.Columns.Add("numero_autorizacion");
                dtrespuesta.Columns.Add("valor");
                dtrespuesta.Columns.Add("iva");
                dtrespuesta.Columns.Add("interes");
                dtrespuesta.Columns.Add("total");
                dtrespuesta.Columns.Add("mensaje");
                dtrespuesta.Columns.Add("nombre_cliente");
                dtrespuesta.Columns.Add("red");
            }
        }

        /// <summary>
        /// Builds a sale message from swiped data and sets the shared fields as it goes. PadLeft
        /// and PadRight only widen, so an input longer than its slot makes the whole message longer
        /// and shifts every later field. It also queries the database to find the next sequence
        /// number.
        /// </summary>
        private string ArmarTrama(string tipocred, int plazocredito, string track2, string track1, string codigoseguridad, decimal monto, decimal baseiva12, decimal baseiva0, decimal iva)
        {

            // Credit type "00" gives transaction type "01"; any other credit type gives "02".
            // Reversals later replace this with "03" or "04".
            if (tipocred == "00")
                tipotx = "01";
            else
                tipotx = "02";

            //Campo 7
            tipotarjeta = "30";

            //Campo 8
            tipocredito = tipocred;

            //campo 9 
            plazo_credito = plazocredito.ToString().PadLeft(2, '0');


            //Campo 10
            string proveedor = "00";

            //Campo 11
            trackII = track2.PadRight(37, ' ');

            //Campo 12
            modoentrada = "022";
                 
            //Campo 13
            cvv = codigoseguridad.PadLeft(4, ' ');

            //Campo 14
            string[] total = Math.Round(monto, 2).ToString().Split(separadorDec);
            // The amount is rounded to two places and split on the culture separator. For example,
            // 123.4 becomes ["123","4"], then "0000000123" plus "40", which is 000000012340. A
            // whole amount such as 100 has no fraction part and gets "00", which is 000000010000.
            montotx = total[0].PadLeft(10, '0');
            if (total.Length > 1)
                montotx += total[1].PadRight(2, '0');
            else
                montotx += "00";


            //Campo 15
            decimal base12mod = Math.Round(baseiva12, 2);
            // The bases and IVA below use the same ten-plus-two encoding as the total.
            string[] totalbaseiva = base12mod.ToString().Split(separadorDec);
            montobaseiva = totalbaseiva[0].PadLeft(10, '0');
            if (totalbaseiva.Length > 1)
                montobaseiva += totalbaseiva[1].PadRight(2, '0');
            else
                montobaseiva += "00";

            //Campo 16
            decimal base0mod = Math.Round(baseiva0, 2);
            string[] totalbasenoiva = base0mod.ToString().Split(separadorDec);
            montobasenoiva = totalbasenoiva[0].PadLeft(10, '0');
            if (totalbasenoiva.Length > 1)
                montobasenoiva += totalbasenoiva[1].PadRight(2, '0');
            else
                montobasenoiva += "00";

            //Campo 17
            decimal ivatot = Math.Round(iva, 2);
            string[] totaliva = ivatot.ToString().Split(separadorDec);
            ivatx = totaliva[0].PadLeft(10, '0');
            if (totaliva.Length > 1)
                ivatx += totaliva[1].PadRight(2, '0');
            else
                ivatx += "00";


            // Campos 18 al 20
            string codigo_Trx = " ".PadLeft(12, ' ');
            // Fields 18 to 20 are sent as twelve spaces each: " ".PadLeft(12) pads the single
            // space to twelve.
            string descripcion_Trx = " ".PadLeft(12, ' ');
            string descripcion_Trx_num = " ".PadLeft(12, ' ');


            // Campos 21
            //obtener el ultimo secuencial registrado
            int numsecuencial = Convert.ToInt32(facturaPV.EjecutarConsulta("SELECT ISNULL(max(secuencial),0) AS numero FROM dbo.md_TRAMAS with(nolock) where terminal='" + EscaparSql(tid) + "' and mid='" + EscaparSql(mid) + "'").Rows[0][0]) + 1;
            // The number is the highest stored sequence for this terminal and mid plus one, padded
            // to six digits. A stored highest value of 41 gives "000042", and an empty table gives
            // "000001" through ISNULL.
            secuencialtx = numsecuencial.ToString().PadLeft(6, '0');

            // Campos 22-23
            horatx = fechasistema.Hour.ToString().PadLeft(2, '0') + fechasistema.Minute.ToString().PadLeft(2, '0') + fechasistema.Second.ToString().PadLeft(2, '0');
            // Time is hhmmss with each part zero-padded, so 9:05:07 becomes "090507". The date is
            // the four-digit year followed by a two-digit month and a two-digit day.
            fechatx = fechasistema.Year.ToString() + fechasistema.Month.ToString().PadLeft(2, '0') + fechasistema.Day.ToString().PadLeft(2, '0');

            // Campo 24
            num_autori = " ".PadLeft(6, ' ');

            // Campos 25-26
            lote = fechasistema.Year.ToString("").Substring(2, 2) + fechasistema.Month.ToString().PadLeft(2, '0') + fechasistema.Day.ToString().PadLeft(2, '0');

            // Campo 27
            trackI = track1.PadRight(99, ' ');

            // Campo 28
            string reserva = "            ";

            //Mensaje/requerimiento completo
            return tipotx + tipotarjeta + tipocredito + plazo_credito + proveedor + trackII + modoentrada + cvv + montotx + montobaseiva + montobasenoiva + ivatx + codigo_Trx + descripcion_Trx + descripcion_Trx_num + secuencialtx + horatx + fechatx + num_autori + tid + mid + lote + trackI + reserva;
        }

        /// <summary>
        /// Builds a type "03" reversal from a stored md_tramas row. It reuses the stored,
        /// already-encoded values for credit, term, track, amounts, sequence, authorization and
        /// batch, so those values must have been saved by TramaRespuesta in wire form. Only the
        /// time and date are taken fresh from fechasistema. Only the first row of the table is
        /// used.
        /// </summary>
        private string ArmarTramaReversa(DataTable reversa)
        {

            // Type "03" plus the stored sequence gives a log key that is different from the
            // original sale row.
            tipotx = "03";

            //Campo 7
            tipotarjeta = "30";

            //Campo 8
            tipocredito = reversa.Rows[0]["tipo_credito"].ToString(); ;

            //campo 9 
            plazo_credito = reversa.Rows[0]["plazo"].ToString();


            //Campo 10
            string proveedor = "00";

            //Campo 11
            trackII = reversa.Rows[0]["track2"].ToString().PadRight(37, ' ');

            //Campo 12
            modoentrada = "022";

            //Campo 13
            cvv = reversa.Rows[0]["cvv"].ToString().PadRight(4, ' '); ;

            //Campo 14
            montotx = reversa.Rows[0]["monto"].ToString();

            //Campo 15
            montobaseiva = reversa.Rows[0]["base12"].ToString();

            //Campo 16
            montobasenoiva = reversa.Rows[0]["base0"].ToString();

            //Campo 17
            ivatx = reversa.Rows[0]["iva"].ToString();

            // Campos 18 al 20
            string codigo_Trx = " ".PadLeft(12, ' ');
            // The three blank twelve-character fields match the sale message layout.
            string descripcion_Trx = " ".PadLeft(12, ' ');
            string descripcion_Trx_num = " ".PadLeft(12, ' ');

            // Campos 21
            secuencialtx = reversa.Rows[0]["secuencial"].ToString();

            // Campos 22-23
            horatx = fechasistema.Hour.ToString().PadLeft(2, '0') + fechasistema.Minute.ToString().PadLeft(2, '0') + fechasistema.Second.ToString().PadLeft(2, '0');
            fechatx = fechasistema.Year.ToString() + fechasistema.Month.ToString().PadLeft(2, '0') + fechasistema.Day.ToString().PadLeft(2, '0');

            // Campo 24
            num_autori = reversa.Rows[0]["autorizacion"].ToString();

            // Campos 25-26
            lote = reversa.Rows[0]["lote"].ToString();
            // Campo 27
            trackI = reversa.Rows[0]["track1"].ToString();

            // Campo 28
            string reserva = "            ";

            //Mensaje/requerimiento completo
            return tipotx + tipotarjeta + tipocredito + plazo_credito + proveedor + trackII + modoentrada + cvv + montotx + montobaseiva + montobasenoiva + ivatx + codigo_Trx + descripcion_Trx + descripcion_Trx_num + secuencialtx + horatx + fechatx + num_autori + tid + mid + lote + trackI.PadRight(99, ' ') + reserva;
        }

        /// <summary>
        /// Appends one log row built from the shared message fields plus the given reply pieces. It
        /// must follow an Armar call for the same operation. Callers set tipotx before logging a
        /// reversal, because a row with the same type, sequence, terminal and mid as an earlier row
        /// in dtTramas throws on Add.
        /// </summary>
        private void TramaRespuesta(string cod_respu, string num_auto, string inters, string comision, string red_adquiriente, string grupotarjeta, string respu)
        {
            // NewRow gives the md_tramas columns shaped in the constructor. A column name missing
            // from that table would throw at its assignment.
            DataRow fila_respuesta = dtTramas.NewRow();
            fila_respuesta["tipo_tx"] = tipotx;
            fila_respuesta["numero_tarjeta"] = numero_tarjeta;
            fila_respuesta["plazo"] = plazo_credito;
            fila_respuesta["tipo_credito"] = tipocredito;
            fila_respuesta["track2"] = trackII;
            fila_respuesta["cvv"] = cvv;
            fila_respuesta["monto"] = montotx;
            fila_respuesta["iva"] = ivatx;
            fila_respuesta["secuencial"] = secuencialtx;
            fila_respuesta["hora_tx"] = horatx;
            fila_respuesta["fecha_tx"] = fechatx;
            fila_respuesta["autorizacion"] = num_auto;
            fila_respuesta["terminal"] = tid;
            fila_respuesta["mid"] = mid;
            fila_respuesta["lote"] = lote;
            fila_respuesta["track1"] = trackI;
            fila_respuesta["codigo_respuesta"] = cod_respu;
            fila_respuesta["comision"] = comision;
            fila_respuesta["interes"] =inters;
            fila_respuesta["grupo_tarjeta"] = grupotarjeta;
            fila_respuesta["red_adquiriente"] = red_adquiriente;
            fila_respuesta["respuesta"] = respu;
            fila_respuesta["base12"] = montobaseiva;
            fila_respuesta["base0"] = montobasenoiva;

            // The row stays in dtTramas and is sent later by GrabarBarrasDescuento.
            // ProcesarTarjeta and ProcesarTarjetaManual never clear this table, so rows from
            // earlier calls on the same instance are still there when the table is passed again.
            dtTramas.Rows.Add(fila_respuesta);
        }

        /*Funcion para obtener variables de numero de tarjeta, fecha de caducidad y nombre del cliente,
         a partir de la trama del track */
        public bool Variables(string cadena, string track2)
        {
            try
            {
                // This value and masterCardString are never used.
                string auxString = cadena[0].ToString();
                string masterCardString = "";
                bool flag = true;
                string nombrecliente = "";
                fecha_caducidad = "";
                numero_tarjeta = "";

                // Digits split the input: the digits before the first non-digit become the card
                // number. After that, the first four digits become the expiry and the next digit
                // ends the scan. Every non-digit goes into the name buffer.
                char[] valores = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
                for (int i = 1; i < cadena.Length; ++i)//desde 1 por que en 0 siempre viene %
                {
                    // Example: "%1111^AB^2512" gives card "1111", expiry "2512", and the name
                    // buffer "^AB^", which is trimmed to "AB" below.
                    if (valores.Contains(cadena[i]))
                    {
                        if (flag == true)
                            numero_tarjeta += cadena[i];
                        else
                            if (fecha_caducidad.Length<4)
                            fecha_caducidad += cadena[i];
                        else
                            break;
                    }
                    else
                    {
                        flag = false;
                        nombrecliente += cadena[i];
                    }
                }
                // The first and last characters of the buffer are dropped, as they are expected to
                // be the delimiters around the name. With fewer than two characters, Substring
                // throws and the outer catch returns false.
                nombre_cliente = nombrecliente.Substring(1, nombrecliente.Length - 2);

                // The expiry counts as valid only if Convert.ToDateTime can parse it with a slash
                // after the second digit. An empty or short expiry makes Insert throw, which this
                // try also catches.
                Boolean fechaInvalida = true;
                try
                {
                    Convert.ToDateTime(fecha_caducidad.Insert(2, "/"));
                    fechaInvalida = false;
                }
                catch 
                { }
                   

                    // If track 1 gave no card number or no parsable expiry, both values are
                    // rebuilt from track2. A first digit run, then a separator, then four expiry
                    // digits, such as "1111=2512", gives "1111" and "2512".
                    if (numero_tarjeta == "" || fechaInvalida)
                {
                    flag = true;
                    fecha_caducidad = "";
                    numero_tarjeta = "";
                    // Non-digits here only switch from card digits to expiry digits; the name is
                    // not touched, so it keeps the value parsed from track 1.
                    for (int i = 0; i < track2.Length; ++i)//desde 0 por que el track2 ya viene sin centinela
                    {
                        if (valores.Contains(track2[i]))
                        {
                            if (flag == true)
                                numero_tarjeta += track2[i];
                            else
                                if (fecha_caducidad.Length < 4)
                                fecha_caducidad += track2[i];
                            else
                                break;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                }

                // The same parse check is repeated on whichever source was used last.
                fechaInvalida = true;
                try
                {
                    Convert.ToDateTime(fecha_caducidad.Insert(2, "/"));
                    fechaInvalida = false;
                }
                catch { }
                // Returns true only when a card number exists and the expiry parses. The fields
                // are left set either way, so callers must check the result before relying on
                // them.
                if (numero_tarjeta == "" || fechaInvalida)
                {
                    return false;
                }


                return true;


            }
            catch
            {
                // Any other exception, such as an empty cadena, reports an unreadable card.
                return false;
            }

        }

        /// <summary>
        /// Rebuilds a track 1 string as the first character, the leading digit run, "^", the name,
        /// "^", and then every later digit joined together. The name is also stored in
        /// nombre_cliente. Empty input, or fewer than two non-digit characters, returns "".
        /// </summary>
        public string DevolverTramas(string cadena)
        {
            if (cadena.Length == 0) return "";
            // Index 0 is copied unchanged as the first character of the result, whatever it is.
            string auxString = cadena[0].ToString();
            string masterCardString = "";
            bool flag = true;
            string nombrecliente = "";
            char[] valores = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            // Non-digits after the first one are kept only in the name buffer, so every digit
            // after the name is gathered into one run with no separators.
            for (int i = 1; i < cadena.Length; ++i)//desde 1 por que en 0 siempre viene %
            {
                if (valores.Contains(cadena[i]))
                {
                    if (flag == true)
                        auxString += cadena[i];
                    else
                        masterCardString += cadena[i];
                }
                else
                {
                    flag = false;
                    nombrecliente += cadena[i];
                }
            }
            // The length check comes before Substring(1, Length - 2), which would throw below two
            // characters.
            if (nombrecliente.Length < 2) return "";
            nombre_cliente = nombrecliente.Substring(1, nombrecliente.Length - 2);
            // Example: "%1111^AB^2512" gives "%1111^AB^2512". The name buffer "^AB^" is trimmed to
            // "AB" and put back between the added carets.
            return auxString + "^" + nombrecliente.Substring(1, nombrecliente.Length - 2) + "^" + masterCardString;
           
        }

        /// <summary>
        /// Normalizes track 2 to the leading digit run, then "=", then every later digit. Other
        /// non-digits are dropped, so "1111D2512101" becomes "1111=2512101". Empty input returns
        /// "=".
        /// </summary>
        public string DevolverTramas1(string cadena)
        {
            string auxString = "";
            string masterCardString = "";
            bool flag = true;
           
            char[] valores = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            // Unlike DevolverTramas, the scan starts at index 0, because the caller has already
            // removed the first and last characters.
            for (int i = 0; i < cadena.Length; ++i)
            {
                if (valores.Contains(cadena[i]))
                {
                    if (flag == true)
                        auxString += cadena[i];
                    else
                        masterCardString += cadena[i];
                }
                else
                {
                    flag = false;

                }
            }
           
            // ProcesarAnulacion later finds the expiry as the four characters after this "=".
            return auxString +"="+ masterCardString;
           
        }

        /* Procesar transaccion con tarjeta deslizada
        El sistema de Ventas coge la informacion del prducto (NombreProducto, Precio, IVA y Valor Total) y arma las siguientes variables:
        tipocred: tipo de credito
        plazocredito: plazo en meses
        track2:lee la banda magnetica de la tarjeta
        track1:lee la banda magnetica de la tarjeta
        codigoseguridad:se pregunta al cliente en la interfaz
        monto_total:monto total
        iva_transacc: valor del iva        
        basegrabaiva: base imponible iva
        basenograbaiva: base imponible no de iva
         */
        public bool ProcesarTarjeta(string tipocred, int plazocredito, string track2, string track1, string codigoseguridad, decimal monto_total, decimal iva_transacc, decimal basegrabaiva, decimal basenograbaiva)
        {
            // Removes the first and last characters of track2. Input shorter than two characters
            // throws here, before any other check.
            track2 = track2.Substring(1, track2.Length - 2);
            //Verificar si existen datos de conexion (ip, puerto) para procesar una tarjeta
            if (ipservidor == "1.1.1.1" )
            {
                msg_error = "[Error T1] No tiene datos para procesar, Comuníquese a Sistemas";
            }
            else
            {
                // Track 1 is normalized before the message is built, and ArmarTrama stores it
                // padded in trackI, which Variables then reads for the card number, expiry and
                // name.
                track1 = DevolverTramas(track1);
                track2 = DevolverTramas1(track2);

                // The message is built before the card data is checked, so a sequence number has
                // already been read from the database even when the card is rejected below.
                string sendmessage = ArmarTrama(tipocred, plazocredito, track2, track1, codigoseguridad, monto_total, basegrabaiva, basenograbaiva, iva_transacc);
                // Nothing is sent unless a card number and a parsable expiry were found.
                if (Variables(trackI,track2))
                {
                    string strrespuesta;
                    try
                    {
                        // Any exception from the send is turned into a null reply, and the message
                        // text is kept in msg_error.
                        strrespuesta = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, sendmessage, grabalogtransac, grabalogmesg);
                       
                    }
                    catch (Exception ex)
                    {
                        msg_error = ex.Message;
                        strrespuesta = null;
                    }                        
                    
                    // Three outcomes follow: a null reply sends a type "04" reversal, an empty
                    // reply is only logged, and a non-empty reply is read by its code at positions
                    // 2 and 3.
                    if (strrespuesta != null)
                    {
                        if (strrespuesta != "")
                        {
                            //en la posicion 2 del mensaje se obtiene el codigo del mensaje devuelto
                            //00 aprobada
                            if (strrespuesta.Substring(2, 2).Equals("00"))
                            {
                                CrearTabla();
                                DataRow fila = dtrespuesta.NewRow();
                                fila["lote"] = lote;
                                fila["caja"] = strCaja.PadLeft(3, '0');
                                // The reply is read at fixed positions: terminal 296 to 303,
                                // acquirer 162 to 221, authorization 44 to 49, commission 58 to
                                // 69, IVA 70 to 81, message 82 to 161 and network 222 to 281. A
                                // reply shorter than 304 characters throws out of the method.
                                fila["tid"] = strrespuesta.Substring(296, 8);
                                fila["numero_tarjeta"] = numero_tarjeta;
                                fila["fecha_caducidad"] = fecha_caducidad.Insert(2, "/");
                                fila["numero_auditoria"] = secuencialtx;
                                fila["adquiriente"] = strrespuesta.Substring(162, 60);
                                fila["fecha_aprobacion"] = fechasistema.ToShortDateString();
                                fila["hora_aprobacion"] = fechasistema.ToLongTimeString();
                                fila["numero_autorizacion"] = strrespuesta.Substring(44, 6);

                                // Twelve spaces mean no commission. Otherwise the last two digits
                                // are decimals: "000000000150" becomes "0000000001" plus the
                                // separator plus "50", which is 1.50.
                                string tmpmonto = strrespuesta.Substring(58, 12);                                    
                                decimal totalConComision = monto_total;                                    
                                decimal montocomision = 0;
                                if (tmpmonto != "            ")
                                {
                                    // The separator goes in at index 10 so the ten-plus-two digits
                                    // read as a decimal under the current culture.
                                    tmpmonto = tmpmonto.Insert(10, separadorDec.ToString());
                                    montocomision = Convert.ToDecimal(tmpmonto);
                                    totalConComision += montocomision;
                                }

                                // The reply IVA is added to the total in the same way as the
                                // commission.
                                string tmpiva = strrespuesta.Substring(70, 12);
                                decimal montoiva = 0;
                                if (tmpiva != "            ")
                                {
                                    tmpiva = tmpiva.Insert(10, separadorDec.ToString());
                                    montoiva = Convert.ToDecimal(tmpiva);
                                    totalConComision += montoiva;
                                }

                                fila["valor"] = monto_total;
                                fila["iva"] = iva_transacc;                                    
                                fila["nombre_cliente"] = nombre_cliente;
                                fila["interes"] = montocomision;
                                // Total is the sale amount plus the reply commission and IVA. For
                                // example, 100 plus 1.50 plus 0.18 gives 101.68, while valor keeps
                                // 100 and iva keeps the caller's IVA.
                                fila["total"] = totalConComision;
                                fila["mensaje"] = strrespuesta.Substring(82, 80).Trim();
                                fila["red"] = strrespuesta.Substring(222, 60).Trim();
                                dtrespuesta.Rows.Add(fila);
                                // Logs the approval under the sale's tipotx with the reply pieces.
                                // The value from position 162 is passed as grupotarjeta and the
                                // value from position 222 as red_adquiriente.
                                TramaRespuesta(strrespuesta.Substring(2, 2), strrespuesta.Substring(44, 6), strrespuesta.Substring(58, 12), strrespuesta.Substring(70, 12), strrespuesta.Substring(222, 60), strrespuesta.Substring(162, 60), strrespuesta);

                                // The log is handed over only after the result row exists, so a
                                // throw while building the row means nothing is sent to
                                // GrabarBarrasDescuento.
                                facturaPV.GrabarBarrasDescuento(dtTramas);
                                return true;
                            }
                            else
                            {
                                // The operator message is the reply's 20 characters from position
                                // 4, and the rejection is logged with "EEE" as the authorization.
                                msg_error = "[Error TB] "+ strrespuesta.Substring(4, 20);
                                TramaRespuesta(strrespuesta.Substring(2, 2), "EEE", "", "", "", "", strrespuesta);
                                //por alguna razon fue denegado y se debe realizar una reversa en caso de ser 27
                                string resultado2a;

                                
                                // Only reply code "27" triggers a reversal. Other rejection codes
                                // are just logged.
                                if (strrespuesta.Substring(2, 2).Equals("27"))
                                {
                                    try
                                    {
                                        // tipotx is changed before sending so the reversal's log
                                        // row gets type "04" and does not clash with the rejection
                                        // row keyed on the sale type. The reversal message is the
                                        // original with its first two characters replaced by "04".
                                        tipotx = "04";
                                        resultado2a =Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, "04" + sendmessage.Substring(2), grabalogtransac, grabalogmesg);
                                        TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                                    }
                                    catch(Exception ex)
                                    {
                                        resultado2a = "Genero una error";
                                        TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                                    }
                                }

                                // The result of GrabarBarrasDescuento is not examined, and control
                                // falls through to the final return false.
                                resultado2a =  facturaPV.GrabarBarrasDescuento(dtTramas);
                            }
                        }
                        else
                        {
                            // An empty reply is logged under code "id", without a reversal.
                            msg_error = "[Error T3] No se obtuvo respuesta desde la operadora";
                            TramaRespuesta("id", "", "", "", "", "", "Respuesta vacia");
                            facturaPV.GrabarBarrasDescuento(dtTramas);
                            return false;
                        }
                    }
                    else
                    {
                        // A null reply, from an exception or from the send returning null, is
                        // logged and then followed by a type "04" reversal of the same message.
                        TramaRespuesta("id", "", "", "", "", "", "Respuesta nula");
                        string resultado2a="";
                        try
                            {
                                // This type switch comes after the "id" row is added, so that row
                                // keeps the sale type and the reversal row cannot clash with it.
                                tipotx = "04";
                                resultado2a = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, "04" + sendmessage.Substring(2), grabalogtransac, grabalogmesg);
                                    TramaRespuesta("RV", "", "", "", "", "", resultado2a);
                            
                            }
                        catch (Exception ex)
                            {
                               resultado2a = "Genero una excepsion";
                               TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                        }
                        
                        // Both the null-reply row and the reversal row are handed over together,
                        // and the method then returns false.
                        resultado2a =  facturaPV.GrabarBarrasDescuento(dtTramas);
                    }
                }
                else
                {
                    msg_error = "[Error T2] No se pudieron leer correctamente los datos de la tarjeta. Intente nuevamente.";
                }
            }
            // Reached on every path except approval.
            return false;
        }


        /*Procesar la reversa de la transaccion*/
        public bool ProcesarAnulacion(string autorizacion, string secuencial)
        {
            // Reverses an earlier transaction found by sequence and authorization for this
            // terminal and mid. Every outcome except approval adds an error-only row to
            // dtrespuesta and returns false.
            if (ipservidor == "1.1.1.1" )
            {
                msg_error = "No tiene datos para procesar, Comuníquese a Sistemas";
            }
            else
            {
                string sendmessage;
                // Each lookup value is quote-doubled by EscaparSql; tid and mid come from the
                // constructor, so only rows from this till's terminal can match.
                DataTable dt = facturaPV.EjecutarConsulta("select * from md_tramas with(nolock) where secuencial='" + EscaparSql(secuencial) + "' and autorizacion='" + EscaparSql(autorizacion) + "' and terminal='" + EscaparSql(tid) + "' and mid='" + EscaparSql(mid) + "'");
                // With no matching row, nothing is sent and "Voucher no existe" is reported.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Building the reversal sets the shared fields from the stored row, including
                    // trackI, which is tested next.
                    sendmessage = ArmarTramaReversa(dt);
                    // A blank trackI comes from a manual entry, which stores 99 spaces. The card
                    // number is then read from the row, and the expiry is the four characters
                    // after "=" in track2, so "1111=2512" gives "2512".
                    if (trackI.Trim().Equals(""))
                    {
                        numero_tarjeta = dt.Rows[0]["numero_tarjeta"].ToString();
                        string track2 = dt.Rows[0]["track2"].ToString();
                        // A stored track2 with no "=" makes IndexOf return -1, so the expiry
                        // becomes its first four characters.
                        fecha_caducidad = track2.Substring(track2.IndexOf('=') + 1, 4);
                    }
                    else
                        Variables(trackI, dt.Rows[0]["track2"].ToString());
                    string strrespuesta;
                    try
                    {
                        // The reversal reply is read at the same fixed positions as a sale reply.
                        strrespuesta = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, sendmessage, grabalogtransac, grabalogmesg);
                    }
                    catch (Exception ex)
                    {
                        msg_error = ex.Message;
                        strrespuesta = null;
                    }
                    
                    if (strrespuesta != null)
                    {
                        if (strrespuesta != "")
                        {
                            //en la posicion 2 del mensaje se obtiene el codigo del mensaje devuelto
                            //00 aprobada
                            if (strrespuesta.Substring(2, 2).Equals("00"))
                            {
                                // Clearing first leaves this reversal as the only result row,
                                // unlike a sale, which adds to earlier rows.
                                dtrespuesta.Rows.Clear();
                                CrearTabla();
                                DataRow fila = dtrespuesta.NewRow();
                                fila["lote"] = lote;
                                fila["caja"] = strCaja.PadLeft(3, '0');
                                fila["tid"] = strrespuesta.Substring(296, 8);
                                fila["numero_tarjeta"] = numero_tarjeta;
                                fila["fecha_caducidad"] = fecha_caducidad.Insert(2, "/");
                                fila["numero_auditoria"] = secuencialtx;
                                fila["adquiriente"] = strrespuesta.Substring(162, 60);
                                fila["fecha_aprobacion"] = fechasistema.ToShortDateString();
                                fila["hora_aprobacion"] = fechasistema.ToLongTimeString();
                                fila["numero_autorizacion"] = strrespuesta.Substring(44, 6);

                                string tmpmonto = strrespuesta.Substring(58, 12);
                                // The amount comes from the stored twelve-digit value:
                                // "000000010000" becomes "0000000100" plus the separator plus
                                // "00", which is 100.00. The reply commission and IVA are then
                                // added to it.
                                string str_monto = montotx.Insert(10, separadorDec.ToString());
                                decimal monto_medianet = Convert.ToDecimal(str_monto);
                                decimal comision = 0;
                                if (tmpmonto != "            ")
                                {
                                    tmpmonto = tmpmonto.Insert(10, separadorDec.ToString());
                                    comision = Convert.ToDecimal(tmpmonto);
                                    monto_medianet += comision;
                                }

                                string tmpiva = strrespuesta.Substring(70, 12);
                                decimal montoiva = 0;
                                if (tmpiva != "            ")
                                {
                                    tmpiva = tmpiva.Insert(10, separadorDec.ToString());
                                    montoiva = Convert.ToDecimal(tmpiva);
                                    monto_medianet += montoiva;
                                }

                                // Valor and total are both the rebuilt amount plus commission and
                                // IVA. The iva column holds the stored IVA, not the reply's IVA.
                                fila["valor"] = monto_medianet;
                                string str_ivatx = ivatx.Insert(10, separadorDec.ToString());
                                decimal iva = Convert.ToDecimal(str_ivatx);
                                fila["iva"] = iva;
                                fila["nombre_cliente"] = nombre_cliente;
                                fila["interes"] = comision;
                                fila["total"] = monto_medianet;
                                fila["mensaje"] = strrespuesta.Substring(82, 80).Trim();
                                fila["red"] = strrespuesta.Substring(222, 60).Trim();
                                dtrespuesta.Rows.Add(fila);

                               // The log is cleared so that only the type "03" reversal row is
                               // passed to GrabarBarrasDescuento.
                               dtTramas.Rows.Clear();
                               TramaRespuesta(strrespuesta.Substring(2, 2), strrespuesta.Substring(44, 6), strrespuesta.Substring(58, 12), strrespuesta.Substring(70, 12), strrespuesta.Substring(222, 60), strrespuesta.Substring(162, 60), strrespuesta);

                               facturaPV.GrabarBarrasDescuento(dtTramas);

                                return true;
                            }
                            else
                            {
                                // A rejected reversal only reports and logs: no further reversal
                                // is attempted.
                                msg_error = strrespuesta.Substring(4, 20);
                                // The "error" column is added the first time it is needed. Its row
                                // leaves every other column empty.
                                if (!dtrespuesta.Columns.Contains("error"))
                                    dtrespuesta.Columns.Add("error");
                                DataRow fila = dtrespuesta.NewRow();
                                fila["error"] = msg_error;
                                dtrespuesta.Rows.Add(fila);

                                TramaRespuesta(strrespuesta.Substring(2, 2), "EEE", "", "", "", "", strrespuesta);
                                facturaPV.GrabarBarrasDescuento(dtTramas);
                                return false;
                            }
                        }
                        else
                        {
                            msg_error = "No se obtuvo respuesta desde Medianet";
                            if (!dtrespuesta.Columns.Contains("error"))
                                dtrespuesta.Columns.Add("error");
                            DataRow fila = dtrespuesta.NewRow();
                            fila["error"] = msg_error;
                            dtrespuesta.Rows.Add(fila);

                            TramaRespuesta("id", "", "", "", "", "", "Respuesta vacia Voucher No Anulado");
                            facturaPV.GrabarBarrasDescuento(dtTramas);
                            return false;
                        }
                    }
                    else
                    {
                        msg_error = "Respuesta nula Voucher No Anulado";
                        if (!dtrespuesta.Columns.Contains("error"))
                            dtrespuesta.Columns.Add("error");
                        DataRow fila = dtrespuesta.NewRow();
                        fila["error"] = msg_error;
                        dtrespuesta.Rows.Add(fila);

                        TramaRespuesta("id", "", "", "", "", "", "Respuesta nula Voucher No Anulado");
                        facturaPV.GrabarBarrasDescuento(dtTramas);
                    }
                }
                else
                {
                    // No message is sent and nothing is logged when no stored row matches.
                    msg_error = "Voucher no existe";
                    if (!dtrespuesta.Columns.Contains("error"))
                        dtrespuesta.Columns.Add("error");
                    DataRow fila = dtrespuesta.NewRow();
                    fila["error"] = msg_error;
                    dtrespuesta.Rows.Add(fila);
                }
            }
            // Also reached after a null reply, which logs and reports but has no return of its
            // own.
            return false;
        }

        /*Procesar la transaccion con los datos de la tarjeta digitados manualmente*/
        public bool ProcesarTarjetaManual(string tipocred, int plazocredito, string numero_tarjeta, string anio_caducidad, string mes_caducidad, string codigoseguridad, decimal monto_total, decimal iva_transacc, decimal basegrabaiva, decimal basenograbaiva)
        {
            //Verificar si existen datos de conexion (ip, puerto) para procesar una tarjeta
            if (ipservidor == "1.1.1.1" )
            {
                // The manual path is refused when no configuration was loaded, the same as the
                // swiped path.
                msg_error = "No tiene datos para procesar, Comuníquese a Sistemas";
            }
            else
            {
                
                // ArmarTramaManual also sets fecha_caducidad and the other shared fields that the
                // result row reads.
                string sendmessage = ArmarTramaManual(tipocred, plazocredito, numero_tarjeta, anio_caducidad, mes_caducidad, codigoseguridad, monto_total, basegrabaiva, basenograbaiva, iva_transacc);
                // Stores the plain card number. Inside ArmarTramaManual the parameter was
                // reassigned to the track-style value, but that change does not reach this
                // argument.
                this.numero_tarjeta = numero_tarjeta;
                // There is no track 1 to read a name from, so any name left from an earlier swipe
                // is cleared.
                nombre_cliente = "";                    
                string strrespuesta;
                try
                {
                    strrespuesta = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, sendmessage, grabalogtransac, grabalogmesg);
                }
                catch (Exception ex)
                {
                    msg_error = ex.Message;
                    strrespuesta = null;
                }
                
                if (strrespuesta != null)
                {
                    if (strrespuesta != "")
                    {
                        //en la posicion 2 del mensaje se obtiene el codigo del mensaje devuelto
                        //00 aprobada
                        if (strrespuesta.Substring(2, 2).Equals("00"))
                        {
                            CrearTabla();
                            DataRow fila = dtrespuesta.NewRow();
                            fila["lote"] = lote;
                            fila["caja"] = strCaja.PadLeft(3, '0');
                            // The approved result row is filled from the same reply positions as
                            // in ProcesarTarjeta.
                            fila["tid"] = strrespuesta.Substring(296, 8);
                            fila["numero_tarjeta"] = numero_tarjeta;
                            fila["fecha_caducidad"] = fecha_caducidad.Insert(2, "/");
                            fila["numero_auditoria"] = secuencialtx;
                            fila["adquiriente"] = strrespuesta.Substring(162, 60);
                            fila["fecha_aprobacion"] = fechasistema.ToShortDateString();
                            fila["hora_aprobacion"] = fechasistema.ToLongTimeString();
                            fila["numero_autorizacion"] = strrespuesta.Substring(44, 6);

                            string tmpmonto = strrespuesta.Substring(58, 12);
                            decimal totalConComision = monto_total;
                            decimal montocomision = 0;
                            if (tmpmonto != "            ")
                            {
                                tmpmonto = tmpmonto.Insert(10, separadorDec.ToString());
                                montocomision = Convert.ToDecimal(tmpmonto);
                                totalConComision += montocomision;
                            }

                            string tmpiva = strrespuesta.Substring(70, 12);
                            decimal montoiva = 0;
                            if (tmpiva != "            ")
                            {
                                tmpiva = tmpiva.Insert(10, separadorDec.ToString());
                                montoiva = Convert.ToDecimal(tmpiva);
                                totalConComision += montoiva;
                            }

                            fila["valor"] = monto_total;
                            fila["iva"] = iva_transacc;
                            fila["nombre_cliente"] = nombre_cliente;
                            fila["interes"] = montocomision;
                            fila["total"] = totalConComision;
                            fila["mensaje"] = strrespuesta.Substring(82, 80).Trim();
                            fila["red"] = strrespuesta.Substring(222, 60).Trim();
                            dtrespuesta.Rows.Add(fila);
                            TramaRespuesta(strrespuesta.Substring(2, 2), strrespuesta.Substring(44, 6), strrespuesta.Substring(58, 12), strrespuesta.Substring(70, 12), strrespuesta.Substring(222, 60), strrespuesta.Substring(162, 60), strrespuesta);

                            facturaPV.GrabarBarrasDescuento(dtTramas);
                            return true;

                        }
                        else
                        {
                            // Unlike the swiped path, this rejection branch returns false directly
                            // after logging and the optional reversal.
                            msg_error = " Respuesta desde el Banco: "+ strrespuesta.Substring(4, 20);
                            TramaRespuesta(strrespuesta.Substring(2, 2), "EEE", "", "", "", "", strrespuesta);
                            //por alguna razon fue denegado y se debe realizar una reversa en caso de ser 27
                            string resultado2a;


                            if (strrespuesta.Substring(2, 2).Equals("27"))
                            {
                                try
                                {
                                    // tipotx is switched before logging the reversal row for the
                                    // same reason as on the swiped path: it must not share a key
                                    // with the rejection row.
                                    tipotx = "04";
                                    resultado2a = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, "04" + sendmessage.Substring(2), grabalogtransac, grabalogmesg);
                                    TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                                }
                                catch (Exception ex)
                                {
                                    resultado2a = "Genero una error";
                                    TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                                }
                            }

                            resultado2a = facturaPV.GrabarBarrasDescuento(dtTramas);
                            return false;
                        }
                    }
                    else
                    {
                        msg_error = "No se obtuvo respuesta desde Medianet";
                        TramaRespuesta("id", "", "", "", "", "", "Respuesta vacia");
                        facturaPV.GrabarBarrasDescuento(dtTramas);
                        return false;
                    }
                }
                else
                {
                    // A null reply is handled the same way as on the swiped path: an "id" row,
                    // then a type "04" reversal, then the log is handed over.
                    TramaRespuesta("id", "", "", "", "", "", "Respuesta nula");
                    string resultado2a = "";
                    try
                    {
                        tipotx = "04";
                        resultado2a = Trx.Messaging.Envio.Envio_requerimiento(ipservidor, puerto, timeout, "04" + sendmessage.Substring(2), grabalogtransac, grabalogmesg);
                        TramaRespuesta("RV", "", "", "", "", "", resultado2a);

                    }
                    catch (Exception ex)
                    {
                        resultado2a = "Genero una excepsion";
                        TramaRespuesta("RV", "EEE", "", "", "", "", resultado2a);
                    }

                    resultado2a = facturaPV.GrabarBarrasDescuento(dtTramas);
                }
            }

            // Reached after refusal or after a null reply.
            return false;
        }

        /*Funcion para convertir los datos introducidos en la forma en la trama respectiva */
        private string ArmarTramaManual(string tipocred, int plazocredito, string numero_tarjeta, string anio_caducidad, string mes_caducidad, string codigoseguridad, decimal monto, decimal baseiva12, decimal baseiva0, decimal iva)
        {
            // Builds a message from typed card data. The layout matches ArmarTrama, with three
            // differences: track 2 is made up from the card number and expiry, the entry mode is
            // "012", and track 1 is blank.
            if (tipocred == "00")
                tipotx = "01";
            else
                tipotx = "02";

            //Campo 7
            tipotarjeta = "30";

            //Campo 8
            tipocredito = tipocred;

            //campo 9 
            plazo_credito = plazocredito.ToString().PadLeft(2, '0');


            //Campo 10
            string proveedor = "00";

            //Campo 11
            //se arma con el formato del track2
            trackII = (numero_tarjeta= numero_tarjeta + "=" + anio_caducidad.Substring(2,2) + mes_caducidad.PadLeft(2,'0')).PadRight(37, ' ');
            // The expiry is the year's last two digits followed by the zero-padded month, so a
            // year of 2030 and a month of 7 give "3007". A year value shorter than four characters
            // makes Substring throw.
            fecha_caducidad = anio_caducidad.Substring(2, 2) + mes_caducidad.PadLeft(2, '0');
            //Campo 12
            modoentrada = "012";

            //Campo 13
            cvv = codigoseguridad.PadLeft(4, ' ');

            //Campo 14
            string[] total = Math.Round(monto, 2).ToString().Split(separadorDec);
            // The amounts use the same ten-plus-two encoding as ArmarTrama.
            montotx = total[0].PadLeft(10, '0');
            if (total.Length > 1)
                montotx += total[1].PadRight(2, '0');
            else
                montotx += "00";


            //Campo 15
            decimal base12mod = Math.Round(baseiva12, 2);
            string[] totalbaseiva = base12mod.ToString().Split(separadorDec);
            montobaseiva = totalbaseiva[0].PadLeft(10, '0');
            if (totalbaseiva.Length > 1)
                montobaseiva += totalbaseiva[1].PadRight(2, '0');
            else
                montobaseiva += "00";

            //Campo 16
            decimal base0mod = Math.Round(baseiva0, 2);
            string[] totalbasenoiva = base0mod.ToString().Split(separadorDec);
            montobasenoiva = totalbasenoiva[0].PadLeft(10, '0');
            if (totalbasenoiva.Length > 1)
                montobasenoiva += totalbasenoiva[1].PadRight(2, '0');
            else
                montobasenoiva += "00";

            //Campo 17
            decimal ivatot = Math.Round(iva, 2);
            string[] totaliva = ivatot.ToString().Split(separadorDec);
            ivatx = totaliva[0].PadLeft(10, '0');
            if (totaliva.Length > 1)
                ivatx += totaliva[1].PadRight(2, '0');
            else
                ivatx += "00";


            // Campos 18 al 20
            string codigo_Trx = " ".PadLeft(12, ' ');
            string descripcion_Trx = " ".PadLeft(12, ' ');
            string descripcion_Trx_num = " ".PadLeft(12, ' ');


            // Campos 21
            //obtener el ultimo secuencial registrado
            int numsecuencial = Convert.ToInt32(facturaPV.EjecutarConsulta("SELECT ISNULL(max(secuencial),0) AS numero FROM dbo.md_TRAMAS with(nolock) where terminal='" + EscaparSql(tid) + "' and mid='" + EscaparSql(mid) + "'").Rows[0][0]) + 1;
            // The sequence comes from the same highest-stored-plus-one lookup as ArmarTrama.
            secuencialtx = numsecuencial.ToString().PadLeft(6, '0');

            // Campos 22-23
            horatx = fechasistema.Hour.ToString().PadLeft(2, '0') + fechasistema.Minute.ToString().PadLeft(2, '0') + fechasistema.Second.ToString().PadLeft(2, '0');
            fechatx = fechasistema.Year.ToString() + fechasistema.Month.ToString().PadLeft(2, '0') + fechasistema.Day.ToString().PadLeft(2, '0');

            // Campo 24
            num_autori = " ".PadLeft(6, ' ');

            // Campos 25-26
            lote = fechasistema.Year.ToString("").Substring(2, 2) + fechasistema.Month.ToString().PadLeft(2, '0') + fechasistema.Day.ToString().PadLeft(2, '0');

            // Campo 27
            trackI = "".PadRight(99, ' ');

            // Campo 28
            string reserva = "            ";

            //Mensaje/requerimiento completo
            return tipotx + tipotarjeta + tipocredito + plazo_credito + proveedor + trackII + modoentrada + cvv + montotx + montobaseiva + montobasenoiva + ivatx + codigo_Trx + descripcion_Trx + descripcion_Trx_num + secuencialtx + horatx + fechatx + num_autori + tid + mid + lote + trackI + reserva;
        }
    }
}
