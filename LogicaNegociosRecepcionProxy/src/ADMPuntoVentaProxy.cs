/*
 * Forwards the province, city, date, office and avance queries to one ADPuntoVenta instance and
 * returns their results unchanged. Two lookup lists, tipos and estados, are built in memory
 * instead, and each call returns a new two-column table. Saving a header and detail pair first
 * strips the descripcion column from the caller's own detail table, so the call changes that
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LogicaDatosRecepcion;
using System.Data.Odbc;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMPuntoVentaProxy
    {
        public DataTable sacarprovincias()
        {
            return adPuntoVenta.sacarprovincias();
        }
        public DataTable sacarciudad()
        {
            return adPuntoVenta.sacarciudad();
        }
        public String ObtenerFecha() 
        {
            return adPuntoVenta.ObtenerFecha();
        }
        public DataTable tipos()
        {
            // A fresh table is built on every call, so callers may edit or bind it without
            // affecting later calls. The code goes in tipo and the label in descripcion, for
            // example F paired with FRANQUICIADA, then P with PROPIA.
            DataTable table = new DataTable("tipo");
            table.Columns.Add("tipo");
            table.Columns.Add("descripcion");
            DataRow fila = table.NewRow();

            fila["tipo"] = "F";
            fila["descripcion"] = "FRANQUICIADA";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["tipo"] = "P";
            fila["descripcion"] = "PROPIA";
            table.Rows.Add(fila);
            return table;
        }
         public DataTable estados()
        {
            // This table is named "tipo" like the one from tipos and has the same two columns.
            // Here each row repeats one status word in both columns, in the order ACTIVO,
            // INACTIVO, PENDIENTE, CADUCADO.
            DataTable table = new DataTable("tipo");
            table.Columns.Add("tipo");
            table.Columns.Add("descripcion");
            DataRow fila = table.NewRow();

            fila["tipo"] = "ACTIVO";
            fila["descripcion"] = "ACTIVO";
            table.Rows.Add(fila);

            fila = table.NewRow();

            fila["tipo"] = "INACTIVO";
            fila["descripcion"] = "INACTIVO";
            table.Rows.Add(fila);

             fila = table.NewRow();

            fila["tipo"] = "PENDIENTE";
            fila["descripcion"] = "PENDIENTE";
            table.Rows.Add(fila);

             fila = table.NewRow();

            fila["tipo"] = "CADUCADO";
            fila["descripcion"] = "CADUCADO";
            table.Rows.Add(fila);
            return table;
        }
        public DataTable sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo)
        {
            return adPuntoVenta.sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }

        // devuelve la tabla de avances detalle
        public DataTable sacaravancesdet(string idavance)
        {
            return adPuntoVenta.sacarAvancesDet(idavance);
        }

        // devuelve la tabla de avances cabecera
        public DataTable sacaravancescab(string idavance, string descripcion)
        {
            return adPuntoVenta.sacaravancescab(idavance, descripcion);
        }

        // devuelve una ultima secuencia en string
        public string sacarultimoidavance()
        {
            return adPuntoVenta.sacarultimoidavance();
        }

        // devuelve una tabla con las oficinas de los avances
        public DataTable sacaroficinasavances(string fechainicio, string fechafin, string idavance)
        {
            return adPuntoVenta.sacaroficinasavances(fechainicio, fechafin, idavance);
        }

        /* grabar
         * vuelve un true  si graba si no un false
         */
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            // DataColumnCollection.Remove throws ArgumentException when the column is absent, so
            // the detail table must still contain descripcion. Passing the same table a second
            // time fails at this line, before anything reaches the data layer.
            dtTableDet.Columns.Remove("descripcion");
            return adPuntoVenta.grabar(dtTableCab, dtTableDet);
        }

        /// <summary>
        /// There is one data-layer object per proxy, built at field initialisation from two fixed
        /// strings and shared by every method above.
        /// </summary>
        private ADPuntoVenta adPuntoVenta = new ADPuntoVenta("PUNTOVENTA", "CONPVEASY");
    }
}
