/*
 * Database tests for TransferenciasN. Each test first seeds or clears rows keyed by codes starting
 * with T3 through BaseDatos. It then calls TransferenciasN and checks both its return values and
 * direct queries on the same tables. Stock is the shared seed for article T30A. Empty tables with
 * the right columns come from "WHERE 1=0" queries. The xUnit collection attribute runs these tests
 * one after another, because they share tables and rows.
 */
using System;
using System.Data;
using EasySoft.Util;
using LogicaNegociosAdmGrupos;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>030 over 027: transfers between pharmacies (groups, requests, transfers, reserved stock, returns).</summary>
    [Collection("BaseDatos")]
    public class AdmGruposTests
    {
        /// <summary>
        /// Database name passed as the first argument of every BaseDatos call; the direct checks
        /// assume it reaches the same tables as the connection TransferenciasN gets from the
        /// PUNTOVENTA/CONPVEASY parameter.
        /// </summary>
        const string Easy = "EasyGestionEmpresarial";

        /// <summary>
        /// Builds a new TransferenciasN on each call, so no instance state is shared between calls;
        /// only database rows carry over.
        /// </summary>
        static TransferenciasN Transferencias()
        {
            return new TransferenciasN(AccessPoint.GetParametro("PUNTOVENTA", "CONPVEASY"));
        }

        [Fact]
        public void Grupos_CrearAsignarOficinasYConsultar()
        {
            // Office rows are cleared first, then groups by a LIKE that also catches a 'GRUPO T30
            // NORTE' renamed by an earlier run, so the Select at the end finds exactly one.
            BaseDatos.Ejecutar(Easy, "DELETE FROM TRANSF_GRUPO_FARMACIAS WHERE SUCURSAL='T30'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM TRANSF_GRUPO WHERE NOMBRE LIKE 'GRUPO T30%'");
            TransferenciasN tn = Transferencias();
            // The new group's key is the IDGRUPO of the first row that obtenerIdGrupos returns.
            int id = Convert.ToInt32(tn.obtenerIdGrupos().Rows[0]["IDGRUPO"]);
            // WHERE 1=0 returns no rows but keeps the table's columns, giving an empty table of
            // the right shape to fill and pass to guardarGrupo.
            DataTable grupo = tn.ejecutarSql("SELECT IDGRUPO, NOMBRE, ESTADO FROM TRANSF_GRUPO WHERE 1=0");
            grupo.Rows.Add(id, "GRUPO T30", "ACTIVO");
            Assert.Equal("OK", tn.guardarGrupo(grupo));

            // Only one id is fetched, so the two offices take idf and idf + 1.
            int idf = Convert.ToInt32(tn.obtenerIdGruposFarmacias().Rows[0]["IDGRUPOFARMACIA"]);
            DataTable oficinas = tn.ejecutarSql("SELECT IDGRUPOFARMACIA, IDGRUPO, SUCURSAL, OFICINA, ESTADO FROM TRANSF_GRUPO_FARMACIAS WHERE 1=0");
            oficinas.Rows.Add(idf, id, "T30", "301", "ACTIVA");
            oficinas.Rows.Add(idf + 1, id, "T30", "302", "ACTIVA");
            Assert.Equal("OK", tn.guardarAsignarOficinas(oficinas));

            // The third argument is a group id: asking with the office's own group gives false,
            // and asking with another id (here id + 1) gives true.
            Assert.False(tn.verificarPerteneceOtroGrupo("T30", "301", id.ToString()));
            Assert.True(tn.verificarPerteneceOtroGrupo("T30", "301", (id + 1).ToString()));
            // Asked for office 301, the method returns only its partner 302; the office asked for
            // is left out.
            DataTable companeras = tn.obtenerOficinasGrupo("T30", "301");
            Assert.Single(companeras.Rows);
            Assert.Equal("302", companeras.Rows[0]["OFICINA"].ToString().Trim());

            // The row still holds the saved id, so updateGrupo renames that same group.
            grupo.Rows[0]["NOMBRE"] = "GRUPO T30 NORTE";
            Assert.Equal("OK", tn.updateGrupo(grupo));
            Assert.Single(tn.obtenerGrupos().Select("NOMBRE='GRUPO T30 NORTE'"));
        }

        [Fact]
        public void DatosGenerales_SucursalesOficinasZonasCiudadesYCausas()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM sucursal WHERE sucursal='T30'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO sucursal (sucursal, nombre) VALUES ('T30','SUCURSAL T30')");
            // Two offices: T31 with estado 'A' and T39 with 'I'. obtenerOficina must give one row
            // for T30, so the test expects the inactive one to be left out.
            BaseDatos.Ejecutar(Easy, "INSERT INTO oficina (compania, sucursal, oficina, nombre, estado) VALUES ('002','T30','T31','FARMACIA T31','A'), ('002','T30','T39','CERRADA T39','I')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_zona WHERE zona='T3'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_zona (zona, descripcion) VALUES ('T3','ZONA T30')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ciudad WHERE ciudad='T30'");
            // The city's provincia 'T3' is the zona seeded just above.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ciudad (ciudad, descripcion, provincia) VALUES ('T30','CIUDAD T30','T3')");
            // The links in tbl_tipomovcausa are removed before the causes they point to.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_tipomovcausa WHERE TIPO_CAUSA IN ('T31','T32')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_tipocausa WHERE tipo_causa IN ('T31','T32')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_tipocausa (tipo_causa, abreviatura, descripcion, estado) VALUES ('T31','T31','TRASPASO T30','ACTIVO'), ('T32','T32','VENCIDO T30','ACTIVO')");
            // T31 is tied to movement type T3S and T32 to T3E; the sacarCausas checks below depend
            // on this pairing.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_tipomovcausa (TIPO_MOV, TIPO_CAUSA) VALUES ('T3S','T31'), ('T3E','T32')");

            TransferenciasN tn = Transferencias();
            Assert.Single(tn.obtenerSucursal().Select("sucursal='T30'"));
            Assert.Single(tn.obtenerOficina().Select("sucursal='T30'"));
            Assert.Single(tn.obtenerProvincias().Select("zona='T3'"));
            Assert.Single(tn.obtenerCiudad().Select("ciudad='T30'"));
            // Causes for T3S with an empty second argument give only T31.
            DataTable causas = tn.sacarCausas("T3S", "");
            Assert.Single(causas.Rows);
            Assert.Equal("T31", causas.Rows[0]["tipo_causa"].ToString().Trim());
            // Passing T32, a cause tied only to T3E, leaves no rows.
            Assert.Empty(tn.sacarCausas("T3S", "T32").Rows);
        }

        /// <summary>
        /// Seeds article T30A (company 002, valor_POS 10), its unit and class, inventory movements
        /// and a reserve of 10. Every insert follows a delete on the same key, so any test can call
        /// this again.
        /// </summary>
        static void Stock()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE codigo='T30A'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos (codigo, compania, descripcion, valor_POS, unidad_POS, clase, es_psicotropico) VALUES ('T30A','002','LORATADINA T30',10,'T3U','T3','N')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_unidadmedida WHERE idunidadmedida='T3U'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('T3U','UNIDAD','UN')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clases WHERE clase='T3'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clases (clase, descripcion) VALUES ('T3','CLASE T30')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_movinvent WHERE codigo_producto='T30A'");
            // Office 301 has an entry of 50 and an exit of 35. Office 302's entry of 99 belongs to
            // another office and must not count toward 301.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_movinvent (compania, sucursal, oficina, idbodega, tipo_mov, num_mov, codigo_producto, secuencial, CANTIDAD_TOTAL, Estado) VALUES "
                + "('002','T30','301','301','E',1,'T30A',1,50,'ACTIVO'), ('002','T30','301','301','S',2,'T30A',1,35,'ACTIVO'), ('002','T30','302','302','E',3,'T30A',1,99,'ACTIVO')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM pv_articulos_reservados WHERE codigo='T30A'");
            // Starting reserve of 10. The Reservados test adds to it, and the Articulo test
            // expects it to be taken off the office's stock.
            BaseDatos.Ejecutar(Easy, "INSERT INTO pv_articulos_reservados (compania, codigo, reservado) VALUES ('002','T30A',10)");
        }

        [Fact]
        public void Articulo_ExistenciaDeLaOficinaMenosLoReservado()
        {
            Stock();
            // Searches branch T30, office 301, by the description text 'LORA', which the seeded
            // 'LORATADINA T30' contains.
            DataTable articulos = Transferencias().ObtenerArticulo("T30", "", "LORA", "301", "", "T30");
            Assert.Single(articulos.Rows);
            DataRow a = articulos.Rows[0];
            // The expected 25 matches entero 2 and fraccion 5 below as 2 × 10 + 5, with 10 units
            // to a whole.
            Assert.Equal(25, Convert.ToInt32(a["existenciak"]));
            Assert.Equal(2, Convert.ToInt32(a["entero"]));
            Assert.Equal(5, Convert.ToInt32(a["fraccion"]));
            // A text that the seeded description does not contain gives no rows.
            Assert.Empty(Transferencias().ObtenerArticulo("T30", "", "IBU", "301", "", "T30").Rows);
        }

        [Fact]
        public void Reservados_SumaYAnulacionDevuelveLoDeLaTransferencia()
        {
            Stock();
            TransferenciasN tn = Transferencias();
            // Adding 15 to the seeded 10 gives the 25 checked below.
            Assert.Equal("OK", tn.updateReservado("002", "T30A", "15"));
            DataTable lote = new DataTable();
            lote.Columns.Add("compania");
            lote.Columns.Add("codigo");
            lote.Columns.Add("cantidad");
            // T30Z has no reserve row yet; after the batch update it holds 4, so a code with no
            // row gets one with the batch quantity.
            lote.Rows.Add("002", "T30Z", "4");
            Assert.Equal("OK", tn.updateReservado(lote));
            Assert.Equal(25, Reservado("T30A"));
            Assert.Equal(4, Reservado("T30Z"));

            int id = tn.obtenerIdTransferencia();
            // One line for T30A: 1 whole and 5 units, with 10 as the last argument, i.e. 1 × 10 +
            // 5 = 15 units.
            Assert.Equal("OK", tn.guardarTransferencia(id.ToString(), "002", "T30", "T30", "301", "302", "T30A", "1", "5", "usr301", "usr302", "2024-05-01 10:00", "2024-05-01 10:00", "usr301", "PENDIENTE", "127.0.0.1", "10"));
            Assert.Equal("OK", tn.actualizarTransferenciaAnulacion2(id.ToString(), "usr301", "ANULADA", "T30", "301", "NO SE ENVIO"));
            // The reserve goes from 25 back to 10 after saving and cancelling; the net 15 equals
            // the line's 1 × 10 + 5.
            Assert.Equal(10, Reservado("T30A"));
            Assert.Equal("ANULADA", Cabecera(id)["ESTADO"].ToString().Trim());
            // Stock only clears T30A, so the T30Z row this test created is removed here.
            BaseDatos.Ejecutar(Easy, "DELETE FROM pv_articulos_reservados WHERE codigo='T30Z'");
        }

        static int Reservado(string codigo)
        {
            // Rows[0] throws when the code has no reserve row, so this helper only works for codes
            // known to have one.
            return Convert.ToInt32(BaseDatos.Consultar(Easy, "SELECT reservado FROM pv_articulos_reservados WHERE codigo=@p0", codigo).Rows[0][0]);
        }

        static DataRow Cabecera(int id)
        {
            // Header row of a transfer; throws if nothing was saved under that id.
            return BaseDatos.Consultar(Easy, "SELECT * FROM TRANSF_TRANSFERENCIASCAB WHERE IDTRANSFERENCIA=@p0", id).Rows[0];
        }

        [Fact]
        public void Transferencia_GrabarArticulosYSeguirSusEstados()
        {
            TransferenciasN tn = Transferencias();
            int id = tn.obtenerIdTransferencia();
            string[] linea = { id.ToString(), "002", "T30", "T30", "301", "302", "T30A", "2", "3", "usr301", "usr302", "2024-05-02 09:00", "2024-05-02 09:00", "usr301", "PENDIENTE", "127.0.0.1", "10" };
            Assert.Equal("OK", tn.guardarTransferencia(linea[0], linea[1], linea[2], linea[3], linea[4], linea[5], linea[6], linea[7], linea[8], linea[9], linea[10], linea[11], linea[12], linea[13], linea[14], linea[15], linea[16]));
            // Same id, second article T30B with 0 wholes, 7 units and last argument 1. Saving
            // again under one id adds a detail line, which is why two lines are counted.
            Assert.Equal("OK", tn.guardarTransferencia(linea[0], linea[1], linea[2], linea[3], linea[4], linea[5], "T30B", "0", "7", linea[9], linea[10], linea[11], linea[12], linea[13], linea[14], linea[15], "1"));
            Assert.Equal(2, BaseDatos.Consultar(Easy, "SELECT * FROM TRANSF_TRANSFERENCIASDET WHERE IDTRANSFERENCIA=@p0", id).Rows.Count);
            // After saving, the next id is one past the saved transfer, so obtenerIdTransferencia
            // follows what is stored.
            Assert.Equal(id + 1, tn.obtenerIdTransferencia());

            // Each call in this chain must return OK and sets one header field; the four fields
            // are checked together afterwards.
            Assert.Equal("OK", tn.updateTransferencia(id.ToString(), "usr301", "ENVIADA"));
            Assert.Equal("OK", tn.actualizarNroMovimiento(id.ToString(), "88"));
            Assert.Equal("OK", tn.actualizarEstadoMensaje(id.ToString()));
            Assert.Equal("OK", tn.Confirmar(id.ToString()));
            Assert.Equal("OK", tn.actualizarEstadoMensajeEntrega(id.ToString()));
            DataRow cab = Cabecera(id);
            Assert.Equal("ENVIADA", cab["ESTADO"].ToString().Trim());
            Assert.Equal("88", cab["NUMERO_MOVIMIENTO"].ToString().Trim());
            Assert.Equal("S", cab["CONFIRMADO"].ToString().Trim());
            Assert.Equal("S", cab["ESTADO_MENSAJE_ENTREGA"].ToString().Trim());

            DataTable rechazados = new DataTable();
            rechazados.Columns.Add("CODIGO_ARTICULO");
            rechazados.Rows.Add("T30B");
            Assert.Equal("OK", tn.guardarPeticion(id.ToString(), "002", "T30", "301", "usr301", "usr302", "PENDIENTE", "2024-05-02 09:00"));
            // The rechazados table names T30B by CODIGO_ARTICULO. That line's detail becomes
            // RECHAZADO, while the header and the request become RECHAZADA.
            Assert.Equal("OK", tn.actualizarTransferencia(id.ToString(), "usr302", "RECHAZADA", "T30", "301", "127.0.0.1", "SIN ESPACIO", rechazados));
            Assert.Equal("RECHAZADA", Cabecera(id)["ESTADO"].ToString().Trim());
            Assert.Equal("RECHAZADA", tn.obtenerEstadoPeticion("T30", "301", id.ToString()).Rows[0]["ESTADO"].ToString().Trim());
            Assert.Equal("RECHAZADO", BaseDatos.Consultar(Easy, "SELECT ESTADO FROM TRANSF_TRANSFERENCIASDET WHERE IDTRANSFERENCIA=@p0 AND CODIGO_ARTICULO='T30B'", id).Rows[0][0].ToString().Trim());
        }

        [Fact]
        public void Transferencia_DesdeSusTablasConLaIpDelServidorDeLaOficinaDeDestino()
        {
            TransferenciasN tn = Transferencias();
            int id = tn.obtenerIdTransferencia();
            DataTable cab = tn.ejecutarSql("SELECT IDTRANSFERENCIA, COMPANIA, SUCURSAL, OFICINA, SUCURSAL_DESTINO, OFICINA_DESTINO, ESTADO, IP_SERVER_DESTINO FROM TRANSF_TRANSFERENCIASCAB WHERE 1=0");
            // IP_SERVER_DESTINO is left null here; the save must fill it from the destino table.
            cab.Rows.Add(id, "002", "T30", "303", "T30", "304", "PENDIENTE", null);
            DataTable det = tn.ejecutarSql("SELECT IDTRANSFERENCIA, CODIGO_ARTICULO, CANTIDAD_ENTERO, CANTIDAD_UNIDAD, VALOR_POS, ESTADO FROM TRANSF_TRANSFERENCIASDET WHERE 1=0");
            det.Rows.Add(id, "T30A", 1, 2, 10, "PENDIENTE");
            det.Rows.Add(id, "T30B", 0, 5, 1, "PENDIENTE");
            DataTable destino = new DataTable();
            destino.Columns.Add("ip_red");
            destino.Rows.Add("10.30.4.1");

            // guardarTransferencia with tables writes destino's ip_red into the header and saves
            // both detail lines.
            Assert.Equal("OK", tn.guardarTransferencia(cab, det, destino));
            Assert.Equal("10.30.4.1", Cabecera(id)["IP_SERVER_DESTINO"].ToString().Trim());
            Assert.Equal(2, BaseDatos.Consultar(Easy, "SELECT * FROM TRANSF_TRANSFERENCIASDET WHERE IDTRANSFERENCIA=@p0", id).Rows.Count);
        }

        [Fact]
        public void Peticion_LlegaAlServidorDeDestinoConSusLineas()
        {
            TransferenciasN tn = Transferencias();
            // Adding 500 puts the request id past the next transfer id. Its detail rows, then its
            // header, are cleared first, so a rerun starts empty.
            int id = tn.obtenerIdTransferencia() + 500;
            BaseDatos.Ejecutar(Easy, "DELETE FROM PV_TransferenciaPeticiones_Det WHERE IDTRANSFERENCIA=@p0", id);
            BaseDatos.Ejecutar(Easy, "DELETE FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA=@p0", id);
            DataTable detalle = new DataTable();
            detalle.Columns.Add("CODIGO_ARTICULO");
            detalle.Columns.Add("CANTIDAD_ENTERO", typeof(int));
            detalle.Columns.Add("CANTIDAD_UNIDAD", typeof(int));
            detalle.Columns.Add("VALOR_POS", typeof(int));
            detalle.Rows.Add("T30A", 1, 4, 10);
            detalle.Rows.Add("T30B", 0, 2, 1);
            // The first call creates the request as PENDIENTE with its two lines. Of the two IP
            // arguments, the second is the one later read back as IP_CAJA.
            Assert.Equal("OK", tn.obtenerEstadoServidor("002", "T30", "301", "usr301", "usr302", "127.0.0.1", "127.0.0.2", id.ToString(), "TR-" + id, "T30", "302", detalle, true));

            Assert.Equal("PENDIENTE", tn.obtenerEstadoPeticion("T30", "301", id.ToString()).Rows[0]["ESTADO"].ToString().Trim());
            DataSet peticion = tn.obtenerPeticion(id.ToString(), "T30", "301");
            Assert.Equal("127.0.0.2", peticion.Tables["TRANSF_PETICIONES"].Rows[0]["IP_CAJA"].ToString().Trim());
            Assert.Equal(2, peticion.Tables["PV_TransferenciaPeticiones_Det"].Rows.Count);

            // Both updates act on the request stored above, and a fresh obtenerPeticion reads them
            // back.
            Assert.Equal("OK", tn.updatePeticion(id.ToString(), "RECIBIDA"));
            Assert.Equal("OK", tn.actualizarPeticionNMovimiento("4711", id.ToString(), "T30", "301"));
            DataRow p = tn.obtenerPeticion(id.ToString(), "T30", "301").Tables[0].Rows[0];
            Assert.Equal("RECIBIDA", p["ESTADO"].ToString().Trim());
            Assert.Equal("4711", p["NUMERO_MOVIMIENTO"].ToString().Trim());
            // A second call with the same id must no longer return OK once the request exists.
            Assert.NotEqual("OK", tn.obtenerEstadoServidor("002", "T30", "301", "usr301", "usr302", "127.0.0.1", "127.0.0.2", id.ToString(), "TR-" + id, "T30", "302", detalle, true));
        }

        [Fact]
        public void Devoluciones_SiguienteCodigoCabeceraYDetalle()
        {
            // Detail rows are removed before their header, and then both are inserted again under
            // 930001.
            BaseDatos.Ejecutar(Easy, "DELETE FROM PV_DET_DEVFARMACIAS WHERE IDDEVOLUCIONES=930001");
            BaseDatos.Ejecutar(Easy, "DELETE FROM PV_CAB_DEVFARMACIAS WHERE IDDEVOLUCIONES=930001");
            BaseDatos.Ejecutar(Easy, "INSERT INTO PV_CAB_DEVFARMACIAS (IDDEVOLUCIONES, OFICINA, SUCURSAL, SECUENCIA, IDBODEGA, ESTADO) VALUES (930001,'301','T30',1,'301','PENDIENTE')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO PV_DET_DEVFARMACIAS (CODIGO_PRODUCTO, IDDEVOLUCIONES, SECUENCIA, OFICINA, SUCURSAL, IDBODEGA, enteros, unidades) VALUES ('T30A',930001,1,'301','T30','301',1,5)");
            TransferenciasN tn = Transferencias();
            // The next return code must be greater than the 930001 just inserted.
            Assert.True(Convert.ToInt32(tn.ObtenerCodDevolucion().Rows[0]["CODDEVOLUCION"]) > 930001);
            Assert.Equal("PENDIENTE", tn.ObtenerCabDevolucion("930001").Rows[0]["ESTADO"].ToString().Trim());
            Assert.Equal("T30A", tn.ObtenerDetDevolucion("930001").Rows[0]["CODIGO_PRODUCTO"].ToString().Trim());
        }
    }
}
