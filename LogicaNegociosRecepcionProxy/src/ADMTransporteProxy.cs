/*
 * Forwards transport, transfer, return, location and user lookups to one ADTransporte instance and
 * hands back its tables, strings or flags as they come. Two "_Easy" methods do more around the
 * data call. The first reserves stock through an ADRecepcion on "CONEXIONBDDREC" and saves the
 * transfer only if that reservation answers "OK". The second reads origin stock and POS prices,
 * saves the transfer, then builds exit and entry kardex rows and writes them in one call through
 * ADRecepcion. Both catch exceptions and return their message instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using LogicaDatosRecepcion;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMTransporteProxy
    {
        
        /// <summary>
        /// Created once per proxy object and shared by every method, so all calls from one proxy
        /// use the same ADTransporte bound to "RECEPCION" and "CONEXIONBDDTRA".
        /// </summary>
        private ADTransporte adTransporte = new ADTransporte("RECEPCION", "CONEXIONBDDTRA");

        //get 
        public DataTable sacargrupo(string id)
        {
            return adTransporte.sacargrupo(id);
        }

        //listado
        public DataTable sacargrupos()
        {
            return adTransporte.sacargrupos();
        }

        public DataTable sacarubicaciongrupos(string codigos)
        {
            return adTransporte.sacarubicaciongrupos(codigos);
        }

        public DataTable ubicacionART(string codigo)
        {
            return adTransporte.ubicacionART(codigo);
        }

        public long SacarIdIngresoCab(string usuario)
        {
            return adTransporte.SacarIdIngresoCab(usuario);
        }

        public DataTable sacarIngreso_Det(string coding, string usuario)
        {
            return adTransporte.sacarIngreso_Det(coding, usuario);
        }

        public DataTable sacarIngreso_Cab(string coding, string usuario)
        {
            return adTransporte.sacarIngreso_Cab(coding, usuario);
        }

        public DataTable ubicacionARTS(string codigos)
        {
            return adTransporte.ubicacionARTS(codigos);
        }

        //ubidet
        public IDbTransaction grabarubiart(DataTable dtubicacionArt)
        {
            return adTransporte.grabarubiart(dtubicacionArt);
        }

        //Equivalente a SELECT SENTANCE
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            return adTransporte.EjecutarSQL(sentence, tabla);
        }

        public bool grabar(DataSet obj)
        {
            return adTransporte.grabar(obj);
        }


        #region Kardex Codigo
        public DataTable obtenerArticuloTransferir_Codigo(string Where)
        {
           return adTransporte.obtenerArticuloTransferir_Codigo(Where);
        }



        public DataTable obtenerArticuloTransferir(string Where)
        {
            return adTransporte.obtenerArticuloTransferir(Where);
        }


        public DataTable ObtnerArticulosDevolucion(string Where)
        {
           return adTransporte.ObtnerArticulosDevolucion(Where);
        }
 

        public DateTime fechaActualServidor25()
        {
           return adTransporte.fechaActualServidor25();
        }



        public DataSet obtenerEstructuraTablas(string[] nombreTablas)
        {
            return adTransporte.obtenerEstructuraTablas(nombreTablas);
        }


        /// <summary>
        /// Saves straight through the data layer, with no stock reservation beforehand, unlike the
        /// "_Easy" variant.
        /// </summary>
        public string guardarTransferenciaSinKardex(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet)
        {
            return adTransporte.guardarTransferenciaSinKardex(dtDevolucionesCab,dtDevolucionesDet);
        }

        /// <summary>
        /// Reserves first and saves second, so a transfer is only stored once its stock is held;
        /// any non-"OK" reservation text is returned to the caller unchanged and nothing is saved.
        /// </summary>
        public string guardarTransferenciaSinKardex_Easy(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, string ipwsbodega)
        {
            //Reservar Stock en la BDD
            //Asegurar que haya stock suficiente en la BD
            try
            {
                LogicaDatosRecepcion.ADRecepcion adrec = new LogicaDatosRecepcion.ADRecepcion("RECEPCION", "CONEXIONBDDREC");

                // The origin warehouse comes from the first header row only, so an empty header
                // table throws here and the caught exception's message is returned.
                string idbodega = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();

                string fResult = adrec.reservarArticulos(dtDevolucionesDet,idbodega);
                if (fResult == "OK")
                {
                    return adTransporte.guardarTransferenciaSinKardex_Easy(dtDevolucionesCab, dtDevolucionesDet);
                }
                else
                {
                    return fResult;
                }

            }
            catch (Exception e)
            {
                return e.Message;
            }
        }





        /// <summary>
        /// Forwards directly; the "_Easy" overload below reads stock and prices itself and then
        /// writes the kardex movements.
        /// </summary>
        public string guardarTransferenciaKardex(DataTable dtTablaCab, DataTable dtTablaDet, DataTable dtParametros, DataTable dtArticulosValorPos)
        {
            return adTransporte.guardarTransferenciaKardex(dtTablaCab,dtTablaDet,dtParametros,dtArticulosValorPos);
        }



        /// <summary>
        /// Collects the item codes, reads origin stock and POS values, and passes both to the data
        /// layer to save the transfer. If the result holds at least two sequence numbers, it builds
        /// the exit kardex for "Origen" and the entry kardex for "Destino" and stores them
        /// together. It returns the result string on success and error text otherwise.
        /// </summary>
        public string guardarTransferenciaKardex_Easy(DataTable dtTablaCab, DataTable dtTablaDet, DataTable dtParametros, DataTable dtArticulosValorPos, string ipwsbodega, string wsPuntoVenta)
        {
            try
            {
                string tipoMov = "";
                string tipoDocumento = "";
                int indice;

                DataSet dsDetKardex = new DataSet();
                DataSet dsDetKardexEntrada = new DataSet();
                string codigosArticulos = "";
                ADRecepcion objADRecepcion = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");

                // Builds a quoted, comma-separated list of PR_COD values for the IN clauses; for
                // example, codes A1 and O'B become 'A1','O''B'.
                for (indice = 0; indice <= dtTablaDet.Rows.Count - 1; indice++)
                {
                    if (codigosArticulos == "")
                        codigosArticulos = "'" + EscaparSql(dtTablaDet.Rows[indice]["PR_COD"].ToString()) + "'";
                    else
                        codigosArticulos = codigosArticulos + ",'" + EscaparSql(dtTablaDet.Rows[indice]["PR_COD"].ToString()) + "'";

                }
                //Obtener la existencia de la bodega Origen y el valor POS
                string sentenciaExistenciasArticulos = " SELECT CODIGO,IDBODEGA, case when tb.pbt_estado='A' then (existencias-reservados) else	existencias end as existencias " +
                                    "FROM dbo.tbl_bodegaproducto as bp with(nolock) " +
                                    " inner join PL_PAR_TransferenciasBodegas as tb with(nolock) " +
                                    " on tb.ptb_id_bodega=bp.idbodega " +
                                    " and  tb.ptb_id_oficina=bp.oficina " +

                                    "   WHERE " +
                                    "oficina='" + EscaparSql(dtParametros.Rows[0]["oficinaOrigen"].ToString()) + "' AND sucursal='" + EscaparSql(dtParametros.Rows[0]["sucursalOrigen"].ToString()) + "' " +
                                    "AND idbodega='" + EscaparSql(dtParametros.Rows[0]["idBodegaOrigen"].ToString()) + "' AND codigo IN(" + codigosArticulos + ")";


                // For origin warehouses whose transfer-parameter row has pbt_estado 'A', available
                // stock is existencias minus reservados; otherwise it is raw existencias. The
                // office, branch and warehouse filters are read from the first row of
                // dtParametros.
                DataTable dtArticulosExistencias = objADRecepcion.EjecutarSQL(sentenciaExistenciasArticulos, "tbl_bodegaproducto");
                // The same variable is reused for the second query, which fetches valor_POS for
                // the same list of codes.
                sentenciaExistenciasArticulos = "SELECT codigo, valor_POS FROM dbo.tbl_articulos AS a WITH(NOLOCK)WHERE a.codigo in(" + codigosArticulos + ")";
                DataTable dtArticulosPos = objADRecepcion.EjecutarSQL(sentenciaExistenciasArticulos, "tbl_articulos");

                /////GRABAR TABLAS KARDEX EA
                DataSet dsResult = adTransporte.guardarTransferenciaKardex_Easy(dtTablaCab, dtTablaDet, dtParametros, dtArticulosValorPos, dtArticulosExistencias, dtArticulosPos);


                string respuesta = "";
                // The data layer signals failure by adding a table named "Error", whose first cell
                // carries the message, in place of a "Resultado" table.
                if (dsResult.Tables.Contains("Error") == false)
                {
                    //Resultado

                    DataTable dtResultado = dsResult.Tables["Resultado"].Copy();
                    respuesta = dtResultado.Rows[0][0].ToString();

                    // A value such as "125|340" splits into two parts and goes on to the kardex
                    // step, while a value with no '|' has one part and is returned as an error.
                    string[] datosRespuesta = respuesta.Split('|');

                    //datosRespuesta(0)=Secuencial Transferencia
                    //datosRespuesta(1)=SecuencialSalida
                    if (datosRespuesta.Length > 1)
                    {
                        //'.........................K A R D E X ......................
                        //'Salida
                        tipoMov = "STRASPASOS";
                        tipoDocumento = "STRASPASOSMAT";

                        string strTituloMovimiento = "SALIDA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";

                        // Both kardex builds read their own copies of the first two result tables,
                        // so the second build does not see changes the first one makes.
                        dsDetKardex = adTransporte.obtenerTablasKardex(dsResult.Tables[0].Copy(), dsResult.Tables[1].Copy(), dtParametros, dtArticulosValorPos, tipoMov, tipoDocumento, "Origen", strTituloMovimiento);


                        //'.........................K A R D E X "2" ......................
                        //'Entrada
                        tipoMov = "TRASPASOS";
                        tipoDocumento = "TRASPASOSMAT";

                        strTituloMovimiento = "ENTRADA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";

                        dsDetKardexEntrada = adTransporte.obtenerTablasKardex(dsResult.Tables[0].Copy(), dsResult.Tables[1].Copy(),
                            dtParametros, dtArticulosValorPos, tipoMov, tipoDocumento, "Destino", strTituloMovimiento);


                        //'ACTUALIZAR EXISTENCIAS EN LA BASE DE DATOS REMOTA
                        dsDetKardexEntrada.Tables[0].Merge(dsDetKardex.Tables[0], true);
                        // Merging with preserveChanges true folds the exit rows into the entry
                        // tables at indexes 0, 1 and 3; table index 2 is neither merged nor
                        // written.
                        dsDetKardexEntrada.Tables[1].Merge(dsDetKardex.Tables[1], true);
                        dsDetKardexEntrada.Tables[3].Merge(dsDetKardex.Tables[3], true);



                        // The tables are copied into a new DataSet because a DataTable can belong
                        // to only one DataSet at a time, and adding one that already belongs to
                        // another DataSet throws.
                        DataSet dsEntradaYSalida = new DataSet();
                        dsEntradaYSalida.Tables.Add(dsDetKardexEntrada.Tables[0].Copy());
                        dsEntradaYSalida.Tables.Add(dsDetKardexEntrada.Tables[1].Copy());
                        dsEntradaYSalida.Tables.Add(dsDetKardexEntrada.Tables[3].Copy());

                        // Entry and exit rows are written in one call; only when it answers "OK"
                        // does the caller get the transfer's result string.
                        string strGrabarTablas = objADRecepcion.GrabarTablas(dsEntradaYSalida);

                        if (strGrabarTablas == "OK")
                            return respuesta;
                        else return "Error a realizar la transferencia:\n" + strGrabarTablas;

                    }
                    else
                    {
                        return "Error a realizar la transferencia:\n" + respuesta;
                    }

                }
                else
                {
                    DataTable dtResultado = dsResult.Tables["Error"].Copy();

                    //Error en: Reserva,Valor POS, Update
                    return dtResultado.Rows[0][0].ToString();

                }

            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'B becomes O''B; a null value is returned as it is.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }



        #endregion Kardex Codigo


        public DataTable getDevolucionDetalleTransferencias(string nodevolucion)
        {
            return adTransporte.getDevolucionDetalleTransferencias(nodevolucion);
        }


        public DataTable BuscarDevolucion(string fechadesde, string fechahasta, string nodevolucion)
        {
            return adTransporte.BuscarDevolucion(fechadesde, fechahasta, nodevolucion);
        }

        public DataTable obtenerArticulosTransferenciasMasivas_Remoto(string codigosArticulos)
        {
            return adTransporte.obtenerArticulosTransferenciasMasivas_Remoto(codigosArticulos);
        }

        public string obtenerCodigoBarra(string codArticulo)
        {
            return adTransporte.obtenerCodigoBarra(codArticulo);
        }

        public DataTable ObtenerDevolucionCab(string TOP, string Where)
        {
            return adTransporte.ObtenerDevolucionCab(TOP, Where);
        }

        public DataTable ObtenerDevolucionDet(string TOP, string Where)
        {
            return adTransporte.ObtenerDevolucionDet(TOP, Where);
        }

        /// <summary>
        /// This overload passes the insertarPicking flag through; the overload below takes no such
        /// flag.
        /// </summary>
        public string moverKardex_Remoto(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos, bool insertarPicking)
        {
            return adTransporte.moverKardex_Remoto(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos, insertarPicking);
        }


        public string transf_nombreUsuario(string nombreCorto)
        {
            return adTransporte.transf_nombreUsuario(nombreCorto);
        }
        public string transf_obtenerEmail(string nombreCorto)
        {
            return adTransporte.transf_obtenerEmail(nombreCorto);
        }
        public string transf_obtenerNombreBodega(string idBodega, string sucursal, string oficina)
        {
            return adTransporte.transf_obtenerNombreBodega(idBodega, sucursal, oficina);
        }


        public string moverKardex_Remoto(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos)
        {
            return adTransporte.moverKardex_Remoto(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos);
        }






    }
}
