// SQL Server stand-in (stubs/SqlServer): the TDS protocol that System.Data.SqlClient speaks (login, requests, tokens of the answer).
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A result column: its name as the client sees it and the PostgreSQL type it comes in.</summary>
    public class Columna
    {
        public string Nombre;
        public string TipoPg;
        public int Precision = 38, Escala = -1;
    }

    /// <summary>
    /// The TDS (7.x) side: reads the client's messages (pre-login, LOGIN7, SQL batch, RPC, transaction manager
    /// requests, attention) and writes SQL Server's tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR).
    /// </summary>
    public class Tds
    {
        public const byte Lote = 0x01, Rpc = 0x03, Respuesta = 0x04, Atencion = 0x06, Tm = 0x0E, Login = 0x10, PreLogin = 0x12;
        public const ushort DoneMas = 0x1, DoneError = 0x2, DoneCuenta = 0x10, DoneAtencion = 0x20;

        readonly Stream red;
        public int TamanoPaquete = 4096;
        MemoryStream salida = new MemoryStream();
        BinaryWriter w;
        static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

        public Tds(Stream red)
        {
            this.red = red;
            w = new BinaryWriter(salida, Encoding.Unicode);
        }

        // ---------- reading ----------

        /// <summary>One whole message (all its packets). Null when the client closed the connection.</summary>
        public byte[] Leer(out byte tipo, out byte estado)
        {
            MemoryStream m = new MemoryStream();
            tipo = 0; estado = 0;
            byte[] cabecera = new byte[8];
            bool primero = true;
            while (true)
            {
                if (!LeerExacto(cabecera, 8)) return null;
                if (primero) { tipo = cabecera[0]; estado = cabecera[1]; primero = false; }
                int largo = (cabecera[2] << 8) | cabecera[3];
                byte[] datos = new byte[largo - 8];
                if (!LeerExacto(datos, datos.Length)) return null;
                m.Write(datos, 0, datos.Length);
                if ((cabecera[1] & 0x01) != 0) return m.ToArray();
            }
        }

        bool LeerExacto(byte[] b, int n)
        {
            int leido = 0;
            while (leido < n)
            {
                int k = red.Read(b, leido, n - leido);
                if (k <= 0) return false;
                leido += k;
            }
            return true;
        }

        /// <summary>The catalog and packet size that LOGIN7 asks for.</summary>
        public static string Catalogo(byte[] login, out int tamano)
        {
            // Only the packet size and the database name are taken from LOGIN7; the user name and
            // password are never read, so any login is accepted, unlike SQL Server, which checks
            // the credentials before it answers.
            tamano = BitConverter.ToInt32(login, 8);
            int desplazamiento = BitConverter.ToUInt16(login, 68), largo = BitConverter.ToUInt16(login, 70);
            return Encoding.Unicode.GetString(login, desplazamiento, largo * 2);
        }

        /// <summary>Skips the ALL_HEADERS of a batch, RPC or transaction request.</summary>
        public static int SaltarCabeceras(byte[] m)
        {
            return m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;
        }

        /// <summary>An RPC: the procedure's name (sp_executesql for id 10) and its parameters, in order.</summary>
        public static string LeerRpc(byte[] m, List<KeyValuePair<string, object>> parametros)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = SaltarCabeceras(m);
            ushort largo = r.ReadUInt16();
            string nombre;
            if (largo == 0xFFFF)
            {
                ushort id = r.ReadUInt16();
                // Only procedure ids 10, 12 and 13 get their real names here; any other id becomes
                // "sp_" followed by the number, whereas SQL Server maps every id of the special
                // procedure list to its own procedure.
                nombre = id == 10 ? "sp_executesql" : id == 13 ? "sp_prepexec" : id == 12 ? "sp_execute" : "sp_" + id;
            }
            else nombre = new string(r.ReadChars(largo));
            r.ReadUInt16();   // option flags
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                byte n = r.ReadByte();
                if (n == 0x80 || n == 0xFF) throw new ErrorSql(8009, "Batched RPC requests are not supported by the SQL Server stand-in.");
                string p = new string(r.ReadChars(n));
                r.ReadByte();   // status (output parameters are not sent back)
                parametros.Add(new KeyValuePair<string, object>(p.ToLowerInvariant(), LeerValor(r)));
            }
            return nombre;
        }

        /// <summary>A TYPE_INFO followed by its value, as a .NET value (null for NULL).</summary>
        static object LeerValor(BinaryReader r)
        {
            byte tipo = r.ReadByte();
            switch (tipo)
            {
                case 0x30: return r.ReadByte();
                case 0x34: return r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x32: return r.ReadByte() != 0;
                case 0x3B: return r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3D: return LeerFechaHora(r, 8);
                case 0x3C: return LeerDinero(r, 8);
            }
            if (tipo == 0x26 || tipo == 0x68 || tipo == 0x6D || tipo == 0x6E || tipo == 0x6F || tipo == 0x24)
            {
                r.ReadByte();
                int l = r.ReadByte();
                if (l == 0) return null;
                switch (tipo)
                {
                    case 0x26: return l == 1 ? r.ReadByte() : l == 2 ? r.ReadInt16() : l == 4 ? r.ReadInt32() : (object)r.ReadInt64();
                    case 0x68: return r.ReadByte() != 0;
                    case 0x6D: return l == 4 ? r.ReadSingle() : (object)r.ReadDouble();
                    case 0x6E: return LeerDinero(r, l);
                    case 0x6F: return LeerFechaHora(r, l);
                    default: return new Guid(r.ReadBytes(16));
                }
            }
            if (tipo == 0x6A || tipo == 0x6C)
            {
                r.ReadByte();
                byte precision = r.ReadByte(), escala = r.ReadByte();
                int l = r.ReadByte();
                if (l == 0) return null;
                bool positivo = r.ReadByte() == 1;
                byte[] b = new byte[16];
                r.Read(b, 0, l - 1);
                int[] datos = { BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), BitConverter.ToInt32(b, 12) };
                return new SqlDecimal(precision, escala, positivo, datos).Value;
            }
            if (tipo == 0x28 || tipo == 0x29 || tipo == 0x2A || tipo == 0x2B)
            {
                byte escala = tipo == 0x28 ? (byte)0 : r.ReadByte();
                int l = r.ReadByte();
                if (l == 0) return null;
                byte[] b = r.ReadBytes(l);
                int bytesHora = tipo == 0x28 ? 0 : (tipo == 0x2B ? l - 5 : tipo == 0x2A ? l - 3 : l);
                long hora = 0;
                for (int i = bytesHora - 1; i >= 0; i--) hora = (hora << 8) | b[i];
                TimeSpan h = TimeSpan.FromTicks(hora * (long)Math.Pow(10, 7 - escala));
                if (tipo == 0x29) return h;
                int dias = b[bytesHora] | (b[bytesHora + 1] << 8) | (b[bytesHora + 2] << 16);
                DateTime f = new DateTime(1, 1, 1).AddDays(dias).Add(h);
                if (tipo == 0x2B) return new DateTimeOffset(f, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(BitConverter.ToInt16(b, l - 2)));
                return f;
            }
            if (tipo == 0xE7 || tipo == 0xEF || tipo == 0xA7 || tipo == 0xAF || tipo == 0xA5 || tipo == 0xAD)
            {
                ushort max = r.ReadUInt16();
                bool texto = tipo != 0xA5 && tipo != 0xAD;
                if (texto) r.ReadBytes(5);
                byte[] datos;
                if (max == 0xFFFF) datos = LeerPlp(r);
                else
                {
                    ushort l = r.ReadUInt16();
                    datos = l == 0xFFFF ? null : r.ReadBytes(l);
                }
                if (datos == null) return null;
                if (!texto) return datos;
                return tipo == 0xE7 || tipo == 0xEF ? Encoding.Unicode.GetString(datos) : Encoding.Latin1.GetString(datos);
            }
            if (tipo == 0x63 || tipo == 0x23 || tipo == 0x22)
            {
                r.ReadInt32();
                if (tipo != 0x22) r.ReadBytes(5);
                int l = r.ReadInt32();
                if (l < 0) return null;
                byte[] datos = r.ReadBytes(l);
                return tipo == 0x63 ? Encoding.Unicode.GetString(datos) : tipo == 0x23 ? Encoding.Latin1.GetString(datos) : (object)datos;
            }
            if (tipo == 0xF1)
            {
                if (r.ReadByte() != 0) throw new ErrorSql(8009, "Typed XML parameters are not supported by the SQL Server stand-in.");
                byte[] datos = LeerPlp(r);
                return datos == null ? null : Encoding.Unicode.GetString(datos);
            }
            throw new ErrorSql(8009, "The SQL Server stand-in does not read parameters of TDS type 0x" + tipo.ToString("X2") + ".");
        }

        static byte[] LeerPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            MemoryStream m = new MemoryStream();
            while (true)
            {
                uint l = r.ReadUInt32();
                if (l == 0) return m.ToArray();
                m.Write(r.ReadBytes((int)l), 0, (int)l);
            }
        }

        static DateTime LeerFechaHora(BinaryReader r, int l)
        {
            if (l == 4) return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
            int dias = r.ReadInt32();
            uint tics = r.ReadUInt32();
            return new DateTime(1900, 1, 1).AddDays(dias).AddTicks((long)Math.Round(tics * 10000000m / 300m));
        }

        static decimal LeerDinero(BinaryReader r, int l)
        {
            long v = l == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000m;
        }

        // ---------- writing ----------

        public void Enviar(byte tipo = Respuesta)
        {
            byte[] datos = salida.ToArray();
            salida.SetLength(0);
            // Header bytes 4 and 5 always stay zero, so no session id is sent, whereas SQL Server
            // puts the connection's session id there in every reply packet.
            int pos = 0, id = 1;
            do
            {
                int n = Math.Min(TamanoPaquete - 8, datos.Length - pos);
                bool ultimo = pos + n >= datos.Length;
                byte[] paquete = new byte[n + 8];
                paquete[0] = tipo;
                paquete[1] = (byte)(ultimo ? 1 : 0);
                paquete[2] = (byte)((n + 8) >> 8);
                paquete[3] = (byte)(n + 8);
                paquete[6] = (byte)id++;
                Buffer.BlockCopy(datos, pos, paquete, 8, n);
                red.Write(paquete, 0, paquete.Length);
                pos += n;
            } while (pos < datos.Length);
            red.Flush();
        }

        public void RespuestaPreLogin()
        {
            // VERSION, ENCRYPTION (not supported: nothing is encrypted), INSTOPT, MARS
            byte[] datos = { 0x00, 0x00, 0x15, 0x00, 0x06, 0x01, 0x00, 0x1B, 0x00, 0x01, 0x02, 0x00, 0x1C, 0x00, 0x01, 0x04, 0x00, 0x1D, 0x00, 0x01, 0xFF,
                0x10, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
            w.Write(datos);
        }

        static void Cadena8(BinaryWriter b, string s) { b.Write((byte)s.Length); b.Write(Encoding.Unicode.GetBytes(s)); }
        static void Cadena16(BinaryWriter b, string s) { b.Write((ushort)s.Length); b.Write(Encoding.Unicode.GetBytes(s)); }

        /// <summary>A token with a 2-byte length: its body is written by cuerpo.</summary>
        void Token(byte token, Action<BinaryWriter> cuerpo)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter b = new BinaryWriter(m, Encoding.Unicode);
            cuerpo(b);
            w.Write(token);
            w.Write((ushort)m.Length);
            w.Write(m.ToArray());
        }

        public void LoginAck(string baseDatos)
        {
            CambioBase(baseDatos, "master");
            Token(0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Intercalacion); b.Write((byte)0); });
            Token(0xE3, b => { b.Write((byte)4); Cadena8(b, TamanoPaquete.ToString()); Cadena8(b, "4096"); });
            Token(0xAD, b =>
            {
                b.Write((byte)1);
                b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                Cadena8(b, "Microsoft SQL Server");
                b.Write(new byte[] { 16, 0, 0x10, 0x00 });
            });
            Done(0xFD, 0, 0, 0);
        }

        public void CambioBase(string nueva, string anterior)
        {
            Token(0xE3, b => { b.Write((byte)1); Cadena8(b, nueva); Cadena8(b, anterior); });
        }

        /// <summary>ENVCHANGE of a transaction: 8 begun, 9 committed, 10 rolled back; 18 the connection was reset.</summary>
        public void CambioTransaccion(byte tipo, long descriptor)
        {
            Token(0xE3, b =>
            {
                b.Write(tipo);
                if (tipo == 8) { b.Write((byte)8); b.Write(descriptor); b.Write((byte)0); }
                else if (tipo == 18) { b.Write((byte)0); b.Write((byte)0); }
                else { b.Write((byte)0); b.Write((byte)8); b.Write(descriptor); }
            });
        }

        public void Done(byte token, ushort estado, ushort comando, long filas)
        {
            w.Write(token);
            w.Write(estado);
            w.Write(comando);
            w.Write(filas);
        }

        public void RetornoEstado(int valor) { w.Write((byte)0x79); w.Write(valor); }

        public void Error(int numero, string mensaje, byte clase = 16)
        {
            Token(clase > 10 ? (byte)0xAA : (byte)0xAB, b =>
            {
                b.Write(numero);
                b.Write((byte)1);
                b.Write(clase);
                Cadena16(b, mensaje.Length > 4000 ? mensaje.Substring(0, 4000) : mensaje);
                // The server name is a fixed string, the procedure name is always empty and the
                // line number is always 1 for every error or message, whereas SQL Server reports
                // its instance name and the procedure and line where the error arose.
                Cadena8(b, "PUNTOVENTA");
                Cadena8(b, "");
                b.Write(1);
            });
        }

        /// <summary>COLMETADATA and the rows of one result set.</summary>
        public void Tabla(List<Columna> columnas, List<object[]> filas, bool xml)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columnas.Count);
            foreach (Columna c in columnas)
            {
                w.Write(0);
                w.Write((ushort)0x0009);   // nullable, updatability unknown (not read-only)
                if (xml) { w.Write((byte)0x63); w.Write(int.MaxValue); w.Write(Intercalacion); w.Write((byte)0); }
                else EscribirTipo(c, filas);
                Cadena8(w, c.Nombre.Length > 128 ? c.Nombre.Substring(0, 128) : c.Nombre);
            }
            foreach (object[] fila in filas)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < columnas.Count; i++)
                {
                    if (xml) EscribirTexto(fila[i] as string);
                    else EscribirValor(columnas[i], fila[i]);
                }
            }
        }

        void EscribirTexto(string s)
        {
            if (s == null) { w.Write((byte)0); return; }
            w.Write((byte)16); w.Write(new byte[16]); w.Write(new byte[8]);
            byte[] b = Encoding.Unicode.GetBytes(s);
            w.Write(b.Length); w.Write(b);
        }

        void EscribirTipo(Columna c, List<object[]> filas)
        {
            switch (c.TipoPg)
            {
                case "integer": w.Write((byte)0x26); w.Write((byte)4); break;
                case "smallint": w.Write((byte)0x26); w.Write((byte)2); break;
                case "bigint": w.Write((byte)0x26); w.Write((byte)8); break;
                case "boolean": w.Write((byte)0x68); w.Write((byte)1); break;
                case "double precision": w.Write((byte)0x6D); w.Write((byte)8); break;
                case "real": w.Write((byte)0x6D); w.Write((byte)4); break;
                case "timestamp without time zone": case "timestamp with time zone": w.Write((byte)0x6F); w.Write((byte)8); break;
                case "date": w.Write((byte)0x28); break;
                case "time without time zone": w.Write((byte)0x29); w.Write((byte)7); break;
                case "uuid": w.Write((byte)0x24); w.Write((byte)16); break;
                case "bytea": w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
                case "numeric":
                    if (c.Escala < 0)
                    {
                        int escala = 0;
                        foreach (object[] f in filas)
                            foreach (object v in f)
                                if (v is decimal d) { escala = Math.Max(escala, (decimal.GetBits(d)[3] >> 16) & 0xFF); }
                        c.Escala = escala;
                        c.Precision = 38;
                    }
                    w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)c.Precision); w.Write((byte)c.Escala);
                    break;
                default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Intercalacion); break;
            }
        }

        void EscribirValor(Columna c, object v)
        {
            if (v is DBNull) v = null;
            switch (c.TipoPg)
            {
                case "integer": if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write(Convert.ToInt32(v)); } return;
                case "smallint": if (v == null) w.Write((byte)0); else { w.Write((byte)2); w.Write(Convert.ToInt16(v)); } return;
                case "bigint": if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write(Convert.ToInt64(v)); } return;
                case "boolean": if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((bool)v ? (byte)1 : (byte)0); } return;
                case "double precision": if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write(Convert.ToDouble(v)); } return;
                case "real": if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write(Convert.ToSingle(v)); } return;
                case "timestamp without time zone": case "timestamp with time zone":
                    if (v == null) { w.Write((byte)0); return; }
                    DateTime f = v is DateTimeOffset o ? o.LocalDateTime : (DateTime)v;
                    // Values before 1753 are silently replaced by 1753-01-01 in this stub, while
                    // SQL Server's datetime cannot hold such dates at all.
                    if (f.Year < 1753) f = new DateTime(1753, 1, 1);
                    long tics = (long)Math.Round(f.TimeOfDay.Ticks * 300m / 10000000m);
                    int dias = (f.Date - new DateTime(1900, 1, 1)).Days;
                    if (tics >= 25920000) { tics -= 25920000; dias++; }
                    w.Write((byte)8); w.Write(dias); w.Write((uint)tics);
                    return;
                case "date":
                    if (v == null) { w.Write((byte)0); return; }
                    int d = (((DateTime)v).Date - DateTime.MinValue).Days;
                    w.Write((byte)3); w.Write((byte)d); w.Write((byte)(d >> 8)); w.Write((byte)(d >> 16));
                    return;
                case "time without time zone":
                    if (v == null) { w.Write((byte)0); return; }
                    long t = ((TimeSpan)v).Ticks;
                    w.Write((byte)5); for (int i = 0; i < 5; i++) w.Write((byte)(t >> (8 * i)));
                    return;
                case "uuid": if (v == null) w.Write((byte)0); else { w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); } return;
                case "bytea": Plp(v as byte[]); return;
                case "numeric":
                    if (v == null) { w.Write((byte)0); return; }
                    SqlDecimal s = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(v)), c.Precision, c.Escala);
                    w.Write((byte)17); w.Write(s.IsPositive ? (byte)1 : (byte)0);
                    foreach (int parte in s.Data) w.Write(parte);
                    return;
                default:
                    Plp(v == null ? null : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
                    return;
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { w.Write(ulong.MaxValue); return; }
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
            w.Write(0);
        }
    }
}
