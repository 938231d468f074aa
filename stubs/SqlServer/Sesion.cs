// SQL Server stand-in (stubs/SqlServer): one client connection, which runs its batches, procedures and transactions on PostgreSQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// One client connection: its PostgreSQL connection, current database, transaction and variables. Runs each
    /// batch statement by statement (variables, IF/WHILE, procedures here; the rest translated and run on
    /// PostgreSQL) and answers with SQL Server's tokens.
    /// </summary>
    public class Sesion
    {
        readonly Tds tds;
        readonly NpgsqlDataSource fuente;
        NpgsqlConnection pg;
        string baseLogin = "master", db = "master";
        bool enTransaccion, sinCuenta, esRpc;
        long descriptor;
        int savepoints;
        long ultimaCuenta;
        Dictionary<string, object> variables = new Dictionary<string, object>();
        readonly HashSet<string> puntosGuardados = new HashSet<string>();
        bool retornar;

        public Sesion(System.IO.Stream red, NpgsqlDataSource fuente)
        {
            tds = new Tds(red);
            this.fuente = fuente;
        }

        /// <summary>Runs a T-SQL script (batches separated by GO lines) in database baseDatos; the first error stops it.</summary>
        public void Script(string baseDatos, string texto)
        {
            pg = fuente.OpenConnection();
            try
            {
                Usar(baseDatos, false);
                foreach (string lote in System.Text.RegularExpressions.Regex.Split(texto, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    variables = new Dictionary<string, object>();
                    Ejecutar(Lote.Arbol(Lote.Dividir(Lexico.Tokens(lote))));
                }
            }
            finally { pg.Dispose(); }
        }

        public void Atender()
        {
            try
            {
                byte tipo, estado;
                byte[] m = tds.Leer(out tipo, out estado);
                if (m == null) return;
                if (tipo == Tds.PreLogin)
                {
                    tds.RespuestaPreLogin();
                    tds.Enviar();
                    m = tds.Leer(out tipo, out estado);
                    if (m == null) return;
                }
                if (tipo != Tds.Login) return;
                int tamano;
                string catalogo = Tds.Catalogo(m, out tamano);
                tds.TamanoPaquete = Math.Max(512, Math.Min(tamano, 32767));
                pg = fuente.OpenConnection();
                if (catalogo != "")
                {
                    try { Usar(catalogo, false); }
                    catch (ErrorSql e) { tds.Error(4060, e.Message, 14); tds.Done(0xFD, Tds.DoneError, 0, 0); tds.Enviar(); return; }
                    baseLogin = catalogo;
                }
                else Usar("master", false);
                tds.LoginAck(catalogo == "" ? "master" : catalogo);
                tds.Enviar();
                while ((m = tds.Leer(out tipo, out estado)) != null)
                {
                    if ((estado & 0x08) != 0) Reiniciar();
                    switch (tipo)
                    {
                        case Tds.Lote: LoteSql(Encoding.Unicode.GetString(m, Tds.SaltarCabeceras(m), m.Length - Tds.SaltarCabeceras(m))); break;
                        case Tds.Rpc: Rpc(m); break;
                        case Tds.Tm: Transaccion(m); break;
                        // An attention message only gets a DONE with the attention flag. Each
                        // request has already run to its end before the next message is read, so
                        // nothing is cancelled here, unlike SQL Server, which stops the running
                        // batch.
                        case Tds.Atencion: tds.Done(0xFD, Tds.DoneAtencion, 0, 0); break;
                        default: tds.Error(8009, "TDS message type 0x" + tipo.ToString("X2") + " is not supported by the SQL Server stand-in."); tds.Done(0xFD, Tds.DoneError, 0, 0); break;
                    }
                    tds.Enviar();
                }
            }
            catch (System.IO.IOException) { }
            catch (Exception e) { Console.Error.WriteLine("SqlServer: " + e); }
            finally
            {
                try { if (pg != null) { if (enTransaccion) Pg("ROLLBACK"); pg.Dispose(); } } catch { }
            }
        }

        /// <summary>A pooled connection taken again: back to its login database, no transaction, no #temp tables.</summary>
        void Reiniciar()
        {
            if (enTransaccion) { Pg("ROLLBACK"); enTransaccion = false; }
            Pg("DISCARD ALL");
            Usar(baseLogin, false);
            tds.CambioTransaccion(18, 0);
        }

        void Usar(string baseDatos, bool avisar)
        {
            string esquema = Traductor.Esquema(baseDatos, "dbo");
            using (NpgsqlCommand c = new NpgsqlCommand("SELECT 1 FROM pg_namespace WHERE nspname = $1", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = esquema });
                if (c.ExecuteScalar() == null && esquema != "master")
                    throw new ErrorSql(911, "Database '" + baseDatos + "' does not exist. Make sure that the name is entered correctly.");
            }
            Pg("SET search_path = \"" + esquema + "\", tsql");
            if (avisar) tds.CambioBase(baseDatos, db);
            db = baseDatos;
        }

        void Pg(string sql)
        {
            using (NpgsqlCommand c = new NpgsqlCommand(sql, pg)) c.ExecuteNonQuery();
        }

        // ---------- requests ----------

        void LoteSql(string sql)
        {
            esRpc = false;
            variables = new Dictionary<string, object>();
            Responder(() => Ejecutar(Lote.Arbol(Lote.Dividir(Lexico.Tokens(sql)))));
        }

        void Rpc(byte[] m)
        {
            esRpc = true;
            List<KeyValuePair<string, object>> p = new List<KeyValuePair<string, object>>();
            string nombre = "";
            Responder(() =>
            {
                nombre = Tds.LeerRpc(m, p);
                variables = new Dictionary<string, object>();
                if (nombre.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var kv in p.Skip(2)) variables[kv.Key] = kv.Value;
                    Ejecutar(Lote.Arbol(Lote.Dividir(Lexico.Tokens((string)p[0].Value))));
                }
                else
                {
                    List<Tok> llamada = new List<Tok> { Tok.Palabra("exec") };
                    llamada.AddRange(Lexico.Tokens(nombre));
                    for (int i = 0; i < p.Count; i++)
                    {
                        string n = p[i].Key == "" ? "@__p" + i : p[i].Key;
                        variables[n] = p[i].Value;
                        if (i > 0) llamada.Add(Tok.Simbolo(","));
                        if (p[i].Key != "") { llamada.Add(new Tok(T.Variable, n)); llamada.Add(Tok.Simbolo("=")); }
                        llamada.Add(new Tok(T.Variable, n));
                    }
                    Ejecutar(new List<Nodo> { new Nodo { Sentencia = llamada } });
                }
            });
        }

        /// <summary>Runs a request and ends its answer: DONE (batch) or RETURNSTATUS and DONEPROC (RPC); an error
        /// becomes an ERROR token, and within a transaction only the failed statement is undone.</summary>
        void Responder(Action ejecutar)
        {
            // The first failing statement ends the whole request here, while SQL Server by default
            // goes on with the next statement of the batch after most statement-level errors.
            try
            {
                retornar = false;
                ejecutar();
                // The return status is always 0 here, whatever the procedure returns, and OUTPUT
                // parameters are never sent back, unlike SQL Server, which returns both.
                if (esRpc) { tds.RetornoEstado(0); tds.Done(0xFE, 0, 0, 0); }
                else tds.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                int numero = 50000;
                string mensaje = e.Message;
                if (e is ErrorSql s) numero = s.Numero;
                else if (e is PostgresException p) { numero = NumeroError(p.SqlState); mensaje = p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : ""); }
                else if (!(e is NpgsqlException || e is InvalidCastException || e is FormatException || e is OverflowException)) Console.Error.WriteLine("SqlServer: " + e);
                tds.Error(numero, mensaje);
                if (esRpc) tds.Done(0xFE, Tds.DoneError, 0, 0);
                else tds.Done(0xFD, Tds.DoneError, 0, 0);
            }
        }

        /// <summary>SQL Server's error numbers for PostgreSQL's states that callers tell apart.</summary>
        static int NumeroError(string estado)
        {
            switch (estado)
            {
                case "23505": return 2627;
                case "23503": case "23514": return 547;
                case "23502": return 515;
                case "42P01": return 208;
                case "42703": return 207;
                case "42601": return 102;
                case "42883": return 195;
                case "22012": return 8134;
                case "22P02": case "22007": case "22008": return 245;
                case "22001": return 8152;
                case "40P01": return 1205;
                case "42P07": return 2714;
                default: return 50000;
            }
        }

        void Transaccion(byte[] m)
        {
            int pos = Tds.SaltarCabeceras(m);
            ushort pedido = BitConverter.ToUInt16(m, pos);
            string nombre = "";
            if (pedido == 5) pos += 3; else pos += 2;
            if (pos < m.Length && pos + 1 + m[pos] <= m.Length) nombre = Encoding.Unicode.GetString(m, pos + 1, m[pos]);
            Responder(() =>
            {
                if (pedido == 5) Comenzar(true);
                else if (pedido == 7) Confirmar(true);
                else if (pedido == 8)
                {
                    if (nombre != "" && puntosGuardados.Contains(nombre.ToLowerInvariant())) Pg("ROLLBACK TO SAVEPOINT \"p_" + nombre.ToLowerInvariant() + "\"");
                    else Deshacer(true);
                }
                else if (pedido == 9) { Pg("SAVEPOINT \"p_" + nombre.ToLowerInvariant() + "\""); puntosGuardados.Add(nombre.ToLowerInvariant()); }
                else throw new ErrorSql(8009, "Transaction manager request " + pedido + " is not supported by the SQL Server stand-in.");
            });
        }

        void Comenzar(bool avisar)
        {
            if (enTransaccion) return;
            Pg("BEGIN");
            enTransaccion = true;
            puntosGuardados.Clear();
            descriptor++;
            if (avisar) tds.CambioTransaccion(8, descriptor);
        }

        void Confirmar(bool avisar)
        {
            if (!enTransaccion) throw new ErrorSql(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            enTransaccion = false;
            Pg("COMMIT");
            if (avisar) tds.CambioTransaccion(9, descriptor);
        }

        void Deshacer(bool avisar)
        {
            if (!enTransaccion) throw new ErrorSql(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            enTransaccion = false;
            Pg("ROLLBACK");
            if (avisar) tds.CambioTransaccion(10, descriptor);
        }

        // ---------- the batch ----------

        void Ejecutar(List<Nodo> nodos)
        {
            foreach (Nodo n in nodos)
            {
                if (retornar) return;
                Ejecutar(n);
            }
        }

        void Ejecutar(Nodo n)
        {
            if (n.Bloque != null && n.Captura == null) { Ejecutar(n.Bloque); return; }
            if (n.Captura != null)
            {
                try { Ejecutar(n.Bloque); }
                catch (Exception e) when (e is ErrorSql || e is PostgresException)
                {
                    variables["@@error_message"] = e is PostgresException p ? p.MessageText : e.Message;
                    Ejecutar(n.Captura);
                }
                return;
            }
            if (n.Condicion != null)
            {
                if (!n.Mientras)
                {
                    if (Verdad(n.Condicion)) Ejecutar(n.Entonces);
                    else if (n.Sino != null) Ejecutar(n.Sino);
                    return;
                }
                for (int vueltas = 0; Verdad(n.Condicion) && !retornar; vueltas++)
                {
                    if (vueltas > 100000) throw new ErrorSql(50000, "WHILE ran more than 100000 times in the SQL Server stand-in.");
                    Ejecutar(n.Entonces);
                }
                return;
            }
            Sentencia(n.Sentencia);
        }

        bool Verdad(List<Tok> condicion)
        {
            object v = Escalar("SELECT CASE WHEN " + new Traductor(db, Valor).Expresion(condicion) + " THEN 1 ELSE 0 END");
            return Convert.ToInt32(v) == 1;
        }

        object Escalar(string sql)
        {
            using (NpgsqlCommand c = new NpgsqlCommand(sql, pg)) { object v = c.ExecuteScalar(); return v is DBNull ? null : v; }
        }

        string Valor(string nombre)
        {
            switch (nombre)
            {
                // @@rowcount changes only in Correr and SelectAsignacion, while in SQL Server SET,
                // IF and other statements reset it too.
                case "@@rowcount": return ultimaCuenta.ToString(CultureInfo.InvariantCulture);
                // @@trancount is only ever 0 or 1, because a nested BEGIN TRANSACTION does nothing
                // here. In SQL Server, each BEGIN adds one and each COMMIT takes one off.
                case "@@trancount": return enTransaccion ? "1" : "0";
                // @@error always reads 0 here, while SQL Server gives the error number of the last
                // statement.
                case "@@error": return "0";
                // Every connection gets the same fixed session id, unlike SQL Server, which gives
                // each session its own.
                case "@@spid": return "51";
                case "@@servername": return "'PUNTOVENTA'";
                case "@@version": return "'Microsoft SQL Server (PuntoVenta stand-in on PostgreSQL)'";
            }
            object v;
            if (!variables.TryGetValue(nombre, out v)) throw new ErrorSql(137, "Must declare the scalar variable \"" + nombre + "\".");
            return Lexico.Literal(v);
        }

        void Sentencia(List<Tok> s)
        {
            Tok a = s[0];
            if (a.Es("use")) { Usar(s[1].Texto, true); return; }
            if (a.Es("declare")) { Declarar(s); return; }
            if (a.Es("set")) { Set(s); return; }
            // PRINT sends no message to the client here, and WAITFOR does not wait.
            if (a.Es("print", "waitfor")) return;
            // RETURN only stops the batch or the procedure; a value written after it is never
            // used.
            if (a.Es("return")) { retornar = true; return; }
            if (a.Es("exec", "execute")) { Exec(s); return; }
            if (a.Es("begin") && s.Count > 1 && s[1].Es("tran", "transaction", "distributed")) { Comenzar(false); return; }
            // A COMMIT with no open transaction is quietly ignored here, while SQL Server raises
            // error 3902.
            if (a.Es("commit")) { if (enTransaccion) Confirmar(false); return; }
            // A ROLLBACK with no open transaction and no known savepoint name is quietly ignored
            // here, while SQL Server raises error 3903.
            if (a.Es("rollback")) { if (s.Count > 2 && s[1].Es("tran", "transaction") && s[2].EsNombre && puntosGuardados.Contains(s[2].Texto)) Pg("ROLLBACK TO SAVEPOINT \"p_" + s[2].Texto + "\""); else if (enTransaccion) Deshacer(false); return; }
            if (a.Es("save")) { Pg("SAVEPOINT \"p_" + s[s.Count - 1].Texto + "\""); puntosGuardados.Add(s[s.Count - 1].Texto); return; }
            // Both take error number 50000 and the first string token as the message. SQL Server's
            // THROW uses the number it is given, and a RAISERROR of severity 10 or lower is only a
            // message that neither stops the batch nor enters CATCH.
            if (a.Es("raiserror", "throw")) throw new ErrorSql(50000, s.Count > 2 && s.Any(x => x.Tipo == T.Cadena) ? s.First(x => x.Tipo == T.Cadena).Texto : "Error raised by the batch.");
            // CREATE and ALTER both replace an existing procedure here, while SQL Server's CREATE
            // fails when the name is already taken.
            if (a.Es("create", "alter") && s.Count > 2 && s[1].Es("proc", "procedure")) { CrearProcedimiento(s); return; }
            // Dropping a procedure that does not exist deletes nothing and raises no error here,
            // while SQL Server reports an error.
            if (a.Es("drop") && s.Count > 2 && s[1].Es("proc", "procedure")) { BorrarProcedimiento(s); return; }
            if (a.Es("create", "alter") && s.Count > 2 && s[1].Es("function")) { CrearFuncion(s); return; }
            if (a.Es("select") && s.Count > 2 && s[1].Tipo == T.Variable && s[2].Sim("=")) { SelectAsignacion(s); return; }
            // No branch here handles BREAK, CONTINUE or GOTO, so they do not steer a WHILE the way
            // they do in SQL Server.
            Correr(new Traductor(db, Valor).Traducir(s), a.Texto);
        }

        /// <summary>Runs one translated statement: a result set, a FOR XML document, or a row count.</summary>
        void Correr(Traducida t, string tipo)
        {
            foreach (string antes in t.Antes) Pg(antes);
            bool guardar = enTransaccion;
            if (guardar) Pg("SAVEPOINT s_" + (++savepoints));
            try
            {
                using (NpgsqlCommand c = new NpgsqlCommand(t.Sql, pg))
                using (NpgsqlDataReader r = c.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        List<Columna> columnas = new List<Columna>();
                        var esquema = r.GetColumnSchema();
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            string nombre = r.GetName(i);
                            if (t.Nombres != null && t.Nombres.Count == r.FieldCount) nombre = t.Nombres[i];
                            else if (nombre == "?column?") nombre = "";
                            columnas.Add(new Columna
                            {
                                Nombre = nombre,
                                TipoPg = esquema[i].PostgresType.Name,
                                Precision = esquema[i].NumericPrecision ?? 38,
                                Escala = esquema[i].NumericScale ?? -1
                            });
                        }
                        List<object[]> filas = new List<object[]>();
                        while (r.Read())
                        {
                            object[] f = new object[r.FieldCount];
                            for (int i = 0; i < f.Length; i++) f[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                            filas.Add(f);
                        }
                        ultimaCuenta = filas.Count;
                        if (t.XmlFila != null) Xml(t, columnas, filas);
                        else tds.Tabla(columnas, filas, false);
                        FinSentencia(0xC1, filas.Count);
                    }
                    else
                    {
                        r.Close();
                        ultimaCuenta = Math.Max(0, r.RecordsAffected);
                        byte comando = tipo == "insert" ? (byte)0xC3 : tipo == "delete" ? (byte)0xC4 : tipo == "update" || tipo == "merge" ? (byte)0xC5 : (byte)0;
                        if (comando != 0 || t.Sql.StartsWith("create temp table") || t.Sql.StartsWith("create table") && t.Sql.Contains(" as select"))
                            FinSentencia(comando == 0 ? (byte)0xC1 : comando, ultimaCuenta);
                    }
                }
                if (guardar) Pg("RELEASE SAVEPOINT s_" + savepoints);
            }
            catch (PostgresException)
            {
                if (guardar && enTransaccion) Pg("ROLLBACK TO SAVEPOINT s_" + savepoints);
                throw;
            }
        }

        void FinSentencia(byte comando, long filas)
        {
            tds.Done(esRpc ? (byte)0xFF : (byte)0xFD, (ushort)(Tds.DoneMas | (sinCuenta ? 0 : Tds.DoneCuenta)), comando, filas);
        }

        /// <summary>FOR XML PATH('fila'), ROOT('raiz'): one element per row and per non-null column, as one NTEXT value.</summary>
        void Xml(Traducida t, List<Columna> columnas, List<object[]> filas)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings ajustes = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
            using (XmlWriter x = XmlWriter.Create(sb, ajustes))
            {
                if (t.XmlRaiz != null) x.WriteStartElement(XmlConvert.EncodeLocalName(t.XmlRaiz));
                foreach (object[] f in filas)
                {
                    if (t.XmlFila != "") x.WriteStartElement(XmlConvert.EncodeLocalName(t.XmlFila));
                    for (int i = 0; i < columnas.Count; i++)
                    {
                        if (f[i] == null) continue;
                        string v = TextoXml(f[i]);
                        if (columnas[i].Nombre == "") x.WriteString(v);
                        else x.WriteElementString(XmlConvert.EncodeLocalName(columnas[i].Nombre), v);
                    }
                    if (t.XmlFila != "") x.WriteEndElement();
                }
                if (t.XmlRaiz != null) x.WriteEndElement();
            }
            string texto = filas.Count == 0 && t.XmlRaiz == null ? null : sb.ToString();
            List<object[]> una = new List<object[]>();
            if (texto != null) una.Add(new object[] { texto });
            tds.Tabla(new List<Columna> { new Columna { Nombre = "XML_F52E2B61-18A1-11d1-B105-00805F49916B", TipoPg = "text" } }, una, true);
        }

        static string TextoXml(object v)
        {
            switch (v)
            {
                case bool b: return b ? "1" : "0";
                case DateTime d: return d.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case byte[] bytes: return Convert.ToBase64String(bytes);
                case Guid g: return g.ToString().ToUpperInvariant();
                case double f: return f.ToString("R", CultureInfo.InvariantCulture);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        // ---------- variables ----------

        /// <summary>DECLARE @a type [= value], @b type ...</summary>
        void Declarar(List<Tok> s)
        {
            int i = 1;
            while (i < s.Count)
            {
                string nombre = s[i].Texto;
                int j = i + 1;
                if (j < s.Count && s[j].Es("as")) j++;
                if (s[j].Es("table", "cursor")) throw new ErrorSql(156, "Table variables and cursors are not supported by the SQL Server stand-in.");
                int finTipo = j + 1;
                if (finTipo < s.Count && s[finTipo].Sim("(")) finTipo = Lexico.Cierre(s, finTipo) + 1;
                string tipo = Traductor.TipoPg(s.GetRange(j, finTipo - j), false);
                variables[nombre] = null;
                variables[nombre + ":tipo"] = tipo;
                int k = finTipo;
                if (k < s.Count && s[k].Sim("="))
                {
                    int fin = FinDeItem(s, k + 1);
                    Asignar(nombre, s.GetRange(k + 1, fin - k - 1));
                    k = fin;
                }
                i = k + 1;
            }
        }

        static int FinDeItem(List<Tok> s, int desde)
        {
            int nivel = 0;
            for (int i = desde; i < s.Count; i++)
            {
                if (s[i].Sim("(")) nivel++; else if (s[i].Sim(")")) nivel--;
                else if (nivel == 0 && s[i].Sim(",")) return i;
            }
            return s.Count;
        }

        void Asignar(string nombre, List<Tok> expresion)
        {
            object tipo;
            string sql = "SELECT (" + new Traductor(db, Valor).Expresion(expresion) + ")";
            if (variables.TryGetValue(nombre + ":tipo", out tipo)) sql = "SELECT CAST((" + new Traductor(db, Valor).Expresion(expresion) + ") AS " + tipo + ")";
            variables[nombre] = Escalar(sql);
        }

        void Set(List<Tok> s)
        {
            if (s[1].Tipo == T.Variable)
            {
                if (!variables.ContainsKey(s[1].Texto)) throw new ErrorSql(137, "Must declare the scalar variable \"" + s[1].Original + "\".");
                List<Tok> e = s.Skip(3).ToList();
                if (!s[2].Sim("="))
                {
                    e.Insert(0, Tok.Simbolo("("));
                    e.Add(Tok.Simbolo(")"));
                    e.Insert(0, Tok.Simbolo(s[2].Texto.Substring(0, 1)));
                    e.Insert(0, s[1]);
                }
                Asignar(s[1].Texto, e);
                return;
            }
            if (s[1].Es("nocount")) sinCuenta = s[2].Es("on");
            // other options (LANGUAGE, DATEFORMAT, TRANSACTION ISOLATION LEVEL, ANSI_..., IDENTITY_INSERT) change nothing here
        }

        /// <summary>SELECT @a = expr, @b = expr [FROM ...]: the values of the last row.</summary>
        void SelectAsignacion(List<Tok> s)
        {
            List<string> nombres = new List<string>();
            List<Tok> consulta = new List<Tok> { s[0] };
            int i = 1;
            while (i < s.Count && s[i].Tipo == T.Variable && i + 1 < s.Count && s[i + 1].Sim("="))
            {
                nombres.Add(s[i].Texto);
                int fin = FinDeItem(s, i + 2);
                int corte = fin;
                int nivel = 0;
                for (int k = i + 2; k < fin; k++)
                {
                    if (s[k].Sim("(")) nivel++; else if (s[k].Sim(")")) nivel--;
                    else if (nivel == 0 && s[k].Es("from", "where", "order", "group")) { corte = k; break; }
                }
                if (nombres.Count > 1) consulta.Add(Tok.Simbolo(","));
                consulta.AddRange(s.GetRange(i + 2, corte - i - 2));
                if (corte < fin) { consulta.AddRange(s.GetRange(corte, s.Count - corte)); i = s.Count; break; }
                i = fin + 1;
            }
            Traducida t = new Traductor(db, Valor).Traducir(consulta);
            using (NpgsqlCommand c = new NpgsqlCommand(t.Sql, pg))
            using (NpgsqlDataReader r = c.ExecuteReader())
            {
                ultimaCuenta = 0;
                while (r.Read())
                {
                    ultimaCuenta++;
                    for (int k = 0; k < nombres.Count; k++) variables[nombres[k]] = r.IsDBNull(k) ? null : r.GetValue(k);
                }
            }
        }

        // ---------- procedures ----------

        /// <summary>CREATE PROCEDURE name @a type [= default] [OUTPUT], ... AS body: kept as T-SQL, run by EXEC.</summary>
        void CrearProcedimiento(List<Tok> s)
        {
            int i = 2;
            List<Tok> nombre = new List<Tok> { s[i] };
            while (i + 2 < s.Count && s[i + 1].Sim(".")) { nombre.Add(s[i + 2]); i += 2; }
            int como = i + 1;
            while (como < s.Count && !s[como].Es("as")) como++;
            string esquema = nombre.Count > 1 ? Traductor.Esquema(db, nombre[0].Texto) : Traductor.Esquema(db, "dbo");
            Pg("DELETE FROM tsql.procedimientos WHERE esquema = '" + esquema + "' AND nombre = '" + nombre[nombre.Count - 1].Texto.Replace("'", "''") + "'");
            using (NpgsqlCommand c = new NpgsqlCommand("INSERT INTO tsql.procedimientos VALUES ($1, $2, $3, $4)", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = esquema });
                c.Parameters.Add(new NpgsqlParameter { Value = nombre[nombre.Count - 1].Texto });
                c.Parameters.Add(new NpgsqlParameter { Value = Lote.TextoTsql(s.GetRange(i + 1, como - i - 1)) });
                c.Parameters.Add(new NpgsqlParameter { Value = Lote.TextoTsql(s.GetRange(como + 1, s.Count - como - 1)) });
                c.ExecuteNonQuery();
            }
        }

        /// <summary>CREATE FUNCTION name (@a type, ...) RETURNS type AS BEGIN RETURN expression END, or the inline table-valued
        /// RETURNS TABLE AS RETURN (SELECT ...): a PostgreSQL SQL function in the database's schema, its names resolved there.</summary>
        void CrearFuncion(List<Tok> s)
        {
            int i = 2;
            while (i + 2 < s.Count && s[i + 1].Sim(".")) i += 2;
            string esquema = Traductor.Esquema(db, i > 2 ? s[i - 2].Texto : "dbo"), nombre = s[i].Texto;
            int cierra = Lexico.Cierre(s, i + 1);
            List<string> tipos = new List<string>();
            Dictionary<string, int> posiciones = new Dictionary<string, int>();
            for (int k = i + 2; k < cierra; k++)
            {
                int fin = k;
                for (int nivel = 0; fin < cierra && !(nivel == 0 && s[fin].Sim(",")); fin++)
                    if (s[fin].Sim("(")) nivel++; else if (s[fin].Sim(")")) nivel--;
                posiciones[s[k].Texto] = tipos.Count + 1;
                tipos.Add(Traductor.TipoPg(s.GetRange(k + 1, fin - k - 1).Where(x => !x.Es("as")).ToList(), true));
                k = fin;
            }
            int retorno = s.FindLastIndex(x => x.Es("return"));
            if (cierra + 2 >= s.Count || !s[cierra + 1].Es("returns") || retorno < 0 || s.Skip(cierra).Any(x => x.Es("declare", "set", "if", "while", "insert")))
                throw new ErrorSql(156, "Only functions whose body is one RETURN are supported by the SQL Server stand-in.");
            List<Tok> cuerpo = s.GetRange(retorno + 1, s.Count - retorno - 1);
            if (cuerpo.Count > 0 && cuerpo[cuerpo.Count - 1].Es("end")) cuerpo.RemoveAt(cuerpo.Count - 1);
            Func<string, string> parametro = v => "$" + posiciones[v];
            string firma = "CREATE OR REPLACE FUNCTION \"" + esquema + "\".\"" + nombre + "\"(" + string.Join(", ", tipos) + ") RETURNS ";
            string resto = " LANGUAGE sql STABLE SET search_path = \"" + esquema + "\", tsql AS $funcion$ ";
            if (!s[cierra + 2].Es("table"))
            {
                string tipo = Traductor.TipoPg(s.GetRange(cierra + 2, s.FindIndex(cierra, x => x.Es("as", "begin")) - cierra - 2), true);
                Pg(firma + tipo + resto + "SELECT CAST((" + new Traductor(db, parametro).Expresion(cuerpo) + ") AS " + tipo + ") $funcion$");
                return;
            }
            if (cuerpo[0].Sim("(") && Lexico.Cierre(cuerpo, 0) == cuerpo.Count - 1) cuerpo = cuerpo.GetRange(1, cuerpo.Count - 2);
            string consulta = new Traductor(db, parametro).Traducir(cuerpo).Sql;
            // the columns that the function returns: those of its query, asked of PostgreSQL with null parameters
            string prueba = new Traductor(db, v => "CAST(NULL AS " + tipos[posiciones[v] - 1] + ")").Traducir(cuerpo).Sql;
            List<Npgsql.Schema.NpgsqlDbColumn> forma;
            using (NpgsqlCommand c = new NpgsqlCommand("SELECT * FROM (" + prueba + ") f LIMIT 0", pg))
            using (NpgsqlDataReader r = c.ExecuteReader())
                forma = r.GetColumnSchema().ToList();
            List<string> columnas = forma.Select(x => "\"" + x.ColumnName.ToLowerInvariant() + "\" " + Escalar("SELECT format_type(" + x.TypeOID + ", NULL)")).ToList();
            Pg(firma + "TABLE (" + string.Join(", ", columnas) + ")" + resto + consulta + " $funcion$");
        }

        void BorrarProcedimiento(List<Tok> s)
        {
            List<Tok> n = s.Skip(2).Where(x => x.EsNombre).ToList();
            string esquema = n.Count > 1 ? Traductor.Esquema(db, n[n.Count - 2].Texto) : Traductor.Esquema(db, "dbo");
            Pg("DELETE FROM tsql.procedimientos WHERE esquema = '" + esquema + "' AND nombre = '" + n[n.Count - 1].Texto.Replace("'", "''") + "'");
        }

        /// <summary>EXEC [@r =] [db.][schema.]name [@p =] value, ...: the procedure's body with its parameters as variables.
        /// EXEC ('text') runs the text as a batch.</summary>
        void Exec(List<Tok> s)
        {
            int i = 1;
            if (s.Count > 2 && s[1].Tipo == T.Variable && s[2].Sim("=")) i = 3;
            // EXEC @name runs the variable's text as a batch here, while SQL Server treats a bare
            // variable there as holding the name of a procedure to call.
            if (s[i].Sim("(") || s[i].Tipo == T.Cadena || s[i].Tipo == T.Variable)
            {
                string texto = string.Concat(s.Skip(i).Where(x => x.Tipo == T.Cadena || x.Tipo == T.Variable).Select(x => x.Tipo == T.Cadena ? x.Texto : Convert.ToString(variables[x.Texto])));
                Ejecutar(Lote.Arbol(Lote.Dividir(Lexico.Tokens(texto))));
                return;
            }
            List<string> partes = new List<string> { s[i].Texto };
            while (i + 1 < s.Count && s[i + 1].Sim("."))
            {
                if (s[i + 2].Sim(".")) { partes.Add(""); i++; }
                else { partes.Add(s[i + 2].Texto); i += 2; }
            }
            i++;
            int n = partes.Count;
            string esquema = Traductor.Esquema(n >= 3 && partes[n - 3] != "" ? partes[n - 3] : db, n >= 2 ? partes[n - 2] : "dbo");
            string parametros = null, cuerpo = null;
            using (NpgsqlCommand c = new NpgsqlCommand("SELECT parametros, cuerpo FROM tsql.procedimientos WHERE esquema = $1 AND nombre = $2", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = esquema });
                c.Parameters.Add(new NpgsqlParameter { Value = partes[n - 1] });
                using (NpgsqlDataReader r = c.ExecuteReader())
                    if (r.Read()) { parametros = r.GetString(0); cuerpo = r.GetString(1); }
            }
            if (cuerpo == null) throw new ErrorSql(2812, "Could not find stored procedure '" + string.Join(".", partes) + "'.");
            // the procedure's parameters: names, types and defaults
            List<Tok> decl = Lexico.Tokens(parametros);
            List<string> nombres = new List<string>();
            Dictionary<string, object> locales = new Dictionary<string, object>();
            for (int k = 0; k < decl.Count; k = FinDeItem(decl, k) + 1)
            {
                int fin = FinDeItem(decl, k);
                List<Tok> item = decl.GetRange(k, fin - k).Where(x => !x.Es("output", "out", "readonly")).ToList();
                int igual = item.FindIndex(x => x.Sim("="));
                List<Tok> tipo = item.GetRange(1, (igual < 0 ? item.Count : igual) - 1).Where(x => !x.Es("as")).ToList();
                nombres.Add(item[0].Texto);
                locales[item[0].Texto + ":tipo"] = Traductor.TipoPg(tipo, false);
                // A parameter without a default starts as null, so leaving it out is no error
                // here, while SQL Server reports a parameter that was expected but not supplied.
                locales[item[0].Texto] = igual < 0 ? null : Escalar("SELECT " + new Traductor(db, Valor).Expresion(item.Skip(igual + 1).ToList()));
            }
            // the arguments: by position or by name
            int posicion = 0;
            for (int k = i; k < s.Count; k = FinDeItem(s, k) + 1)
            {
                int fin = FinDeItem(s, k);
                List<Tok> arg = s.GetRange(k, fin - k).Where(x => !x.Es("output", "out")).ToList();
                if (arg.Count == 0) continue;
                string destino;
                if (arg.Count > 2 && arg[0].Tipo == T.Variable && arg[1].Sim("=")) { destino = arg[0].Texto; arg = arg.Skip(2).ToList(); }
                else destino = posicion < nombres.Count ? nombres[posicion] : null;
                posicion++;
                if (destino == null || !locales.ContainsKey(destino)) throw new ErrorSql(8144, "Procedure or function " + partes[n - 1] + " has too many arguments specified.");
                if (arg.Count == 1 && arg[0].Es("default")) continue;
                locales[destino] = Escalar("SELECT CAST((" + new Traductor(db, Valor).Expresion(arg) + ") AS " + locales[destino + ":tipo"] + ")");
            }
            Dictionary<string, object> antes = variables;
            string dbAntes = db;
            variables = locales;
            if (n >= 3 && partes[n - 3] != "") Usar(partes[n - 3], false);
            try { Ejecutar(Lote.Arbol(Lote.Dividir(Lexico.Tokens(cuerpo)))); }
            finally
            {
                variables = antes;
                retornar = false;
                if (db != dbAntes) Usar(dbAntes, false);
            }
        }
    }
}
