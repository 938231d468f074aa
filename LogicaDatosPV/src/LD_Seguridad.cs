/*
 * Serves session setup and permissions: reads office, company, branch and office-list records from
 * the EasyGestionEmpresarial database, loads one application's access tables for a user, runs
 * SELECT text supplied by the caller, and splits a stored connection string into its parts. Most
 * readers build a fixed query and append " where " plus a caller condition when it is not empty.
 * They then set the inherited ComandoSelect and fill a new DataTable through Recuperar. Caller
 * conditions are inserted as written, so they must be valid SQL against the aliases each query
 * defines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using EasySoft.LogicaDatos;
using EasySoft.Util;

namespace LogicaDatos_PV
{
  public class LD_Seguridad : ADGenerico
    {
        public LD_Seguridad(string App, string clave) :
            base(App, clave)
        {
        }

        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }


        /// <summary>
        /// Runs the given SQL text unchanged and returns the rows in a table named NameTable.
        /// </summary>
        public DataTable EjecutarSQL(string sql,string NameTable)
        {
            DataTable tb = new DataTable(NameTable);
            
            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(tb);
            return tb;
        }


        public DataTable ObtenerDatosOficina(string where)
        {
            // The inner joins drop any user-warehouse row whose office, branch, country or city
            // has no match.
            string query = "select ub.usuario, ofi.sucursal, ofi.oficina , ofi.nombre,ub.IdBodega, suc.nombre as nombresucursal, ofi.establecimiento_SRI, ofi.direccion1,ofi.correo_electronico,  ofi.estado, ofi.es_franquicia, ofi.tipo_idfranquiciado, ofi.numero_idfranquiciado,  ofi.tipo_idfranquiciado_real, ofi.numero_idfranquiciado_real , ofi.telefono1,ofi.telefono2,p.descripcion as nombrepais, c.descripcion as nombreciudad,ofi.nombre_comercial from EasyGestionEmpresarial.dbo.tbl_UsuariosBodega ub (nolock)  inner join EasyGestionEmpresarial.dbo.oficina ofi (nolock) on  ub.Oficina = ofi.oficina inner join EasyGestionEmpresarial.dbo.sucursal suc (nolock) on ofi.sucursal = suc.sucursal inner join EasyGestionEmpresarial.dbo.tbl_pais p (nolock) on ofi.pais = p.idpais inner join EasyGestionEmpresarial.dbo.tbl_ciudad c (nolock) on ofi.canton = c.ciudad ";
            // A null where throws NullReferenceException here; an empty string returns every
            // joined row; a condition may use the aliases ub, ofi, suc, p and c.
            if (!where.Equals(""))
                query = query + " where " + where;

            DataTable tb = new DataTable("tbl_DatosOficina");
            ComandoSelect = CrearComando(query, CommandType.Text);
            Recuperar(tb);
            return tb;
        }

        public DataTable ObtenerDatosCompania(string where)
        {
            // Company settings come from tbl_ambiente (alias a), joined to country (p) and city
            // (c) for their descriptions; a condition may use those aliases.
            string query = "select compania, nombre_compania,direccionempresa1,iva,ice,rucempresa, telefonoempresa,pais,a.provincia,c.ciudad,p.descripcion as nombrePais, c.descripcion as nombreCiudad, codigo_moneda, a.autorizacionsri, a.fecfinautorizacion,  a.resolucion_contrib_especial,a.tiene_iva_inspublica,VALOR_GENERAFACTURA from EasyGestionEmpresarial.dbo.tbl_ambiente a (nolock) inner join EasyGestionEmpresarial.dbo.tbl_pais p (nolock) on a.pais = p.idpais inner join EasyGestionEmpresarial.dbo.tbl_ciudad c (nolock) on a.ciudad = c.ciudad ";
            if (!where.Equals(""))
                query = query + " where " + where;

            DataTable tb = new DataTable("tbl_DatosCompania");
            ComandoSelect = CrearComando(query, CommandType.Text);
            Recuperar(tb);
            return tb;
        }

        public DataTable ObtenerSucursales(string TOP, string Where)
        {
            // TOP is spliced between select and *, e.g. "TOP 5" gives select TOP 5 * from ...,
            // while an empty string returns all rows.
            string query = "select " + TOP + " * from EasyGestionEmpresarial.dbo.sucursal with(nolock) ";
            if (!Where.Equals(""))
                query = query + " where " + Where;

            DataTable tb = new DataTable("sucursal");
            ComandoSelect = CrearComando(query, CommandType.Text);
            Recuperar(tb);
            return tb;
        }

        public DataTable ObtenerOficinas(string TOP, string Where)
        {
            // Same shape as ObtenerSucursales, reading the oficina table instead.
            string query = "select " + TOP + " * from EasyGestionEmpresarial.dbo.oficina with(nolock) ";
            if (!Where.Equals(""))
                query = query + " where " + Where;

            DataTable tb = new DataTable("oficina");
            ComandoSelect = CrearComando(query, CommandType.Text);
            Recuperar(tb);
            return tb;
        }

        /// <summary>
        /// Loads four tables for one application: Aplicaciones, Modulos and Transacciones filtered
        /// only by aplicacion, and Atribuciones filtered also by nombrecorto equal to usuario.
        /// </summary>
        public DataSet ObtenerAccesos(string Aplicacion, string usuario)
        {
            try
            {
                string query = "select * from dbo.Aplicaciones (nolock) where aplicacion = '" + EscaparTexto(Aplicacion) + "'";
                DataTable tbAplicaciones = new DataTable("Aplicaciones");
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbAplicaciones);

                query = "select * from dbo.Modulos (nolock) where aplicacion = '" + EscaparTexto(Aplicacion) + "'";
                DataTable tbModulos = new DataTable("Modulos");
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbModulos);

                query = "select * from dbo.Transacciones (nolock) where aplicacion = '" + EscaparTexto(Aplicacion) + "'";
                DataTable tbTransacciones = new DataTable("Transacciones");
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbTransacciones);

                query = "select * from dbo.Atribuciones (nolock) where aplicacion = '" + EscaparTexto(Aplicacion) + "' and nombrecorto = '" + EscaparTexto(usuario) + "'";
                DataTable tbAtribuciones = new DataTable("Atribuciones");
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbAtribuciones);

                // At this point query holds the Atribuciones statement, so that is the text
                // written to the Application event log.
                EventLog el = new EventLog("Application");
                el.Source = "Application";
                el.WriteEntry(query, EventLogEntryType.Information);

                // Copies are added in the order Aplicaciones, Modulos, Transacciones,
                // Atribuciones, each keeping its table name; the bare rethrow below passes any
                // failure up unchanged.
                DataSet ds = new DataSet("Accesos");
                ds.Tables.Add(tbAplicaciones.Copy());
                ds.Tables.Add(tbModulos.Copy());
                ds.Tables.Add(tbTransacciones.Copy());
                ds.Tables.Add(tbAtribuciones.Copy());
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the two-argument overload, but the result table is always named Usuarios.
        /// </summary>
        public DataTable EjecutarSQL(string sql)
        {
            DataTable tb = new DataTable("Usuarios");
          
            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(tb);
            return tb;
        }


        /// <summary>
        /// Returns {serverName, user, password, nom_BDD} parsed from the string
        /// AccessPoint.GetParametro gives for App and Clave; any key not found stays "". On any
        /// exception it returns {"001", message} instead, so callers tell the cases apart by length
        /// or first element.
        /// </summary>
        public object[] DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            try
            {
                string StrConn = AccessPoint.GetParametro(App, Clave);
                string serverName = "";
                string password = "";
                string user = "";
                string nom_BDD = "";
                

                string[] StrConnArray = StrConn.Split(';');
                for (int i = 0; i < StrConnArray.Length; i++)
                {
                    // Segments are matched by uppercase substring in this order, and the value
                    // taken is the text between the first and second '='; e.g. "Data
                    // Source=srv;Initial Catalog=db;User ID=u;Password=x" gives
                    // {"srv","u","x","db"}. A matching segment without '=' throws
                    // IndexOutOfRangeException, which ends in the catch.
                    if (StrConnArray[i].ToUpper().IndexOf("PASSWORD") != -1)
                        password = StrConnArray[i].Split('=')[1];
                    else if (StrConnArray[i].ToUpper().IndexOf("USER ID") != -1)
                        user = StrConnArray[i].Split('=')[1];
                    else if (StrConnArray[i].ToUpper().IndexOf("DATA SOURCE") != -1)
                        serverName = StrConnArray[i].Split('=')[1];
                    else if (StrConnArray[i].ToUpper().IndexOf("INITIAL CATALOG") != -1)
                        nom_BDD = StrConnArray[i].Split('=')[1];
                }
                return new object[] { serverName, user, password, nom_BDD };
            }
            catch (Exception e)
            {
                return new object[] { "001", e.Message };
            }
        }  
    }
}
