/*
 * Calls a health-coverage service through a FacturacionPV proxy that is built once per instance.
 * Each call sends a client validation or a cancellation as a hand-built XML string, reads the
 * status from the first child element of the reply, and returns a pipe-separated result. When the
 * reply parses and has the expected children, grabarlog writes an audit row to
 * PV_AUTORIZACION_SALUD; a public variant of that logger sets a fixed lab type. The public
 * validate and cancel methods return errors as "ERROR|" text rather than throwing, and logging
 * failures are ignored.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;

namespace FormasPago
{
    public class ConvenioWebs
    {
        private LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public ConvenioWebs(string UbicacionLogicaNegocios, object ConexionComponente)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, ConexionComponente);
        }

        /// <summary>
        /// When the first child of the reply is "1", returns "OK|" plus the third child; otherwise
        /// returns "ERROR|" plus the second child. Both outcomes are logged as GENERADO, with the
        /// returned text as the authorization.
        /// </summary>
        public string validarClienteSalud(string numerocliente, string tipocliente, string caja,string usuario, string oficina, string factura)
        {
            try 
            { 
            // Type R is sent as type C using only the first ten characters: "0102030405001"
            // becomes "0102030405". A shorter number makes Substring throw, which ends as an
            // "ERROR|" result.
            if (tipocliente.Equals("R"))
            {
                tipocliente = "C";
                numerocliente = numerocliente.Substring(0, 10);
            }
            string mensaje;
            mensaje = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><cliente><tipo_idcliente>" + tipocliente + "</tipo_idcliente><numero_idcliente>" + numerocliente + "" +
                "</numero_idcliente><oficina>" + oficina + "</oficina><usuario>" + usuario + "</usuario><puntoventa>" + caja + "</puntoventa></cliente>";
            // An exception from the proxy, from LoadXml on a malformed reply, or from a reply with
            // too few child elements skips logging and goes to the catch below.
            string xmlrespuesta = facturaPV.validarClienteServicio(mensaje);
            XmlDocument doc=new XmlDocument ();
            doc.LoadXml(xmlrespuesta);
            if (doc.DocumentElement.ChildNodes[0].InnerXml.Equals("1"))
            {
                grabarlog(usuario, factura, numerocliente, tipocliente, "GENERADO", doc.DocumentElement.ChildNodes[2].InnerXml, oficina, caja, mensaje, xmlrespuesta);
                return "OK|"+doc.DocumentElement.ChildNodes[2].InnerXml;
            }
            else
            {
                grabarlog(usuario, factura, numerocliente, tipocliente, "GENERADO", doc.DocumentElement.ChildNodes[1].InnerXml, oficina, caja, mensaje, xmlrespuesta);
                return "ERROR|" + doc.DocumentElement.ChildNodes[1].InnerXml;
            }
              }
            catch(Exception ex)
              {
                return "ERROR|" + ex.Message;
            }
    }
        /// <summary>
        /// The TOP 0 query returns no data but supplies the table's columns. The row is filled and
        /// added, id_salud is then made auto-increment and primary key, and a copy of the table
        /// goes to GrabarBarrasDescuento. Every exception is swallowed, so a failed log never
        /// reaches or changes the caller's result.
        /// </summary>
        private void grabarlog(string usuario,string factura,string numero_idcliente,string tipoidcliente,string estado,string autorizacion,
            string oficina,string caja,string xml_envio,string xml_recibido)
        {
            try
            {
                DataTable dtAutorizacionSalud = facturaPV.EjecutarConsulta("select top 0* from PV_AUTORIZACION_SALUD with(nolock)");
                dtAutorizacionSalud.TableName = "PV_AUTORIZACION_SALUD";
                DataRow nuevafila = dtAutorizacionSalud.NewRow();
                // The row gets 1 here before the column is marked AutoIncrement, so that value
                // stays in the table that is passed on.
                nuevafila["id_salud"] = 1;
                nuevafila["usuario"] = usuario;
                nuevafila["fecha"] = System.DateTime.Now;
                nuevafila["serie_factura"] = factura;
                nuevafila["numero_idcliente"] = numero_idcliente;
                nuevafila["tipo_idcliente"] = tipoidcliente;
                nuevafila["estado"] = estado;
                nuevafila["Autorizacion"] = autorizacion;
                nuevafila["oficina"] = oficina;
                nuevafila["caja"] = caja;
                nuevafila["xml_enviado"] = xml_envio;
                nuevafila["xml_recibido"] = xml_recibido;
                dtAutorizacionSalud.Rows.Add(nuevafila);
                dtAutorizacionSalud.Columns["id_salud"].AutoIncrement = true;
                dtAutorizacionSalud.PrimaryKey = new DataColumn[] { dtAutorizacionSalud.Columns["id_salud"] };
                facturaPV.GrabarBarrasDescuento(dtAutorizacionSalud.Copy());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Works like grabarlog but is public and also sets pas_tipo_laboratorio to GESTIONA. That
        /// column must exist in the queried table, or the catch drops the row without notice.
        /// </summary>
        public void grabarlogCheque(string usuario, string factura, string numero_idcliente, string tipoidcliente, string estado, string autorizacion,
    string oficina, string caja, string xml_envio, string xml_recibido)
        {
            try
            {
                DataTable dtAutorizacionSalud = facturaPV.EjecutarConsulta("select top 0* from PV_AUTORIZACION_SALUD with(nolock)");
                dtAutorizacionSalud.TableName = "PV_AUTORIZACION_SALUD";
                DataRow nuevafila = dtAutorizacionSalud.NewRow();
                nuevafila["id_salud"] = 1;
                nuevafila["usuario"] = usuario;
                nuevafila["fecha"] = System.DateTime.Now;
                nuevafila["serie_factura"] = factura;
                nuevafila["numero_idcliente"] = numero_idcliente;
                nuevafila["tipo_idcliente"] = tipoidcliente;
                nuevafila["estado"] = estado;
                nuevafila["Autorizacion"] = autorizacion;
                nuevafila["oficina"] = oficina;
                nuevafila["caja"] = caja;
                nuevafila["xml_enviado"] = xml_envio;
                nuevafila["xml_recibido"] = xml_recibido;
                nuevafila["pas_tipo_laboratorio"] = "GESTIONA";
                dtAutorizacionSalud.Rows.Add(nuevafila);
                dtAutorizacionSalud.Columns["id_salud"].AutoIncrement = true;
                dtAutorizacionSalud.PrimaryKey = new DataColumn[] { dtAutorizacionSalud.Columns["id_salud"] };
                facturaPV.GrabarBarrasDescuento(dtAutorizacionSalud.Copy());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sends a cancellation with estado 2 for the text before the first '|' in
        /// autorizacionconv, or the whole value if it has no '|'. A "1" first child returns "OK"
        /// and logs ANULADO with OK; any other reply returns "ERROR|VERIFICAR" and logs ANULADO
        /// with VERIFICAR. Exceptions, including a null autorizacionconv, come back as "ERROR|"
        /// plus the message.
        /// </summary>
        public string anularAutorizacionSalud(string autorizacionconv, string caja,string usuario,string oficina,string factura,string numero_idcliente,string tipo_idcliente)
        {
            try 
            { 
            string mensaje;
            mensaje = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><autorizacion><estado>2</estado><codigo_autorizacion>" + autorizacionconv.Split('|')[0] 
                + "</codigo_autorizacion><oficina>" + oficina + "</oficina><usuario>" + usuario + "</usuario><puntoventa>" + caja + "</puntoventa></autorizacion>";
            string xmlrespuesta = facturaPV.actualizarDetalleAutorizacion(mensaje);
            XmlDocument doc=new XmlDocument ();
            doc.LoadXml(xmlrespuesta);
            if (doc.DocumentElement.ChildNodes[0].InnerXml.Equals("1"))
            {
                grabarlog(usuario, factura, numero_idcliente, tipo_idcliente, "ANULADO", "OK", oficina, caja, mensaje, xmlrespuesta);
                return "OK";
            }
            else
            {
                grabarlog(usuario,factura,numero_idcliente,tipo_idcliente,"ANULADO","VERIFICAR",oficina,caja,mensaje,xmlrespuesta);
                return "ERROR|VERIFICAR";
            }
         }
            catch (Exception ex)
            {
                return "ERROR|" + ex.Message;
            }
        }
    }
}
