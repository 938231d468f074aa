/*
 * Forms the business layer for groups, offices, transfer requests, transfers and returns. Every
 * method except sacarPrefilUsuario and HolaMundo passes its arguments unchanged to one
 * TransferenciaD object created in the constructor and returns that object's result. This layer
 * adds no checks of its own. The two exceptions call the ws_pventa SOAP service through a new
 * client per call. Writes report back as strings, reads as DataTable or DataSet, and
 * obtenerIdTransferencia as an int.
 */
using System.Data;
using System.Data.SqlClient;
using LogicaDatosTransf;

namespace LogicaNegociosAdmGrupos
{
    public class TransferenciasN
    {
        /// <summary>
        /// This data-access object is built once per TransferenciasN instance, so all calls through
        /// one instance share the connection string given to the constructor.
        /// </summary>
        LogicaDatosTransf.TransferenciaD transFarma;
        /// <summary>
        /// Holds the connection string passed in; transFarma receives the same value.
        /// </summary>
        string strConexion = "";

        public TransferenciasN(string connecionString)
        {
            strConexion = connecionString;
            transFarma = new LogicaDatosTransf.TransferenciaD(strConexion);
        }

        /// <summary>
        /// Fetches the user's profile from the ws_pventa SOAP service, not from the database behind
        /// transFarma, so the result does not depend on strConexion.
        /// </summary>
        public DataTable sacarPrefilUsuario(string usuario)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.ADMU_RC_SacarPerfilUsuario(usuario);
        }
        /// <summary>
        /// Returns the service's string as received. There is no catch here, so any exception from
        /// the SOAP call reaches the caller.
        /// </summary>
        public string HolaMundo()
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.HolaMundo();
        }
        #region Metodos de la clase

        //GRUPOS

        public DataTable obtenerGrupos()
        {
            return transFarma.obtenerGrupos();
        }
        public DataTable obtenerIdGrupos()
        {
            return transFarma.obtenerIdGrupos();
        }
        public DataTable obtenerIdGruposFarmacias()
        {
            return transFarma.obtenerIdGruposFarmacias();
        }
        public DataTable ejecutarSql(string sql)
        {
            return transFarma.ejecutarSql(sql);
        }
        public DataTable obtenerSucursal()
        {
            return transFarma.obtenerSucursal();
        }
        public DataTable obtenerOficina()
        {
            return transFarma.obtenerOficina();
        }
        public DataTable obtenerProvincias()
        {
            return transFarma.obtenerProvincias();
        }
        public DataTable obtenerCiudad()
        {
            return transFarma.obtenerCiudad();
        }
            
        public bool verificarPerteneceOtroGrupo(string sucursal, string oficina, string idGrupoActual)
        {
            // Forwards to the data layer's verficarPerteneceOtroGrupo, under that spelling. All
            // three arguments are strings, so passing them in another order would still compile
            // but would check the wrong office or group.
            return transFarma.verficarPerteneceOtroGrupo(sucursal, oficina, idGrupoActual);
        }

        public DataTable obtenerOficinasGrupo(string sucursal, string oficina)
        {
            // Forwards the sucursal and oficina pair unchanged and returns whatever offices the
            // data layer reports for it.
            return transFarma.obtenerOficinasGrupo(sucursal, oficina);
        }

        //VERIFICAR ESTADO DE COMUNICACION
        public string obtenerEstadoServidor(string compania,
                                                 string sucursal,
                                                 string oficina,
                                                 string usuarioPeticion,
                                                 string usuarioRecepcion,
                                                 string ipServerOrigen,
                                                 string ipCaja,
                                                 string idTransferencia,
                                                 string comprobanteTransferencia,
                                                 string SucursalDestino,
                                                 string OficinaDestino,
                                                 DataTable dtDetalle,
                                                 bool retiraDestino)
        {
            // All thirteen arguments, including the dtDetalle table and the retiraDestino flag,
            // are forwarded by position in declaration order. Because most are strings, a
            // reordering here would compile and silently send values to the wrong parameters.
            return transFarma.obtenerEstadoServidor(compania, sucursal, oficina, usuarioPeticion, usuarioRecepcion, ipServerOrigen,ipCaja,idTransferencia,comprobanteTransferencia,SucursalDestino,OficinaDestino,dtDetalle,retiraDestino);
        }

        //VERIFICAR ESTADO DE PETICION
        public DataTable obtenerEstadoPeticion(string sucursal, string oficina, string idTransferencia)
        {
            // Reads the request state for one transfer, identified by origin sucursal, oficina and
            // idTransferencia together.
            return transFarma.obtenerEstadoPeticion(sucursal, oficina,idTransferencia);
        }
        //PERTICIONES
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo)
        {
            // This overload carries IpServerDestino. The overloads further down drop it, drop
            // usuarioModificacion, or add a table of rejected articles, and each maps to the
            // data-layer overload with the same parameter list.
            return transFarma.actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, IpServerDestino, Motivo);
        }
        public string actualizarTransferenciaEnDestino(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo)
        {
            // Takes exactly the same parameters as the actualizarTransferencia overload above but
            // goes to a separate data-layer method, so callers pick between the two by name, not
            // by arguments.
            return transFarma.actualizarTransferenciaEnDestino(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, IpServerDestino, Motivo);
        }
        
        public string guardarGrupo(DataTable dtTransf_Grupo)
        {
            return transFarma.guardarGrupo(dtTransf_Grupo);
        }
        public string guardarAsignarOficinas(DataTable dtOficinasAsignadas)
        {
            // Forwards to guardarAsignarOficina, singular in the data layer. The DataTable is
            // passed as is, so its columns must match what that method reads.
            return transFarma.guardarAsignarOficina(dtOficinasAsignadas);
        }
        public string updateGrupo(DataTable dtTransf_Grupo)
        {
            // Takes the same kind of group table as guardarGrupo but sends it to the update path
            // instead of the insert path.
            return transFarma.updateGrupo(dtTransf_Grupo);
        }
        public string guardarPeticion(string idPeticion, string compania,
                                                        string sucursal, string oficina,
                                                        string usuarioPeticion, string usuarioRecepcion,
                                                        string estado, string fecha)
        {
            // fecha travels as a string, so its format is whatever the caller supplies. No parsing
            // or validation happens here.
            return transFarma.guardarPeticion(idPeticion, compania,
                                                         sucursal, oficina,
                                                         usuarioPeticion, usuarioRecepcion,
                                                         estado, fecha);
        }
        public string updatePeticion(string idPeticion, string estado)
        {
            return transFarma.updatePeticion(idPeticion, estado);
        }

        //TRANSFERENCIAS
        public string guardarTransferencia(DataTable dtTransfCab, DataTable dtTransfDet, DataTable dtDatosOficina)
        {
            // Saves a transfer from three DataTables in one call. The overload below takes a
            // single article's fields as separate strings instead.
            return transFarma.guardarTransferencia(dtTransfCab, dtTransfDet, dtDatosOficina);
        }
        
        public string guardarTransferencia(string idTransferencia, string compania,
                                                    string sucursal, string sucursaldestino,
                                                    string oficina,  string oficinaDestino,
                                                    string codigoArticulo, string cantidadE, string cantidadU,
                                                    string usuarioPeticion, string usuarioRecepcion,
                                                    string fechaCreacion, string fechaModificacion,
                                                    string usuarioModificacion, string estado, string ipServerDestino, string valor_pos)
        {
            // Quantities cantidadE and cantidadU, both dates and valor_pos arrive as strings and
            // are forwarded unconverted, one article per call.
            return transFarma.guardarTransferencia(idTransferencia, compania,
                                                                                    sucursal, sucursaldestino,
                                                                                    oficina,   oficinaDestino,
                                                                                    codigoArticulo, cantidadE,cantidadU,
                                                                                    usuarioPeticion, usuarioRecepcion,
                                                                                    fechaCreacion, fechaModificacion,
                                                                                    usuarioModificacion, estado, ipServerDestino, valor_pos);
        }
        
        public string updateTransferencia(string idTransferencia, string usuarioModificacion, string estado)
        {
            // Changes only the modifying user and state of one transfer, with none of the origin
            // or motive data that the actualizarTransferencia overloads send.
            return transFarma.updateTransferencia(idTransferencia, usuarioModificacion, estado);
        }
        public string updateReservado(string compania,string codigo,string cantidad)
        {
            return transFarma.updateReservado(compania, codigo, cantidad);
        }
        public string updateReservado(DataTable dtReservados)
        {
            // This table form handles many rows in one call, where the overload above needs one
            // call per codigo and cantidad pair.
            return transFarma.updateReservado(dtReservados);
        }
       
        public string actualizarEstadoMensaje(string idTransferencia)
        {
            return transFarma.actualizarEstadoMensaje(idTransferencia);
        }
        public string Confirmar(string idTransferencia)
        {
            return transFarma.Confirmar(idTransferencia);
        }
        public string actualizarEstadoMensajeEntrega(string idTransferencia)
        {
            return transFarma.actualizarEstadoMensajeEntrega(idTransferencia);
        }
        public string actualizarPeticionNMovimiento(string nMovimiento,string idTransferencia, string sucursalOrigen, string oficinaOrigen)
        {
            // Takes nMovimiento before idTransferencia, while actualizarNroMovimiento below takes
            // idTransferencia first. Check the order when switching between the two.
            return transFarma.actualizarPeticionNMovimiento(nMovimiento, idTransferencia, sucursalOrigen, oficinaOrigen);
        }
        public string actualizarNroMovimiento(string idTransferencia, string nMovimiento)
        {
            return transFarma.actualizarNroMovimiento(idTransferencia, nMovimiento);
        }
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            // Overload without IpServerDestino, forwarded to the matching six-argument data-layer
            // overload.
            return transFarma.actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, Motivo);
        }
        public string actualizarTransferencia(string idTransferencia, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            // Overload without usuarioModificacion, so the data layer receives no modifying user
            // for this change.
            return transFarma.actualizarTransferencia(idTransferencia, estado, sucursalOrigen, oficinaOrigen, Motivo);
        }
        public string actualizarTransferencia(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string IpServerDestino, string Motivo, DataTable dtArticulosRechazados)
        {
            // Adds dtArticulosRechazados to the seven-string form, so the data layer receives the
            // rejected articles together with the state change.
            return transFarma.actualizarTransferencia(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, IpServerDestino, Motivo, dtArticulosRechazados);
        }
        public string actualizarTransferenciaAnulacion2(string idTransferencia, string usuarioModificacion, string estado, string sucursalOrigen, string oficinaOrigen, string Motivo)
        {
            // Has the same six-string signature as the actualizarTransferencia overload without
            // IpServerDestino but reaches a distinct data-layer method.
            return transFarma.actualizarTransferenciaAnulacion2(idTransferencia, usuarioModificacion, estado, sucursalOrigen, oficinaOrigen, Motivo);
        }
        //DEVOLUCION
        public DataTable ObtenerCabDevolucion(string idDevolucion)
        {
            return transFarma.ObtenerCabDevolucion(idDevolucion);
        }
        public DataTable ObtenerCodDevolucion()
        {
            return transFarma.ObtenerCodDevolucion();
        }
        public DataTable ObtenerDetDevolucion(string idDevolucion)
        {
            return transFarma.ObtenerDetDevolucion(idDevolucion);
        }
        public DataTable sacarCausas(string mov, string causa)
        {
            // mov and causa are forwarded in that order, and the matching causes come back as a
            // DataTable.
            return transFarma.sacarCausas(mov, causa);

        }

        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre,
                                                string oficina, string esPsicotropico, string Sucursal)
        {
            // All six search values are strings, including esPsicotropico, and none are trimmed or
            // checked for emptiness here.
            return transFarma.ObtenerArticulo(cod_articulo, cod_barra, Nombre,
                                                      oficina, esPsicotropico, Sucursal);
        }
        public DataSet obtenerPeticion(string idtransferencia, string sucursalOrigen, string oficinaOrigen)
        {
            // Returns a DataSet rather than a DataTable, so callers read the tables it contains.
            return transFarma.obtenerPeticion(idtransferencia, sucursalOrigen, oficinaOrigen);
        }
        public int obtenerIdTransferencia()
        {
            // Nothing is cached here, so each call asks the data layer again for the identifier.
            return transFarma.obtenerIdTransferencia();
        }
        #endregion
    }
}
