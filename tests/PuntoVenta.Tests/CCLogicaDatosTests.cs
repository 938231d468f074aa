/*
 * Tests the security catalogue's data layer against a live database. Each test seeds rows with raw
 * SQL through BaseDatos, reads them back through an LD_EasySeguridad made by Datos, and checks the
 * DataTables it returns. Rows use application codes T01 and T02 and short names t01usr and t02usr.
 * Limpiar deletes those rows before a test seeds them, so a rerun starts from the same state. The
 * last test reads empty tables to get their columns, fills in rows, and checks two things: Grabar
 * saves several tables in one call, and Grabar_ES leaves nothing behind when one of its inserts
 * fails.
 */
using System;
using System.Data;
using CC_LogicaDatos;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>001: the security catalogue (EasySeguridad), read and saved through LD_EasySeguridad.</summary>
    [Collection("BaseDatos")]
    public class CCLogicaDatosTests
    {
        /// <summary>
        /// Database that every seeding and cleanup statement in this class targets.
        /// </summary>
        const string Seguridad = "EasySeguridad";

        /// <summary>
        /// Each test gets its own data object; the two strings go to the LD_EasySeguridad
        /// constructor as they stand.
        /// </summary>
        static LD_EasySeguridad Datos()
        {
            return new LD_EasySeguridad("RECEPCION", "CONSEG");
        }

        /// <summary>
        /// Rows that name an application are deleted before the application rows themselves. Users
        /// have no application code in these inserts, so they are cleared by short name instead.
        /// </summary>
        static void Limpiar()
        {
            foreach (string tabla in new[] { "atribuciones", "transacciones", "modulos", "aplicaciones" })
                BaseDatos.Ejecutar(Seguridad, "DELETE FROM " + tabla + " WHERE aplicacion IN ('T01','T02')");
            BaseDatos.Ejecutar(Seguridad, "DELETE FROM Usuarios WHERE NombreCorto IN ('t01usr','t02usr')");
        }

        [Fact]
        public void Catalogo_AplicacionesModulosTransaccionesYAtribucionesDelUsuario()
        {
            // Cleaning first means each Assert.Single below only sees the one row inserted here.
            Limpiar();
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO aplicaciones (aplicacion, descripcion) VALUES ('T01','Punto de venta')");
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO modulos (aplicacion, modulo, descripcion) VALUES ('T01','CAJA','Caja')");
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO transacciones (aplicacion, modulo, transaccion, descripcion) VALUES ('T01','CAJA','abrir_caja','Abrir caja')");
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO Usuarios (NombreCorto, Nombre, Apellido, cedula, perfil_Referencia, Oficina_Banco) VALUES ('t01usr','Ana','Paz','0912345678','CAJERO','T01')");
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO atribuciones (aplicacion, NombreCorto, Transaccion, Habilitado) VALUES ('T01','t01usr','abrir_caja','True')");

            LD_EasySeguridad datos = Datos();
            Assert.Equal("Punto de venta", datos.ObtenerDatosAPLICACIONES("WHERE aplicacion='T01'").Rows[0]["descripcion"]);
            Assert.Single(datos.ObtenerDatosMODULOS("WHERE aplicacion='T01'").Rows);
            Assert.Single(datos.ObtenerDatosTRANSACCIONES("WHERE aplicacion='T01'").Rows);
            Assert.Equal("Ana", datos.ObtenerDatosUSUARIOS("WHERE NombreCorto='t01usr'").Rows[0]["Nombre"]);
            // The filter refers to the alias a, and the result also carries Oficina_Banco from
            // Usuarios. So the query joins atribuciones, aliased a, with the user's row.
            DataTable atribuciones = datos.ObtenerDatosATRIBUCIONES("WHERE a.aplicacion='T01'");
            Assert.Equal("abrir_caja", atribuciones.Rows[0]["Transaccion"]);
            Assert.Equal("T01", atribuciones.Rows[0]["Oficina_Banco"]);
        }

        [Fact]
        public void OficinasParametrizacion_MarcaLasNuevas()
        {
            // Two offices under sucursal T01 in the business database; only T11 gets a
            // parametrization row in the security database.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO oficina (compania, sucursal, oficina, nombre, estado) VALUES ('002','T01','T11','Centro','A'), ('002','T01','T12','Norte','A')");
            BaseDatos.Ejecutar(Seguridad, "INSERT INTO Oficina_Parametrizacion (sucursal, oficina, horaini, horafin, saltos, estado) VALUES ('T01','T11','08:00','20:00',2,1)");

            // Offices come from one database and their parametrization from the other; ordering by
            // oficina puts T11 first.
            DataTable oficinas = Datos().ObtenerOFICINASPARAMETRIZACION("WHERE o.sucursal='T01' ORDER BY o.oficina");
            Assert.Equal(2, oficinas.Rows.Count);
            // 'N' marks an office that already has parametrization (T11); 'S' marks one without it
            // (T12).
            Assert.Equal("N", oficinas.Rows[0]["nuevo"]);
            // Trimmed because the stored hour may come back with padding.
            Assert.Equal("08:00", oficinas.Rows[0]["horaini"].ToString().Trim());
            Assert.Equal("S", oficinas.Rows[1]["nuevo"]);
        }

        [Fact]
        public void Grabar_GuardaLasTablasJuntasYDeshaceTodoSiUnaFalla()
        {
            Limpiar();
            LD_EasySeguridad datos = Datos();
            // 'WHERE 1=0' returns no rows but keeps the table's columns, giving a DataTable ready
            // for NewRow.
            DataTable aplicaciones = datos.ObtenerDatosAPLICACIONES("WHERE 1=0");
            DataRow a = aplicaciones.NewRow();
            a["aplicacion"] = "T02";
            a["descripcion"] = "Inventarios";
            aplicaciones.Rows.Add(a);
            DataTable usuarios = datos.ObtenerDatosUSUARIOS("WHERE 1=0");
            DataRow u = usuarios.NewRow();
            u["NombreCorto"] = "t02usr";
            u["Nombre"] = "Luis";
            usuarios.Rows.Add(u);
            // The three null tables are not saved; 'OK' is the result for success.
            Assert.Equal("OK", datos.Grabar(aplicaciones, usuarios, null, null, null));
            Assert.Equal("Luis", datos.ObtenerDatosUSUARIOS("WHERE NombreCorto='t02usr'").Rows[0]["Nombre"]);

            DataTable modulos = datos.ObtenerDatosMODULOS("WHERE 1=0");
            DataRow m = modulos.NewRow();
            m["aplicacion"] = "T02";
            m["modulo"] = "KARDEX";
            modulos.Rows.Add(m);
            // This row repeats aplicacion T02, which was saved above, so inserting it fails.
            DataTable repetida = datos.ObtenerDatosAPLICACIONES("WHERE 1=0");
            DataRow r = repetida.NewRow();
            r["aplicacion"] = "T02";
            repetida.Rows.Add(r);
            // The modules and the duplicate application go in one call; any result other than 'OK'
            // means that call failed.
            Assert.NotEqual("OK", datos.Grabar_ES(modulos, repetida));
            // No KARDEX module remains, so the module insert was undone together with the failed
            // application.
            Assert.Empty(datos.ObtenerDatosMODULOS("WHERE aplicacion='T02'").Rows);
        }
    }
}
