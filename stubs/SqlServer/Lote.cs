// SQL Server stand-in (stubs/SqlServer): a T-SQL batch split into statements and IF/WHILE/BEGIN/TRY blocks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>A batch as statements and blocks: IF/ELSE, WHILE, BEGIN..END, BEGIN TRY..END TRY BEGIN CATCH..END CATCH.</summary>
    public class Nodo
    {
        public List<Tok> Sentencia;          // a plain statement
        public List<Nodo> Bloque;            // BEGIN ... END
        public List<Tok> Condicion;          // IF / WHILE
        public Nodo Entonces, Sino;
        public bool Mientras;
        public Nodo Captura;                 // TRY ... CATCH
    }

    public static class Lote
    {
        static readonly string[] Inicios = { "select", "insert", "update", "delete", "declare", "set", "use", "exec", "execute",
            "if", "while", "begin", "end", "else", "print", "return", "create", "drop", "alter", "truncate", "merge", "with",
            "commit", "rollback", "save", "raiserror", "throw", "break", "continue", "open", "fetch", "close", "deallocate", "goto", "waitfor" };

        /// <summary>Splits a batch into statements: at ';' and where a statement keyword starts one, as SQL Server reads
        /// statements written one after another without separators.</summary>
        public static List<List<Tok>> Dividir(List<Tok> t)
        {
            List<List<Tok>> r = new List<List<Tok>>();
            List<Tok> actual = new List<Tok>();
            int nivel = 0, casos = 0;
            string tipo = null;
            bool conSet = false, conOrigen = false, principal = false;
            Action cerrar = () => { if (actual.Count > 0) r.Add(actual); actual = new List<Tok>(); tipo = null; conSet = conOrigen = principal = false; };
            for (int i = 0; i < t.Count; i++)
            {
                Tok a = t[i];
                // Once a CREATE or ALTER of a procedure, function, trigger or view starts, every
                // remaining token joins it, as SQL Server reads its body to the end of the batch.
                // Here it may also follow other statements, which SQL Server rejects because such
                // a statement must be the first in the batch.
                if (tipo != null && tipo.StartsWith("create ")) { actual.Add(a); continue; }
                if (a.Sim("(")) nivel++;
                else if (a.Sim(")")) nivel--;
                if (nivel == 0 && a.Sim(";")) { cerrar(); continue; }
                if (nivel == 0 && a.Es("case")) casos++;
                else if (nivel == 0 && a.Es("end") && casos > 0) { casos--; actual.Add(a); continue; }
                else if (nivel == 0 && a.Es("else") && casos > 0) { actual.Add(a); continue; }
                if (nivel == 0 && a.Tipo == T.Palabra && a.Es(Inicios) && actual.Count > 0 && !Sigue(a, actual, tipo, conSet, conOrigen, principal, EsCte(t, i)))
                    cerrar();
                if (nivel == 0 && a.Tipo == T.Palabra)
                {
                    if (actual.Count == 0)
                    {
                        tipo = a.Texto;
                        if ((a.Es("create", "alter")) && i + 1 < t.Count && t[i + 1].Es("proc", "procedure", "function", "trigger", "view"))
                            tipo = "create " + t[i + 1].Texto;
                    }
                    else if (a.Es("set")) conSet = true;
                    else if (a.Es("values", "select", "exec", "execute", "default")) conOrigen = true;
                    if (tipo == "with" && a.Es("select", "insert", "update", "delete", "merge") && actual.Count > 0) { principal = true; tipo = a.Texto; conOrigen = a.Es("select"); }
                }
                actual.Add(a);
                // statements that stand alone: END, ELSE, BEGIN (a block), BEGIN TRY/CATCH, END TRY/CATCH
                if (nivel == 0 && actual.Count == 1 && a.Es("else")) cerrar();
                else if (nivel == 0 && actual.Count == 1 && (a.Es("begin") || a.Es("end")) && !(i + 1 < t.Count && t[i + 1].Es("tran", "transaction", "try", "catch", "distributed")))
                    cerrar();
                else if (nivel == 0 && actual.Count == 2 && actual[0].Es("begin", "end") && a.Es("try", "catch")) cerrar();
            }
            cerrar();
            return r;
        }

        static bool EsCte(List<Tok> t, int i)
        {
            return t[i].Es("with") && i + 2 < t.Count && t[i + 1].EsNombre && (t[i + 2].Es("as") || t[i + 2].Sim("("));
        }

        /// <summary>Whether keyword a, at depth 0, goes on the statement under way instead of starting one.</summary>
        static bool Sigue(Tok a, List<Tok> actual, string tipo, bool conSet, bool conOrigen, bool principal, bool cte)
        {
            Tok previo = actual[actual.Count - 1];
            if (tipo == "merge") return true;
            if (tipo == "if" || tipo == "while")
            {
                // the condition ends where its statement begins
                return !(a.Es("select", "insert", "update", "delete", "declare", "set", "exec", "execute", "begin", "print", "return", "break", "continue", "drop", "truncate", "raiserror", "merge", "with", "create", "commit", "rollback", "if", "while", "use", "throw"))
                    || (a.Es("select") && (previo.Sim("(") || previo.Es("exists", "in", "union", "all")));
            }
            switch (a.Texto)
            {
                case "select":
                    if (previo.Es("union", "all", "except", "intersect", "for")) return true;
                    if (tipo == "insert" && !conOrigen) return true;
                    if (tipo == "with" && !principal) return true;
                    return false;
                case "set":
                    return (tipo == "update" && !conSet) || previo.Es("on", "delete", "update");
                case "insert": case "update": case "delete":
                    return tipo == "with" && !principal || previo.Es("on", "for", "instead", "after");
                case "exec": case "execute":
                    return tipo == "insert" && !conOrigen;
                case "with":
                    return !cte;
                case "fetch":
                    return previo.Es("rows", "row");
                case "begin": case "end": case "else":
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>The statements as a tree of blocks.</summary>
        public static List<Nodo> Arbol(List<List<Tok>> sentencias)
        {
            int i = 0;
            List<Nodo> r = new List<Nodo>();
            while (i < sentencias.Count) r.Add(Leer(sentencias, ref i));
            return r;
        }

        static Nodo Leer(List<List<Tok>> s, ref int i)
        {
            List<Tok> a = s[i++];
            if (a[0].Es("if") || a[0].Es("while"))
            {
                Nodo n = new Nodo { Condicion = a.Skip(1).ToList(), Mientras = a[0].Es("while") };
                if (i >= s.Count) throw new ErrorSql(102, "Incorrect syntax near '" + a[0].Original + "': a statement must follow.");
                n.Entonces = Leer(s, ref i);
                if (!n.Mientras && i < s.Count && s[i][0].Es("else")) { i++; n.Sino = Leer(s, ref i); }
                return n;
            }
            if (a.Count == 1 && a[0].Es("begin")) return new Nodo { Bloque = Hasta(s, ref i, "end", null) };
            if (a.Count == 2 && a[0].Es("begin") && a[1].Es("try"))
            {
                Nodo n = new Nodo { Bloque = Hasta(s, ref i, "end", "try") };
                if (i < s.Count && s[i].Count == 2 && s[i][0].Es("begin") && s[i][1].Es("catch")) { i++; n.Captura = new Nodo { Bloque = Hasta(s, ref i, "end", "catch") }; }
                return n;
            }
            return new Nodo { Sentencia = a };
        }

        static List<Nodo> Hasta(List<List<Tok>> s, ref int i, string fin, string segundo)
        {
            List<Nodo> r = new List<Nodo>();
            while (i < s.Count)
            {
                List<Tok> a = s[i];
                if (a[0].Es(fin) && (segundo == null ? a.Count == 1 : a.Count == 2 && a[1].Es(segundo))) { i++; return r; }
                r.Add(Leer(s, ref i));
            }
            throw new ErrorSql(102, "Incorrect syntax: BEGIN without END.");
        }

        /// <summary>T-SQL text of tokens (to keep a procedure's body).</summary>
        public static string TextoTsql(List<Tok> t)
        {
            return string.Join(" ", t.Select(x => x.Tipo == T.Cadena ? "N'" + x.Texto.Replace("'", "''") + "'"
                : x.Tipo == T.Ident && !x.Texto.StartsWith("#") ? "[" + x.Original.Replace("]", "]]") + "]" : x.Original));
        }
    }
}
