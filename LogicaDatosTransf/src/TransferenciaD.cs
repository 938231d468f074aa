/*
 * Gives the transfer screens their data access over plain ADO.NET. Every call opens its own
 * SqlConnection from the stored connection string and binds its values as positional parameters
 * @p0, @p1 and so on through comando. consultar serves the readers and lets errors reach the
 * caller. The writers go through ejecutar, guardarFilas or an explicit SqlTransaction and hand
 * back an error's message instead of throwing. A header with its lines, or a batch of group rows,
 * shares one transaction. Steps that touch the destination server or release reserved stock run
 * one after another on separate connections and stop at the first failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LogicaDatosTransf
{
    /// <summary>
    /// Data of the transfers between pharmacies, on the database of the connection string given
    /// (EasyGestionEmpresarial): office groups (TRANSF_GRUPO, TRANSF_GRUPO_FARMACIAS), the transfers
    /// that an office sends (TRANSF_TRANSFERENCIASCAB/DET), the requests that an office receives from
    /// another one (TRANSF_PETICIONES, PV_TransferenciaPeticiones_Det, keyed by the transfer and the
    /// office of origin), reserved stock (pv_articulos_reservados) and returns. The methods that take
    /// the destination server's IP write the request on that server (same database, same login).
    /// The writers answer "OK" or the error's message.
    /// </summary>
    public class TransferenciaD
    {
        /// <summary>
        /// The only state of the class. No connection is kept open between calls. The destination
        /// server's connection string is derived from this one in actualizarTransferenciaEnDestino.
        /// </summary>
        string strConexion = "";

        public TransferenciaD(string connecionString)
        {
            strConexion = connecionString;
        }

        #region Grupos

        public DataTable obtenerGrupos()
        {
            return consultar("SELECT * FROM dbo.TRANSF_GRUPO WITH(NOLOCK) ORDER BY IDGRUPO");
        }

        /// <summary>
        /// The next group id is one above the current maximum, or 1 on an empty table. It is only
        /// read; two callers reading before either saves get the same number.
        /// </summary>
        public DataTable obtenerIdGrupos()
        {
            return consultar("SELECT ISNULL(MAX(IDGRUPO),0)+1 AS IDGRUPO FROM dbo.TRANSF_GRUPO WITH(NOLOCK)");
        }

        public DataTable obtenerIdGruposFarmacias()
        {
            return consultar("SELECT ISNULL(MAX(IDGRUPOFARMACIA),0)+1 AS IDGRUPOFARMACIA FROM dbo.TRANSF_GRUPO_FARMACIAS WITH(NOLOCK)");
        }

        public string guardarGrupo(DataTable dtTransf_Grupo)
        {
            // A null key column makes guardarFilas insert every row.
            return guardarFilas("dbo.TRANSF_GRUPO", dtTransf_Grupo, null);
        }

        public string updateGrupo(DataTable dtTransf_Grupo)
        {
            // Passing IDGRUPO makes guardarFilas update each row by that column instead of
            // inserting it.
            return guardarFilas("dbo.TRANSF_GRUPO", dtTransf_Grupo, "IDGRUPO");
        }

        public string guardarAsignarOficina(DataTable dtOficinasAsignadas)
        {
            return guardarFilas("dbo.TRANSF_GRUPO_FARMACIAS", dtOficinasAsignadas, null);
        }

        /// <summary>True when the office is active in a group other than idGrupoActual.</summary>
        public bool verficarPerteneceOtroGrupo(string sucursal, string oficina, string idGrupoActual)
        {
            // idGrupoActual is converted before the query runs, so non-numeric text throws
            // FormatException to the caller.
            DataTable dt = consultar("SELECT IDGRUPO FROM dbo.TRANSF_GRUPO_FARMACIAS WITH(NOLOCK) WHERE SUCURSAL=@p0 AND OFICINA=@p1 AND ESTADO='ACTIVA' AND IDGRUPO<>@p2",
                sucursal, oficina, Convert.ToInt32(idGrupoActual));
            return dt.Rows.Count > 0;
        }

        /// <summary>The other active offices of the active groups that the office belongs to.</summary>
        public DataTable obtenerOficinasGrupo(string sucursal, string oficina)
        {
            // Alias m finds the active memberships of the given office, and f lists every active
            // member of those same groups, leaving out the office itself. The LEFT JOIN keeps
            // members that have no oficina row, with a null name. An office sharing two groups
            // appears once per group.
            return consultar("SELECT g.IDGRUPO, g.NOMBRE, f.SUCURSAL, f.OFICINA, o.nombre AS NOMBRE_OFICINA, f.tgf_es_hub, f.tgf_aplica_motorizado "
                + "FROM dbo.TRANSF_GRUPO_FARMACIAS m WITH(NOLOCK) "
                + "INNER JOIN dbo.TRANSF_GRUPO g WITH(NOLOCK) ON g.IDGRUPO=m.IDGRUPO AND g.ESTADO='ACTIVO' "
                + "INNER JOIN dbo.TRANSF_GRUPO_FARMACIAS f WITH(NOLOCK) ON f.IDGRUPO=m.IDGRUPO AND f.ESTADO='ACTIVA' "
                + "LEFT JOIN dbo.oficina o WITH(NOLOCK) ON o.sucursal=f.SUCURSAL AND o.oficina=f.OFICINA "
                + "WHERE m.SUCURSAL=@p0 AND m.OFICINA=@p1 AND m.ESTADO='ACTIVA' AND NOT (f.SUCURSAL=@p0 AND f.OFICINA=@p1) "
                + "ORDER BY f.OFICINA", sucursal, oficina);
        }

        #endregion

        #region Datos generales

        public DataTable ejecutarSql(string sql)
        {
            // The text runs as given, with no parameters bound, on a fresh connection.
            return consultar(sql);
        }

        public DataTable obtenerSucursal()
        {
            return consultar("SELECT * FROM dbo.sucursal WITH(NOLOCK) ORDER BY sucursal");
        }

        public DataTable obtenerOficina()
        {
            return consultar("SELECT * FROM dbo.oficina WITH(NOLOCK) WHERE estado='A' ORDER BY sucursal, oficina");
        }

        public DataTable obtenerProvincias()
        {
            return consultar("SELECT * FROM dbo.tbl_zona WITH(NOLOCK) ORDER BY descripcion");
        }

        public DataTable obtenerCiudad()
        {
            return consultar("SELECT * FROM dbo.tbl_ciudad WITH(NOLOCK) ORDER BY descripcion");
        }

        /// <summary>Active causes of the movement type mov; an empty mov or causa filters nothing.</summary>
        public DataTable sacarCausas(string mov, string causa)
        {
            // Null arguments are sent as empty strings, so the "@p='' OR" tests drop that filter.
            return consultar("SELECT c.* FROM dbo.tbl_tipocausa c WITH(NOLOCK) INNER JOIN dbo.tbl_tipomovcausa m WITH(NOLOCK) ON c.TIPO_CAUSA=m.TIPO_CAUSA "
                + "WHERE c.estado='ACTIVO' AND (@p0='' OR m.TIPO_MOV=@p0) AND (@p1='' OR c.TIPO_CAUSA=@p1) ORDER BY c.DESCRIPCION", mov ?? "", causa ?? "");
        }

        /// <summary>
        /// Articles by code, barcode or name (each a prefix; empty filters nothing), with the stock
        /// of the office's warehouse less what is reserved, in packs (entero) and units (fraccion).
        /// </summary>
        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string oficina, string esPsicotropico, string Sucursal)
        {
            // Stock is the CANTIDAD_TOTAL of the newest active movement (highest
            // NumeroSecuencialMovimiento) per article in warehouse @p3, less its reserved units.
            // It is then split by valor_POS. E.g. total 27, reserved 2, valor_POS 10 give
            // existenciak 25, entero 2, fraccion 5. A valor_POS of zero makes SQL Server raise a
            // divide-by-zero error. Reserved stock is matched by article code alone. At most 50
            // rows come back.
            return consultar("SELECT TOP 50 a.*, ps.PRECIO_ACT AS pvf, ISNULL(cb.codigo_barra,'') AS codigo_barra, "
                + "ISNULL(kar.CANTIDAD_TOTAL - ISNULL(pvr.reservado,0),0) AS existenciak, "
                + "CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - ISNULL(pvr.reservado,0),0)/a.valor_POS) AS entero, "
                + "CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - ISNULL(pvr.reservado,0),0) - CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - ISNULL(pvr.reservado,0),0)/a.valor_POS)*a.valor_POS) AS fraccion "
                + "FROM dbo.varticulos_sinprecio a WITH(NOLOCK) "
                + "LEFT JOIN dbo.TBL_PRECIOS_SUCURSALES ps WITH(NOLOCK) ON a.codigo=ps.COD_ARTICULO AND ps.SUCURSAL=@p5 "
                + "LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON a.codigo=cb.codigo AND (cb.es_principal='S' OR @p1<>'') "
                + "LEFT JOIN (SELECT k.codigo_producto AS codigo, k.CANTIDAD_TOTAL FROM dbo.tbl_movinvent k WITH(NOLOCK) "
                + "INNER JOIN (SELECT codigo_producto, MAX(NumeroSecuencialMovimiento) AS numsec FROM dbo.tbl_movinvent WITH(NOLOCK) "
                + "WHERE idbodega=@p3 AND Estado='ACTIVO' GROUP BY codigo_producto) v ON k.NumeroSecuencialMovimiento=v.numsec AND k.codigo_producto=v.codigo_producto) kar ON a.codigo=kar.codigo "
                + "LEFT JOIN dbo.pv_articulos_reservados pvr WITH(NOLOCK) ON a.codigo=pvr.codigo "
                + "WHERE a.codigo LIKE @p0+'%' AND (@p1='' OR cb.codigo_barra=@p1) AND a.descripcion LIKE @p2+'%' AND ISNULL(a.es_psicotropico,'') LIKE @p4+'%' "
                + "ORDER BY a.descripcion",
                cod_articulo ?? "", cod_barra ?? "", Nombre ?? "", oficina ?? "", esPsicotropico ?? "", Sucursal ?? "");
        }

        #endregion

        #region Peticiones (en la oficina de destino)

        public string guardarPeticion(string idPeticion, string compania, string sucursal, string oficina,
                                      string usuarioPeticion, string usuarioRecepcion, string estado, string fecha)
        {
            // idPeticion and fecha are converted here, fecha with the current culture's date
            // rules; a bad value throws before any connection is opened.
            return ejecutar(strConexion, "INSERT INTO dbo.TRANSF_PETICIONES (IDTRANSFERENCIA, COMPANIA, SUCURSAL, OFICINA, USUARIO_PETICION, USUARIO_RECEPCION, ESTADO, FECHA) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                Convert.ToInt32(idPeticion), compania, sucursal, oficina, usuarioPeticion, usuarioRecepcion, estado, Convert.ToDateTime(fecha));
        }

        public string updatePeticion(string idPeticion, string estado)
        {
            // Only IDTRANSFERENCIA is matched, so every request row with that id changes, whatever
            // its office of origin.
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_PETICIONES SET ESTADO=@p1 WHERE IDTRANSFERENCIA=@p0", Convert.ToInt32(idPeticion), estado);
        }

        public DataTable obtenerEstadoPeticion(string sucursal, string oficina, string idTransferencia)
        {
            return consultar("SELECT ESTADO FROM dbo.TRANSF_PETICIONES WITH(NOLOCK) WHERE IDTRANSFERENCIA=@p0 AND SUCURSAL=@p1 AND OFICINA=@p2",
                Convert.ToInt32(idTransferencia), sucursal, oficina);
        }

        /// <summary>The request (TRANSF_PETICIONES) and its lines (PV_TransferenciaPeticiones_Det).</summary>
        public DataSet obtenerPeticion(string idtransferencia, string sucursalOrigen, string oficinaOrigen)
        {
            DataSet ds = new DataSet();
            // One key array binds @p0..@p2 in both queries, so header and lines are read for the
            // same transfer and origin office.
            object[] clave = { Convert.ToInt32(idtransferencia), sucursalOrigen, oficinaOrigen };
            ds.Tables.Add(consultar("SELECT * FROM dbo.TRANSF_PETICIONES WITH(NOLOCK) WHERE IDTRANSFERENCIA=@p0 AND SUCURSAL=@p1 AND OFICINA=@p2", clave));
            // consultar names every table dtDatos, and DataSet.Tables.Add refuses a second table
            // with an existing name. Renaming the first table before adding the second is
            // therefore required.
            ds.Tables[0].TableName = "TRANSF_PETICIONES";
            ds.Tables.Add(consultar("SELECT * FROM dbo.PV_TransferenciaPeticiones_Det WITH(NOLOCK) WHERE IDTRANSFERENCIA=@p0 AND SUCURSAL=@p1 AND OFICINA=@p2", clave));
            ds.Tables[1].TableName = "PV_TransferenciaPeticiones_Det";
            return ds;
        }

        public string actualizarPeticionNMovimiento(string nMovimiento, string idTransferencia, string sucursalOrigen, string oficinaOrigen)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_PETICIONES SET NUMERO_MOVIMIENTO=@p0 WHERE IDTRANSFERENCIA=@p1 AND SUCURSAL=@p2 AND OFICINA=@p3",
                nMovimiento, Convert.ToInt32(idTransferencia), sucursalOrigen, oficinaOrigen);
        }

        /// <summary>
        /// Run on the destination's server: records the transfer that the office of origin sends
        /// (request and lines, PENDIENTE) for the user who is to receive it at the till ipCaja.
        /// "OK" tells the origin that this server took it.
        /// </summary>
        public string obtenerEstadoServidor(string compania, string sucursal, string oficina, string usuarioPeticion, string usuarioRecepcion,
                                            string ipServerOrigen, string ipCaja, string idTransferencia, string comprobanteTransferencia,
                                            string SucursalDestino, string OficinaDestino, DataTable dtDetalle, bool retiraDestino)
        {
            using (SqlConnection con = new SqlConnection(strConexion))
            {
                SqlTransaction tx = null;
                try
                {
                    con.Open();
                    tx = con.BeginTransaction();
                    int id = Convert.ToInt32(idTransferencia);
                    // The request is stored as PENDIENTE with the server's own clock. Its lines
                    // are keyed by the same id and origin office, so obtenerPeticion can read them
                    // back together.
                    comando(con, tx, "INSERT INTO dbo.TRANSF_PETICIONES (IDTRANSFERENCIA, COMPANIA, SUCURSAL, OFICINA, USUARIO_PETICION, USUARIO_RECEPCION, ESTADO, FECHA, IP_SERVER_ORIGEN, IP_CAJA, COMPROBANTE, SUCURSAL_DESTINO, OFICINA_DESTINO, RETIRA_DESTINO) "
                        + "VALUES (@p0,@p1,@p2,@p3,@p4,@p5,'PENDIENTE',GETDATE(),@p6,@p7,@p8,@p9,@p10,@p11)",
                        id, compania, sucursal, oficina, usuarioPeticion, usuarioRecepcion, ipServerOrigen, ipCaja, comprobanteTransferencia, SucursalDestino, OficinaDestino, retiraDestino).ExecuteNonQuery();
                    // dtDetalle must have columns CODIGO_ARTICULO, CANTIDAD_ENTERO,
                    // CANTIDAD_UNIDAD and VALOR_POS. A missing column throws inside the try and
                    // rolls back the header too. An empty table stores the header alone.
                    foreach (DataRow fila in dtDetalle.Rows)
                        comando(con, tx, "INSERT INTO dbo.PV_TransferenciaPeticiones_Det (IDTRANSFERENCIA, SUCURSAL, OFICINA, CODIGO_ARTICULO, CANTIDAD_ENTERO, CANTIDAD_UNIDAD, VALOR_POS, ESTADO) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,'PENDIENTE')",
                            id, sucursal, oficina, fila["CODIGO_ARTICULO"], fila["CANTIDAD_ENTERO"], fila["CANTIDAD_UNIDAD"], fila["VALOR_POS"]).ExecuteNonQuery();
                    tx.Commit();
                    return "OK";
                }
                catch (Exception e)
                {
                    // tx is null when Open or BeginTransaction failed. Its Connection is null once
                    // the transaction has ended, so Rollback is only attempted on a live
                    // transaction.
                    if (tx != null && tx.Connection != null) tx.Rollback();
                    return e.Message;
                }
            }
        }

        #endregion

        #region Transferencias (en la oficina de origen)

        public int obtenerIdTransferencia()
        {
            // ISNULL makes the query return 1 on an empty table, so the cell is never DBNull and
            // the conversion does not fail.
            return Convert.ToInt32(consultar("SELECT ISNULL(MAX(IDTRANSFERENCIA),0)+1 FROM dbo.TRANSF_TRANSFERENCIASCAB WITH(NOLOCK)").Rows[0][0]);
        }

        /// <summary>Header and lines in one transaction; the destination's IP comes from the office row (ip_red).</summary>
        public string guardarTransferencia(DataTable dtTransfCab, DataTable dtTransfDet, DataTable dtDatosOficina)
        {
            // Every header row takes ip_red from the first office row. Without office data or an
            // IP_SERVER_DESTINO column, the headers are saved as they come.
            if (dtDatosOficina != null && dtDatosOficina.Rows.Count > 0 && dtTransfCab.Columns.Contains("IP_SERVER_DESTINO"))
                foreach (DataRow fila in dtTransfCab.Rows)
                    fila["IP_SERVER_DESTINO"] = dtDatosOficina.Rows[0]["ip_red"];
            using (SqlConnection con = new SqlConnection(strConexion))
            {
                SqlTransaction tx = null;
                try
                {
                    con.Open();
                    tx = con.BeginTransaction();
                    // The header goes in before its lines inside the same transaction; a failure
                    // in either undoes both.
                    insertar(con, tx, "dbo.TRANSF_TRANSFERENCIASCAB", dtTransfCab);
                    insertar(con, tx, "dbo.TRANSF_TRANSFERENCIASDET", dtTransfDet);
                    tx.Commit();
                    return "OK";
                }
                catch (Exception e)
                {
                    if (tx != null && tx.Connection != null) tx.Rollback();
                    return e.Message;
                }
            }
        }

        /// <summary>One article of the transfer; the header is written with the first one.</summary>
        public string guardarTransferencia(string idTransferencia, string compania, string sucursal, string sucursaldestino,
                                           string oficina, string oficinaDestino, string codigoArticulo, string cantidadE, string cantidadU,
                                           string usuarioPeticion, string usuarioRecepcion, string fechaCreacion, string fechaModificacion,
                                           string usuarioModificacion, string estado, string ipServerDestino, string valor_pos)
        {
            using (SqlConnection con = new SqlConnection(strConexion))
            {
                SqlTransaction tx = null;
                try
                {
                    con.Open();
                    tx = con.BeginTransaction();
                    int id = Convert.ToInt32(idTransferencia);
                    // The header is written only when no header with this id exists yet. Later
                    // calls for the same id add one line each, and their header arguments are not
                    // used.
                    if (comando(con, tx, "SELECT COUNT(*) FROM dbo.TRANSF_TRANSFERENCIASCAB WHERE IDTRANSFERENCIA=@p0", id).ExecuteScalar().ToString() == "0")
                        comando(con, tx, "INSERT INTO dbo.TRANSF_TRANSFERENCIASCAB (IDTRANSFERENCIA, COMPANIA, SUCURSAL, OFICINA, SUCURSAL_DESTINO, OFICINA_DESTINO, USUARIO_PETICION, USUARIO_RECEPCION, FECHA_CREACION, FECHA_MODIFICACION, USUARIO_MODIFICACION, ESTADO, IP_SERVER_DESTINO) "
                            + "VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)",
                            id, compania, sucursal, oficina, sucursaldestino, oficinaDestino, usuarioPeticion, usuarioRecepcion,
                            Convert.ToDateTime(fechaCreacion), Convert.ToDateTime(fechaModificacion), usuarioModificacion, estado, ipServerDestino).ExecuteNonQuery();
                    // Quantities and valor_pos must be integer text. A bad value throws inside the
                    // try, so the header written by this same call is rolled back as well.
                    comando(con, tx, "INSERT INTO dbo.TRANSF_TRANSFERENCIASDET (IDTRANSFERENCIA, CODIGO_ARTICULO, CANTIDAD_ENTERO, CANTIDAD_UNIDAD, VALOR_POS, ESTADO) VALUES (@p0,@p1,@p2,@p3,@p4,@p5)",
                        id, codigoArticulo, Convert.ToInt32(cantidadE), Convert.ToInt32(cantidadU), Convert.ToInt32(valor_pos), estado).ExecuteNonQuery();
                    tx.Commit();
                    return "OK";
                }
                catch (Exception e)
                {
                    if (tx != null && tx.Connection != null) tx.Rollback();
                    return e.Message;
                }
            }
        }

        public string updateTransferencia(string idTransferencia, string usuarioModificacion, string estado)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET ESTADO=@p2, USUARIO_MODIFICACION=@p1, FECHA_MODIFICACION=GETDATE() WHERE IDTRANSFERENCIA=@p0",
                Convert.ToInt32(idTransferencia), usuarioModificacion, estado);
        }

        public string actualizarTransferencia(string idTransferencia, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            // Passing a null user makes the ISNULL in the SQL keep the stored
            // USUARIO_MODIFICACION.
            return actualizarTransferencia(idTransferencia, null, estado, sucursalOrigen, oficinaOrigen, Motivo);
        }

        /// <summary>State and reason of the transfer in the office of origin (a null user leaves the user as it was).</summary>
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            // Parameters follow argument order: @p0 id, @p1 user, @p2 estado, @p3 origin branch,
            // @p4 origin office, @p5 reason.
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET ESTADO=@p2, MOTIVO=@p5, USUARIO_MODIFICACION=ISNULL(@p1,USUARIO_MODIFICACION), FECHA_MODIFICACION=GETDATE() "
                + "WHERE IDTRANSFERENCIA=@p0 AND SUCURSAL=@p3 AND OFICINA=@p4",
                Convert.ToInt32(idTransferencia), usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, Motivo);
        }

        /// <summary>The transfer here, then its request on the destination's server.</summary>
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo)
        {
            // The local and remote updates use separate connections with no shared transaction. If
            // the destination fails, its message is returned and the local change stays saved.
            string resultado = actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, Motivo);
            if (resultado != "OK")
                return resultado;
            return actualizarTransferenciaEnDestino(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, IpServerDestino, Motivo);
        }

        /// <summary>As above; the articles of dtArticulosRechazados (CODIGO_ARTICULO) are marked RECHAZADO in the transfer.</summary>
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo, DataTable dtArticulosRechazados)
        {
            string resultado = actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, IpServerDestino, Motivo);
            if (resultado != "OK" || dtArticulosRechazados == null)
                return resultado;
            // Each rejected article is a separate statement. The loop stops at the first failure,
            // and the articles already marked stay marked.
            foreach (DataRow fila in dtArticulosRechazados.Rows)
            {
                resultado = ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASDET SET ESTADO='RECHAZADO' WHERE IDTRANSFERENCIA=@p0 AND CODIGO_ARTICULO=@p1",
                    Convert.ToInt32(idTransferencia), fila["CODIGO_ARTICULO"]);
                if (resultado != "OK")
                    return resultado;
            }
            return "OK";
        }

        /// <summary>State and reason of the request on the destination's server.</summary>
        public string actualizarTransferenciaEnDestino(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo)
        {
            // The local connection string is copied and only its DataSource is replaced, so the
            // destination is reached with the same database and login.
            SqlConnectionStringBuilder destino = new SqlConnectionStringBuilder(strConexion);
            destino.DataSource = IpServerDestino;
            // Here the user is written as given, so a null user stores NULL, unlike the ISNULL
            // kept in the local update. Parameters: @p0 id, @p1 estado, @p2 branch, @p3 office,
            // @p4 reason, @p5 user.
            return ejecutar(destino.ConnectionString, "UPDATE dbo.TRANSF_PETICIONES SET ESTADO=@p1, MOTIVO=@p4, USUARIO_MODIFICACION=@p5 WHERE IDTRANSFERENCIA=@p0 AND SUCURSAL=@p2 AND OFICINA=@p3",
                Convert.ToInt32(idTransferencia), estado, sucursalOrigen, oficinaOrigen, Motivo, usuarioModificacion);
        }

        /// <summary>Cancels the transfer and gives back the stock that its articles held reserved.</summary>
        public string actualizarTransferenciaAnulacion2(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            string resultado = actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, Motivo);
            if (resultado != "OK")
                return resultado;
            // Each line's reserved quantity is recomputed in units as packs times valor_POS plus
            // loose units, e.g. 2 packs of 10 plus 3 give 23. That amount is then released as -23.
            DataTable dtLineas = consultar("SELECT c.COMPANIA, d.CODIGO_ARTICULO, d.CANTIDAD_ENTERO*d.VALOR_POS+d.CANTIDAD_UNIDAD AS CANTIDAD FROM dbo.TRANSF_TRANSFERENCIASDET d WITH(NOLOCK) "
                + "INNER JOIN dbo.TRANSF_TRANSFERENCIASCAB c WITH(NOLOCK) ON c.IDTRANSFERENCIA=d.IDTRANSFERENCIA WHERE d.IDTRANSFERENCIA=@p0", Convert.ToInt32(idTransferencia));
            // Each release uses its own connection. Stopping at the first failure leaves earlier
            // releases applied, and the transfer's state change is already saved.
            foreach (DataRow fila in dtLineas.Rows)
            {
                resultado = updateReservado(fila["COMPANIA"].ToString(), fila["CODIGO_ARTICULO"].ToString(), (-Convert.ToInt32(fila["CANTIDAD"])).ToString());
                if (resultado != "OK")
                    return resultado;
            }
            return "OK";
        }

        public string actualizarEstadoMensaje(string idTransferencia)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET ESTADO_MENSAJE='S' WHERE IDTRANSFERENCIA=@p0", Convert.ToInt32(idTransferencia));
        }

        public string actualizarEstadoMensajeEntrega(string idTransferencia)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET ESTADO_MENSAJE_ENTREGA='S' WHERE IDTRANSFERENCIA=@p0", Convert.ToInt32(idTransferencia));
        }

        public string Confirmar(string idTransferencia)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET CONFIRMADO='S' WHERE IDTRANSFERENCIA=@p0", Convert.ToInt32(idTransferencia));
        }

        public string actualizarNroMovimiento(string idTransferencia, string nMovimiento)
        {
            return ejecutar(strConexion, "UPDATE dbo.TRANSF_TRANSFERENCIASCAB SET NUMERO_MOVIMIENTO=@p1 WHERE IDTRANSFERENCIA=@p0", Convert.ToInt32(idTransferencia), nMovimiento);
        }

        /// <summary>Adds cantidad (units; negative gives back) to the article's reserved stock.</summary>
        public string updateReservado(string compania, string codigo, string cantidad)
        {
            // Both statements run in one batch. The UPDATE adds to an existing row for the code,
            // and the INSERT adds a row only when none exists, so each code keeps one row.
            // compania is used only when inserting. cantidad must be integer text.
            return ejecutar(strConexion, "UPDATE dbo.pv_articulos_reservados SET reservado=reservado+@p2 WHERE codigo=@p1; "
                + "INSERT INTO dbo.pv_articulos_reservados (compania, codigo, reservado) SELECT @p0,@p1,@p2 "
                + "WHERE NOT EXISTS (SELECT 1 FROM dbo.pv_articulos_reservados WHERE codigo=@p1)",
                compania, codigo, Convert.ToInt32(cantidad));
        }

        /// <summary>The same for each row (compania, codigo, cantidad).</summary>
        public string updateReservado(DataTable dtReservados)
        {
            // Rows are applied one by one; on the first failure its message is returned, and
            // earlier rows stay applied.
            foreach (DataRow fila in dtReservados.Rows)
            {
                string resultado = updateReservado(fila["compania"].ToString(), fila["codigo"].ToString(), fila["cantidad"].ToString());
                if (resultado != "OK")
                    return resultado;
            }
            return "OK";
        }

        #endregion

        #region Devoluciones

        public DataTable ObtenerCodDevolucion()
        {
            // The next return id is one above the current maximum, or 1 on an empty table.
            return consultar("SELECT ISNULL(MAX(IDDEVOLUCIONES),0)+1 AS CODDEVOLUCION FROM dbo.PV_CAB_DEVFARMACIAS WITH(NOLOCK)");
        }

        public DataTable ObtenerCabDevolucion(string idDevolucion)
        {
            return consultar("SELECT * FROM dbo.PV_CAB_DEVFARMACIAS WITH(NOLOCK) WHERE IDDEVOLUCIONES=@p0", Convert.ToInt32(idDevolucion));
        }

        public DataTable ObtenerDetDevolucion(string idDevolucion)
        {
            return consultar("SELECT * FROM dbo.PV_DET_DEVFARMACIAS WITH(NOLOCK) WHERE IDDEVOLUCIONES=@p0", Convert.ToInt32(idDevolucion));
        }

        #endregion

        #region Acceso a la base

        private static SqlCommand comando(SqlConnection con, SqlTransaction tx, string sql, params object[] valores)
        {
            // Value i is bound to @p{i}, so callers write their SQL with placeholders in argument
            // order. A null value is sent as DBNull, which stores or compares as NULL.
            // AddWithValue takes the parameter type from the value's .NET type.
            SqlCommand cmd = new SqlCommand(sql, con, tx);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            return cmd;
        }

        private DataTable consultar(string sql, params object[] valores)
        {
            // The whole result is loaded into the table before the using block closes the
            // connection. Errors are not caught here, so readers throw to their callers.
            using (SqlConnection con = new SqlConnection(strConexion))
            {
                con.Open();
                DataTable dt = new DataTable("dtDatos");
                dt.Load(comando(con, null, sql, valores).ExecuteReader());
                return dt;
            }
        }

        /// <summary>
        /// Takes the connection string as an argument so the same path can write to the destination
        /// server. Any failure, including opening the connection, comes back as the exception's
        /// message instead of "OK".
        /// </summary>
        private static string ejecutar(string conexion, string sql, params object[] valores)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(conexion))
                {
                    con.Open();
                    comando(con, null, sql, valores).ExecuteNonQuery();
                    return "OK";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>Inserts the rows of dt into tabla, or, with a key column, updates the other columns by it.</summary>
        private string guardarFilas(string tabla, DataTable dt, string clave)
        {
            using (SqlConnection con = new SqlConnection(strConexion))
            {
                SqlTransaction tx = null;
                try
                {
                    con.Open();
                    tx = con.BeginTransaction();
                    if (clave == null)
                        insertar(con, tx, tabla, dt);
                    else
                        foreach (DataRow fila in dt.Rows)
                        {
                            string sql = "";
                            // Every column value is bound at its own ordinal, so the SET list and
                            // the key share one array. E.g. columns IDGRUPO, NOMBRE and ESTADO
                            // with key IDGRUPO give "SET [NOMBRE]=@p1, [ESTADO]=@p2 WHERE
                            // [IDGRUPO]=@p0".
                            object[] valores = new object[dt.Columns.Count];
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                valores[i] = fila[i];
                                if (dt.Columns[i].ColumnName != clave)
                                    sql += (sql == "" ? "" : ", ") + "[" + dt.Columns[i].ColumnName + "]=@p" + i;
                            }
                            // A table whose only column is the key gives an empty SET, the
                            // statement fails, and every row already updated in this call is
                            // rolled back.
                            comando(con, tx, "UPDATE " + tabla + " SET " + sql + " WHERE [" + clave + "]=@p" + dt.Columns[clave].Ordinal, valores).ExecuteNonQuery();
                        }
                    tx.Commit();
                    return "OK";
                }
                catch (Exception e)
                {
                    if (tx != null && tx.Connection != null) tx.Rollback();
                    return e.Message;
                }
            }
        }

        /// <summary>
        /// Every column of dt is inserted under its own name, so the DataTable's column names must
        /// match the target table. Rows are inserted whatever their DataRowState, and an empty
        /// table does nothing.
        /// </summary>
        private static void insertar(SqlConnection con, SqlTransaction tx, string tabla, DataTable dt)
        {
            foreach (DataRow fila in dt.Rows)
            {
                string columnas = "", parametros = "";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    columnas += (i == 0 ? "" : ", ") + "[" + dt.Columns[i].ColumnName + "]";
                    parametros += (i == 0 ? "" : ", ") + "@p" + i;
                }
                comando(con, tx, "INSERT INTO " + tabla + " (" + columnas + ") VALUES (" + parametros + ")", fila.ItemArray).ExecuteNonQuery();
            }
        }

        #endregion
    }
}
