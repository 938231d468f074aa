/*
 * Reads rows from security tables (applications, modules, transactions, attributions, users) and
 * from office parametrization into named DataTables, and writes tables back inside a single
 * transaction. Each read method appends the caller's text to a fixed SELECT, stores the command in
 * the inherited ComandoSelect, and fills a new DataTable through Recuperar. Any exception during a
 * read returns null. The write methods return "OK" after commit, or the exception message after
 * rollback, so callers must check the returned object.
 */
using System;
using System.Linq;
using System.Data;

namespace CC_LogicaDatos
{
    public class LD_EasySeguridad : EasySoft.LogicaDatos.ADGenerico
    {
        /// <summary>
        /// App and Bdd are passed unchanged to the base constructor.
        /// </summary>
        public LD_EasySeguridad(string App, string Bdd) : base(App, Bdd) { }

        public DataTable ObtenerDatosAPLICACIONES(string where)
        {
            try
            {
                // where is appended verbatim after the table hint, so it must carry its own
                // keyword, such as a leading WHERE or ORDER BY.
                string Sql = "SELECT * FROM dbo.aplicaciones with(Nolock) " + where;

                // ComandoSelect is inherited, shared state, and it is set just before Recuperar
                // fills the table.
                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_aplicaciones = new DataTable("aplicaciones");

                Recuperar(d_aplicaciones);

                return d_aplicaciones;
            }
            catch { return null; }
        }
        public DataTable ObtenerDatosMODULOS(string where)
        {
            try
            {
                string Sql = "SELECT * FROM dbo.modulos with(Nolock) " + where;

                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_modulos = new DataTable("modulos");

                Recuperar(d_modulos);

                return d_modulos;
            }
            catch { return null; }
        }
        public DataTable ObtenerDatosTRANSACCIONES(string where)
        {
            try
            {
                string Sql = "SELECT * FROM dbo.transacciones with(Nolock) " + where;

                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_transaccion = new DataTable("transacciones");

                Recuperar(d_transaccion);

                return d_transaccion;
            }
            catch { return null; }
        }
        public DataTable ObtenerDatosATRIBUCIONES(string where)
        {
            try
            {
                // The inner join keeps only attributions whose NombreCorto matches a user row and
                // adds that user's Oficina_Banco; a where text can use the aliases a and u.
                string Sql = "SELECT a.*,u.Oficina_Banco FROM dbo.atribuciones a with(Nolock) INNER JOIN dbo.Usuarios u WITH(NOLOCK) ON a.NombreCorto = u.NombreCorto " + where;

                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_atribuciones = new DataTable("atribuciones");

                Recuperar(d_atribuciones);

                return d_atribuciones;
            }
            catch { return null; }
        }
        public DataTable ObtenerDatosUSUARIOS(string where)
        {
            try
            {
                string Sql = "SELECT * FROM dbo.usuarios with(Nolock) " + where;

                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_usuarios = new DataTable("usuarios");

                Recuperar(d_usuarios);

                return d_usuarios;
            }
            catch { return null; }
        }

        public DataTable ObtenerOFICINASPARAMETRIZACION(string where)
        {
            try
            {
                // The left join lists every office even without a parametrization row. For such an
                // office, horaini and horafin come back null, select falls back to 0, and nuevo is
                // 'S'; offices with a row get 'N'.
                string Sql = "select o.sucursal,o.oficina,o.nombre,o.estado,op.horaini, op.horafin,saltos,isnull(op.estado, 0) as 'select', case when op.oficina is null then 'S' else 'N' end as nuevo from easygestionempresarial.dbo.oficina o (nolock) left join Oficina_Parametrizacion op (nolock) on o.sucursal = op.sucursal and o.oficina = op.oficina " + where;
                ComandoSelect = CrearComando(Sql, CommandType.Text);

                DataTable d_oficinas = new DataTable("Oficinas");

                Recuperar(d_oficinas);

                return d_oficinas;
            }
            catch { return null; }
        }
        
        public Object Grabar_ES(params Object[] Tablas)
        {
            // The transaction is created outside the try, so a failure here reaches the caller as
            // an exception rather than as a returned message.
            IDbTransaction T = CrearTransaccion();

            try
            {
                // Tables are saved in argument order and null entries are skipped; an argument
                // that is not a DataTable fails the cast, which rolls everything back.
                foreach (Object Tabla in Tablas)
                    if (Tabla != null)
                        Grabar((DataTable)Tabla);

                T.Commit();

                return "OK";
            }
            catch (Exception Ex)
            {
                if (T != null) T.Rollback();
                return Ex.Message;
            }
        }
        /// <summary>
        /// Tables are saved in a fixed order: applications, users, modules, transactions, then
        /// attributions.
        /// </summary>
        public Object Grabar(DataTable dtaplicacion, DataTable dtusuario, DataTable dtmodulos, DataTable dttransacciones, DataTable dtatribuciones)
        {
            IDbTransaction T = CrearTransaccion();
            try
            {
                if (dtaplicacion != null) Grabar(dtaplicacion);
                if (dtusuario != null) Grabar(dtusuario);
                if (dtmodulos != null) Grabar(dtmodulos);
                if (dttransacciones != null) Grabar(dttransacciones);
                if (dtatribuciones != null) Grabar(dtatribuciones);

                T.Commit();

                return "OK";
            }
            catch (Exception Ex)
            {
                if (T != null) T.Rollback();
                return Ex.Message;
            }
        }


    }
}
