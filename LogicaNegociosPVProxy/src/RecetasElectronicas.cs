/*
 * Wraps the ws_pventa SOAP client for electronic prescription work and copies its proxy types into
 * the EstructuraRecetaElectronica models. The MSP, Inmedical and GEN methods each call one typed
 * SOAP operation and map the reply field by field. The "BELMETRA" methods use a different path.
 * They fill the three instance DataTables (URL or body replacements, extra headers, extra
 * parameters) and pass them to the generic SOAP call ejecutarMetodoPrestacionExterna. They then
 * parse the first cell of the first returned table as JSON into a two-item list: a status string,
 * then a payload or a message. The local ejecutarMetodoPrestacionExterna does the same kind of
 * call in-process. It reads the endpoint, method, header and parameter rows from configuration
 * tables, sends them with RestSharp and returns the reply as DataTables. The instance tables are
 * shared state: procesarReceta sends whatever dt_reemplazo the previous call left, and a later
 * call sends whatever dt_param procesarReceta left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EstructuraRecetaElectronica.MSP;
using System.Data;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Windows.Forms;
using Newtonsoft.Json;
using EstructuraRecetaElectronica.BELMETRA;
using CabeceraReceta = EstructuraRecetaElectronica.MSP.CabeceraReceta;
using DetalleReceta = EstructuraRecetaElectronica.MSP.DetalleReceta;
using RestSharp;



namespace LogicaNegociosPV.Proxy
{
    /// <summary>
    /// Each BELMETRA method replaces or clears rows in the public DataTable fields, so two calls
    /// running at once on one instance would send each other's rows.
    /// </summary>
    public class RecetasElectronicas
    {
        /// <summary>
        /// Only ConfirmacionReceta reads this, passing it to the SOAP call. Nothing in this class
        /// assigns it, so it stays "" unless the caller sets it first.
        /// </summary>
        public string token = "";
        /// <summary>
        /// Extra request headers for every BELMETRA call. The column names match the ones the
        /// header loop in ejecutarMetodoPrestacionExterna reads. The table has no rows unless the
        /// caller adds some.
        /// </summary>
        public DataTable dt_headers = new DataTable("dt_headers");
        public DataTable dt_reemplazo = new DataTable("dt_reemplazo");
        /// <summary>
        /// Extra request parameters. A row whose ppe_tipo_parameter is "body" is added as the
        /// request body, and any other row as a plain parameter. procesarReceta clears it and
        /// leaves its body row behind.
        /// </summary>
        public DataTable dt_param = new DataTable("dt_param");
        /// <summary>
        /// Runs the configuration queries in the local ejecutarMetodoPrestacionExterna.
        /// ObtenerRecetaElectronica builds its own instance with the same arguments instead.
        /// </summary>
        private LogicaNegociosPV.Proxy.FacturacionPV factPV = new LogicaNegociosPV.Proxy.FacturacionPV("WEB",null);
        /// <summary>
        /// The columns must exist before any row is added, because later code reads them by name
        /// and, for dt_reemplazo, by position.
        /// </summary>
        public RecetasElectronicas()
        {
            dt_headers.Columns.Add(new DataColumn("cpe_nombre_cabecera"));
            dt_headers.Columns.Add(new DataColumn("cpe_valor_cabecera"));

            // The order matters: ejecutarMetodoPrestacionExterna reads index 0 as the placeholder,
            // 1 as the value and 2 as the target.
            dt_reemplazo.Columns.Add(new DataColumn("valor1"));
            dt_reemplazo.Columns.Add(new DataColumn("valor2"));
            dt_reemplazo.Columns.Add(new DataColumn("valor3"));

            // These names must match the parameter columns of the configuration table, because the
            // same reading code handles both tables.
            dt_param.Columns.Add(new DataColumn("ppe_nombre_parametro"));
            dt_param.Columns.Add(new DataColumn("ppe_valor_parametro"));
            dt_param.Columns.Add(new DataColumn("ppe_tipo_parametro"));
        }
        
        /// <summary>
        /// This fetches a prescription through the central sales service, copies it into the local
        /// MSP model, and replaces each product's CodigoFarmaenlace with its internal code when a
        /// mapping exists. Errors are rethrown to the caller.
        /// </summary>
        public EstructuraRecetaElectronica.MSP.CabeceraReceta ObtenerRecetaElectronica(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string idservicio)
        {
            try
            {
                // A new client is created for each call, so no channel state carries over between
                // prescriptions.
                global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                global::LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta receta_obtenida = serv.ObtenerRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta);
                // CodigoFarmaenlace starts as the service's CodigoTorrarex. The mapping loop below
                // may overwrite it. If the reply has a null detalle, Select throws and the catch
                // rethrows the exception.
                EstructuraRecetaElectronica.MSP.CabeceraReceta cabecera_respuesta = new CabeceraReceta
                {
                    detalle = receta_obtenida.detalle.Select(l => new DetalleReceta
                    {
                        Cantidad = l.Cantidad,
                        CodigoFarmaenlace = l.CodigoTorrarex,
                        CodigoProducto = l.CodigoProducto,
                        NombreProducto = l.NombreProducto,
                        Precio = l.Precio,
                        Total = l.Total,
                    }).ToList(),
                    DiasVigencia = receta_obtenida.DiasVigencia,
                    EspecialidadMedico = receta_obtenida.EspecialidadMedico,
                    Estado = receta_obtenida.Estado,
                    ExoneracionPorcentajeDispensacion = receta_obtenida.ExoneracionPorcentajeDispensacion,
                    FechaReceta = receta_obtenida.FechaReceta,
                    IdentificacionMedico = receta_obtenida.IdentificacionMedico,
                    IdentificacionPaciente = receta_obtenida.IdentificacionPaciente,
                    mensaje = receta_obtenida.mensaje,
                    NombreMedico = receta_obtenida.NombreMedico,
                    NombrePaciente = receta_obtenida.NombrePaciente,
                    NumeroReceta = receta_obtenida.NumeroReceta,
                    PorcentajeCopago = receta_obtenida.PorcentajeCopago,
                    Token = receta_obtenida.Token,
                    TotalCopago = receta_obtenida.TotalCopago,
                    TotalIvaCopago = receta_obtenida.TotalIvaCopago,
                    TotalReceta = receta_obtenida.TotalReceta,
                    UnidadOperativa = receta_obtenida.UnidadOperativa
                };

                // dt only ever holds the result of the latest lookup. Nothing reads it after the
                // loop.
                DataTable dt;
                 dt= null;
                LogicaNegociosPV.Proxy.FacturacionPV fact = new LogicaNegociosPV.Proxy.FacturacionPV("WEB",null);
                // The loop changes the DetalleReceta objects in place, so the list in
                // cabecera_respuesta carries the mapped codes without being rebuilt.
                foreach (DetalleReceta item in cabecera_respuesta.detalle)
                {
                    // The mapping is looked up by the external product code together with the
                    // service id. When no row matches, the CodigoFarmaenlace value from the service is
                    // kept.
                    dt= fact.EjecutarConsulta("select * from [dbo].[PV_HomologacionRecetaElectronica] with(nolock) where [hre_codigo_externo]='" + (item.CodigoProducto ?? "").Replace("'", "''") + "' and [hre_id_receta]='" + (idservicio ?? "").Replace("'", "''") + "'");
                    // A null result from EjecutarConsulta counts as "no mapping", the same as an
                    // empty table.
                    if (dt != null)
                    {
                        if (dt.Rows.Count != 0)
                        {
                            // If several mapping rows match the product and service id, the first
                            // row returned wins.
                            item.CodigoFarmaenlace = dt.Rows[0]["hre_codigo"].ToString();
                        }
                    }
                }
                
                return cabecera_respuesta;
            }
            catch (Exception e)
            {

                // Every failure, whether from the SOAP call, the mapping or a query, reaches the
                // caller as an exception. Nothing is returned as a message.
                throw e;
            }
        }

        /// <summary>
        /// Returns the service's string reply, or the exception message on any failure. Both are
        /// plain strings, so the caller must tell success from failure by reading the text.
        /// </summary>
        public string ConfirmarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string aplicaexoneracion ,string token)
        {
            try
            {
                global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                // All arguments go through unchanged, including aplicaexoneracion as text and the
                // token from the earlier query.
                return serv.ConfirmarRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta, aplicaexoneracion, token);
            }
            catch (Exception e) { return e.Message; }

        }

        /// <summary>
        /// Follows the same pattern as ConfirmarRecetaMSP: the reply string on success, the
        /// exception message on failure.
        /// </summary>
        public string CancelarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string token)
        {
            try
            {
                global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                return serv.CancelarRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta, token);
            }
            catch (Exception e) { return e.Message; }
        }

        //INICIO METODOS INMEDICAL
        public EstructuraRecetaElectronica.MSP.CabeceraReceta ValidarOrdenAtencionInmedical(string cedulacliente, int ordenatencion, List<string> listproductos)
        {
            // Every failure is turned into a CabeceraReceta with Estado "0". This includes a null
            // listproductos and a reply with a null detalle. The method never throws.
            try
            {
                global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                // The product codes go to the service as an array. A null list throws here and
                // ends in the catch below.
                global::LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta respordeninmedical = serv.ValidarOrdenAtencionInmedical(cedulacliente, ordenatencion, listproductos.ToArray());

                // Only Estado, Token, mensaje, NombrePaciente and the product code and name per
                // line are copied. Quantities, prices and totals keep their default values.
                EstructuraRecetaElectronica.MSP.CabeceraReceta cabecera_respuesta = new CabeceraReceta
                {
                    Estado = respordeninmedical.Estado,
                    Token = respordeninmedical.Token,
                    mensaje = respordeninmedical.mensaje,
                    NombrePaciente = respordeninmedical.NombrePaciente,
                    detalle = respordeninmedical.detalle.Select(d => new DetalleReceta
                    {
                        CodigoProducto = d.CodigoProducto,
                        NombreProducto = d.NombreProducto
                    }).ToList()
                };

                return cabecera_respuesta;
            }
            catch (Exception e)
            {
                // The failure result gets an empty detalle list, not null, so callers can loop
                // over it without a null check.
                CabeceraReceta cabecera_respuesta = new CabeceraReceta
                {
                    Estado = "0",
                    mensaje = e.Message,
                    detalle = new List<DetalleReceta>()
                };
                return cabecera_respuesta;
            }
        }


        /// <summary>
        /// Each listadetalle entry must be "codigo|cantidad|precio". For example, "P01|2|3.50"
        /// gives CodigoProducto "P01", Cantidad 2 and Precio 3.50. Any exception ends as its
        /// message in the returned string.
        /// </summary>
        public string ConfirmarOrdenAtencionInmedical(int ordenatencion, string codautorizacion, string nro_factura, string nro_autorizacion, string direccionfarmacia, decimal totalfactura, List<string> listadetalle)
        {
            try
            {
                List<global::LogicaNegociosPV.Proxy.ws_pventa.DetalleReceta> detallerec = new List<global::LogicaNegociosPV.Proxy.ws_pventa.DetalleReceta>();

                // An entry with fewer than three parts throws IndexOutOfRangeException. A quantity
                // above 32767 overflows Int16. A price that the current culture cannot parse
                // throws FormatException. Each of these stops the loop before the service is
                // called.
                foreach (string item in listadetalle)
                {
                    // The entry is split again for each field, and only parts 0 to 2 are read, so
                    // any extra parts are ignored.
                    detallerec.Add(new LogicaNegociosPV.Proxy.ws_pventa.DetalleReceta
                    {
                        Cantidad = Convert.ToInt16(item.Split('|')[1]),
                        CodigoProducto = item.Split('|')[0],
                        Precio = Convert.ToDecimal(item.Split('|')[2])
                    });
                }
                // The service is reached only after every line has parsed, so a confirmation is
                // never sent with part of the detail missing.
                global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                return serv.ConfirmarOrdenAtencionInmedical(ordenatencion, codautorizacion, nro_factura, nro_autorizacion, direccionfarmacia, totalfactura, detallerec.ToArray());
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        //FIN METODOS INMEDICAL

        public EstructuraRecetaElectronica.GEN.RecetaGen ConsultaReceta(string numReceta, int idPARInstitucion, int idConvenio)
        {
            // res starts empty. The error paths set only res.result on it, so callers get a
            // RecetaGen with a result even when nothing else was filled.
            EstructuraRecetaElectronica.GEN.RecetaGen res = new EstructuraRecetaElectronica.GEN.RecetaGen();
            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            try
            {
                LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient serv = new global::LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                global::LogicaNegociosPV.Proxy.ws_pventa.RecetaGen datos_receta = serv.ConsultaReceta(numReceta, idPARInstitucion, idConvenio);
                // receta_c stays empty when the reply has no receta header. It is attached to the
                // result only in the branch that has items.
                EstructuraRecetaElectronica.GEN.RecetaCab receta_c = new EstructuraRecetaElectronica.GEN.RecetaCab();
                if (datos_receta != null)
                {
                    // The header fields are copied one by one into the GEN model.
                    if (datos_receta.receta != null)
                    {
                        receta_c.rec_receta = datos_receta.receta.rec_receta;
                        receta_c.rec_rucEmisorReceta = datos_receta.receta.rec_rucEmisorReceta;
                        receta_c.rec_idPaciente = datos_receta.receta.rec_idPaciente;
                        receta_c.rec_nombrePaciente = datos_receta.receta.rec_nombrePaciente;
                        receta_c.rec_telefonoPaciente = datos_receta.receta.rec_telefonoPaciente;
                        receta_c.rec_medico = datos_receta.receta.rec_medico;
                        receta_c.rec_nombreMedico = datos_receta.receta.rec_nombreMedico;
                        receta_c.rec_EspecialidadMedico = datos_receta.receta.rec_EspecialidadMedico;
                        receta_c.rec_copago = datos_receta.receta.rec_copago;
                        receta_c.rec_fecha = datos_receta.receta.rec_fecha;
                        receta_c.rec_filial = datos_receta.receta.rec_filial;
                        receta_c.rec_estado = datos_receta.receta.rec_estado;
                    }
                    // If datos_receta.result is null, the next line throws and the catch returns
                    // "Error: " plus the exception message.
                    EstructuraRecetaElectronica.GEN.Result result = new EstructuraRecetaElectronica.GEN.Result();
                    result.status = datos_receta.result.status;
                    result.mensaje = datos_receta.result.mensaje;
                    result.autorizacion = datos_receta.result.autorizacion;
                    // The reply takes one of three shapes. With neither titulares nor items, only
                    // result is returned. With titulares but no items, the titulares, result and
                    // tipo_facturacion are returned. With items, every section is returned,
                    // including the header and the diagnoses.
                    if (datos_receta.rec_items == null && datos_receta.rec_titular == null)
                    {
                        res = new EstructuraRecetaElectronica.GEN.RecetaGen
                        {
                            result = result,
                        };
                    }
                    else
                    {
                        // rec_titular is non-null here, because the test above has already
                        // excluded the case where both lists are null.
                        if (datos_receta.rec_items == null)
                        {
                            res = new EstructuraRecetaElectronica.GEN.RecetaGen
                            {
                                rec_titular = datos_receta.rec_titular.Select(r => new EstructuraRecetaElectronica.GEN.RecetaTitular
                                {
                                    ti_tipoident = r.ti_tipoident,
                                    ti_cedula = r.ti_cedula,
                                    ti_estado = r.ti_estado,
                                    ti_autnumcont = r.ti_autnumcont,
                                    ti_codplan = r.ti_codplan.ToString(),
                                    ti_autcodigo = r.ti_autcodigo,
                                    ti_nomplan = r.ti_nomplan,
                                    rec_dependiente = r.rec_dependiente.Select(sr => new EstructuraRecetaElectronica.GEN.RecetaDependiente
                                    {
                                        de_tipoident = sr.de_tipoident,
                                        de_cedula = sr.de_cedula,
                                        de_nombre = sr.de_nombre,
                                        de_mail = sr.de_mail,
                                        de_telefono = sr.de_telefono,
                                        de_tipo = sr.de_tipo,
                                        de_autcodigo = sr.de_autcodigo
                                    }).ToList(),
                                }).ToList(),
                                result = result,
                                tipo_facturacion = datos_receta.tipo_facturacion,
                            };
                        }
                        else
                        {
                            // rec_titular may be null on this path and is guarded. rec_dependiente
                            // and rec_diagnostico are not guarded, so a null in either ends in the
                            // catch.
                            res = new EstructuraRecetaElectronica.GEN.RecetaGen
                            {
                                rec_titular = datos_receta.rec_titular == null ? null : datos_receta.rec_titular.Select(r => new EstructuraRecetaElectronica.GEN.RecetaTitular
                                {
                                    ti_tipoident = r.ti_tipoident,
                                    ti_cedula = r.ti_cedula,
                                    ti_estado = r.ti_estado,
                                    ti_autnumcont = r.ti_autnumcont,
                                    ti_codplan = r.ti_codplan.ToString(),
                                    ti_autcodigo = r.ti_autcodigo,
                                    ti_nomplan = r.ti_nomplan,
                                    rec_dependiente = r.rec_dependiente.Select(sr => new EstructuraRecetaElectronica.GEN.RecetaDependiente
                                    {
                                        de_tipoident = sr.de_tipoident,
                                        de_cedula = sr.de_cedula,
                                        de_nombre = sr.de_nombre,
                                        de_mail = sr.de_mail,
                                        de_telefono = sr.de_telefono,
                                        de_tipo = sr.de_tipo,
                                        de_autcodigo = sr.de_autcodigo
                                    }).ToList(),
                                }).ToList(),
                                result = result,
                                tipo_facturacion = datos_receta.tipo_facturacion,
                                receta = receta_c,
                                rec_items = datos_receta.rec_items.Select(r => new EstructuraRecetaElectronica.GEN.RecetaDetalle
                                {
                                    rec_codigoProducto = r.rec_codigoProducto,
                                    rec_descripcionProducto = r.rec_descripcionProducto,
                                    rec_cantidad = r.rec_cantidad,
                                    rec_principioActivo = r.rec_principioActivo,
                                    rec_prioridad = r.rec_prioridad,
                                    rec_cantidadEntregada = r.rec_cantidadEntregada,
                                    rec_valor = r.rec_valor,
                                }).ToList(),
                                rec_diagnostico = datos_receta.rec_diagnostico.Select(d => new EstructuraRecetaElectronica.GEN.RecetaDiagnostico
                                {
                                    diag_codigo = d.diag_codigo,
                                    diag_nombre_diagnostico = d.diag_nombre_diagnostico
                                }).ToList()
                            };
                        }
                    }
                }
                else
                {
                    // A null reply becomes status false with a fixed message. No other field of
                    // res is set.
                    res.result = new EstructuraRecetaElectronica.GEN.Result();
                    res.result.status = false;
                    res.result.mensaje = " No se pudo recuperar correctamente la información.";
                }
                // res is replaced as a whole object only at the end of each branch, so an
                // exception inside an initializer leaves the initial empty res for the catch.
                return res;
            }
            catch (Exception ex)
            {
                // This overwrites only result, so the caller sees status false and "Error: "
                // followed by the exception text.
                res.result = new EstructuraRecetaElectronica.GEN.Result();
                res.result.status = false;
                res.result.mensaje = "Error: " + ex.Message;
                return res;
            }
        }

        /// <summary>
        /// This method has no try block. A null Data.rec_facturacion, rec_items or rec_diagnostico,
        /// or a failing SOAP call, throws to the caller. This differs from ConsultaReceta.
        /// </summary>
        public EstructuraRecetaElectronica.GEN.Result ConfirmacionReceta(EstructuraRecetaElectronica.GEN.RecetaGen Data, int idPARInstitucion, int idConvenio)
        {
            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            LogicaNegociosPV.Proxy.ws_pventa.RecetaFacturacion recetaFact = new global::LogicaNegociosPV.Proxy.ws_pventa.RecetaFacturacion
            {
                // Every billing field is copied. rec_facturacion must be set on Data before
                // calling.
                rec_receta = Data.rec_facturacion.rec_receta,
                autorizacion = Data.rec_facturacion.autorizacion,
                fecha_factura = Data.rec_facturacion.fecha_factura,
                nombre_oficina = Data.rec_facturacion.nombre_oficina,
                nombre_sucursal = Data.rec_facturacion.nombre_sucursal,
                serie_factura = Data.rec_facturacion.serie_factura,
                total_factura = Data.rec_facturacion.total_factura,
                valor_copago = Data.rec_facturacion.valor_copago,
                id_cliente = Data.rec_facturacion.id_cliente,
            };
            // recetaCre is always sent. When Data.rec_credito is null it goes out as an empty
            // object, not as null.
            LogicaNegociosPV.Proxy.ws_pventa.RecetaCredito recetaCre = new global::LogicaNegociosPV.Proxy.ws_pventa.RecetaCredito();
            if (Data.rec_credito != null)
            {
                recetaCre.de_celular = Data.rec_credito.de_celular;
                recetaCre.de_mail = Data.rec_credito.de_mail;
                recetaCre.cr_numtrans = Data.rec_credito.cr_numtrans;
                recetaCre.cr_autnumcont = Data.rec_credito.cr_autnumcont;
                recetaCre.cr_autnumplan = Data.rec_credito.cr_autnumplan;
                recetaCre.de_autcodigo = Data.rec_credito.de_autcodigo;
                recetaCre.ti_codigo = Data.rec_credito.ti_codigo;
                recetaCre.cr_autnumdiag = Data.rec_credito.cr_autnumdiag;
                recetaCre.cr_obs = Data.rec_credito.cr_obs;
                recetaCre.cr_fecaten = Data.rec_credito.cr_fecaten;
                recetaCre.cr_fecexp = Data.rec_credito.cr_fecexp;
            }
            LogicaNegociosPV.Proxy.ws_pventa.RecetaGen Datos = new global::LogicaNegociosPV.Proxy.ws_pventa.RecetaGen
            {
                // The request always has rec_titular set to null. Only the credit, billing, item
                // and diagnosis sections are sent.
                rec_credito = recetaCre,
                rec_titular = null,
                rec_facturacion = recetaFact,
                rec_items = Data.rec_items.Select(r => new LogicaNegociosPV.Proxy.ws_pventa.RecetaDetalle
                {
                    rec_codigoProducto = r.rec_codigoProducto,
                    rec_descripcionProducto = r.rec_descripcionProducto,
                    rec_cantidad = r.rec_cantidad,
                    rec_principioActivo = r.rec_principioActivo,
                    rec_prioridad = r.rec_prioridad,
                    rec_cantidadEntregada = r.rec_cantidadEntregada,
                    rec_valor = r.rec_valor,
                }).ToArray(),
                rec_diagnostico = Data.rec_diagnostico.Select(d => new LogicaNegociosPV.Proxy.ws_pventa.RecetaDiagnostico
                {
                    diag_codigo = d.diag_codigo,
                    diag_nombre_diagnostico = d.diag_nombre_diagnostico
                }).ToArray()
            };
            // The instance field token is sent. It must be assigned beforehand, or it goes out as
            // "".
            global::LogicaNegociosPV.Proxy.ws_pventa.Result r_valor = ServicioWEB.ConfirmacionReceta(Datos, idPARInstitucion, idConvenio, token);
            EstructuraRecetaElectronica.GEN.Result res = new EstructuraRecetaElectronica.GEN.Result();
            // A null reply becomes status false with a fixed message, so callers always get a
            // Result.
            if (r_valor != null)
            {
                res.autorizacion = r_valor.autorizacion;
                res.receta = r_valor.receta;
                res.status = r_valor.status;
                res.mensaje = r_valor.mensaje;
            }
            else
            {
                res.status = false;
                res.mensaje = "Consulta sin resultado. Verificar el servicio  ";
            }
            return res;
        }

        /// <summary>
        /// Sends the given Result to the service for cancellation and maps the reply back. There is
        /// no try block, so a service failure throws to the caller.
        /// </summary>
        public EstructuraRecetaElectronica.GEN.Result AnulacionReceta(EstructuraRecetaElectronica.GEN.Result Data, int idPARInstitucion, int idConvenio)
        {
            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            LogicaNegociosPV.Proxy.ws_pventa.Result dt = new global::LogicaNegociosPV.Proxy.ws_pventa.Result
            {
                autorizacion = Data.autorizacion,
                receta = Data.receta,
                status = Data.status,
                mensaje = Data.mensaje
            };
            // dt is replaced by the service reply. If the reply is null, reading its fields below
            // throws a NullReferenceException.
            dt = ServicioWEB.AnulacionReceta(dt, idPARInstitucion, idConvenio);

            EstructuraRecetaElectronica.GEN.Result res = new EstructuraRecetaElectronica.GEN.Result
            {
                autorizacion = dt.autorizacion,
                receta = dt.receta,
                status = dt.status,
                mensaje = dt.mensaje
            };
            return res;
        }

        /// <summary>
        /// This returns a pair: "OK" followed by the parsed prescription, or "ERROR" followed by
        /// the first RecetaID validation message from the error JSON, or the helper's own message
        /// when the reply is not that JSON.
        /// </summary>
        public List<object> obtenerReceta(string codigoReceta)
        {
            List<object> listado = new List<object>();
            EstructuraRecetaElectronica.BELMETRA.Receta recetaBELMETRA = new EstructuraRecetaElectronica.BELMETRA.Receta();
            // dt_reemplazo is rebuilt from scratch, dropping rows from earlier calls. The new
            // table stays in the field, where procesarReceta will reuse it.
            dt_reemplazo = new DataTable("dt_reemplazo");

            dt_reemplazo.Columns.Add(new DataColumn("valor1"));
            dt_reemplazo.Columns.Add(new DataColumn("valor2"));
            dt_reemplazo.Columns.Add(new DataColumn("valor3"));

            // One "url" replacement puts the prescription code into the configured method path.
            DataRow dr = dt_reemplazo.NewRow();
            dr[0] = "@codigoReceta";
            dr[1] = codigoReceta;
            dr[2] = "url";

            dt_reemplazo.Rows.Add(dr);

            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            // Calls the configured method "Receta" of the "BELMETRA" reference. dt_headers and
            // dt_param are sent as they stand, including any body row that procesarReceta left in
            // dt_param.
            object[] metodo = ServicioWEB.ejecutarMetodoPrestacionExterna("Receta", "BELMETRA", dt_reemplazo, dt_headers, dt_param);

            // This read is outside the try. An empty result array or a reply that is not a
            // DataTable throws to the caller instead of producing "ERROR".
            String respuesta = ((DataTable)metodo[0]).Rows[0][0].ToString();
            try
            {
                listado = new List<object>();
                // Any deserialization failure moves to the error path, where the same reply is
                // tried as error JSON.
                recetaBELMETRA = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.Receta>(respuesta);
                listado.Add("OK");
                listado.Add(recetaBELMETRA);
            }
            catch (Exception)
            {
                listado = new List<object>();
                EstructuraRecetaElectronica.BELMETRA.ErrorReceta vreceta = new EstructuraRecetaElectronica.BELMETRA.ErrorReceta();
                listado.Add("ERROR");
                try
                {
                    // If the error JSON has no responseException, no errors, or an empty RecetaID
                    // array, this throws. The raw reply text then becomes the message instead.
                    vreceta = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorReceta>(respuesta);
                    listado.Add(vreceta.responseException.exceptionMessage.errors.RecetaID[0]);
                }
                catch (Exception)
                {
                    listado.Add(respuesta);
                }
            }

            return listado;
        }

        /// <summary>
        /// This returns "OK" with the customer's prescriptions, or "ERROR" with the service's
        /// exception message, or with the helper's own message when the reply is not that JSON.
        /// </summary>
        public List<object> obtenerRecetasCliente(string idCliente)
        {
            List<object> listado = new List<object>();
            EstructuraRecetaElectronica.BELMETRA.RecetaCliente recetaClientBELMETRA = new EstructuraRecetaElectronica.BELMETRA.RecetaCliente();
            // The table is rebuilt the same way as in obtenerReceta, with "@codigoCliente" as the
            // only URL placeholder.
            dt_reemplazo = new DataTable("dt_reemplazo");

            dt_reemplazo.Columns.Add(new DataColumn("valor1"));
            dt_reemplazo.Columns.Add(new DataColumn("valor2"));
            dt_reemplazo.Columns.Add(new DataColumn("valor3"));

            DataRow dr = dt_reemplazo.NewRow();
            dr[0] = "@codigoCliente";
            dr[1] = idCliente;
            dr[2] = "url";

            dt_reemplazo.Rows.Add(dr);

            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            // Calls the configured method "Cliente" with the same shared header and parameter
            // tables.
            object[] metodo = ServicioWEB.ejecutarMetodoPrestacionExterna("Cliente", "BELMETRA", dt_reemplazo, dt_headers, dt_param);

            // As in obtenerReceta, this read sits outside the try, so a malformed result array
            // throws to the caller.
            String respuesta = ((DataTable)metodo[0]).Rows[0][0].ToString();
            try
            {
                listado = new List<object>();
                recetaClientBELMETRA = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.RecetaCliente>(respuesta);
                listado.Add("OK");
                listado.Add(recetaClientBELMETRA);
            }
            catch (Exception)
            {
                listado = new List<object>();
                EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta verror = new EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta();
                listado.Add("ERROR");
                try
                {
                    // If the error JSON has no "error" object, reading exceptionMessage throws,
                    // and the raw reply is used as the message.
                    verror = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta>(respuesta);
                    listado.Add(verror.error.exceptionMessage);
                }
                catch (Exception)
                {
                    listado.Add(respuesta);
                }
            }

            return listado;
        }

        /// <summary>
        /// Serializes datosEnvio, usually from convertirReceta, into the only dt_param row and
        /// calls the configured "Confirmar" method. Returns "OK" with the parsed reply when its
        /// code is 200. Otherwise returns "ERROR" with the service message or the raw reply.
        /// </summary>
        public List<object> procesarReceta(EstructuraRecetaElectronica.BELMETRA.EnvioVenta datosEnvio)
        {
            List<object> listado = new List<object>();
            EstructuraRecetaElectronica.BELMETRA.RespuestaEnvio respReceta = new EstructuraRecetaElectronica.BELMETRA.RespuestaEnvio();
            // Clearing stops a body from an earlier call being sent twice. The new row stays in
            // dt_param afterwards and goes out with later BELMETRA calls too.
            dt_param.Rows.Clear();
            String jsonDatosEnvio = "";
            jsonDatosEnvio = JsonConvert.SerializeObject(datosEnvio);

            // The parameter name carries the content type, and the type "body" marks the row as
            // the request body. This matches how ejecutarMetodoPrestacionExterna adds body
            // parameters.
            DataRow dr = dt_param.NewRow();
            dr["ppe_nombre_parametro"] = "application/json";
            dr["ppe_valor_parametro"] = jsonDatosEnvio;
            dr["ppe_tipo_parametro"] = "body";

            dt_param.Rows.Add(dr);
            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();

            // dt_reemplazo is whatever the last obtenerReceta, obtenerRecetasCliente or
            // obtenerRecetaPDF call left. If none ran, it is the constructor's empty table.
            object[] metodo = ServicioWEB.ejecutarMetodoPrestacionExterna("Confirmar", "BELMETRA", dt_reemplazo, dt_headers, dt_param);
            String respuesta = ((DataTable)metodo[0]).Rows[0][0].ToString();
            try
            {
                listado = new List<object>();
                respReceta = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.RespuestaEnvio>(respuesta);
                // Only code 200 counts as success. A reply that parses but carries another code is
                // read a second time as an error reply.
                if (respReceta.code == 200)
                {
                    listado.Add("OK");
                    listado.Add(respReceta);
                }
                else
                {
                    listado = new List<object>();
                    EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta verror = new EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta();
                    // If this second parse fails or has no "error", the exception reaches the
                    // outer catch. That catch tries the same parse again and then falls back to
                    // the raw reply text.
                    verror = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta>(respuesta);
                    listado.Add("ERROR");
                    listado.Add(verror.error.exceptionMessage);
                }
            }
            catch (Exception)
            {
                listado = new List<object>();
                EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta verror = new EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta();
                listado.Add("ERROR");
                try
                {
                    verror = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorEnvioVenta>(respuesta);
                    listado.Add(verror.error.exceptionMessage);
                }
                catch (Exception)
                {
                    listado.Add(respuesta);
                }
            }
            // The list always has exactly two items: a status string, then a payload or a message.
            return listado;
        }

        /// <summary>
        /// Builds the BELMETRA sale from the first row of dt_cabecera and every row of dt_detalles.
        /// Numbers and dates are parsed from their text with the current culture. A missing column
        /// or an unparsable value throws to the caller.
        /// </summary>
        public EstructuraRecetaElectronica.BELMETRA.EnvioVenta convertirReceta(DataTable dt_cabecera, DataTable dt_detalles)
        {
            List<DetalleMedicina> dtos = new List<DetalleMedicina>();
            DetalleMedicina dtoMedicina;
            // Each detail row needs nombre_producto, cantidad and precio_unitario. Zero rows give
            // an empty medicine_details list.
            for (int fila = 0; fila < dt_detalles.Rows.Count; fila++)
            {
                dtoMedicina = new DetalleMedicina();
                dtoMedicina.medicine_name = dt_detalles.Rows[fila]["nombre_producto"].ToString();
                // Quantities must be whole numbers. A value such as "2.0" throws FormatException
                // here.
                dtoMedicina.quantity = Convert.ToInt32(dt_detalles.Rows[fila]["cantidad"].ToString());
                dtoMedicina.unit_price = Convert.ToDecimal(dt_detalles.Rows[fila]["precio_unitario"].ToString());
                dtos.Add(dtoMedicina);
            }
            VentaDetalle detalleVenta = new VentaDetalle();
            detalleVenta.medicine_details = dtos;
            String jsonDetalleVenta = "";
            // The detail goes in as a JSON string, not as an object. When procesarReceta
            // serializes the sale, prescriptionDetail becomes an escaped string inside the outer
            // JSON. For example, two rows give {"medicine_details":[{...},{...}]} as text.
            jsonDetalleVenta = JsonConvert.SerializeObject(detalleVenta);

            EstructuraRecetaElectronica.BELMETRA.EnvioVenta datosEnvio = new EstructuraRecetaElectronica.BELMETRA.EnvioVenta();
            // Only the first header row is read. An empty dt_cabecera throws
            // IndexOutOfRangeException.
            datosEnvio.idPrescripcion = dt_cabecera.Rows[0]["serieReceta"].ToString();
            datosEnvio.invoiceDate = Convert.ToDateTime(dt_cabecera.Rows[0]["fechaFactura"].ToString());
            datosEnvio.invoiceSerie = dt_cabecera.Rows[0]["serieFactura"].ToString();
            datosEnvio.invoiceIva = Convert.ToDecimal(dt_cabecera.Rows[0]["totalIva"].ToString());
            datosEnvio.invoiceTotal = Convert.ToDecimal(dt_cabecera.Rows[0]["totalVenta"].ToString());
            datosEnvio.invoiceRuc = dt_cabecera.Rows[0]["numeroCliente"].ToString();
            datosEnvio.invoiceClient = dt_cabecera.Rows[0]["nombreCliente"].ToString();
            datosEnvio.prescriptionDetail = jsonDetalleVenta;
            // requestDate comes from fechaConsulta and invoiceDate from fechaFactura. Both go
            // through Convert.ToDateTime with the current culture.
            datosEnvio.requestDate = Convert.ToDateTime(dt_cabecera.Rows[0]["fechaConsulta"].ToString());
            return datosEnvio;
        }

        /// <summary>
        /// Returns "OK" with the PDF content, or an error status with a message. The status may be
        /// "ERROR" or "Error".
        /// </summary>
        public List<object> obtenerRecetaPDF(string codigoReceta)
        {
            List<object> listado = new List<object>();
            EstructuraRecetaElectronica.BELMETRA.Receta recetaBELMETRA = new EstructuraRecetaElectronica.BELMETRA.Receta();
            // The table is rebuilt as in obtenerReceta, using the same "@codigoReceta" URL
            // placeholder.
            dt_reemplazo = new DataTable("dt_reemplazo");

            dt_reemplazo.Columns.Add(new DataColumn("valor1"));
            dt_reemplazo.Columns.Add(new DataColumn("valor2"));
            dt_reemplazo.Columns.Add(new DataColumn("valor3"));

            DataRow dr = dt_reemplazo.NewRow();
            dr[0] = "@codigoReceta";
            dr[1] = codigoReceta;
            dr[2] = "url";

            dt_reemplazo.Rows.Add(dr);

            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ServicioWEB = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            // Calls the configured "RecetaPDF" method. The PDF, if any, is looked for among the
            // returned tables further down.
            object[] metodo = ServicioWEB.ejecutarMetodoPrestacionExterna("RecetaPDF", "BELMETRA", dt_reemplazo, dt_headers, dt_param);

            // The first table's message is read outside the try, so a malformed result array
            // throws to the caller.
            String respuesta = ((DataTable)metodo[0]).Rows[0][0].ToString();
            try
            {
                // The keys are checked with single quotes because the reply text has its double
                // quotes turned into single quotes before it reaches this method.
                if (respuesta.Contains("'reason':"))
                {
                    String valorreason = "";
                    listado = new List<object>();
                    EstructuraRecetaElectronica.BELMETRA.ErrorRecetasPDF verror = new EstructuraRecetaElectronica.BELMETRA.ErrorRecetasPDF();
                    verror = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorRecetasPDF>(respuesta);
                    listado.Add("ERROR");
                    List<EstructuraRecetaElectronica.BELMETRA.exceptionMessagePDF> lst = verror.error.exceptionMessage;
                    // The reasons are joined as " A, B,". The last character is then cut, giving "
                    // A, B". An empty list makes Substring(0, -1) throw, and the catch returns
                    // "ERROR" with that exception message.
                    foreach (var item in lst)
                    {
                        valorreason = valorreason + " " + item.reason.ToString() + ",";
                    }
                    listado.Add(valorreason.Substring(0, valorreason.Length - 1).ToString());
                }
                else if (respuesta.Contains("'isError':"))
                {
                    listado = new List<object>();
                    EstructuraRecetaElectronica.BELMETRA.ErrorRespRecetaPDF verror = new EstructuraRecetaElectronica.BELMETRA.ErrorRespRecetaPDF();
                    verror = JsonConvert.DeserializeObject<EstructuraRecetaElectronica.BELMETRA.ErrorRespRecetaPDF>(respuesta);
                    listado.Add("ERROR");
                    listado.Add(verror.error.exceptionMessage);
                }
                else
                {
                    // With no error markers, the PDF must come in a separate table named
                    // "dt_archivo". In the local ejecutarMetodoPrestacionExterna, that table's
                    // "valor" holds the bytes as hyphen-separated hex from BitConverter.
                    string banderaEncontro = "N";
                    // A single returned table can only be the message table, so the search runs
                    // only when there are more tables.
                    if (metodo.Length > 1)
                    {
                        // Every entry is cast to DataTable. The first table named "dt_archivo"
                        // wins, and its text replaces respuesta.
                        for (int m = 0; m < metodo.Length; m++)
                        {
                            if (((DataTable)metodo[m]).TableName.Equals("dt_archivo"))
                            {
                                respuesta = ((DataTable)metodo[m]).Rows[0]["valor"].ToString();
                                banderaEncontro = "S";
                                break;
                            }
                        }
                    }
                    if (banderaEncontro.Equals("N"))
                    {
                        listado = new List<object>();
                        // The status string here is "Error", not the "ERROR" used by the other
                        // branches.
                        listado.Add("Error");
                        // "ERROR|" and "ERROR |" are the prefixes that
                        // ejecutarMetodoPrestacionExterna puts on its own failure messages. Those
                        // messages are appended so the cause is shown. Any other text is dropped.
                        if (respuesta.Contains("ERROR|") || respuesta.Contains("ERROR |"))
                            listado.Add("no se obtuvo respuesta de receta en PDF. " + respuesta);
                        else
                            listado.Add("no se obtuvo respuesta de receta en PDF.");
                    }
                    else
                    {
                        // respuesta now holds the "valor" text of the dt_archivo table, not the
                        // message from the first table.
                        listado = new List<object>();
                        listado.Add("OK");
                        listado.Add(respuesta);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception from the parsing above becomes "ERROR" with its message, so this
                // method returns the two-item list for every failure after the reply has been
                // read.
                listado = new List<object>();
                listado.Add("ERROR");
                listado.Add(ex.Message);
            }

            return listado;
        }

        /// <summary>
        /// Runs a configured REST call without the SOAP layer. The name in pex_detalle finds the
        /// reference and its base URL. The method name then selects the resource, verb, parameters
        /// and headers. The reply comes back as a list of tables. Its first table, "dt_resp",
        /// always has one "mensaje" row. A "dt_headers" table and a "dt_archivo" table may follow.
        /// Each configuration failure returns only "dt_resp", with a message starting "ERROR|".
        /// </summary>
        public List<DataTable> ejecutarMetodoPrestacionExterna(string nombreMetodo, string referencia, DataTable dt_reemplazos, DataTable dt_cabeceras_nuevas, DataTable dt_parametros_nuevos)
        {
            // Every step writes a Warning-level entry under "PUNTOVENTA". These entries trace the
            // call's progress and do not mean that something went wrong.
            EventLog log = new EventLog();
            log.Source = "PUNTOVENTA";
            // This only logs whether the caller sent header rows. The flow does not depend on it.
            if (dt_cabeceras_nuevas != null)
            {
                if (dt_cabeceras_nuevas.Rows.Count > 0)
                {
                    log.WriteEntry("OK" + nombreMetodo, EventLogEntryType.Warning);
                }
                else
                {
                    log.WriteEntry("ERROR" + nombreMetodo, EventLogEntryType.Warning);
                }
            }
            else
            {
                log.WriteEntry("ERROR" + nombreMetodo, EventLogEntryType.Warning);
            }
            List<DataTable> listadoRetorno = new List<DataTable>();
            listadoRetorno.Clear();
            string respuesta = "";
            // This single-row table is the first item of every returned list. Callers read its
            // first cell as the reply text.
            DataTable dt_respuesta = new DataTable("dt_resp");
            dt_respuesta.Columns.Add(new DataColumn("mensaje"));

            DataRow dr_respuesta = dt_respuesta.NewRow();
            // Quotes in the reference are doubled, so the value stays one SQL string literal. Only
            // the first matching row is used.
            DataTable dt_referencia = factPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[par].[tbl_PrestacionExterna] with (nolock) where pex_detalle='" + (referencia ?? "").Replace("'", "''") + "'");
            if (dt_referencia != null && dt_referencia.Rows.Count > 0)
            {
                // idReferencia passes through Convert.ToInt32, so the next three queries put only
                // an integer into their SQL text.
                int idReferencia = Convert.ToInt32(dt_referencia.Rows[0]["pex_id_referencia"].ToString());
                string urlServicio = dt_referencia.Rows[0]["pex_url_servicio"].ToString();
                DataTable dt_metodo = factPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[par].[tbl_MetodoPrestacionExterna] with (nolock) where mpe_id_referencia=" + idReferencia.ToString() + " and mpe_nombre_metodo='" + (nombreMetodo ?? "").Replace("'", "''") + "'");
                // Parameters and headers are loaded for the whole reference. They are filtered by
                // method id further down.
                DataTable dt_parametros = factPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[par].[tbl_ParametroPrestacionExterna] with (nolock) where ppe_id_referencia=" + idReferencia.ToString() + "");
                DataTable dt_cabecera = factPV.EjecutarConsulta("select * from [EasyGestionEmpresarial].[par].[tbl_CabeceraPrestacionExterna] with (nolock) where cpe_id_referencia=" + idReferencia.ToString() + "");
                if (dt_metodo != null && dt_metodo.Rows.Count > 0)
                {
                    // The RowFilter repeats the name condition of the query. Later reads use
                    // dt_metodo.Rows[0], the first query row, not the filtered view.
                    dt_metodo.DefaultView.RowFilter = "mpe_nombre_metodo='" + (nombreMetodo ?? "").Replace("'", "''") + "'";
                    if (dt_metodo.DefaultView.ToTable().Rows.Count > 0)
                    {
                        log.WriteEntry("Entra a método: " + nombreMetodo, EventLogEntryType.Warning);
                        log.WriteEntry("url método: " + urlServicio, EventLogEntryType.Warning);
                        // The resource path, method id, verb, header handling and response type
                        // all come from this one configuration row.
                        string urlMetodo = dt_metodo.Rows[0]["mpe_url_metodo"].ToString();
                        int idMetodo = Convert.ToInt32(dt_metodo.Rows[0]["mpe_id_metodo"].ToString());
                        string tipoMetodo = dt_metodo.Rows[0]["mpe_tipo_metodo"].ToString();

                        //restSharp
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                        // This callback accepts a server certificate only when there are no SSL
                        // policy errors. ServicePointManager settings are process-wide, so this
                        // and the TLS 1.2 setting above apply to every later request in the
                        // process.
                        ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, ssl) => { return ssl == SslPolicyErrors.None; };
                        log.WriteEntry("Obtiene datos método: " + nombreMetodo, EventLogEntryType.Warning);
                        // Every "url" row replaces all occurrences of its placeholder in the
                        // resource, and rows are applied in order. Values go in as given, with no
                        // URL encoding.
                        for (int i = 0; i < dt_reemplazos.Rows.Count; i++)
                        {
                            if (dt_reemplazos.Rows[i][2].ToString().Equals("url"))
                                urlMetodo = urlMetodo.Replace(dt_reemplazos.Rows[i][0].ToString(), dt_reemplazos.Rows[i][1].ToString());
                        }
                        log.WriteEntry("Realiza reemplazos método: " + urlMetodo, EventLogEntryType.Warning);
                        RestSharp.Serialization.Json.JsonDeserializer deserial = new RestSharp.Serialization.Json.JsonDeserializer();
                        // The filters select the rows for this method only. ToTable copies them,
                        // so the body replacements below change the copy and not dt_parametros.
                        dt_parametros.DefaultView.RowFilter = "ppe_id_metodo=" + idMetodo;
                        DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
                        dt_cabecera.DefaultView.RowFilter = "cpe_id_metodo=" + idMetodo;
                        DataTable dt_cabeceraLocal = dt_cabecera.DefaultView.ToTable();

                        // The client holds the reference's base URL, and the request carries the
                        // method's relative resource.
                        RestSharp.RestClient client = new RestSharp.RestClient(urlServicio);
                        deserial = new RestSharp.Serialization.Json.JsonDeserializer();
                        // If mpe_tipo_metodo is neither "POST" nor "GET", this parameterless
                        // request stays in use. It has an empty resource and RestSharp's default
                        // GET.
                        RestSharp.RestRequest request = new RestSharp.RestRequest();
                        if (tipoMetodo.Equals("POST"))
                        {
                            request = new RestSharp.RestRequest(urlMetodo, Method.POST);
                        }
                        else if (tipoMetodo.Equals("GET"))
                        {
                            request = new RestSharp.RestRequest(urlMetodo, Method.GET);
                        }
                        
                        log.WriteEntry("Llena cabeceras método", EventLogEntryType.Warning);
                        // The configured headers are added first and the caller's
                        // dt_cabeceras_nuevas second, so the caller's rows follow the configured
                        // ones.
                        if (dt_cabeceraLocal != null && dt_cabeceraLocal.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_cabeceraLocal.Rows.Count; i++)
                            {
                                request.AddHeader(dt_cabeceraLocal.Rows[i]["cpe_nombre_cabecera"].ToString(), dt_cabeceraLocal.Rows[i]["cpe_valor_cabecera"].ToString());
                            }
                        }
                        log.WriteEntry("Llena cabeceras método 2 - ", EventLogEntryType.Warning);
                        // dt_cabeceras_nuevas may be null. Only non-null tables with rows add
                        // headers.
                        if (dt_cabeceras_nuevas == null)
                            log.WriteEntry("esta nula ", EventLogEntryType.Warning);
                        if (dt_cabeceras_nuevas != null)
                        {
                            if (dt_cabeceras_nuevas.Rows.Count > 0)
                            {
                                log.WriteEntry("Llena cabeceras método 2 cab", EventLogEntryType.Warning);
                                for (int i = 0; i < dt_cabeceras_nuevas.Rows.Count; i++)
                                {
                                    log.WriteEntry("entra for", EventLogEntryType.Warning);
                                    log.WriteEntry(dt_cabeceras_nuevas.Rows[i]["cpe_nombre_cabecera"].ToString(), EventLogEntryType.Warning);
                                    request.AddHeader(dt_cabeceras_nuevas.Rows[i]["cpe_nombre_cabecera"].ToString(), dt_cabeceras_nuevas.Rows[i]["cpe_valor_cabecera"].ToString());
                                }
                            }
                        }
                        log.WriteEntry("Llena parametros método", EventLogEntryType.Warning);
                        if (dt_parametrosLocal != null && dt_parametrosLocal.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
                            {
                                string tipoParametro = dt_parametrosLocal.Rows[i]["ppe_tipo_parametro"].ToString();
                                // Only configured "body" rows get replacements, from the "body"
                                // rows of dt_reemplazos. Every occurrence of each placeholder is
                                // replaced in order.
                                if (tipoParametro.Equals("body"))
                                {
                                    for (int k = 0; k < dt_reemplazos.Rows.Count; k++)
                                    {
                                        if (dt_reemplazos.Rows[k][2].ToString().Equals("body"))
                                            dt_parametrosLocal.Rows[i]["ppe_valor_parametro"] = dt_parametrosLocal.Rows[i]["ppe_valor_parametro"].ToString().Replace(dt_reemplazos.Rows[k][0].ToString(), dt_reemplazos.Rows[k][1].ToString());
                                    }
                                    // As RequestBody, the parameter name serves as the content
                                    // type and the value as the raw body.
                                    request.AddParameter(dt_parametrosLocal.Rows[i]["ppe_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["ppe_valor_parametro"].ToString(), ParameterType.RequestBody);
                                }
                                else
                                    request.AddParameter(dt_parametrosLocal.Rows[i]["ppe_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["ppe_valor_parametro"].ToString());
                                // Only the parameter name is logged, not its value.
                                log.WriteEntry("Parametro- " + dt_parametrosLocal.Rows[i]["ppe_nombre_parametro"].ToString(), EventLogEntryType.Warning);
                            }
                        }
                        log.WriteEntry("Pasa parametros método", EventLogEntryType.Warning);
                        // The caller's parameters get no placeholder replacement. A "body" row is
                        // added as the request body, and any other row with RestSharp's default
                        // parameter type.
                        if (dt_parametros_nuevos != null)
                        {
                            if (dt_parametros_nuevos.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt_parametros_nuevos.Rows.Count; i++)
                                {
                                    string tipoParametro = dt_parametros_nuevos.Rows[i]["ppe_tipo_parametro"].ToString();
                                    if (tipoParametro.Equals("body"))
                                        request.AddParameter(dt_parametros_nuevos.Rows[i]["ppe_nombre_parametro"].ToString(), dt_parametros_nuevos.Rows[i]["ppe_valor_parametro"].ToString(), ParameterType.RequestBody);
                                    else
                                        request.AddParameter(dt_parametros_nuevos.Rows[i]["ppe_nombre_parametro"].ToString(), dt_parametros_nuevos.Rows[i]["ppe_valor_parametro"].ToString());
                                }
                            }
                        }
                        log.WriteEntry("Después de actualizar parámetros método", EventLogEntryType.Warning);
                        log.WriteEntry("urlFinal " + request.Resource, EventLogEntryType.Warning);
                        // The HTTP status code is never checked. An error reply's content goes
                        // down the same path as a success.
                        IRestResponse response = client.Execute(request);
                        Console.WriteLine(response.Content);
                        log.WriteEntry("Consultó datos método", EventLogEntryType.Warning);
                        try
                        {
                            log.WriteEntry("Respuesta servicio - " + response.Content, EventLogEntryType.Warning);
                        }
                        catch { }
                        // Content must be at least three characters long. Shorter content,
                        // including "" and "{}", takes the no-response branch.
                        if (response.Content.Length - 2 > 0)
                        {
                            log.WriteEntry("Entra a convertir contrato", EventLogEntryType.Warning);
                            // The first and last characters are cut and then replaced by braces.
                            // For example, {"a":1} becomes "a":1 and then {"a":1} again. An array
                            // [1,2] becomes {1,2}.
                            response.Content = response.Content.Substring(1, response.Content.Length - 2);
                            string json_response_consulta = "{" + response.Content.ToString() + "}";
                            // Every double quote becomes a single quote. Callers depend on this
                            // when they search for "'reason':" and "'isError':", and
                            // Newtonsoft.Json still reads single-quoted JSON. Apostrophes in values
                            // are escaped first so those strings stay whole.
                            json_response_consulta = json_response_consulta.Replace("'", "\\'").Replace("\"", "'");
                            try
                            {
                                log.WriteEntry("json_response_consulta - " + json_response_consulta, EventLogEntryType.Warning);
                            }
                            catch { }
                           
                                // The converted text is the message for the caller. If it cannot
                                // be stored, a fixed "ERROR|" message takes its place.
                                try
                                {
                                    dr_respuesta["mensaje"] = json_response_consulta;
                                }
                                catch (Exception ex_consult)
                                {
                                    log.WriteEntry("json_final - "+ex_consult.Message.ToString(), EventLogEntryType.Warning);
                                    dr_respuesta["mensaje"] = "ERROR|No se pudo leer json final.";
                                }
                            
                            // The response table is added before any header or file tables, so it
                            // stays first in the list.
                            dt_respuesta.Rows.Add(dr_respuesta);
                            listadoRetorno.Add(dt_respuesta);
                        }
                        else
                        {
                            // With no usable content, a method that does not handle headers
                            // returns an "ERROR |" message. A method that does handle headers
                            // returns an empty message, and the headers table added below carries
                            // the reply.
                            if (!dt_metodo.Rows[0]["mpe_maneja_header"].ToString().Equals("S"))
                            {
                                dr_respuesta["mensaje"] = "ERROR |No se obtuvo respuesta de servicio.";
                                dt_respuesta.Rows.Add(dr_respuesta);
                                listadoRetorno.Add(dt_respuesta);
                            }
                            else
                            {
                                dr_respuesta["mensaje"] = "";
                                dt_respuesta.Rows.Add(dr_respuesta);
                                listadoRetorno.Add(dt_respuesta);
                            }
                        }
                       
                        // When mpe_maneja_header is "S", every response header becomes a
                        // "nombre"/"valor" row. The table is added only if the response has at
                        // least one header.
                        if (dt_metodo.Rows[0]["mpe_maneja_header"].ToString().Equals("S"))
                        {
                            if (response.Headers.Count > 0)
                            {
                                System.Data.DataTable dtHeaders = new System.Data.DataTable("dt_headers");
                                dtHeaders.Columns.Add(new DataColumn("nombre"));
                                dtHeaders.Columns.Add(new DataColumn("valor"));
                                foreach (Parameter itemHeader in response.Headers)
                                {
                                    DataRow drHeader = dtHeaders.NewRow();
                                    drHeader["nombre"] = itemHeader.Name;
                                    drHeader["valor"] = itemHeader.Value;
                                    dtHeaders.Rows.Add(drHeader);
                                }
                                listadoRetorno.Add(dtHeaders);
                            }
                        }
                        // A failure while building the file table, such as null RawBytes, is
                        // swallowed, and the list is returned without that table.
                        try
                        {
                            if (!dt_metodo.Rows[0]["mpe_tipo_respuesta"].ToString().Equals(""))
                            {
                                // For "PDF" responses with more than two bytes, the raw body
                                // becomes hex text. For example, bytes 0x0A and 0xFF become
                                // "0A-FF". obtenerRecetaPDF finds this text in the "valor" cell of
                                // "dt_archivo".
                                if (dt_metodo.Rows[0]["mpe_tipo_respuesta"].ToString().Equals("PDF"))
                                {
                                    if (response.RawBytes.Length > 2)
                                    {
                                        System.Data.DataTable dt_pdfByte = new System.Data.DataTable("dt_archivo");
                                        dt_pdfByte.Columns.Add(new DataColumn("nombre"));
                                        dt_pdfByte.Columns.Add(new DataColumn("valor"));
                                        DataRow drpdf = dt_pdfByte.NewRow();
                                        drpdf["nombre"] = "pdfByte";
                                        drpdf["valor"] = BitConverter.ToString(response.RawBytes);
                                        dt_pdfByte.Rows.Add(drpdf);
                                        listadoRetorno.Add(dt_pdfByte);
                                    }
                                }
                            }
                        }
                        catch { }

                        // The list order is "dt_resp", then "dt_headers" if added, then
                        // "dt_archivo" if added.
                        return listadoRetorno;
                    }
                    else
                    {
                        // This branch runs only if the in-memory name filter drops every row the
                        // name query returned.
                        dr_respuesta["mensaje"] = "ERROR|No existe un método registrado con el nombre de Referencia:" + nombreMetodo;
                        dt_respuesta.Rows.Add(dr_respuesta);
                        listadoRetorno.Add(dt_respuesta);
                        return listadoRetorno;
                    }

                }
                else
                {
                    // Reached when the reference exists but the method query returned null or no
                    // rows.
                    dr_respuesta["mensaje"] = "ERROR|No existe métodos asignados para la referencia.";
                    dt_respuesta.Rows.Add(dr_respuesta);
                    listadoRetorno.Add(dt_respuesta);
                    return listadoRetorno;
                }
            }
            else
            {                
                // Reached when the reference query returned null or no row for the given
                // pex_detalle. No method, parameter or header query runs.
                dr_respuesta["mensaje"] = "ERROR|No existe información de referencia.";
                dt_respuesta.Rows.Add(dr_respuesta);
                listadoRetorno.Add(dt_respuesta);
                return listadoRetorno;
            }
        }
    }
}
