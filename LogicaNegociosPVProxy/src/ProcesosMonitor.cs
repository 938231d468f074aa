/*
 * Builds customer-facing data for a second monitor and hands it over through files plus a TCP
 * signal. Settings and layout rows come through facturaPV: the MONITOR lookups give the legend
 * text and the "ip|port" endpoint, and the process-information table gives the comma-separated key
 * lists that decide which columns are copied. The order of calls matters. verificarExisteConexion
 * must open the socket stored in cliente before any send, because enviarArchivoJSON sends on it
 * and then closes it. The writers create PROCESOS_MONITOR beside the assembly, write
 * monitorInformation.json and accion.txt, and then signal. The fields json, ruta, ruta_json and
 * ruta_txt are shared scratch state that each call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace LogicaNegociosPV.Proxy
{
    public class ProcesosMonitor
    {
        /// <summary>
        /// Data-access object built in the constructor from the location and connection. Every
        /// configuration lookup and query in this class goes through it.
        /// </summary>
        private FacturacionPV facturaPV;
        /// <summary>
        /// Filled, together with puerto, by verificarExisteConexion from the two halves of the
        /// "ip|port" setting. Both stay empty until that call succeeds.
        /// </summary>
        private string direccionIP = "";
        private string puerto = "";
        private string UbicacionLogicaNegocios;
        /// <summary>
        /// Last serialized text and the last paths written. Each writer call overwrites them, so
        /// they only reflect the most recent call.
        /// </summary>
        private string json;
        private string ruta;
        private string ruta_json;
        private string ruta_txt;
        private Object Conexion;
        /// <summary>
        /// TCP socket created by verificarExisteConexion and consumed by enviarArchivoJSON, which
        /// shuts it down and closes it. Each new send therefore needs a fresh
        /// verificarExisteConexion call first.
        /// </summary>
        Socket cliente;
        IPEndPoint direccion;
        private byte[] textoRecibir = new byte[255];
        /// <summary>
        /// Byte count returned by the last successful Send. It keeps its previous value when a send
        /// fails.
        /// </summary>
        int bytesEnviados;
        
        /// <summary>
        /// The location and connection are only passed through to FacturacionPV. This class never
        /// reads them itself.
        /// </summary>
        public ProcesosMonitor(string strUbicacionLogicaNegocios, Object conexion)
        {
            UbicacionLogicaNegocios = strUbicacionLogicaNegocios;
            Conexion = conexion;
            this.facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        /// <summary>
        /// Returns tx_descripcion of the MONITOR / INFORMACION_MONITOR setting. It returns an empty
        /// string when the lookup gives null, no rows, or more than one row.
        /// </summary>
        public string presentaInformacionMonitor() {
            var strpresentarLeyenda = "";

            var dtValorLeyenda = facturaPV.Obtener_tbl_tablas("MONITOR", "INFORMACION_MONITOR");

            if (dtValorLeyenda != null && dtValorLeyenda.Rows.Count == 1) {
                strpresentarLeyenda = dtValorLeyenda.Rows[0]["tx_descripcion"].ToString();
            }                        
            return strpresentarLeyenda;
        }

        /// <summary>
        /// Returns false only when the IPADDRESS_PUERTO lookup does not give exactly one row. Parse
        /// and connect errors are not caught here, so they reach the caller. A missing '|' throws
        /// IndexOutOfRangeException, a bad address throws FormatException, and a refused connection
        /// throws SocketException.
        /// </summary>
        public bool verificarExisteConexion()
        {            
            bool existe = false;

            DataTable dt = facturaPV.Obtener_tbl_tablas("MONITOR", "IPADDRESS_PUERTO");

            if (dt != null && dt.Rows.Count == 1)
            {
                string valor = dt.Rows[0]["tx_descripcion"].ToString();
                string[] valorDesplegado = valor.Split('|');

                direccionIP = valorDesplegado[0].Trim().ToString();
                puerto = valorDesplegado[1].Trim().ToString();

                // A new IPv4 stream socket is created on every call and replaces the one held in
                // cliente.
                cliente = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                direccion = new IPEndPoint(IPAddress.Parse(direccionIP), int.Parse(puerto));
                // Connect blocks until the connection is made or throws. After that, Connected
                // reports true.
                cliente.Connect(direccion);

                existe = cliente.Connected;
            }
            else
            {
                return false;
            }
            return existe;
        }

        /// <summary>
        /// Maps the three input tables into a DatosJsonMonitor, writes it as JSON, and signals the
        /// monitor. The returned DataSet never holds tables on any path, so the file and the signal
        /// are the real output. Tables[0], [1] and [2] must all exist. With only one or two tables,
        /// the index throws and the outer catch returns an empty DataSet before anything is
        /// written.
        /// </summary>
        public DataSet armarTablaProcesoClase(DataSet dsEnviarDatos)
        {
            DatosJsonMonitor datosJson = new DatosJsonMonitor();
            Detalles detaller = new Detalles();
            Mensajes mensajes = new Mensajes();
            
            List <Detalles> listarDetalles = new List<Detalles>();
            List<Mensajes> listarMensajes = new List<Mensajes>();
        
            DataSet dsRespuesta = new DataSet();
            DataTable dtEnviarGeneral = new DataTable();
            DataTable dtEnviarDetalle = new DataTable();
            DataTable dtEnviarMensajes = new DataTable();
            try
            {
                if (dsEnviarDatos != null && dsEnviarDatos.Tables.Count > 0)
                {
                    dtEnviarGeneral = dsEnviarDatos.Tables[0];
                    dtEnviarDetalle = dsEnviarDatos.Tables[1];
                    dtEnviarMensajes = dsEnviarDatos.Tables[2];
                    if (dtEnviarGeneral != null && dtEnviarGeneral.Rows.Count > 0)
                    {
                        datosJson = new DatosJsonMonitor();
                        datosJson.codigoCliente = dtEnviarGeneral.Rows[0]["codigoCliente"].ToString();
                        datosJson.nombreCliente = dtEnviarGeneral.Rows[0]["nombreCliente"].ToString();
                        datosJson.generoCliente = dtEnviarGeneral.Rows[0]["generoCliente"].ToString();
                        datosJson.precioNormal = Convert.ToDouble(dtEnviarGeneral.Rows[0]["precioNormal"].ToString());
                        datosJson.precioTotal = Convert.ToDouble(dtEnviarGeneral.Rows[0]["precioTotal"].ToString());
                        datosJson.valorAhorro = Convert.ToDouble(dtEnviarGeneral.Rows[0]["valorAhorro"].ToString());
                        datosJson.nombreSucursal = dtEnviarGeneral.Rows[0]["nombreSucursal"].ToString();
                        datosJson.nombreFarmacia = dtEnviarGeneral.Rows[0]["nombreFarmacia"].ToString();
                    }
                    else
                        datosJson = new DatosJsonMonitor();

                    if (dtEnviarDetalle != null && dtEnviarDetalle.Rows.Count > 0)
                    {
                        // Each detail row becomes one Detalles. Cantidad is parsed with
                        // Convert.ToInt32, so a value like "2.5" or an empty cell throws and
                        // aborts the whole method through the outer catch.
                        for (int i = 0; i < dtEnviarDetalle.Rows.Count; i++) {
                            detaller = new Detalles();
                            detaller.codigoProducto = dtEnviarDetalle.Rows[i]["codigoProducto"].ToString();
                            detaller.descripcionProducto = dtEnviarDetalle.Rows[i]["descripcionProducto"].ToString();
                            detaller.cantidad = Convert.ToInt32(dtEnviarDetalle.Rows[i]["cantidad"].ToString());
                      
                            listarDetalles.Add(detaller);
                        }
                    }
                    else
                        detaller = new Detalles();

                    if (dtEnviarMensajes != null && dtEnviarMensajes.Rows.Count > 0)
                    {
                        // Each message row becomes one Mensajes. All eight fields are copied as
                        // text, and a DBNull cell becomes an empty string through ToString.
                        for(int i = 0; i < dtEnviarMensajes.Rows.Count; i++)
                        {
                            mensajes = new Mensajes();
                            mensajes.tipoMensaje = dtEnviarMensajes.Rows[i]["tipoMensaje"].ToString();
                            mensajes.secuencial = dtEnviarMensajes.Rows[i]["secuencial"].ToString();
                            mensajes.descripcionMensaje = dtEnviarMensajes.Rows[i]["descripcionMensaje"].ToString();
                            mensajes.idPromocion = dtEnviarMensajes.Rows[i]["idPromocion"].ToString();
                            mensajes.tieneImagen = dtEnviarMensajes.Rows[i]["tieneImagen"].ToString();
                            mensajes.nombreImagen = dtEnviarMensajes.Rows[i]["nombreImagen"].ToString();
                            mensajes.directorioImagen = dtEnviarMensajes.Rows[i]["directorioImagen"].ToString();
                            mensajes.observacion = dtEnviarMensajes.Rows[i]["observacion"].ToString();

                            listarMensajes.Add(mensajes);
                        }
                    }
                    else
                        mensajes = new Mensajes();

                    // Both lists are attached even when they are empty, so the serialized object
                    // carries empty arrays for them.
                    datosJson.Detalles = listarDetalles;
                    datosJson.Mensajes = listarMensajes;

                    //Serializamos los datos
                    try
                    {
                        // This inner try has an empty catch. Any failure in serializing, writing a
                        // file or sending is dropped, and the method still returns the empty
                        // DataSet.
                        json = JsonConvert.SerializeObject(datosJson);
                        
                        // CodeBase is a URI ("file:///C:/App/bin/x.dll"): its local path's folder, and the
                        // PROCESOS_MONITOR folder in it, are built for the host's separator.
                        ruta = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                        
                        // The folder is created on demand. CreateDirectory also creates any
                        // missing parent folders.
                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR")))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR"));
                        }
                        
                        ruta_json = System.IO.Path.Combine(ruta, "PROCESOS_MONITOR", "monitorInformation.json");
                        if (System.IO.File.Exists(ruta_json + @" /monitorInformation.json"))
                        {
                            System.IO.File.Delete(ruta_json + @" /monitorInformation.json");
                        }
                        // WriteAllText creates the file or replaces its whole content. Any
                        // previous monitorInformation.json is overwritten here.
                        System.IO.File.WriteAllText(ruta_json, json);//Crear el archivo
                        //Crear separado para ruta json
                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR")))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR"));
                        }
                        
                        // accion.txt receives the full path of the JSON file, for example
                        // "C:\App\bin\PROCESOS_MONITOR\monitorInformation.json". The monitor side
                        // reads that path to find the data.
                        ruta_txt = System.IO.Path.Combine(ruta, "PROCESOS_MONITOR", "accion.txt");
                        if (System.IO.File.Exists(ruta_txt + @" /accion.txt"))
                        {
                            System.IO.File.Delete(ruta_txt + @" /accion.txt");
                        }
                        System.IO.File.WriteAllText(ruta_txt, ruta_json);//Crear el archivo

                        // The signal goes out only after both files are fully written. If either
                        // write throws, no signal is sent.
                        enviarArchivoJSON();
                    }
                    catch
                    {

                    }
                }
                else { }
             
                return dsRespuesta;
            }
            catch (Exception)
            {
                return new DataSet();
            }
        }

        /// <summary>
        /// Sends the four ASCII bytes of "leer" on cliente, then shuts down both directions and
        /// closes the socket. Every exception is swallowed, including the one raised when cliente
        /// was never opened or is already closed. The caller cannot tell whether the signal
        /// arrived.
        /// </summary>
        public void enviarArchivoJSON() {
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes("leer");
                bytesEnviados = cliente.Send(bytes);
                cliente.Shutdown(SocketShutdown.Both);
                cliente.Close();
            }
            catch (SocketException)
            { }
            catch (ArgumentNullException)
            { }
            catch (ObjectDisposedException)
            {}
            catch(Exception){}
        }

        /// <summary>
        /// For each of the three input tables, reads the configuration rows of the matching
        /// pim_tipo. It builds a new table holding only the configured columns, with one output row
        /// per configuration row. On success the result always has exactly three tables in input
        /// order. Any exception returns a DataSet with no tables at all.
        /// </summary>
        public DataSet armarTablaProceso1(DataSet dsEnviarDatos)
        {
            DataSet dsRespuesta = new DataSet();
            DataTable dtEnviarDatos = new DataTable();
            DataTable dtEnvioDetalle = new DataTable();
            DataTable dtEnviarFinanciero = new DataTable();

            DataTable datosGenerales = new DataTable();
            DataTable datosDetalles = new DataTable();
            DataTable datosMensajes = new DataTable();

            DataTable dtProceso = new DataTable();
            DataTable dtProcesoDetalles = new DataTable();
            DataTable dtProcesoMensajes = new DataTable();
            try
            {
                if (dsEnviarDatos != null && dsEnviarDatos.Tables.Count > 0) {

                    dtEnviarDatos = dsEnviarDatos.Tables[0];
                    dtEnvioDetalle = dsEnviarDatos.Tables[1];
                    dtEnviarFinanciero = dsEnviarDatos.Tables[2];

                    if (dtEnviarDatos != null && dtEnviarDatos.Rows.Count > 0)
                    {
                        datosGenerales = facturaPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[mon].[tbl_ProcesoInformacionMonitor] with(nolock) where pim_tipo='DATOS GENERALES'");
                        // Example: a pim_descripcion of {"codigoCliente":"x","nombreCliente":"y"}
                        // splits into two pairs. The regex strips braces and quotes from the keys,
                        // leaving codigoCliente and nombreCliente. The cleaned value in valor is
                        // not used in this method.
                        for (int a = 0; a < datosGenerales.Rows.Count; a++)
                        {
                            DataRow dr = dtProceso.NewRow();
                            // pim_descripcion is a comma-separated list of key:value pairs. Only
                            // the key is used as a column name. An item without ':' makes partes[1]
                            // throw, and the catch then returns an empty DataSet.
                            string[] descripcion = datosGenerales.Rows[a]["pim_descripcion"].ToString().Split(',');
                            foreach (string par in descripcion)
                            {
                                string[] partes = par.Split(':');
                                string clave = Regex.Replace(partes[0], @"[^\w\s.!#@$%^&*()\-\/]+", "");
                                string valor = Regex.Replace(partes[1], @"[^\w\s.!#@$%^&*()\-\/]+", "");

                                // Every input row writes into the same output row dr. With several
                                // input rows, the last non-empty value for a key wins. A key that
                                // is not a column of the input table throws ArgumentException,
                                // which empties the whole result.
                                for (int i = 0; i < dtEnviarDatos.Rows.Count; i++)
                                {
                                    if (!dtEnviarDatos.Rows[i][clave].ToString().Equals(""))
                                    {
                                        // As in the detail and message tables, a key that is
                                        // already a column, from another input row or another
                                        // configuration row, reuses that column.
                                        if (!dtProceso.Columns.Contains(clave)) dtProceso.Columns.Add(clave);
                                        dr[clave] = dtEnviarDatos.Rows[i][clave].ToString();
                                    }
                                }
                            }
                            // The row is added even when no key matched a non-empty value. In that
                            // case the table gains a row whose cells are all null.
                            dtProceso.Rows.Add(dr);
                        }
                        dsRespuesta.Tables.Add(dtProceso);
                    }
                    else
                        dsRespuesta.Tables.Add(dtProceso);

                    if (dtEnvioDetalle != null && dtEnvioDetalle.Rows.Count > 0)
                    {
                        datosDetalles = facturaPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[mon].[tbl_ProcesoInformacionMonitor] with(nolock) where pim_tipo='DATOS DETALLES'");
                        // Same mapping as for the general data, driven by the DATOS DETALLES
                        // configuration rows against the detail input table.
                        for (int a = 0; a < datosDetalles.Rows.Count; a++)
                        {
                            DataRow dr = dtProcesoDetalles.NewRow();
                            string[] descripcion = datosDetalles.Rows[a]["pim_descripcion"].ToString().Split(',');
                            foreach (string par in descripcion)
                            {
                                string[] partes = par.Split(':');
                                string clave = Regex.Replace(partes[0], @"[^\w\s.!#@$%^&*()\-\/]+", "");
                                string valor = Regex.Replace(partes[1], @"[^\w\s.!#@$%^&*()\-\/]+", "");

                                for (int i = 0; i < dtEnvioDetalle.Rows.Count; i++)
                                {
                                    if (!dtEnvioDetalle.Rows[i][clave].ToString().Equals(""))
                                    {
                                        // Adding an existing column name throws
                                        // DuplicateNameException. The empty catch turns that into
                                        // reuse of the column.
                                        try {
                                            dtProcesoDetalles.Columns.Add(clave);
                                        }catch{}
                                        dr[clave] = dtEnvioDetalle.Rows[i][clave].ToString();
                                    }
                                }
                            }
                            dtProcesoDetalles.Rows.Add(dr);
                        }
                        dsRespuesta.Tables.Add(dtProcesoDetalles);
                    }
                    else
                        dsRespuesta.Tables.Add(dtProcesoDetalles);

                    // The third input table is matched against the DATOS MENSAJES configuration
                    // rows, so its columns must carry the message key names.
                    if (dtEnviarFinanciero != null && dtEnviarFinanciero.Rows.Count > 0)
                    {
                        datosMensajes = facturaPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[mon].[tbl_ProcesoInformacionMonitor] with(nolock) where pim_tipo='DATOS MENSAJES'");
                        for (int a = 0; a < datosMensajes.Rows.Count; a++)
                        {
                            DataRow dr = dtProcesoMensajes.NewRow();
                            string[] descripcion = datosMensajes.Rows[a]["pim_descripcion"].ToString().Split(',');
                            foreach (string par in descripcion)
                            {
                                string[] partes = par.Split(':');
                                string clave = Regex.Replace(partes[0], @"[^\w\s.!#@$%^&*()\-\/]+", "");
                                string valor = Regex.Replace(partes[1], @"[^\w\s.!#@$%^&*()\-\/]+", "");

                                for (int i = 0; i < dtEnviarFinanciero.Rows.Count; i++)
                                {
                                    if (!dtEnviarFinanciero.Rows[i][clave].ToString().Equals(""))
                                    {
                                        try {
                                            dtProcesoMensajes.Columns.Add(clave);
                                        }catch{}
                                        dr[clave] = dtEnviarFinanciero.Rows[i][clave].ToString();
                                    }
                                }
                            }
                            dtProcesoMensajes.Rows.Add(dr);
                        }
                        dsRespuesta.Tables.Add(dtProcesoMensajes);
                    }
                    else
                        dsRespuesta.Tables.Add(dtProcesoMensajes);
                }
                else
                {
                    // A null or table-less input still yields three empty tables, so indexing
                    // Tables[0] to Tables[2] on the result works.
                    dsRespuesta.Tables.Add(new DataTable());
                    dsRespuesta.Tables.Add(new DataTable());
                    dsRespuesta.Tables.Add(new DataTable());
                }
                return dsRespuesta;
            }
            catch (Exception ex)
            {
                return new DataSet();
            }
        }

        /// <summary>
        /// Appends one row per configuration row of pim_tipo nombreProceso, filling dato1 to dato4
        /// by position. Example: "color:red,tamLetra:12,titulo:a,monto:b" with dato1 "Total" and
        /// dato2 "5" gives color=red, tamLetra=12, titulo=Total and monto=5. A fifth or later
        /// non-style key is never filled. Empty dato values are skipped. A null dato throws, and
        /// nothing here catches it.
        /// </summary>
        public DataTable armarTablaProceso(DataTable dtEnviarDatos, String nombreProceso, String dato1, String dato2, String dato3, String dato4)
        {
            // Single quotes in nombreProceso are doubled so the name stays one SQL string literal.
            // A null name becomes an empty one.
            DataTable info = facturaPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[mon].[tbl_ProcesoInformacionMonitor] with(nolock) where pim_tipo='"+ (nombreProceso ?? "").Replace("'", "''") +"'");

            // The given table must already have nombreProceso and idProceso columns, plus color or
            // tamLetra whenever the configuration names them, or the assignment throws. A non-null
            // table with zero rows takes the else branch and is replaced, dropping its columns.
            if (dtEnviarDatos != null && dtEnviarDatos.Rows.Count > 0)
            {
                for (int i = 0; i < info.Rows.Count; i++)
                {
                    DataRow dr = dtEnviarDatos.NewRow();
                    dr["nombreProceso"] = nombreProceso;
                    dr["idProceso"] = info.Rows[i]["pim_id_proceso"].ToString();

                    string[] descripcion = info.Rows[i]["pim_descripcion"].ToString().Split(',');
                    int posicion = 1;
                    foreach (string par in descripcion)
                    {
                        string[] partes = par.Split(':');
                        string clave = Regex.Replace(partes[0], @"[^\w\s.!#@$%^&*()\-\/]+", "");
                        string valor = Regex.Replace(partes[1], @"[^\w\s.!#@$%^&*()\-\/]+", "");

                        // Color and tamLetra take their values from the configuration text itself,
                        // not from the dato arguments. They do not advance posicion.
                        if (clave.Equals("color"))
                        {
                            dr["color"] = valor;
                        }
                        else if (clave.Equals("tamLetra"))
                        {
                            dr["tamLetra"] = valor;
                        }
                        else{
                            if (!dato1.Equals("") && posicion == 1)
                            {
                                // A column that already exists, from a second configuration row
                                // using the same keys or from the input table, is reused.
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato1;
                            }

                            if (!dato2.Equals("") && posicion == 2)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato2;
                            }

                            if (!dato3.Equals("") && posicion == 3)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato3;
                            }

                            if (!dato4.Equals("") && posicion == 4)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato4;
                            }
                            // Posicion counts only the data keys, so style keys may appear
                            // anywhere in the list without shifting which dato lands where.
                            posicion++;
                        }                       
                    }
                    dtEnviarDatos.Rows.Add(dr);
                }
            }
            else
            {
                // A fresh table starts with the four fixed columns. Data columns are added only as
                // keys receive non-empty dato values.
                dtEnviarDatos = new DataTable();
                dtEnviarDatos.Columns.Add("nombreProceso");
                dtEnviarDatos.Columns.Add("idProceso");
                dtEnviarDatos.Columns.Add("color");
                dtEnviarDatos.Columns.Add("tamLetra");
                for (int i = 0; i < info.Rows.Count; i++)
                {
                    DataRow dr = dtEnviarDatos.NewRow();
                    dr["nombreProceso"] = nombreProceso;
                    dr["idProceso"] = info.Rows[i]["pim_id_proceso"].ToString();

                    string[] descripcion = info.Rows[i]["pim_descripcion"].ToString().Split(',');
                    int posicion = 1;
                    foreach (string par in descripcion)
                    {
                        string[] partes = par.Split(':');
                        string clave = Regex.Replace(partes[0], @"[^\w\s.!#@$%^&*()\-\/]+", "");
                        string valor = Regex.Replace(partes[1], @"[^\w\s.!#@$%^&*()\-\/]+", "");

                        if (clave.Equals("color"))
                        {
                            dr["color"] = valor;
                        }
                        else if (clave.Equals("tamLetra"))
                        {
                            dr["tamLetra"] = valor;
                        }
                        else
                        {
                            if (!dato1.Equals("") && posicion == 1)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato1;
                            }

                            if (!dato2.Equals("") && posicion == 2)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato2;
                            }

                            if (!dato3.Equals("") && posicion == 3)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato3;
                            }

                            if (!dato4.Equals("") && posicion == 4)
                            {
                                if (!dtEnviarDatos.Columns.Contains(clave)) dtEnviarDatos.Columns.Add(clave);
                                dr[clave] = dato4;
                            }
                            posicion++;
                        }
                    }                                        
                    dtEnviarDatos.Rows.Add(dr);
                }
            }
            // When the input had rows, this is the caller's own table, changed in place. Otherwise
            // it is the newly built table.
            return dtEnviarDatos;
        }

        /// <summary>
        /// With tipo true, serializes every row of dtEnviarDatos and points accion.txt at the
        /// resulting JSON. With tipo false, writes the word limpiar into accion.txt instead. Both
        /// branches then send the same "leer" signal, so only the content of accion.txt tells the
        /// two actions apart.
        /// </summary>
        public void generarJsonProcesos(DataTable dtEnviarDatos,bool tipo)
        {
            if (tipo == true)
            {
                try
                {
                    Monitor monitor = new Monitor();

                    // A null dtEnviarDatos throws here and ends in the warning message box below.
                    // No file is written and no signal is sent.
                    for (int i = 0; i < dtEnviarDatos.Rows.Count; i++)
                    {
                        // Each row becomes a dictionary holding only its non-empty cells, keyed by
                        // column name. Column names are unique, so Add never meets a duplicate
                        // key.
                        IDictionary<String, String> proceso = new Dictionary<String, String>();
                        String dato  = "";
                        String valor = "";
                        for(int j = 0; j < dtEnviarDatos.Columns.Count; j++){
                            dato = dtEnviarDatos.Columns[j].ColumnName;
                            valor = dtEnviarDatos.Rows[i][dato].ToString();
                            if(!valor.Equals(""))
                            {
                                proceso.Add(dato, valor);
                            }
                        }
                        monitor.MonitorInformation.Add(new Procesos { Proceso = proceso });
                    }

                    //Serializamos los datos
                    json = JsonConvert.SerializeObject(monitor);

                    // This uses the same assembly-relative folder as armarTablaProcesoClase, so
                    // both writers replace the same two files.
                    ruta = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR"));
                    }

                    ruta_json = System.IO.Path.Combine(ruta, "PROCESOS_MONITOR", "monitorInformation.json");

                    if (System.IO.File.Exists(ruta_json + @" /monitorInformation.json"))
                    {
                        System.IO.File.Delete(ruta_json + @" /monitorInformation.json");
                    }

                    System.IO.File.WriteAllText(ruta_json, json);//Crear el archivo

                    //Crear separado para ruta json
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR"));
                    }

                    ruta_txt = System.IO.Path.Combine(ruta, "PROCESOS_MONITOR", "accion.txt");

                    if (System.IO.File.Exists(ruta_txt + @" /accion.txt"))
                    {
                        System.IO.File.Delete(ruta_txt + @" /accion.txt");
                    }
                    // accion.txt holds the JSON path, which is the branch that asks the monitor to
                    // load data.
                    System.IO.File.WriteAllText(ruta_txt, ruta_json);//Crear el archivo

                    enviarArchivoJSON();
                }
                catch (Exception ex)
                {
                    // Only failures before the send reach this handler, because enviarArchivoJSON
                    // swallows its own errors. The user sees a warning, and nothing is sent for
                    // this call.
                    MessageBox.Show("Se ha producido un error no se enviará la información al segundo monitor.\n" + ex.Message, "Advertencia!");
                }
            }
            else {
                // The clear branch leaves monitorInformation.json as it is and ignores every error
                // silently.
                try
                {
                    ruta = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ruta, "PROCESOS_MONITOR"));
                    }
                    ruta_txt = System.IO.Path.Combine(ruta, "PROCESOS_MONITOR", "accion.txt");
                    // Replacing the path with the word limpiar is what turns the next "leer"
                    // signal into a clear request.
                    System.IO.File.WriteAllText(ruta_txt, "limpiar");//Crear el archivo
                    enviarArchivoJSON();
                }
                catch (Exception) { }
            }
        }
    }
}
