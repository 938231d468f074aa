/*
 * Reads employee lists and the responsible-person list. The two employee queries append the
 * caller's Where text unchanged after WHERE, so it must already be valid SQL with its own quoting;
 * an empty string means no filter and null throws. ObtenerResponsable returns null on any error,
 * while the others let exceptions through.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    public class LD_Empleados : ADGenerico
    {
        public LD_Empleados(string App, string BDD)
            : base(App, BDD)
        {
        }

        public DataTable ObtenerEmpleadosCentroCosto(string Where)
        {
            // ACTIVO 0 and 1 are returned as INACTIVO and ACTIVO; any other value gives null.
            string strSql =
                    @"select CEDULA,NIT,NOMBRES,APELLIDOS,Case when ACTIVO = 0 then 'INACTIVO' when ACTIVO = 1 then 'ACTIVO' end as ACTIVO, cc.CODIGO_CENTRO_COSTO,CODIGO_CARGO,FECHA_INGRESO,FECHA_FINIQUITO, DESCRIPCION,CODIGO_OFICINA from dbo.EMPLEADOS emp (nolock) inner join dbo.CENTROS_COSTOS cc (nolock) on emp.CODIGO_CENTRO_COSTO = cc.CODIGO_CENTRO_COSTO ";
            if(!Where.Equals(""))
                strSql = strSql + " WHERE "+ Where ;

            DataTable dt = new DataTable("Datos");
            ComandoSelect = CrearComando(strSql, CommandType.Text);
            Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerEmpleados(string Where)
        {
            string strSql =
                    @"select * from dbo.EMPLEADOS (nolock) ";
            if (!Where.Equals(""))
                strSql = strSql + " WHERE " + Where;

            DataTable dt = new DataTable("Datos");
            ComandoSelect = CrearComando(strSql, CommandType.Text);
            Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerResponsable(string centrocosto, bool todos)
        {

            try
            {
                DataTable dt = new DataTable("par.vta_responsable");
                string Consulta = @"select distinct r.* from bdgeneral.par.vta_responsable r ";
                if (!todos)
                    Consulta += " inner join EasyGestionEmpresarial.par.tbl_par_DocumentacionValija dv on dv.dv_cedularesponsable= r.cedula Collate SQL_Latin1_General_CP1_CI_AS order by r.responsable";
                else
                    Consulta = Consulta + " where codigo_centro_costo='" + (centrocosto == null ? null : centrocosto.Replace("'", "''")) + "' order by r.responsable";

                ComandoSelect = CrearComando(Consulta, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch
            {
                return null;
            }

        }
    }
}
