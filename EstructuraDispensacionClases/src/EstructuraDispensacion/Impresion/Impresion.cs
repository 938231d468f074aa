/*
 * Builds tagged receipt strings for medicine dispensations and hands them to a print driver,
 * together with optional logo and barcode images. It keeps the string of the first printed copy in
 * a reprint table and reads dispensation and reprint rows back for listing and reprinting. Every
 * query goes through the one FacturacionPV created in the constructor. imprimirComprobanteReceta
 * chooses a layout, then calls imprimirComprobante, which uses obtenerLogo, ImagenCB and
 * guardarCadenaImpresion. SQL text is built by concatenation, with escaparSql doubling quotes in
 * values passed in by callers.
 */
using EasyPrintDriver;
using FarmaBarCode;
using LogicaNegociosPV.Proxy;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace EstructuraDispensacion.Impresion
{
    public class Impresion
    {
        /// <summary>
        /// Shared data access object. If its constructor throws, this stays null, and each later
        /// query then throws into the surrounding catch.
        /// </summary>
        FacturacionPV facturaPV;
        /// <summary>
        /// Copy count shown in the receipt header. It starts at 1 and changes only when the
        /// constructor's lookup succeeds; the print loop in imprimirComprobante reads its own
        /// count.
        /// </summary>
        Int32 numCopias = 1;
        public Impresion(String UbicacionLogicaNegocios, Object Conexion)
        {

            try
            {
                facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
                // Takes the first cell of the configuration row. No row, a null value or
                // non-numeric text all throw, the exception is swallowed, and the count stays 1.
                numCopias = Convert.ToInt32(facturaPV.EjecutarConsulta("select tx_descripcion from EasyGestionEmpresarial.dbo.tbl_tablas with(nolock) where id_tabla = 'DISPENSA' and cx_argumento = 'num_copias' ").Rows[0][0].ToString());

            }
            catch (Exception)
            {


            }


        }
        /// <summary>
        /// Returns "OK" after printing, or otherwise the message of the first exception raised
        /// while building or printing. Only row 0 of dtCabReceta is read. The layout is chosen from
        /// dmc_nombre_convenio in that row, and the nombreConvenio argument is printed only in the
        /// generic layout. codBarra "S" requests a barcode of dmc_codigo_dispensacion.
        /// </summary>
        public String imprimirComprobanteReceta(DataTable dtCabReceta, DataTable dtDetReceta, String codBarra, String nombreConvenio)
        {

            String idConvenio = "";
            String nombreConvenioTMP = "";
            String codigoDispensacion = "";
            decimal totalDispensacion = Convert.ToDecimal("0.00");
            try
            {
                // With an empty header table this throws and is swallowed, leaving the three
                // values empty. The generic layout below then fails on Rows[0], and the method
                // returns that message.
                idConvenio = dtCabReceta.Rows[0]["dmc_id_convenio"].ToString();
                nombreConvenioTMP = dtCabReceta.Rows[0]["dmc_nombre_convenio"].ToString();

                // Chooses the key the receipt is stored under for reprint. A non-empty convenio
                // name selects dmc_codigo_receta; an empty name selects dmc_id_dispensacion.
                if (!nombreConvenioTMP.Equals(""))
                    codigoDispensacion = dtCabReceta.Rows[0]["dmc_codigo_receta"].ToString();
                else
                    codigoDispensacion = dtCabReceta.Rows[0]["dmc_id_dispensacion"].ToString();
            }
            catch (Exception)
            {


            }


            try
            {


                // The receipt is one string of text segments, each closed by a tag such as
                // "@I@DETALLE|", and a bare tag adds an empty segment. This first segment carries
                // the instance's copy count.
                String separadorImpresion = "NUMERO COPIAS:" + numCopias.ToString() + "@I@|";
                String centrarTitulo = "@C@TITULO|";
                String izquierdaTitulo = "@I@TITULO|";
                String centrarDetalle = "@C@DETALLE|";
                String izquierdaDetalle = "@I@DETALLE|";
                String derechaDetalle = "@D@DETALLE|";
                String linea = "_______________________________________@I@DETALLE|";
                String cabeceraImpresion = separadorImpresion;

                // Convenio names are compared exactly and case-sensitively. Any other value,
                // including an empty one, takes the generic priced layout in the last branch.
                if (nombreConvenioTMP.Equals("MSP"))
                {
                    // Image tag placed before the header fields. obtenerLogo only finds a logo for
                    // the two named convenios.
                    cabeceraImpresion += " @I@IMAGEN|";
                       
                    cabeceraImpresion += "RECETA:   " + dtCabReceta.Rows[0]["dmc_codigo_receta"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CÓDIGO APROBACIÓN:   " + dtCabReceta.Rows[0]["dmc_autorizacion_receta"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += "PACIENTE:   " + dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + " " + dtCabReceta.Rows[0]["dmc_apellido_paciente"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CÉDULA:   " + dtCabReceta.Rows[0]["dmc_cedula_paciente"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "AUTORIZADO:   " + dtCabReceta.Rows[0]["dmc_nombre_acompaniante"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CÉDULA:   " + dtCabReceta.Rows[0]["dmc_cedula_acompaniante"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += "FECHA DE PRESCRIPCIÓN:   " + dtCabReceta.Rows[0]["dmc_fecha_receta"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "FECHA DE ENTREGA:   " + dtCabReceta.Rows[0]["dmc_fecha_dispensacion"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;

                    // Column heading for the grouped layout, which prints only item number and
                    // quantity.
                    cabeceraImpresion += "ITEM           CANT.     " + izquierdaTitulo;
                    cabeceraImpresion += linea;

                    // With no detail rows the item table stays empty, but the footer is still
                    // printed.
                    if (dtDetReceta != null && dtDetReceta.Rows.Count > 0)
                    {

                        DataTable dtProductos = new DataTable();
                        DataTable dtProductosTMP = new DataTable();


                        DataView view = new DataView(dtDetReceta);
                        // Builds the distinct dmd_codigo_externo values, one per printed item, so
                        // repeated lines of the same product collapse into a single item.
                        dtProductos = view.ToTable(true, "dmd_codigo_externo");


                        if (dtProductos != null && dtProductos.Rows.Count > 0)
                        {


                            for (int i = 0; i < dtProductos.Rows.Count; i++)
                            {

                                // Filters the caller's detail table by the current code through
                                // its DefaultView and copies the matching rows into a new table.
                                dtDetReceta.DefaultView.RowFilter = "dmd_codigo_externo = '" + dtProductos.Rows[i]["dmd_codigo_externo"].ToString() + "'";
                                dtProductosTMP = dtDetReceta.DefaultView.ToTable();

                                if (dtProductosTMP != null && dtProductosTMP.Rows.Count > 0)
                                {
                                    string nombreProducto = "";
                                    string strCB = "";
                                    decimal precioProducto = Convert.ToDecimal("0.00");
                                    decimal totalProducto = Convert.ToDecimal("0.00");
                                    int cantIndividualTotal = 0;
                                    precioProducto = Convert.ToDecimal(dtProductosTMP.Compute("max(dmd_precio)", ""));


                                    // Sums quantities and line totals over the product's rows, and
                                    // keeps the name from the last row. For example, two rows with
                                    // dmd_cantidad_vendida 2 and 3 print one item with quantity 5.
                                    for (int j = 0; j < dtProductosTMP.Rows.Count; j++)
                                    {

                                        cantIndividualTotal += Convert.ToInt32(dtProductosTMP.Rows[j]["dmd_cantidad_vendida"].ToString());
                                        totalProducto += Convert.ToDecimal(dtProductosTMP.Rows[j]["dmd_precio_total"].ToString());
                                        nombreProducto = dtProductosTMP.Rows[j]["dmd_nombre_externo"].ToString();

                                    }


                                    precioProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", precioProducto)), 6);
                                    totalProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", totalProducto)), 6);
                                    // The item number counts distinct products, not detail rows.
                                    // Only number, quantity and name are printed.
                                    cabeceraImpresion += (i + 1).ToString() + "      " + cantIndividualTotal + "               " + izquierdaDetalle;
                                    cabeceraImpresion += nombreProducto + izquierdaDetalle;

                                    cabeceraImpresion += izquierdaDetalle; //Salto de linea item



                                }


                            }
                        }



                    }

                    cabeceraImpresion += izquierdaDetalle;
                    totalDispensacion = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", Convert.ToDecimal(dtCabReceta.Rows[0]["dmc_total"].ToString()))), 6);
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    // Both footer lines are closed with the centred-title tag, and this layout
                    // prints no amounts.
                    cabeceraImpresion += "RECETA EXENTA DE PAGO PARA PACIENTE" + centrarTitulo; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += "*** DOCUMENTO SIN VALOR TRIBUTARIO ***" + centrarTitulo; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += "RECIBÍ CONFORME:  " + izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    // Signature line with the patient's first name and surname, after the empty
                    // segments left for signing.
                    cabeceraImpresion += dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + " " + dtCabReceta.Rows[0]["dmc_apellido_paciente"].ToString() + centrarDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle;
                }

                else if (nombreConvenioTMP.Equals("IESS"))
                {
                    // Same layout as the previous branch, except that some labels lose their
                    // accents and one fewer empty segment follows the signature name.
                    cabeceraImpresion += " @I@IMAGEN|";

                    cabeceraImpresion += "RECETA:   " + dtCabReceta.Rows[0]["dmc_codigo_receta"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CODIGO APROBACION:   " + dtCabReceta.Rows[0]["dmc_autorizacion_receta"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += "PACIENTE:   " + dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + " " + dtCabReceta.Rows[0]["dmc_apellido_paciente"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CEDULA:   " + dtCabReceta.Rows[0]["dmc_cedula_paciente"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "AUTORIZADO:   " + dtCabReceta.Rows[0]["dmc_nombre_acompaniante"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "CEDULA:   " + dtCabReceta.Rows[0]["dmc_cedula_acompaniante"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += "FECHA DE PRESCRIPCIÓN:   " + dtCabReceta.Rows[0]["dmc_fecha_receta"].ToString() + izquierdaDetalle;
                    cabeceraImpresion += "FECHA DE ENTREGA:   " + dtCabReceta.Rows[0]["dmc_fecha_dispensacion"].ToString() + izquierdaDetalle;

                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;

                    cabeceraImpresion += "ITEM           CANT.     " + izquierdaTitulo;
                    cabeceraImpresion += linea;

                    if (dtDetReceta != null && dtDetReceta.Rows.Count > 0)
                    {

                        DataTable dtProductos = new DataTable();
                        DataTable dtProductosTMP = new DataTable();


                        DataView view = new DataView(dtDetReceta);
                        dtProductos = view.ToTable(true, "dmd_codigo_externo");


                        if (dtProductos != null && dtProductos.Rows.Count > 0)
                        {


                            for (int i = 0; i < dtProductos.Rows.Count; i++)
                            {

                                dtDetReceta.DefaultView.RowFilter = "dmd_codigo_externo = '" + dtProductos.Rows[i]["dmd_codigo_externo"].ToString() + "'";
                                dtProductosTMP = dtDetReceta.DefaultView.ToTable();

                                if (dtProductosTMP != null && dtProductosTMP.Rows.Count > 0)
                                {
                                    string nombreProducto = "";
                                    string strCB = "";
                                    decimal precioProducto = Convert.ToDecimal("0.00");
                                    decimal totalProducto = Convert.ToDecimal("0.00");
                                    int cantIndividualTotal = 0;
                                    precioProducto = Convert.ToDecimal(dtProductosTMP.Compute("max(dmd_precio)", ""));


                                    for (int j = 0; j < dtProductosTMP.Rows.Count; j++)
                                    {

                                        cantIndividualTotal += Convert.ToInt32(dtProductosTMP.Rows[j]["dmd_cantidad_vendida"].ToString());
                                        totalProducto += Convert.ToDecimal(dtProductosTMP.Rows[j]["dmd_precio_total"].ToString());
                                        nombreProducto = dtProductosTMP.Rows[j]["dmd_nombre_externo"].ToString();

                                    }


                                    precioProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", precioProducto)), 6);
                                    totalProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", totalProducto)), 6);
                                    cabeceraImpresion += (i + 1).ToString() + "      " + cantIndividualTotal.ToString() + "               " + izquierdaDetalle;
                                    cabeceraImpresion += nombreProducto + izquierdaDetalle;

                                    cabeceraImpresion += izquierdaDetalle; //Salto de linea item



                                }


                            }
                        }



                    }

                    cabeceraImpresion += izquierdaDetalle;
                    totalDispensacion = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", Convert.ToDecimal(dtCabReceta.Rows[0]["dmc_total"].ToString()))), 6);
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += "RECETA EXENTA DE PAGO PARA PACIENTE" + centrarTitulo; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += "*** DOCUMENTO SIN VALOR TRIBUTARIO ***" + centrarTitulo; //Salto de linea para el cadeceraImpresion





                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += "RECIBÍ CONFORME:  " + izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + " " + dtCabReceta.Rows[0]["dmc_apellido_paciente"].ToString() + centrarDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                }
                else
                {

                    // Generic layout. It prints the nombreConvenio argument and one priced line
                    // per detail row.
                    cabeceraImpresion += " COMPROBANTE DE DISPENSACIÓN DE MEDICINA " + centrarTitulo;

                    cabeceraImpresion += izquierdaDetalle; //Salto de linea despues del comprobante
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea despues del comprobante

                    cabeceraImpresion += "CLIENTE:   " + dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + " " + dtCabReceta.Rows[0]["dmc_apellido_paciente"].ToString() + izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += "CEDULA:   " + dtCabReceta.Rows[0]["dmc_cedula_paciente"].ToString() + izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += "CONVENIO:   " + nombreConvenio + izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += "FECHA ENTREGA:   " + dtCabReceta.Rows[0]["dmc_fecha_dispensacion"].ToString() + izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    // Column heading for the four values printed on each row below.
                    cabeceraImpresion += "ITEM     CANT.     PRECIO      SUBTOTAL    " + izquierdaTitulo;
                    cabeceraImpresion += linea;

                    if (dtDetReceta != null && dtDetReceta.Rows.Count > 0)
                    {

                        // Each detail row becomes its own item, so repeated products are listed
                        // separately, unlike in the grouped layouts.
                        for (int i = 0; i < dtDetReceta.Rows.Count; i++)
                        {


                            string nombreProducto = " ";

                            decimal precioProducto = Convert.ToDecimal("0.00");
                            decimal totalProducto = Convert.ToDecimal("0.00");
                            int cantIndividual = 0;


                            cantIndividual += Convert.ToInt32(dtDetReceta.Rows[i]["dmd_cantidad_vendida"].ToString());
                            totalProducto += Convert.ToDecimal(dtDetReceta.Rows[i]["dmd_precio_total"].ToString());
                            precioProducto = Convert.ToDecimal(dtDetReceta.Rows[i]["dmd_precio"].ToString());

                            // The name starts with the initial space, followed by the trimmed
                            // internal name, and is already closed by its tag; it is appended
                            // after the numbers line.
                            nombreProducto += dtDetReceta.Rows[i]["dmd_nombre_interno"].ToString().Trim() + izquierdaDetalle;


                            // The N6 format-and-parse round trip fixes six decimal places, so a
                            // price of 2.5 prints as 2.500000. Both steps use the current culture.
                            precioProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", precioProducto)), 6);
                            totalProducto = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", totalProducto)), 6);
                            cabeceraImpresion += (i + 1).ToString() + "      " + cantIndividual.ToString() + "      " + precioProducto.ToString() + "      " + totalProducto.ToString() + "   " + izquierdaDetalle;
                            cabeceraImpresion += nombreProducto;
                            cabeceraImpresion += izquierdaDetalle; //Salto de linea item



                        }



                    }

                    cabeceraImpresion += izquierdaDetalle;
                    // The total comes from the header's dmc_total, not from summing the lines. It
                    // is rounded the same way and closed with derechaDetalle.
                    totalDispensacion = Math.Round(Convert.ToDecimal(String.Format("{0:N6}", Convert.ToDecimal(dtCabReceta.Rows[0]["dmc_total"].ToString()))), 6);
                    cabeceraImpresion += "  TOTAL:  " + totalDispensacion.ToString() + derechaDetalle;
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += "*** DOCUMENTO SIN VALOR TRIBUTARIO ***" + centrarTitulo; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion

                    cabeceraImpresion += "RECIBÍ CONFORME:  " + izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    cabeceraImpresion += izquierdaDetalle;
                    // This signature line prints only dmc_nombre_paciente, without the surname.
                    cabeceraImpresion += dtCabReceta.Rows[0]["dmc_nombre_paciente"].ToString() + centrarDetalle; //Salto de linea para el cadeceraImpresion
                    cabeceraImpresion += izquierdaDetalle; //Salto de linea para el cadeceraImpresion
                }


                // codigoDispensacion is the reprint key chosen above, while the barcode encodes
                // dmc_codigo_dispensacion. Passing tipo "S" lets imprimirComprobante append the
                // barcode block when a barcode was requested.
                imprimirComprobante(cabeceraImpresion, codigoDispensacion, nombreConvenioTMP, codBarra, dtCabReceta.Rows[0]["dmc_codigo_dispensacion"].ToString(),"S");



                return "OK";

            }
            catch (Exception ex)
            {
                // Any failure, including an empty header table or a failed barcode, comes back as
                // message text instead of an exception.
                return ex.Message;
            }
        }
        /// <summary>
        /// Prints strFactura once per configured copy, using a new driver object for each pass. The
        /// logo and copy count are looked up on every call and fall back to no logo and one copy.
        /// When both codBarra and tipo are "S", a barcode image tag and the code as a centred title
        /// are appended. Only the first copy is stored for reprint.
        /// </summary>
        public void imprimirComprobante(String strFactura, String numReceta, String tipoConvenio, String codBarra, String codigoDispensacion, String tipo)
        {

            Byte[] imglogo = null;
            Boolean imprimieronBarras = false;

            try
            {
                imglogo = obtenerLogo(tipoConvenio);
            }
            catch (Exception)
            {


            }


            int numCopias = 1;


            try
            {
                // This local count, not the field, sets how many times the loop runs. Zero or a
                // negative value prints nothing and also stores nothing for reprint.
                numCopias = Convert.ToInt32(facturaPV.EjecutarConsulta("select tx_descripcion from EasyGestionEmpresarial.dbo.tbl_tablas with(nolock) where id_tabla = 'DISPENSA' and cx_argumento = 'num_copias' ").Rows[0][0].ToString());

            }
            catch (Exception)
            {


            }

            for (int i = 0; i < numCopias; i++)
            {


                string fac = null;
                // The printer name is a fixed literal, passed by reference to the driver on every
                // copy.
                string printname = "TM-H5000II Directo al Puerto";
                string imp = string.Empty;
                fac = strFactura;

                clsPrintDriver prfac = new clsPrintDriver();
                prfac.AbrirCajonero = true;

                // ImagenCB returns null after showing a message box. A null array makes the
                // MemoryStream constructor throw, which leaves this method and reaches the
                // caller's catch.
                if (codBarra.Equals("S"))
                {
                    imprimieronBarras = true;
                    Byte[] arrImagenCB = ImagenCB(codigoDispensacion);
                    System.IO.MemoryStream msBarras = new System.IO.MemoryStream(arrImagenCB);
                    Image imgBarras = Image.FromStream(msBarras);
                    prfac.ImagenBarras = imgBarras;

                }

                // Without a barcode, or when tipo is not "S", the string is printed unchanged.
                if (tipo.Equals("S"))
                {
                    if (imprimieronBarras)
                    {
                        // fac starts from strFactura on each pass, so every copy carries the
                        // barcode block once.
                        fac = strFactura + "@I@IMAGENBARRAS|" + "@C@TITULO|" + codigoDispensacion + "@C@TITULO|";


                    }

                }


                // The logo bytes are decoded again on each copy. Bytes that are not a valid image
                // make Image.FromStream throw out of this method.
                if (imglogo != null)
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(imglogo);
                    Image img = Image.FromStream(ms);
                    prfac.Imagen = img;
                }

                try
                {
                    // Stores only the first copy's string, including the barcode tags but not the
                    // images. Any storage exception is swallowed, so this copy is still printed.
                    if (i == 0)
                        guardarCadenaImpresion(numReceta, fac);
                }
                catch (Exception)
                {


                }

                prfac.Print_Imprime(ref fac, ref printname, ref imp);
                TMemoryClear.FlushMemory();
            }



        }
        /// <summary>
        /// Returns the stored image bytes for the two named convenios. It returns null when no row
        /// matches, when the value cannot be cast to a byte array, when tipoConvenio is null or
        /// when the query fails. For any other convenio an empty query string is run, and a failure
        /// there is caught as well.
        /// </summary>
        public Byte[] obtenerLogo(String tipoConvenio)
        {
            Byte[] imgLogo = null;
            String strSQL = "";
            try
            {
                if (tipoConvenio.Equals("MSP"))
                {
                    strSQL = "select icp_imagen from [promo].[tbl_ImagenCuponPromocion] where icp_id_imagen='mspDispensacion'";
                }
                else if (tipoConvenio.Equals("IESS"))
                {
                    strSQL = "select icp_imagen from [promo].[tbl_ImagenCuponPromocion] where icp_id_imagen='iessDispensacion'";
                }
                else
                {
                    strSQL = "";
                }

                DataTable dtLogo = facturaPV.EjecutarConsulta(strSQL);
                if (dtLogo != null && dtLogo.Rows.Count > 0)
                    imgLogo = (Byte[])dtLogo.Rows[0]["icp_imagen"];

                return imgLogo;
            }
            catch (Exception)
            {

                return null;
            }





        }
        /// <summary>
        /// Renders strCB as a Code 128 B barcode through TBarCode, held briefly in a PictureBox,
        /// and returns the image encoded as JPEG bytes. On failure it shows a message box and
        /// returns null, so callers must handle a null array.
        /// </summary>
        Byte[] ImagenCB(String strCB)
        {
            try
            {
                PictureBox Imagen = new PictureBox();
                Imagen.Image = new TBarCode().GetBarCode(strCB, eTiposCodigo.Code128B, 40, false, "1", "CODE128");
                Byte[] arrImagen = null;
                using (MemoryStream mStream = new MemoryStream())
                {
                    Imagen.Image.Save(mStream, ImageFormat.Jpeg);
                    arrImagen = mStream.ToArray();
                }
                return arrImagen;
            }
            catch (Exception ex1)
            {
                MessageBox.Show("ERROR AL GENERAR CODIGO DE BARRAS\n" + ex1.Message);
            }
            return null;
        }
        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so a'b becomes a''b. A null
        /// input returns null, and null concatenates into the query as empty text.
        /// </summary>
        static String escaparSql(String valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }
        /// <summary>
        /// Inserts the receipt string into the reprint table unless a row with this document number
        /// already exists. In that case nothing is written and "OK" is returned. Otherwise it
        /// returns GrabarDataSet's result or the exception message. Any non-"OK" outcome is also
        /// written as two warnings under the source "DISPENSACION".
        /// </summary>
        public String guardarCadenaImpresion(String numReceta, String cadena)
        {

            EventLog eventlog = new EventLog();

            try
            {

                String existsCadena = "NO";
                String resultado = "OK";
                // A row with this document number counts whatever its reim_modulo.
                DataTable dtExiste = facturaPV.EjecutarConsulta("select * from EasyGestionEmpresarial.pv.tbl_Reimpresion with(nolock) where reim_numero_documento = '" + escaparSql(numReceta) + "' ");
                if (dtExiste != null && dtExiste.Rows.Count > 0)
                    existsCadena = "SI";

                if (existsCadena.Equals("NO"))
                {
                    DataSet dtsGrabar = new DataSet("DS");
                    // The new row is built against the schema returned for the reprint table, so
                    // its columns match that table.
                    DataTable dtReimpresion = facturaPV.obtenerEsquemaTabla("pv.tbl_Reimpresion");
                    DateTime fecSistema = facturaPV.ObtenerFecha();

                    // The next id is the current maximum plus one. ISNULL makes the first id 1 on
                    // an empty table, and a maximum of 41 gives 42.
                    String strqry = "select ISNULL(max(reim_id_reimpresion),0) AS id from EasyGestionEmpresarial.pv.tbl_Reimpresion WITH(NOLOCK) ";
                    DataTable dtMax = facturaPV.EjecutarConsulta(strqry);
                    Int32 numMax = Convert.ToInt32(dtMax.Rows[0]["id"]);

                    DataRow drReimpresion = dtReimpresion.NewRow();
                    drReimpresion["reim_id_reimpresion"] = numMax + 1;

                    drReimpresion["reim_numero_documento"] = numReceta;
                    // The module and printer type are fixed literals.
                    // obtenerReimpresionDispensacion filters on this module value when reading the
                    // row back.
                    drReimpresion["reim_modulo"] = "DISPENSACION";
                    drReimpresion["reim_cadena_impresion"] = cadena;
                    drReimpresion["reim_fecha"] = fecSistema;
                    drReimpresion["reim_tipo_impresora"] = "TERMICA CONTROLADOR";


                    dtReimpresion.Rows.Add(drReimpresion);
                    dtReimpresion.PrimaryKey = new DataColumn[] { dtReimpresion.Columns["reim_id_reimpresion"] };
                    // AcceptChanges and then SetAdded leave the row in Added state. SetAdded only
                    // accepts Unchanged rows, so AcceptChanges has to run first.
                    dtReimpresion.AcceptChanges();

                    foreach (DataRow dr in dtReimpresion.Rows)
                    {
                        dr.AcceptChanges();
                        dr.SetAdded();

                    }

                    dtsGrabar.Tables.Add(dtReimpresion);
                    // Success is the exact text "OK", and any other text is treated as a failure
                    // and logged.
                    resultado = facturaPV.GrabarDataSet(dtsGrabar);
                    if (!resultado.Equals("OK"))
                    {
                        eventlog = new System.Diagnostics.EventLog();
                        // The source must exist and be set before WriteEntry, so it is created in
                        // the Application log when missing.
                        if (!System.Diagnostics.EventLog.SourceExists("DISPENSACION"))
                        {
                            System.Diagnostics.EventLog.CreateEventSource("DISPENSACION", "Application");
                        }

                        eventlog.Source = "DISPENSACION";

                        // Escribir un registro de evento.
                        eventlog.WriteEntry("DISPENSACION" + resultado + "  ", EventLogEntryType.Warning);


                        // The second warning carries the document number and the full receipt
                        // string.
                        eventlog.WriteEntry("Numero receta:" + numReceta + " - Cadena Impresióin: " + cadena + "  ", EventLogEntryType.Warning);

                    }

                }



                return resultado;


            }
            catch (Exception ex)
            {
                // Same logging as a failed save, but with the exception's Source in place of the
                // save result.
                eventlog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("DISPENSACION"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("DISPENSACION", "Application");
                }

                eventlog.Source = "DISPENSACION";

                // Escribir un registro de evento.
                eventlog.WriteEntry("DISPENSACION" + ex.Source + "  ", EventLogEntryType.Warning);


                eventlog.WriteEntry("Numero receta:" + numReceta + " - Cadena Impresióin: " + cadena + "  ", EventLogEntryType.Warning);
                return ex.Message;
            }

        }
        /// <summary>
        /// Returns a DataSet whose first table is dtCadenaImpresion, the stored strings of this
        /// module. If a stored string exists, only dtCabeceraReceta follows. Otherwise the header
        /// follows and, when a header is found, dtDetalleReceta as well. numReceta matches either
        /// the receta code or the dispensation id. On an exception, the tables added so far are
        /// returned, so callers must check which tables are present.
        /// </summary>
        public DataSet obtenerReimpresionDispensacion(String numReceta)
        {
            DataSet ds = new DataSet();

            try
            {

                ds.Tables.Clear();

                String strSQL = "";

                strSQL = " select * from EasyGestionEmpresarial.pv.tbl_Reimpresion where reim_modulo = 'DISPENSACION' and reim_numero_documento='" + escaparSql(numReceta) + "' ";
                DataTable dtReimpresion = facturaPV.EjecutarConsulta(strSQL);
                // Callers find each table in the DataSet by the names set here.
                dtReimpresion.TableName = "dtCadenaImpresion";
                ds.Tables.Add(dtReimpresion);
                if (dtReimpresion != null && dtReimpresion.Rows.Count > 0)
                {

                    strSQL = " select * from EasyGestionEmpresarial.gob.tbl_DispensacionMedicinaCab with(nolock) where dmc_codigo_receta = '" + escaparSql(numReceta) + "' or dmc_id_dispensacion ='" + escaparSql(numReceta) + "'";
                    DataTable dtCabeceraReceta = facturaPV.EjecutarConsulta(strSQL);
                    dtCabeceraReceta.TableName = "dtCabeceraReceta";
                    ds.Tables.Add(dtCabeceraReceta);

                    return ds;

                }
                else
                {

                    strSQL = " select * from EasyGestionEmpresarial.gob.tbl_DispensacionMedicinaCab with(nolock) where dmc_codigo_receta = '" + escaparSql(numReceta) + "' or dmc_id_dispensacion ='" + escaparSql(numReceta) + "'";
                    DataTable dtCabeceraReceta = facturaPV.EjecutarConsulta(strSQL);
                    dtCabeceraReceta.TableName = "dtCabeceraReceta";
                    ds.Tables.Add(dtCabeceraReceta);

                    if (dtCabeceraReceta != null && dtCabeceraReceta.Rows.Count > 0)
                    {
                        // Details are loaded for the first header row only.
                        strSQL = " select * from EasyGestionEmpresarial.gob.tbl_DispensacionMedicinaDet with(nolock) where dmc_id_dispensacion = '" + escaparSql(dtCabeceraReceta.Rows[0]["dmc_id_dispensacion"].ToString()) + "' ";
                        DataTable dtDetalleReceta = facturaPV.EjecutarConsulta(strSQL);
                        dtDetalleReceta.TableName = "dtDetalleReceta";
                        ds.Tables.Add(dtDetalleReceta);

                    }



                    return ds;




                }

            }
            catch (Exception)
            {

                return ds;
            }

        }
        /// <summary>
        /// Lists dispensed receipts as invoice-like rows: date, number, identification type and
        /// number, customer name and total. An optional receta code and an optional inclusive day
        /// range narrow the list, and any error returns an empty DataTable.
        /// </summary>
        public DataTable obtenerDatosDispensacionMedicina(String numReceta, String fechaInicio, String fechaFin)
        {

            DataTable dtRespuesta = new DataTable();


            try
            {



                // The detail join repeats each header once per detail line, and distinct collapses
                // those back to one row per header. The left join keeps headers that have no
                // stored string. num_factura falls back to the dispensation id when the receta
                // code is empty, and an identification longer than 10 characters is labelled RUC.
                String strSQL = " select distinct " +
                             "dmc_fecha_dispensacion as fecha_factura, "
                             + "case when len(cr.dmc_codigo_receta)=0 then cr.dmc_id_dispensacion else cr.dmc_codigo_receta end as num_factura, " +
               " case when len(dmc_cedula_paciente)>10 then 'RUC' else 'CEDULA' end as tipo_idcliente, " +
               "dmc_cedula_paciente as numero_idcliente, " +
               "dmc_nombre_paciente +' '+ dmc_apellido_paciente as nombre_cliente, " +
               " dmc_total as total, " +
               "'COMPROBANTE DISPENSACION MEDICINA' tipo_documento1," +
               "'DISPENSACIÓN' as tipo_documento, " +
               "'' serie_factura " +
               " FROM EasyGestionEmpresarial.gob.tbl_DispensacionMedicinaCab as cr " +
               " with (nolock) " +
               "   inner join " +
               " EasyGestionEmpresarial.gob.tbl_DispensacionMedicinaDet as dc " +
               " with (nolock) on "
               + "cr.dmc_id_dispensacion=dc.dmc_id_dispensacion and cr.dmc_sucursal = dc.dmc_sucursal and cr.dmc_oficina = dc.dmc_oficina "


            + " left join [EasyGestionEmpresarial].[pv].[tbl_Reimpresion] as r " +
               " with (nolock) on reim_modulo = 'DISPENSACION' and (r.reim_numero_documento=cr.dmc_codigo_receta or r.reim_numero_documento = cr.dmc_id_dispensacion) ";



                strSQL += " where cr.dmc_estado = 'DISPENSADO'";

                // This filter checks dmc_codigo_receta only, not dmc_id_dispensacion.
                if (!String.IsNullOrEmpty(numReceta))
                    strSQL +=" and cr.dmc_codigo_receta = '" + escaparSql(numReceta) + "'";

                // The range applies only when both ends are given. Each end keeps its first 10
                // characters with '-' and '/' removed, so a yyyy-MM-dd prefix becomes yyyyMMdd,
                // and is compared as text with the style-112 form of the date, inclusive at both
                // ends. A value shorter than 10 characters throws and yields an empty table.
                if (!String.IsNullOrEmpty(fechaInicio) && !String.IsNullOrEmpty(fechaFin))
                {
                    strSQL += " and convert(nvarchar(8),dmc_fecha_dispensacion,112)>= convert(nvarchar(8),'" +
                    escaparSql(fechaInicio.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112) and convert(nvarchar(8),dmc_fecha_dispensacion,112)<= convert(nvarchar(8),'" +
                    escaparSql(fechaFin.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112)";
                }


                dtRespuesta = facturaPV.EjecutarConsulta(strSQL);
                return dtRespuesta;


            }
            catch (Exception)
            {


                return new DataTable();
            }


        }

    }
}
