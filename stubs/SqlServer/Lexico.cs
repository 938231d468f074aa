// SQL Server stand-in (stubs/SqlServer): the T-SQL tokenizer, literals as PostgreSQL text, and the error that reaches the client.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    public enum T { Palabra, Ident, Cadena, Numero, Variable, Simbolo }

    /// <summary>One T-SQL token. Words are kept in lower case (SQL Server compares names without case);
    /// Original keeps the text as written, for the column names that the client sees.</summary>
    public class Tok
    {
        public T Tipo;
        public string Texto;
        public string Original;

        public Tok(T tipo, string texto, string original = null)
        {
            Tipo = tipo; Texto = texto; Original = original ?? texto;
        }

        public bool Es(params string[] palabras)
        {
            if (Tipo != T.Palabra) return false;
            foreach (string p in palabras) if (Texto == p) return true;
            return false;
        }

        public bool Sim(string s) { return Tipo == T.Simbolo && Texto == s; }
        public bool EsNombre { get { return Tipo == T.Palabra || Tipo == T.Ident; } }

        public static Tok Palabra(string s) { return new Tok(T.Palabra, s); }
        public static Tok Simbolo(string s) { return new Tok(T.Simbolo, s); }
        public static Tok Nombre(string s) { return new Tok(T.Ident, s.ToLowerInvariant(), s); }
        public static Tok Cadena(string s) { return new Tok(T.Cadena, s); }

        /// <summary>The token as PostgreSQL reads it.</summary>
        public string Pg()
        {
            switch (Tipo)
            {
                case T.Cadena: return "'" + Texto.Replace("'", "''") + "'";
                case T.Ident: return "\"" + Texto.Replace("\"", "\"\"") + "\"";
                default: return Texto;
            }
        }

        public override string ToString() { return Original; }
    }

    /// <summary>Splits T-SQL text into tokens: comments dropped, [names] and "names" as identifiers, N'..' as
    /// plain strings, @variables, #temp names.</summary>
    public static class Lexico
    {
        // Words that PostgreSQL reserves and T-SQL does not: as names they are quoted.
        static readonly HashSet<string> ReservadasPg = new HashSet<string> {
            "limit", "window", "returning", "analyse", "analyze", "array", "asymmetric", "symmetric", "both",
            "leading", "trailing", "lateral", "placing", "variadic", "initially", "deferrable", "localtime",
            "localtimestamp", "do", "ilike", "similar", "verbose", "freeze", "notnull", "overlaps", "concurrently",
            "tablesample", "binary", "collation", "natural", "authorization", "current_role", "current_catalog" };

        public static List<Tok> Tokens(string sql)
        {
            List<Tok> r = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int nivel = 0;
                    do
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { nivel++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { nivel--; i += 2; }
                        else i++;
                    } while (i < n && nivel > 0);
                    continue;
                }
                // N'..' and '..' become the same string token, while SQL Server gives '..' a
                // varchar in the database's code page and only N'..' an nvarchar.
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    r.Add(new Tok(T.Cadena, Delimitado(sql, ref i, '\'')));
                    continue;
                }
                // Double quotes always delimit a name here, while SQL Server reads "..." as a
                // string under SET QUOTED_IDENTIFIER OFF.
                if (c == '[' || c == '"')
                {
                    string nombre = Delimitado(sql, ref i, c == '[' ? ']' : '"');
                    r.Add(new Tok(T.Ident, nombre.ToLowerInvariant(), nombre));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int ini = i;
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(sql[i])) i++;
                        r.Add(new Tok(T.Numero, "'\\x" + sql.Substring(ini + 2, i - ini - 2) + "'::bytea"));
                        continue;
                    }
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    r.Add(new Tok(T.Numero, sql.Substring(ini, i - ini)));
                    continue;
                }
                if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    int ini = i;
                    i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    string palabra = sql.Substring(ini, i - ini);
                    string menor = palabra.ToLowerInvariant();
                    if (c == '@') r.Add(new Tok(T.Variable, menor, palabra));
                    else if (c == '#' || ReservadasPg.Contains(menor)) r.Add(new Tok(T.Ident, menor, palabra));
                    else r.Add(new Tok(T.Palabra, menor, palabra));
                    continue;
                }
                // a comparison written with spaces inside (< =) is one operator, as SQL Server reads it
                int sig = i + 1;
                if (c == '<' || c == '>' || c == '!') while (sig < n && char.IsWhiteSpace(sql[sig])) sig++;
                string dos = sig < n ? c.ToString() + sql[sig] : "";
                if (dos == "<=" || dos == ">=" || dos == "<>" || dos == "!=" || dos == "!<" || dos == "!>" || dos == "+=" || dos == "-=" || dos == "*=" || dos == "/=" || dos == "::")
                {
                    r.Add(Tok.Simbolo(dos == "!<" ? ">=" : dos == "!>" ? "<=" : dos));
                    i = sig + 1;
                    continue;
                }
                r.Add(Tok.Simbolo(c.ToString()));
                i++;
            }
            return r;
        }

        static string Delimitado(string sql, ref int i, char cierre)
        {
            StringBuilder sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                if (sql[i] == cierre)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == cierre) { sb.Append(cierre); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(sql[i++]);
            }
            throw new ErrorSql(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        /// <summary>The tokens as PostgreSQL text.</summary>
        public static string Texto(List<Tok> toks, int desde = 0, int hasta = -1)
        {
            if (hasta < 0) hasta = toks.Count;
            StringBuilder sb = new StringBuilder();
            for (int i = desde; i < hasta; i++)
            {
                if (sb.Length > 0 && !toks[i].Sim(".") && !toks[i - 1].Sim(".") && !toks[i].Sim("::") && !toks[i - 1].Sim("::")) sb.Append(' ');
                sb.Append(toks[i].Pg());
            }
            return sb.ToString();
        }

        /// <summary>Index of the ')' that closes the '(' at i.</summary>
        public static int Cierre(List<Tok> t, int i)
        {
            int nivel = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].Sim("(")) nivel++;
                else if (t[j].Sim(")") && --nivel == 0) return j;
            }
            throw new ErrorSql(102, "Incorrect syntax: unbalanced parentheses.");
        }

        public static string Literal(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            switch (v)
            {
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case DateTime d: return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'::timestamp";
                case DateTimeOffset o: return "'" + o.ToString("yyyy-MM-dd HH:mm:ss.fffzzz", CultureInfo.InvariantCulture) + "'::timestamptz";
                case TimeSpan ts: return "'" + ts.ToString("c", CultureInfo.InvariantCulture) + "'::time";
                case byte[] bytes: return "'\\x" + Convert.ToHexString(bytes) + "'::bytea";
                case Guid g: return "'" + g + "'";
                case double f: return "(" + f.ToString("R", CultureInfo.InvariantCulture) + ")::float8";
                case float f4: return "(" + f4.ToString("R", CultureInfo.InvariantCulture) + ")::float4";
                case decimal m: return "(" + m.ToString(CultureInfo.InvariantCulture) + ")::numeric";
                case int e: return e < 0 ? "(" + e + ")" : e.ToString(CultureInfo.InvariantCulture);
                case long l: return "(" + l.ToString(CultureInfo.InvariantCulture) + ")::bigint";
                case short h: return "(" + h.ToString(CultureInfo.InvariantCulture) + ")::smallint";
                case byte by: return "(" + by.ToString(CultureInfo.InvariantCulture) + ")::smallint";
                default: return "'" + Convert.ToString(v, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }
    }

    /// <summary>An error that goes to the client as SQL Server's error number and message.</summary>
    public class ErrorSql : Exception
    {
        public int Numero;
        public ErrorSql(int numero, string mensaje) : base(mensaje) { Numero = numero; }
    }
}
