// SQL Server stand-in (stubs/SqlServer): the rewriting of T-SQL statements into PostgreSQL, one pass per form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>A statement ready for PostgreSQL, with what the session does around it.</summary>
    public class Traducida
    {
        public string Sql;
        public List<string> Antes = new List<string>();   // run first (e.g. the schema of a CREATE TABLE)
        public string XmlFila, XmlRaiz;                     // FOR XML PATH('fila'), ROOT('raiz')
        public List<string> Nombres;                        // column names as written in the select list ("" = none)
    }

    /// <summary>
    /// Rewrites one T-SQL statement into PostgreSQL. Each form is one small pass over the tokens; to cover
    /// another form, add a pass (or a case in one) and call it from Traducir. Names: each SQL Server database
    /// is a PostgreSQL schema ("easypagos"); its other schemas are "database_schema" ("easygestionempresarial_pv").
    /// Linked-server parts are dropped: every server is this one.
    /// </summary>
    public class Traductor
    {
        readonly string db;
        readonly Func<string, string> variable;
        List<Tok> t;

        public Traductor(string baseDatos, Func<string, string> valorVariable)
        {
            db = baseDatos; variable = valorVariable;
        }

        public static string Esquema(string baseDatos, string esquema)
        {
            baseDatos = baseDatos.ToLowerInvariant();
            esquema = string.IsNullOrEmpty(esquema) ? "dbo" : esquema.ToLowerInvariant();
            return esquema == "dbo" ? baseDatos : baseDatos + "_" + esquema;
        }

        public Traducida Traducir(List<Tok> sentencia)
        {
            t = new List<Tok>(sentencia);
            Traducida r = new Traducida();
            QuitarSugerencias();
            Nombres();
            Concatenar();
            ForXml(r);
            AliasIgual();
            Funciones();
            Top(0, t.Count);
            Relleno();
            if (t[0].Es("select") || t[0].Es("with")) { IgualComoAlias(); r.Nombres = ListaSelect(); SelectInto(); OrdenDeUnion(); }
            if (t[0].Es("insert") && !t[1].Es("into")) t.Insert(1, Tok.Palabra("into"));
            if (t[0].Es("delete")) Delete();
            if (t[0].Es("update")) UpdateFrom();
            if (t[0].Es("merge")) Merge();
            if (t[0].Es("create") && t.Count > 2 && t[1].Es("table")) CrearTabla(r);
            if (t[0].Es("alter") && t.Count > 4 && t[1].Es("table")) AlterarTabla();
            Variables();
            r.Sql = Lexico.Texto(t);
            return r;
        }

        /// <summary>A T-SQL expression as PostgreSQL text (IF and WHILE conditions, SET values).</summary>
        public string Expresion(List<Tok> expr)
        {
            t = new List<Tok>(expr);
            QuitarSugerencias();
            Nombres();
            Concatenar();
            Funciones();
            Top(0, t.Count);
            Variables();
            return Lexico.Texto(t);
        }

        /// <summary>SQL Server compares strings as if the shorter were padded with spaces: a literal compared with =, &lt;&gt; or
        /// != loses its trailing spaces (not in an UPDATE's SET list, where = assigns).</summary>
        void Relleno()
        {
            bool asignando = false;
            for (int i = 1; i < t.Count; i++)
            {
                // A literal only loses its trailing spaces when it comes directly after the
                // operator. SQL Server pads whichever side is shorter, so a comparison written
                // literal-first, such as 'ab ' = col, keeps its spaces here and can fail to match
                // where SQL Server would match.
                if (t[0].Es("update") && t[i].Es("set")) asignando = true;
                else if (t[i].Es("where", "from")) asignando = false;
                if (asignando || t[i].Tipo != T.Cadena || !(t[i - 1].Sim("=") || t[i - 1].Sim("<>") || t[i - 1].Sim("!="))) continue;
                t[i] = Tok.Cadena(t[i].Texto.TrimEnd(' '));
            }
        }

        /// <summary>ORDER BY after a UNION names the result's columns: SQL Server takes them with the first query's
        /// table alias (k.fecha_mov), PostgreSQL only bare (fecha_mov).</summary>
        void OrdenDeUnion()
        {
            int nivel = 0;
            bool union = false;
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++;
                else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("union")) union = true;
                else if (nivel == 0 && union && t[i].Es("order") && t[i + 1].Es("by"))
                {
                    for (int j = i + 2; j + 2 < t.Count; j++)
                        if (t[j].EsNombre && t[j + 1].Sim(".") && t[j + 2].EsNombre) t.RemoveRange(j, 2);
                    return;
                }
            }
        }

        static readonly HashSet<string> Sugerencias = new HashSet<string> { "nolock", "readuncommitted", "rowlock", "updlock",
            "holdlock", "readpast", "tablock", "tablockx", "xlock", "nowait", "paglock", "serializable", "repeatableread",
            "readcommitted", "forceseek", "noexpand", "index", "fastfirstrow" };

        /// <summary>WITH (NOLOCK), (nolock) and other table hints, and COLLATE: dropped.</summary>
        void QuitarSugerencias()
        {
            for (int i = 0; i < t.Count; i++)
            {
                // COLLATE and its collation name are dropped, so the comparison uses whatever the
                // column's own type gives. In SQL Server, a COLLATE clause changes how that one
                // expression compares; for example, a case-sensitive collation makes 'A' differ
                // from 'a'.
                if (t[i].Es("collate") && i + 1 < t.Count) { t.RemoveRange(i, 2); i--; continue; }
                if (!t[i].Sim("(") || i + 1 >= t.Count || !t[i + 1].Es(Sugerencias.ToArray())) continue;
                if (i > 0 && t[i - 1].Tipo == T.Palabra && !t[i - 1].Es("with", "as") && Sugerencias.Contains(t[i - 1].Texto)) continue;
                int fin = Lexico.Cierre(t, i);
                bool todo = true;
                for (int j = i + 1; j < fin; j++)
                    if (!(t[j].Sim(",") || t[j].Sim("=") || t[j].Sim("(") || t[j].Sim(")") || t[j].EsNombre || t[j].Tipo == T.Numero)) todo = false;
                if (!todo) continue;
                int ini = i > 0 && t[i - 1].Es("with") ? i - 1 : i;
                // The hint is removed without replacement. SQL Server's NOLOCK or READUNCOMMITTED
                // would read uncommitted rows, and UPDLOCK or HOLDLOCK would take locks held to
                // the end of the transaction; none of these effects carry over to the rewritten
                // statement.
                t.RemoveRange(ini, fin - ini + 1);
                i = ini - 1;
            }
        }

        static readonly string[] PosicionObjeto = { "from", "join", "into", "update", "delete", "insert", "table", "merge", "using", "references", "exec", "execute" };
        static readonly string[] FinDeFrom = { "where", "group", "order", "having", "union", "except", "intersect", "select", "option", "for", "set", "on", "values" };

        /// <summary>Multi-part names of tables, procedures and functions to schema.table; OPENQUERY to its query.</summary>
        void Nombres()
        {
            Stack<int> desde = new Stack<int>();
            int nivel = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Tok a = t[i];
                if (a.Sim("(")) { nivel++; continue; }
                if (a.Sim(")")) { nivel--; while (desde.Count > 0 && desde.Peek() > nivel) desde.Pop(); continue; }
                if (a.Es("from")) desde.Push(nivel);
                else if (a.Es(FinDeFrom) && desde.Count > 0 && desde.Peek() == nivel) desde.Pop();
                if (!a.EsNombre) continue;
                bool objeto = i > 0 && (t[i - 1].Es(PosicionObjeto) || (t[i - 1].Sim(",") && desde.Count > 0 && desde.Peek() == nivel));
                if (objeto && a.Es("openquery") && i + 1 < t.Count && t[i + 1].Sim("("))
                {
                    int fin = Lexico.Cierre(t, i + 1);
                    Tok consulta = t[fin - 1];
                    List<Tok> interior = Lexico.Tokens(consulta.Texto);
                    List<Tok> nuevo = new List<Tok> { Tok.Simbolo("(") };
                    nuevo.AddRange(new Traductor(db, variable).TraducirTokens(interior));
                    nuevo.Add(Tok.Simbolo(")"));
                    bool alias = fin + 1 < t.Count && (t[fin + 1].Tipo == T.Ident || t[fin + 1].Es("as") || (t[fin + 1].Tipo == T.Palabra && !t[fin + 1].Es(FinDeFrom) && !t[fin + 1].Es("inner", "left", "right", "full", "cross", "join", "outer")));
                    if (!alias) nuevo.Add(Tok.Palabra("openquery"));
                    t.RemoveRange(i, fin - i + 1);
                    t.InsertRange(i, nuevo);
                    i += nuevo.Count - 1;
                    continue;
                }
                List<string> partes = new List<string> { a.Texto };
                int j = i + 1;
                while (j < t.Count && t[j].Sim("."))
                {
                    if (j + 1 < t.Count && t[j + 1].EsNombre) { partes.Add(t[j + 1].Texto); j += 2; }
                    else if (j + 1 < t.Count && t[j + 1].Sim(".")) { partes.Add(""); j++; }
                    else break;
                }
                bool funcion = partes.Count >= 2 && j < t.Count && t[j].Sim("(");
                if ((objeto || funcion) && partes.Count >= 2)
                {
                    int n = partes.Count;
                    string esquema = Esquema(n >= 3 && partes[n - 3] != "" ? partes[n - 3] : db, partes[n - 2]);
                    t.RemoveRange(i, j - i);
                    t.InsertRange(i, new[] { new Tok(T.Ident, esquema), Tok.Simbolo("."), new Tok(T.Ident, partes[n - 1]) });
                    i += 2;
                }
                else i = j - 1;
            }
        }

        List<Tok> TraducirTokens(List<Tok> sentencia)
        {
            Traducida r = Traducir(sentencia);
            return t;
        }

        /// <summary>(SELECT e FROM ... [ORDER BY o] FOR XML PATH('')[, TYPE])[.value(...)], the string-joining idiom:
        /// (SELECT string_agg(v, '' ORDER BY n) FROM (SELECT e AS v, row_number() OVER (ORDER BY o) AS n FROM ...) x).</summary>
        void Concatenar()
        {
            Stack<int> abiertos = new Stack<int>();
            for (int i = 0; i + 5 < t.Count; i++)
            {
                if (t[i].Sim("(")) { abiertos.Push(i); continue; }
                if (t[i].Sim(")")) { if (abiertos.Count > 0) abiertos.Pop(); continue; }
                if (!(t[i].Es("for") && t[i + 1].Es("xml") && t[i + 2].Es("path") && t[i + 4].Tipo == T.Cadena && t[i + 4].Texto == "" && abiertos.Count > 0)) continue;
                int abre = abiertos.Peek(), cierra = Lexico.Cierre(t, abre);
                if (!t[abre + 1].Es("select")) continue;
                int desde = -1, orden = -1, nivel = 0;
                for (int j = abre + 2; j < i; j++)
                {
                    if (t[j].Sim("(")) nivel++; else if (t[j].Sim(")")) nivel--;
                    else if (nivel == 0 && t[j].Es("from") && desde < 0) desde = j;
                    else if (nivel == 0 && t[j].Es("order") && t[j + 1].Es("by")) orden = j;
                }
                if (desde < 0) continue;
                int finExpr = desde;
                if (t[finExpr - 2].Es("as")) finExpr -= 2;
                List<Tok> nuevo = Lexico.Tokens("(select string_agg(forxml.v, '' order by forxml.n) from (select cast((");
                nuevo.AddRange(t.GetRange(abre + 2, finExpr - abre - 2));
                nuevo.AddRange(Lexico.Tokens(") as text) as v, row_number() over ("));
                if (orden > 0) nuevo.AddRange(t.GetRange(orden, i - orden));
                nuevo.AddRange(Lexico.Tokens(") as n"));
                nuevo.AddRange(t.GetRange(desde, (orden > 0 ? orden : i) - desde));
                nuevo.AddRange(Lexico.Tokens(") as forxml)"));
                int fin = cierra;
                if (fin + 3 < t.Count && t[fin + 1].Sim(".") && t[fin + 2].Es("value") && t[fin + 3].Sim("(")) fin = Lexico.Cierre(t, fin + 3);
                t.RemoveRange(abre, fin - abre + 1);
                t.InsertRange(abre, nuevo);
                abiertos.Clear();
                i = -1;
            }
        }

        /// <summary>A top-level FOR XML PATH('fila'), ROOT('raiz'): dropped; the session builds the XML.</summary>
        void ForXml(Traducida r)
        {
            int nivel = 0;
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++;
                else if (t[i].Sim(")")) nivel--;
                if (!t[i].Es("for") || !t[i + 1].Es("xml")) continue;
                if (nivel > 0) throw new ErrorSql(156, "FOR XML inside a subquery is not supported by the SQL Server stand-in yet.");
                if (!t[i + 2].Es("path")) throw new ErrorSql(156, "Only FOR XML PATH is supported by the SQL Server stand-in.");
                r.XmlFila = "row";
                for (int j = i + 2; j < t.Count; j++)
                {
                    if (t[j].Es("path", "root") && j + 2 < t.Count && t[j + 1].Sim("(") && t[j + 2].Tipo == T.Cadena)
                    {
                        if (t[j].Es("path")) r.XmlFila = t[j + 2].Texto; else r.XmlRaiz = t[j + 2].Texto;
                    }
                    else if (t[j].Es("root")) r.XmlRaiz = "root";
                }
                t.RemoveRange(i, t.Count - i);
                return;
            }
        }

        static readonly Regex FechaConMilisegundos = new Regex(@"^(\d{4}[-/]\d{1,2}[-/]\d{1,2} \d{1,2}:\d{2}:\d{2}):(\d{1,3})\s*$");

        static readonly string[] AntesDeValor = { "then", "else", "when", "like", "and", "or", "not", "select", "distinct", "values", "set",
            "by", "is", "between", "as", "return", "print", "case", "top", "where", "on", "having", "collate", "in", "escape", "all" };

        /// <summary>A string right after a select item's expression, ending it (expression 'alias'): its alias.</summary>
        bool AliasSinAs(int i)
        {
            if (i == 0 || t[0].Es("exec", "execute", "print")) return false;
            bool fin = i + 1 == t.Count || t[i + 1].Sim(",") || t[i + 1].Sim(";") || t[i + 1].Es("from", "into");
            Tok antes = t[i - 1];
            return fin && (antes.Tipo == T.Ident || antes.Tipo == T.Numero || antes.Sim(")") || (antes.Tipo == T.Palabra && !antes.Es(AntesDeValor)));
        }

        /// <summary>'alias' = expression in a select list: expression AS 'alias'.</summary>
        void AliasIgual()
        {
            for (int i = 1; i + 2 < t.Count; i++)
            {
                if (t[i].Tipo != T.Cadena || !t[i + 1].Sim("=") || !(t[i - 1].Es("select", "distinct") || t[i - 1].Sim(","))) continue;
                Tok alias = t[i];
                t.RemoveRange(i, 2);
                int fin = i, nivel = 0;
                for (; fin < t.Count; fin++)
                {
                    if (t[fin].Sim("(")) nivel++; else if (t[fin].Sim(")")) { if (--nivel < 0) break; }
                    else if (nivel == 0 && (t[fin].Sim(",") || t[fin].Sim(";") || t[fin].Es("from", "into", "where", "group", "order", "union", "having"))) break;
                }
                t.InsertRange(fin, new[] { Tok.Palabra("as"), alias });
            }
        }

        /// <summary>CONVERT, CAST, DATEADD/DATEDIFF/DATEPART/DATENAME, COUNT, 'alias' and datetime literals.</summary>
        void Funciones()
        {
            for (int i = 0; i < t.Count; i++)
            {
                Tok a = t[i];
                if (a.Tipo == T.Cadena)
                {
                    Match m = FechaConMilisegundos.Match(a.Texto);
                    if (m.Success) a.Texto = m.Groups[1].Value + "." + m.Groups[2].Value.PadLeft(3, '0');
                    if (i > 0 && t[i - 1].Es("as")) t[i] = Tok.Nombre(a.Texto);
                    else if (AliasSinAs(i)) { t[i] = Tok.Nombre(a.Texto); t.Insert(i, Tok.Palabra("as")); i++; }
                    continue;
                }
                if (a.Tipo != T.Palabra || i + 1 >= t.Count || !t[i + 1].Sim("(")) continue;
                if (i > 0 && t[i - 1].Sim(".")) continue;
                int fin = Lexico.Cierre(t, i + 1);
                if (a.Es("dateadd", "datediff", "datepart", "datename", "year", "month", "day"))
                {
                    if (!a.Es("year", "month", "day") && t[i + 2].EsNombre) t[i + 2] = Tok.Cadena(t[i + 2].Texto);
                    // a date written as a string: typed, as the functions take a datetime, a text or a number
                    for (int j = i + 2; j < fin; j++)
                        if (t[j].Tipo == T.Cadena && (t[j - 1].Sim(",") || t[j - 1].Sim("(")) && (t[j + 1].Sim(",") || t[j + 1].Sim(")")) && !(a.Es("dateadd", "datediff", "datepart", "datename") && j == i + 2))
                        {
                            t.InsertRange(j + 1, new[] { Tok.Simbolo("::"), Tok.Palabra("timestamp") });
                            fin += 2;
                        }
                }
                else if (a.Es("count") && !(fin + 1 < t.Count && t[fin + 1].Es("over")))
                    t.InsertRange(fin + 1, new[] { Tok.Simbolo("::"), Tok.Palabra("integer") });
                else if (a.Es("convert"))
                {
                    List<List<Tok>> args = Argumentos(i + 1, fin);
                    List<Tok> nuevo = Conversion(args[1], args[0], args.Count > 2 ? args[2] : null);
                    t.RemoveRange(i, fin - i + 1);
                    t.InsertRange(i, nuevo);
                }
                else if (a.Es("cast"))
                {
                    int como = -1, nivel = 0;
                    for (int j = i + 2; j < fin; j++)
                    {
                        if (t[j].Sim("(")) nivel++; else if (t[j].Sim(")")) nivel--;
                        else if (nivel == 0 && t[j].Es("as")) como = j;
                    }
                    if (como < 0) continue;
                    List<Tok> nuevo = Conversion(t.GetRange(i + 2, como - i - 2), t.GetRange(como + 1, fin - como - 1), null);
                    t.RemoveRange(i, fin - i + 1);
                    t.InsertRange(i, nuevo);
                }
            }
        }

        List<List<Tok>> Argumentos(int abre, int cierra)
        {
            List<List<Tok>> args = new List<List<Tok>> { new List<Tok>() };
            int nivel = 0;
            for (int j = abre + 1; j < cierra; j++)
            {
                if (t[j].Sim("(")) nivel++; else if (t[j].Sim(")")) nivel--;
                if (nivel == 0 && t[j].Sim(",")) args.Add(new List<Tok>());
                else args[args.Count - 1].Add(t[j]);
            }
            return args;
        }

        /// <summary>CAST(valor AS tipo) / CONVERT(tipo, valor, estilo) as PostgreSQL: to an integer type it truncates,
        /// to text and from text to a date it follows the style.</summary>
        static List<Tok> Conversion(List<Tok> valor, List<Tok> tipo, List<Tok> estilo)
        {
            string pg = TipoPg(tipo, false);
            string nombre = tipo[0].Texto;
            List<Tok> r = new List<Tok>();
            List<Tok> v = new List<Tok>();
            if (nombre.Contains("char") || nombre == "text" || nombre == "ntext" || nombre == "sysname")
            {
                v.AddRange(Lexico.Tokens("tsql.convertir_texto("));
                v.AddRange(valor);
                v.Add(Tok.Simbolo(","));
                if (estilo != null) v.AddRange(estilo); else v.Add(new Tok(T.Numero, "0"));
                v.AddRange(Lexico.Tokens("::integer)"));
            }
            else if (nombre.Contains("date") && estilo != null)
            {
                v.AddRange(Lexico.Tokens("tsql.convertir_fecha("));
                v.AddRange(valor);
                v.Add(Tok.Simbolo(","));
                v.AddRange(estilo);
                v.Add(Tok.Simbolo(")"));
            }
            else if (nombre.EndsWith("int"))
            {
                v.AddRange(Lexico.Tokens("tsql.truncar("));
                v.AddRange(valor);
                v.Add(Tok.Simbolo(")"));
            }
            else v.AddRange(valor);
            r.AddRange(Lexico.Tokens("cast("));
            r.AddRange(v);
            r.Add(Tok.Palabra("as"));
            r.Add(Tok.Palabra(pg));
            r.Add(Tok.Simbolo(")"));
            return r;
        }

        /// <summary>A T-SQL type as PostgreSQL's: in tables, text types are citext (compared without case, as
        /// SQL Server's default collation does).</summary>
        public static string TipoPg(List<Tok> tipo, bool enTabla)
        {
            string n = tipo[0].Texto;
            string args = tipo.Count > 1 ? Lexico.Texto(tipo, 1).Replace(" ", "") : "";
            if (args.Equals("(max)", StringComparison.OrdinalIgnoreCase)) args = "";
            switch (n)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname":
                    if (enTabla) return "tsql.citext";
                    // With no length, a char type becomes plain varchar or char here, and varchar
                    // has no limit. SQL Server's CAST and CONVERT give a char type with no length
                    // 30 characters, so CAST(x AS varchar) cuts a 40-character value to 30 there
                    // but keeps all 40 here.
                    return n == "text" || n == "ntext" ? "text" : n.Replace("nchar", "char").Replace("nvarchar", "varchar") + args;
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                // tinyint is mapped to smallint, which accepts negatives and values up to 32767.
                // SQL Server's tinyint only holds 0 to 255 and raises an overflow error outside
                // that range, so an out-of-range value that SQL Server rejects is stored here.
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "decimal": case "numeric": case "dec": return "numeric" + (args == "" ? "(18,0)" : args);
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "float": return args != "" && int.Parse(args.Trim('(', ')')) <= 24 ? "real" : "double precision";
                case "real": return "real";
                // SQL Server's datetime rounds to increments of .000, .003 or .007 seconds.
                // timestamp(3) keeps any millisecond, so a stored value such as 12:00:00.001 stays
                // .001 here, while SQL Server would hold .000.
                case "datetime": return "timestamp(3)";
                // SQL Server's smalldatetime rounds to the minute, so its seconds are always 00.
                // timestamp(0) keeps whole seconds, so 12:00:40 stays as written here instead of
                // becoming 12:01:00.
                case "smalldatetime": return "timestamp(0)";
                // Without a precision, datetime2 becomes timestamp with PostgreSQL's six
                // fractional digits. SQL Server's datetime2 defaults to seven (100-nanosecond
                // steps), and PostgreSQL does not go beyond six.
                case "datetime2": return "timestamp" + args;
                case "date": return "date";
                case "time": return "time" + args;
                // SQL Server's datetimeoffset stores the value together with its offset and
                // returns it as written. timestamptz keeps only the instant, so an offset such as
                // +05:00 is not kept: output shows the session's time zone instead.
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                // In SQL Server, a rowversion or timestamp column is filled automatically with a
                // new value on every insert and update. Here it is a plain bytea column that
                // nothing fills, so it stays null unless a value is written to it.
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return "bytea";
                // These become plain text. SQL Server's xml type checks that values are
                // well-formed, and sql_variant keeps each value's base type; neither check nor
                // base type survives here, so comparisons and sorting treat the value as a string.
                case "xml": case "sql_variant": return "text";
                default: throw new ErrorSql(2715, "Column, parameter, or variable: cannot find data type " + tipo[0].Original + ".");
            }
        }

        /// <summary>TOP n, TOP (n), TOP n PERCENT of each SELECT between desde and hasta: LIMIT at the end of that SELECT.</summary>
        void Top(int desde, int hasta)
        {
            for (int i = desde; i < t.Count; i++)
            {
                if (!t[i].Es("select", "update", "delete")) continue;
                int j = i + 1;
                if (j < t.Count && t[j].Es("distinct", "all")) j++;
                if (j >= t.Count || !t[j].Es("top")) continue;
                if (!t[i].Es("select")) throw new ErrorSql(156, "TOP in UPDATE or DELETE is not supported by the SQL Server stand-in.");
                int finTop = j + 1;
                List<Tok> n;
                if (t[finTop].Sim("(")) { int c = Lexico.Cierre(t, finTop); n = t.GetRange(finTop, c - finTop + 1); finTop = c + 1; }
                else { n = new List<Tok> { t[finTop] }; finTop++; }
                bool porcentaje = finTop < t.Count && t[finTop].Es("percent");
                if (porcentaje) finTop++;
                // WITH TIES is skipped, so the rewritten query stops at exactly n rows. In SQL
                // Server, TOP n WITH TIES also returns every further row whose ORDER BY values
                // equal those of the nth row.
                if (finTop + 1 < t.Count && t[finTop].Es("with") && t[finTop + 1].Es("ties")) finTop += 2;
                if (porcentaje && Lexico.Texto(n).Trim('(', ')', ' ') != "100")
                    throw new ErrorSql(156, "TOP n PERCENT other than 100 is not supported by the SQL Server stand-in.");
                t.RemoveRange(j, finTop - j);
                if (porcentaje) continue;
                int nivel = 0, k = i + 1;
                for (; k < t.Count; k++)
                {
                    if (t[k].Sim("(")) nivel++;
                    else if (t[k].Sim(")")) { if (--nivel < 0) break; }
                    else if (nivel == 0 && (t[k].Es("union", "except", "intersect", "option") || t[k].Sim(";"))) break;
                }
                t.Insert(k, Tok.Palabra("limit"));
                t.InsertRange(k + 1, n);
            }
        }

        /// <summary>Items "alias = expression" of the top-level select list as "expression AS alias".</summary>
        void IgualComoAlias()
        {
            int i = 0, nivel = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("select")) break;
            }
            if (++i < t.Count && t[i].Es("distinct", "all")) i++;
            int ini = i;
            nivel = 0;
            for (; i <= t.Count; i++)
            {
                bool fin = i == t.Count || (nivel == 0 && (t[i].Es("from", "into", "where", "group", "order", "union", "limit", "having") || t[i].Sim(";")));
                if (i < t.Count && t[i].Sim("(")) nivel++;
                else if (i < t.Count && t[i].Sim(")")) nivel--;
                if (fin || (nivel == 0 && t[i].Sim(",")))
                {
                    if (i - ini > 2 && t[ini].EsNombre && t[ini + 1].Sim("="))
                    {
                        Tok alias = t[ini];
                        t.Insert(i, alias);
                        t.Insert(i, Tok.Palabra("as"));
                        t.RemoveRange(ini, 2);
                    }
                    ini = i + 1;
                    if (fin) break;
                }
            }
        }

        /// <summary>The names that the outermost select list gives its columns, as written ("" where SQL Server
        /// gives none); null when the list has a *.</summary>
        List<string> ListaSelect()
        {
            int i = 0, nivel = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("select")) break;
            }
            if (i >= t.Count) return null;
            i++;
            if (i < t.Count && t[i].Es("distinct", "all")) i++;
            List<string> nombres = new List<string>();
            int ini = i;
            nivel = 0;
            for (; i <= t.Count; i++)
            {
                bool fin = i == t.Count || (nivel == 0 && (t[i].Es("from", "into", "where", "group", "order", "union", "limit", "having") || t[i].Sim(";")));
                if (i < t.Count && t[i].Sim("(")) nivel++;
                else if (i < t.Count && t[i].Sim(")")) nivel--;
                if (fin || (nivel == 0 && t[i].Sim(",")))
                {
                    List<Tok> item = t.GetRange(ini, i - ini);
                    if (item.Count == 0 || item[item.Count - 1].Sim("*")) return null;
                    Tok ultimo = item[item.Count - 1];
                    bool conAlias = item.Count >= 2 && ultimo.EsNombre && !item[item.Count - 2].Sim(".") && !item[item.Count - 2].Sim("::");
                    bool columna = item.All(x => x.EsNombre || x.Sim("."));
                    nombres.Add(conAlias || columna ? ultimo.Original : "");
                    ini = i + 1;
                    if (fin) break;
                }
            }
            return nombres;
        }

        /// <summary>SELECT ... INTO x FROM: CREATE [TEMP] TABLE x AS SELECT ... FROM.</summary>
        void SelectInto()
        {
            int nivel = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("from", "union")) return;
                else if (nivel == 0 && t[i].Es("into"))
                {
                    int fin = i + 2;
                    while (fin + 1 < t.Count && t[fin].Sim(".")) fin += 2;
                    List<Tok> nombre = t.GetRange(i + 1, fin - i - 1);
                    t.RemoveRange(i, fin - i);
                    bool temporal = nombre.Count == 1 && nombre[0].Texto.StartsWith("#");
                    List<Tok> crear = Lexico.Tokens(temporal ? "create temp table" : "create table");
                    crear.AddRange(nombre);
                    crear.Add(Tok.Palabra("as"));
                    t.InsertRange(0, crear);
                    return;
                }
            }
        }

        /// <summary>DELETE t WHERE: DELETE FROM t WHERE.</summary>
        void Delete()
        {
            if (!t[1].Es("from")) t.Insert(1, Tok.Palabra("from"));
            int nivel = 0;
            for (int i = 2; i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("from", "join")) throw new ErrorSql(156, "DELETE with a FROM or JOIN over other tables is not supported by the SQL Server stand-in yet.");
            }
        }

        /// <summary>UPDATE x SET ... FROM t x JOIN y ON c WHERE w: UPDATE t AS x SET ... FROM y WHERE c AND (w).
        /// Columns in SET lose their qualifier.</summary>
        void UpdateFrom()
        {
            int set = -1, from = -1, where = -1, nivel = 0;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                else if (nivel == 0 && t[i].Es("set") && set < 0) set = i;
                else if (nivel == 0 && t[i].Es("from") && from < 0 && set > 0) from = i;
                else if (nivel == 0 && t[i].Es("where") && where < 0) where = i;
            }
            if (set < 0) return;
            QuitarCalificadorEnSet(set + 1, from > 0 ? from : where > 0 ? where : t.Count);
            if (from < 0) return;
            Tok destino = t[set - 1];
            int finFrom = where > 0 ? where : t.Count;
            // the first table of FROM, with its alias
            int k = from + 1;
            int finNombre = k + 1;
            while (finNombre + 1 < finFrom && t[finNombre].Sim(".")) finNombre += 2;
            List<Tok> tabla = t.GetRange(k, finNombre - k);
            Tok alias = null;
            int p = finNombre;
            if (p < finFrom && t[p].Es("as")) p++;
            if (p < finFrom && t[p].EsNombre && !t[p].Es("inner", "join", "left", "right", "full", "cross", "where")) { alias = t[p]; p++; }
            bool mismo = (alias != null && alias.Texto == destino.Texto) || tabla[tabla.Count - 1].Texto == destino.Texto;
            if (!mismo) return;
            List<Tok> resto = new List<Tok>();
            List<Tok> condicion = null;
            if (p < finFrom && t[p].Sim(",")) resto = t.GetRange(p + 1, finFrom - p - 1);
            else if (p < finFrom)
            {
                int q = p;
                if (t[q].Es("inner")) q++;
                if (!t[q].Es("join")) throw new ErrorSql(156, "UPDATE ... FROM with an outer join on the updated table is not supported by the SQL Server stand-in.");
                int on = -1; nivel = 0;
                for (int i = q + 1; i < finFrom; i++)
                {
                    if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                    else if (nivel == 0 && t[i].Es("on")) { on = i; break; }
                }
                int finOn = finFrom; nivel = 0;
                for (int i = on + 1; i < finFrom; i++)
                {
                    if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                    else if (nivel == 0 && t[i].Es("inner", "join", "left", "right", "full", "cross")) { finOn = i; break; }
                }
                resto = t.GetRange(q + 1, on - q - 1);
                resto.AddRange(t.GetRange(finOn, finFrom - finOn));
                condicion = t.GetRange(on + 1, finOn - on - 1);
            }
            List<Tok> filtro = where > 0 ? t.GetRange(where + 1, t.Count - where - 1) : null;
            List<Tok> nuevo = new List<Tok> { Tok.Palabra("update") };
            nuevo.AddRange(tabla);
            if (alias != null) { nuevo.Add(Tok.Palabra("as")); nuevo.Add(alias); }
            nuevo.AddRange(t.GetRange(set, from - set));
            if (resto.Count > 0) { nuevo.Add(Tok.Palabra("from")); nuevo.AddRange(resto); }
            if (condicion != null || filtro != null)
            {
                nuevo.Add(Tok.Palabra("where"));
                if (condicion != null) { nuevo.Add(Tok.Simbolo("(")); nuevo.AddRange(condicion); nuevo.Add(Tok.Simbolo(")")); }
                if (condicion != null && filtro != null) nuevo.Add(Tok.Palabra("and"));
                if (filtro != null) { nuevo.Add(Tok.Simbolo("(")); nuevo.AddRange(filtro); nuevo.Add(Tok.Simbolo(")")); }
            }
            t = nuevo;
        }

        /// <summary>SET a.x = ..., b.y = ...: the target columns without qualifier (PostgreSQL names them plain).</summary>
        void QuitarCalificadorEnSet(int desde, int hasta)
        {
            int nivel = 0;
            bool inicio = true;
            for (int i = desde; i < hasta && i < t.Count; i++)
            {
                if (t[i].Sim("(")) nivel++; else if (t[i].Sim(")")) nivel--;
                if (inicio && i + 2 < t.Count && t[i].EsNombre && t[i + 1].Sim(".") && t[i + 2].EsNombre)
                {
                    t.RemoveRange(i, 2);
                    hasta -= 2;
                }
                inicio = nivel == 0 && t[i].Sim(",");
            }
        }

        /// <summary>MERGE t ... WHEN NOT MATCHED BY TARGET: PostgreSQL's MERGE INTO t ... WHEN NOT MATCHED.</summary>
        void Merge()
        {
            if (!t[1].Es("into")) t.Insert(1, Tok.Palabra("into"));
            for (int i = 0; i < t.Count; i++)
            {
                if (i + 3 < t.Count && t[i].Es("not") && t[i + 1].Es("matched") && t[i + 2].Es("by"))
                {
                    if (t[i + 3].Es("source")) throw new ErrorSql(156, "WHEN NOT MATCHED BY SOURCE is not supported by the SQL Server stand-in.");
                    t.RemoveRange(i + 2, 2);
                }
                if (t[i].Es("update") && i + 1 < t.Count && t[i + 1].Es("set"))
                {
                    int fin = i + 2;
                    while (fin < t.Count && !t[fin].Es("when")) fin++;
                    QuitarCalificadorEnSet(i + 2, fin);
                }
            }
        }

        /// <summary>ALTER TABLE name ADD column type [...], ...: each column added with its type mapped as in CREATE TABLE.</summary>
        void AlterarTabla()
        {
            int add = 2;
            while (add < t.Count && !t[add].Es("add")) add++;
            if (add >= t.Count || (add + 1 < t.Count && t[add + 1].Es("constraint", "primary", "unique", "foreign", "check"))) return;
            List<List<Tok>> items = Argumentos(add, t.Count);
            List<Tok> nuevo = t.GetRange(0, add);
            for (int k = 0; k < items.Count; k++)
            {
                List<Tok> item = items[k];
                if (k > 0) nuevo.Add(Tok.Simbolo(","));
                nuevo.Add(Tok.Palabra("add"));
                nuevo.Add(item[0]);
                int finTipo = 2;
                if (item.Count > 2 && item[2].Sim("(")) finTipo = Lexico.Cierre(item, 2) + 1;
                nuevo.Add(Tok.Palabra(TipoPg(item.GetRange(1, finTipo - 1), true)));
                nuevo.AddRange(item.Skip(finTipo));
            }
            t = nuevo;
        }

        /// <summary>CREATE TABLE: types mapped, IDENTITY as an identity column, CLUSTERED/ON [PRIMARY]/WITH (...) dropped;
        /// the schema is made first.</summary>
        void CrearTabla(Traducida r)
        {
            int abre = 2;
            while (abre < t.Count && !t[abre].Sim("(")) abre++;
            if (t[2].Tipo == T.Ident && t[3].Sim(".")) r.Antes.Add("CREATE SCHEMA IF NOT EXISTS " + t[2].Pg());
            if (t[2].Texto.StartsWith("#")) { t.Insert(1, Tok.Palabra("temp")); abre++; }
            int cierra = Lexico.Cierre(t, abre);
            t.RemoveRange(cierra + 1, t.Count - cierra - 1);
            List<List<Tok>> items = Argumentos(abre, cierra);
            List<Tok> nuevo = t.GetRange(0, abre + 1);
            for (int k = 0; k < items.Count; k++)
            {
                List<Tok> item = items[k].Where(x => !x.Es("clustered", "nonclustered", "rowguidcol")).ToList();
                if (k > 0) nuevo.Add(Tok.Simbolo(","));
                if (item[0].Es("constraint", "primary", "unique", "foreign", "check", "index"))
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        if (item[i].Es("asc", "desc")) continue;
                        if (item[i].Es("with") && i + 1 < item.Count && item[i + 1].Sim("(")) { i = Lexico.Cierre(item, i + 1); continue; }
                        if (item[i].Es("on") && i + 1 < item.Count && (item[i + 1].Tipo == T.Ident || item[i + 1].Es("primary"))) { i++; continue; }
                        nuevo.Add(item[i]);
                    }
                    continue;
                }
                nuevo.Add(item[0]);
                int finTipo = 2;
                if (item.Count > 2 && item[2].Sim("(")) finTipo = Lexico.Cierre(item, 2) + 1;
                nuevo.Add(Tok.Palabra(TipoPg(item.GetRange(1, finTipo - 1), true)));
                for (int i = finTipo; i < item.Count; i++)
                {
                    if (item[i].Es("identity"))
                    {
                        // The seed and increment in IDENTITY(seed, increment) are skipped, so the
                        // column numbers from 1 in steps of 1. SQL Server starts at the seed and
                        // adds the increment: IDENTITY(100, 10) gives 100, 110 and so on there,
                        // but 1, 2 and so on here.
                        nuevo.AddRange(Lexico.Tokens("generated by default as identity"));
                        if (i + 1 < item.Count && item[i + 1].Sim("(")) i = Lexico.Cierre(item, i + 1);
                    }
                    else nuevo.Add(item[i]);
                }
            }
            nuevo.Add(Tok.Simbolo(")"));
            t = nuevo;
        }

        /// <summary>@variables and @@functions as their values.</summary>
        void Variables()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Tipo != T.Variable) continue;
                // In SQL Server, @@IDENTITY returns the last identity value made in the session in
                // any scope, including one inserted by a trigger, whereas SCOPE_IDENTITY() sees
                // only the current scope. Here both spellings read tsql.scope_identity().
                if (t[i].Texto == "@@identity") { t[i] = new Tok(T.Palabra, "tsql.scope_identity()"); continue; }
                t[i] = new Tok(T.Palabra, variable(t[i].Texto));
            }
        }
    }
}
