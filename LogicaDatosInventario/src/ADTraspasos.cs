using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatosInventario
{
    /// <summary>The virtual transfers (VIRT_TRASPASOCAB/DET) on their way to the pharmacies.</summary>
    public class ADTraspasos : ADGenerico
    {
        public ADTraspasos(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>The whole units of the article in the transfers to the warehouse that it has not received yet.</summary>
        public int cantidadvirtual(string idbodega, string cod_articulo)
        {
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(SUM(d.TRD_CANF),0) FROM VIRT_TRASPASODET d WITH(NOLOCK) INNER JOIN VIRT_TRASPASOCAB c WITH(NOLOCK) " +
                "ON c.TR_FOL=d.TR_FOL AND c.TR_TIPOMOV=d.TR_TIPOMOV AND c.ID_BODEGA_ORG=d.ID_BODEGA_ORG WHERE c.ID_BODEGA=@p0 AND d.PR_COD=@p1 AND ISNULL(c.envio_pos,'')<>'R'",
                idbodega, cod_articulo);
        }
    }
}
