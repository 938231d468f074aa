/*
 * Lists active promotional articles with their dates, class and line, joined to any warehouse
 * assignment.
 */
using System.Data;
using System.Data.SqlClient;

namespace LogicaDatos_PV
{
    public class LD_MedicacionFrecuente : EasySoft.LogicaDatos.ADGenerico
    {
        public LD_MedicacionFrecuente(string App, string Bdd) : base(App, Bdd) { }

        public DataTable ObtenerPromocionesMF()
        {
            DataTable dt = new DataTable("dtdatos");

            // The left join keeps promotions with no TBL_PROMOCION_BODEGA row, giving a null
            // ID_BODEGA. A promotion linked to several warehouses appears once per warehouse.
            string cmd = "select a.CODIGO,ap.ID_ARTICULOS_PROMOCION,a.DESCRIPCION,ap.FECHA_INICIO, ap.FECHA_FIN, ap.ESTADO,bp.ID_BODEGA,a.CLASE, a.LINEA from dbo.TBL_ARTICULOS_PROMOCIONES ap (nolock) inner join tbl_articulos a (nolock) on ap.CODIGO = a.CODIGO left outer join TBL_PROMOCION_BODEGA bp (nolock) on ap.ID_ARTICULOS_PROMOCION = bp.ID_ARTICULOS_PROMOCION where ap.estado = 'ACTIVO' and a.estado = 'ACTIVO'";

            this.ComandoSelect = this.CrearComando(cmd, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }



    }

}
