/*
 * Reads electronic-class data by building SQL text and sending it to the ws_pventa SOAP service,
 * which returns a DataTable named by the second argument. Each method creates its own client, so
 * they share no state and need no call order.
 */
using System.Linq;
using System.Data;
using LogicaNegociosPV.Proxy.ws_pventa;


namespace LogicaNegociosPV.Proxy
{
   public partial class FacturacionPV
    {
       public DataTable ObtenerCodigoClaseElectronica()
       {
          
              
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // If the table has no rows, max gives NULL and isnull turns the result into 1.
                // With codes 1 to 4 present, the result is 5.
                string query = "select isnull((max(tip_codigo)+1),1) as codigo from EasyGestionEmpresarial.par.tbl_par_TipoSegmento with(nolock)";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_TipoSegmento");
             
          

       }

       public DataTable ObtenerEsquemaClaseElectronica()
       {
               ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // top(0) returns only the column layout, giving an empty table whose rows can be
                // filled in.
                string query = "select top(0)* from EasyGestionEmpresarial.par.tbl_par_TipoSegmento with(nolock)";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_TipoSegmento");
            
       }

       public DataTable ObtenerEsquemaClaseElectronicaSegemntos()
       {
            ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                string query = "select top(0)* from [EasyGestionEmpresarial].[par].[tbl_par_SegmentoElectronica] with(nolock)";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_TipoSegmento");
       }

       public DataTable ObtenerSegmentoElectronica(string codigo)
       {
               // codigo goes through EscaparListaSql and is spliced into the IN list, so it may
               // hold several level codes.
               string query = "select * from EasyGestionEmpresarial.dbo.tbl_nivel with(nolock) where cod_nivel in ("+EscaparListaSql(codigo)+")";

                ws_pventaSoapClient servicio = new ws_pventaSoapClient();

                return servicio.EjecutarConsultaNombreTabla(query, "tbl_articulos");
       }

    }
}
