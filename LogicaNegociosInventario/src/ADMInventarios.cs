/*
 * Computes a suggested order quantity for one product from four period sales figures and the
 * current stock, and exposes pass-through facades to the inventory and transfer data layers. The
 * caller fills a Periodos instance and assigns it to Pedido.Per. It then calls ejecutarPedido,
 * then pedirMax, then pedirMin_div or pedirMin_mul, then pedirProducto. Each step reads fields the
 * earlier one wrote, so skipping or reordering a step silently uses zeros or stale values.
 * ADMInventarios forwards almost every call unchanged to one ADInventarios instance, and only
 * archivo and validar hold their own logic, loading a tab-separated file into dtais.
 */
using System;


using System.Data;

using LogicaDatosInventario;

using EasySoft.Util;

using System.IO;

using System.Data.SqlClient;



namespace LogicaNegociosInventario

{
    /// <summary>
    /// Stateful calculator: the statistics, Max, Min and pedidos live in private fields between
    /// calls, so one instance should serve one product at a time.
    /// </summary>
    public class Pedido

    {
        /// <summary>
        /// Carried for the caller only; no calculation in the class reads it.
        /// </summary>
        private string nombreProducto;
        public string NombreProducto
        {

            get { return nombreProducto; }

            set { nombreProducto = value; }

        }
        /// <summary>
        /// Weight applied to D_e inside pedirMax; with the default 0.6, a D_e of 1.633 adds about
        /// 0.98 to T.
        /// </summary>
        private double n_s = 0.6;

        /// <summary>
        /// Filled by ejecutarPedido: D is the sum of the four periods, D_e their sample standard
        /// deviation, T_c the fourth-root term from Tc and M_e the median; all stay 0 until it
        /// runs.
        /// </summary>
        private double D, D_e, T_c, M_e;

        /// <summary>
        /// Multiplier in both the Max and the Min formulas, alongside R_p and consk.
        /// </summary>
        private double d_i = 12;

        /// <summary>
        /// Defaults to 6 and is replaced only when Dias_Rp is called; with the other defaults,
        /// D_i*R_p/consk = 12*6/120 = 0.6.
        /// </summary>
        private int R_p = 6;

        /// <summary>
        /// Written only by pedirMax; pedirMin_div, pedirMin_mul and pedirProducto read it, so they
        /// return 0-based results if pedirMax has not run.
        /// </summary>
        private int Max;

        /// <summary>
        /// Written by pedirMin_div or pedirMin_mul, whichever ran last; pedirProducto compares
        /// stock against it and sees 0 if neither ran.
        /// </summary>
        private double Min;

        /// <summary>
        /// Overwritten by pedirProducto each time it runs, so it holds the last computed quantity.
        /// </summary>
        private int pedidos = 0;

        /// <summary>
        /// Labels for the caller; the calculations never read them.
        /// </summary>
        private string bodega, producto;

        /// <summary>
        /// Common divisor in pedirMax and in both Min formulas.
        /// </summary>
        private double consk = 120;

        /// <summary>
        /// Must be assigned before ejecutarPedido or any pedir method, since they all dereference
        /// it.
        /// </summary>
        private Periodos per;

        

        public int Pedidos

        {

            get { return pedidos; }

            set { pedidos = value; }

        }

        public string Bodega

        {

            get { return bodega; }

            set { bodega = value; }

        }

        public string Producto

        {

            get { return producto; }

            set { producto = value; }

        }

        public Periodos Per

        {

            get { return per; }

            set { per = value; }

        }

        public double N_s

        {

            get { return n_s; }

            set { n_s = value; }

        }

        public double D_i

        {

            get { return d_i; }

            set { d_i = value; }

        }

        /// <summary>
        /// De must run before deSt, because deSt takes the mean from D. Tc and Media read only per.
        /// All four must finish before pedirMax.
        /// </summary>
        public void ejecutarPedido()

        {

            De();

            deSt();

            Tc();

            Media();

        }

        /// <summary>
        /// The total is used as is in pedirMax (sqrt(D)) and divided by 4 for the mean in deSt and
        /// pedirMax.
        /// </summary>
        private void De()

        {

            D = per.P1 + per.P2 + per.P3 + per.P4;

        }

        /// <summary>
        /// Uses the n-1 divisor (3) for a sample standard deviation: for periods 2,4,4,6, D=16,
        /// mean 4, squared deviations 4+0+0+4=8, so D_e = sqrt(8/3) ≈ 1.633.
        /// </summary>
        private void deSt()

        {

            double promedio = D / 4;

            double sumaCuadrados = Math.Pow((per.P1 - promedio), 2) + Math.Pow((per.P2 - promedio), 2) + Math.Pow((per.P3 - promedio), 2) + Math.Pow((per.P4 - promedio), 2);

            D_e = Math.Sqrt(sumaCuadrados / 3);

        }

        /// <summary>
        /// Raises each period to a different power (P1^4, P2^3, P3^2, P4^1) and takes the fourth
        /// root of the sum. For 2,4,4,6 that gives 16+64+16+6=102 and T_c ≈ 3.178, so P1 dominates
        /// the term.
        /// </summary>
        private void Tc()
        {

            double t = Math.Pow(per.P1, 4) + Math.Pow(per.P2, 3) + Math.Pow(per.P3, 2) + (per.P4);

            T_c = Math.Pow(t, (double)1 / 4);

        }

        /// <summary>
        /// Sorts a local copy ascending with a pairwise swap loop, so per itself is left unchanged.
        /// The median of four values is the mean of the two middle ones: 5,1,3,9 sorts to 1,3,5,9,
        /// giving M_e = 4.
        /// </summary>
        private void Media()

        {

            double[] ventas = new double[4];

            ventas[0] = per.P1;

            ventas[1] = per.P2;

            ventas[2] = per.P3;

            ventas[3] = per.P4;

            for (int i = 0; i < 4; i++)

            {

                for (int j = i + 1; j < 4; j++)

                {

                    if (ventas[i] > ventas[j])

                    {

                        double temp = ventas[j];

                        ventas[j] = ventas[i];

                        ventas[i] = temp;



                    }

                }

            }

            M_e = (ventas[1] + ventas[2]) / 2;

        }
        /// <summary>
        /// True when three or all four periods are zero. pedirMax then skips the median factor,
        /// which also avoids dividing by D/4 when every period is 0.
        /// </summary>
        private bool verCero()
        {

            double[] ventas = new double[4];

            ventas[0] = per.P1;

            ventas[1] = per.P2;

            ventas[2] = per.P3;

            ventas[3] = per.P4;

            int con_cero = 0;

            for (int i = 0; i < 4; i++)

            {

                if (ventas[i] == 0)

                    con_cero++;

            }

            if (con_cero >= 3)

                return true;

           return false;

        }

        /// <summary>
        /// 7 / dia is integer division, so the fraction is dropped before 2.5 is added. For dia=2:
        /// 3+2.5=5.5, rounded away from zero to 6. For dia=1 the result is 10, for dia=7 it is 4,
        /// and any dia above 7 gives 3; dia=0 throws DivideByZeroException.
        /// </summary>
        public void Dias_Rp(int dia)

        {

            R_p = (int)Math.Round(7 / dia + 2.5, MidpointRounding.AwayFromZero);

        }



        /// <summary>
        /// T = sqrt(D) + D_e*N_s + T_c, scaled by D_i*R_p and divided by consk. For 2,4,4,6 with
        /// defaults: T ≈ 4+0.98+3.178 = 8.158, M ≈ 587.4, brute_max ≈ 4.895. The median/mean factor
        /// is 4/4 = 1, so Max = 5. Skewed sales raise or lower the result through that factor.
        /// </summary>
        public int pedirMax()

        {

            double T = Math.Sqrt(D) + D_e * N_s + T_c;
            double M = T * D_i * R_p;
            double brute_max = M / consk;
            double factorMediana = 1;
            if (!verCero())
                factorMediana = M_e / (D / 4);

            Max = (int)Math.Round(brute_max * factorMediana, MidpointRounding.AwayFromZero);

            return Max;

        }

        /// <summary>
        /// Divides Max by 1 + D_i*R_p/consk. With the defaults that is 5/1.6 = 3.125, stored and
        /// returned as 3.13 (two decimals, halves away from zero).
        /// </summary>
        public double pedirMin_div()

        {

            double Ss = (D_i * R_p) / consk;
            Ss = Ss + 1;
            Min = Max / Ss;
            Min = Math.Round(Min, 2, MidpointRounding.AwayFromZero);
            return Min;

        }
        /// <summary>
        /// Math.Round without a mode uses MidpointRounding.ToEven, so 2.5 becomes 2 and 3.5 becomes
        /// 4, unlike the AwayFromZero rounding used elsewhere in this class.
        /// </summary>
        public int redondear(double val)
        {
            return (int)Math.Round(val, 0);
        }
        /// <summary>
        /// Multiplies Max by 1 - D_i*R_p/consk. With the defaults that is 5*0.4 = 2.0. It
        /// overwrites Min just as pedirMin_div does, so only the last one called counts.
        /// </summary>
        public double pedirMin_mul()
        {
            double Ss = (D_i * R_p) / consk;
            Ss = 1 - Ss;
            Min = Max * Ss;
            Min = Math.Round(Min, 2, MidpointRounding.AwayFromZero);
            return Min;
        }


        /// <summary>
        /// Returns 0 while stock is strictly above Min; otherwise it orders up to Max. With Max=5,
        /// Min=3.13 and Stock=2 the result is 3. Stock equal to Min still triggers an order. Both
        /// branches also store the result in pedidos.
        /// </summary>
        public int pedirProducto()
        {
            if (per.Stock > Min)
                return pedidos = 0;
            return pedidos = redondear(Max - per.Stock);
        }

    }

    /// <summary>
    /// Thin facade whose single call goes to an ADTraspasos built with its own connection keys,
    /// distinct from the ones ADMInventarios uses.
    /// </summary>
    public class ADMTraspasos

    {

        public ADMTraspasos()

        {

        }

        /// <summary>
        /// Created when the instance is built, so every ADMTraspasos carries its own data-layer
        /// object.
        /// </summary>
        LogicaDatosInventario.ADTraspasos adTraspasos = new ADTraspasos("ADMININVENTARIOS", "CONEXIONBDDVIR");

        public int cantidadvirtual(string idbodega, string cod_articulo)
        {
            return adTraspasos.cantidadvirtual(idbodega, cod_articulo);
        }

    }

    /// <summary>
    /// Plain holder of text fields, all starting as empty strings rather than null, so callers can
    /// concatenate or compare them without null checks.
    /// </summary>
    public class ParamMasiva

    {
        public String codigo = "";

        public String descripcion = "";

        public String FechaI = "";

        public String FechaF = "";

        public String DInv = "";

        public String CantMax = "";

        public String Usuario = "";

        public String Fecha = "";

        public String Estado = "";

        public String Observacion = "";

        public String Nserv = "";

        public ParamMasiva()

        {

        }

    }

    /// <summary>
    /// Input for Pedido: P1 to P4 are the four period values its formulas consume, and Stock is
    /// compared against Min in pedirProducto. Everything starts at 0.
    /// </summary>
    public class Periodos

    {

        public double P1 = 0;

        public double P2 = 0;

        public double P3 = 0;

        public double P4 = 0;

        public double Stock = 0;

        public Periodos()

        {

        }

    }

    /// <summary>
    /// Apart from archivo and validar, every public method passes its arguments unchanged to
    /// adInventarios and returns its result. Nothing here checks for null or empty arguments or
    /// caches results, so those cases behave however the data layer handles them.
    /// </summary>
    public class ADMInventarios

    {

        /// <summary>
        /// One data-layer object per ADMInventarios instance, built from the same two keys that
        /// ObtenerConexion reads.
        /// </summary>
        LogicaDatosInventario.ADInventarios adInventarios = new LogicaDatosInventario.ADInventarios("ADMININVENTARIOS", "CONEXIONBDDINV");

        /// <summary>
        /// Public working table: archivo makes it point to the table it receives and appends rows
        /// to it, so the caller's table and dtais are the same object afterwards.
        /// </summary>
        public DataTable dtais = null;

        public string ObtenerConexion()

        {

            // Reads the setting under the same keys passed to the adInventarios constructor, so it
            // reports the connection configuration that this class's data calls use.
            return AccessPoint.GetParametro("ADMININVENTARIOS", "CONEXIONBDDINV");

        }

        public DataTable SacarMarcas(String top, String where)

        {

            return adInventarios.SacarMarcas(top, where);

        }

        public DataTable SacarInvIniSiem()

        {

            return adInventarios.SacarInvIniSiem();

        }

        public DataTable SacarParamEspe()

        {

            return adInventarios.SacarParamEspe();

        }

        /// <summary>
        /// The SQL text and table name reach the data layer exactly as given.
        /// </summary>
        public DataTable ejecutarSql(string sql, string tabla)

        {

            return adInventarios.ejecutarSql(sql, tabla);

        }

        public DataTable SacarConcentracion(String top, String where)

        {

            return adInventarios.SacarConcentracion(top, where);

        }

        public DataTable SacarFamilias(String top, String where)

        {

            return adInventarios.SacarFamilias(top, where);

        }

        public DataTable BodegaUsuario(String usuario)

        {

            return adInventarios.BodegaUsuario(usuario);

        }

        public DataTable SacarEmpaques(String top, String where)

        {

            return adInventarios.SacarEmpaques(top, where);

        }

        public DataTable SacarUnidadMedidas(String top, String where)

        {

            return adInventarios.SacarUnidadMedidas(top, where);

        }

        public DataTable SacarPresentacion(String top, String where)

        {

            return adInventarios.SacarPresentacion(top, where);

        }

        public DataTable SacarArticulos_clase_linea(String clase, String linea)

        {

            return adInventarios.SacarArticulos_clase_linea(clase,linea);

        }

        public int sacarUltimoIdClase()

        {

            return adInventarios.sacarUltimoIdClase();

        }

        public DataTable SacarInventarioSiembra(String cod, String tipo)

        {

            return adInventarios.SacarInventarioSiembra(cod, tipo);

        }

        public string sacarUltimoIdInvSiemb()

        {

            return adInventarios.sacarUltimoIdInvSiemb();

        }



        public DataTable SacarStocks(String idbodega, String codigos)

        {

            return adInventarios.SacarStocks(idbodega, codigos);

        }

        public DataTable SacarPeriodos(String idbodega, String fechai, String fechaf, String articulos)

        {

            return adInventarios.SacarPeriodos(idbodega, fechai, fechaf, articulos);

        }

        public DataTable sacarDescripcionNivelPadre(string codpadre, string descr)
        {

            return adInventarios.sacarDescripcionNivelPadre(codpadre, descr);
        }

        public DataTable sacarDescripcionNivel(string profun, string descr)
        {

            return adInventarios.sacarDescripcionNivel(profun, descr);
        }

        public DataTable sacarPedidoPuntualnumero(string numerocompra)
        {
            return adInventarios.sacarPedidoPuntualnumero(numerocompra);
        }
        public int sacarUltimoIdPedidoPuntualDetalle()
        {
            return adInventarios.sacarUltimoIdPedidoPuntualDetalle();
        }

        public DataTable SacarArticulosInventarioSiembra(String id)

        {

            return adInventarios.SacarArticulosInventarioSiembra(id);

        }

        public DataTable Saca_Articulos_Rango1(string idbodega, string codigos)

        {

            return adInventarios.Saca_Articulos_Rango1(idbodega, codigos);

        }

        public DataTable SacarPedidoTransito(string idbodega, string codigos, string estados)
        {
            return adInventarios.SacarPedidoTransito(idbodega, codigos, estados);

        }
        
        public DataTable SacarPedidoTransitoVir(string idbodega, string codigos)
        {
            return adInventarios.SacarPedidoTransitoVir(idbodega, codigos);

        }


        public DataTable SacarINVTOT(string idbodega)

        {

            return adInventarios.SacarINVTOT(idbodega);

        }

        public DataTable ProductosMaster(string codigo)

        {

            return adInventarios.ProductosMaster(codigo);

        }

        public DataTable ParametrizacionesEspe(String desc, String id)

        {

            return adInventarios.ParametrizacionesEspe(desc, id);

        }

        public DataTable SiembraDescripcion(String desc, String id)

        {

            return adInventarios.SiembraDescripcion(desc, id);

        }

        public DataTable ParametrizacionEspeFarmacias(string id)

        {

            return adInventarios.ParametrizacionEspeFarmacias(id);

        }

        public DataTable SiembraFarmacias(String id)

        {

            return adInventarios.SiembraFarmacias(id);

        }

        public DataTable SacarBodegaProductos(string codigosbod, string codigosart)

        {

            return adInventarios.SacarBodegaProductos(codigosbod, codigosart);

        }

        public DataTable ParametrizacionEspeDetallUnique(string idparam)

        {

            return adInventarios.ParametrizacionEspeDetallUnique(idparam);

        }

        public DataTable SiembraDetalle(String idparam)

        {

            return adInventarios.SiembraDetalle(idparam);

        }

        public DataTable Usuario(string nombrecorto)

        {

            return adInventarios.Usuario(nombrecorto);

        }
        /// <summary>
        /// Both tables go to the data layer together in one call; the bool result comes from there.
        /// </summary>
        public bool guardarParamGen(DataTable dtprg, DataTable dtdr)
        {
            return adInventarios.guardarParamGen(dtprg, dtdr);
        }

        /// <summary>
        /// Four tables go in one call, with a parameter named dtais in the same position archivo
        /// fills; the bool result comes from the data layer.
        /// </summary>
        public bool guardarSiembra(DataTable dtaisb, DataTable dtisb, DataTable dtis, DataTable dtais)

        {

            return adInventarios.guardarSiembra(dtaisb, dtisb, dtis, dtais);

        }

        public DataTable ListarZonas()

        {

            return adInventarios.ListarZonas();

        }

        public DataTable ListarFarmaciasOpcion(string zona, string canton, string prov)

        {

            return adInventarios.ListarFarmaciasOpcion(zona, canton, prov);

        }

        public DataTable ListarFarmaciasOpcion1(string zona, string canton, string prov, string descrip)

        {

            return adInventarios.ListarFarmaciasOpcion1(zona, canton, prov, descrip);

        }

        public DataTable SacarMarcas1()
        {
            return adInventarios.SacarMarcas1();

        }

        public DataTable sacarPedidoPuntual(String idbodega)

        {

            return adInventarios.sacarPedidoPuntual(idbodega);

        }

        public DataTable pedidopuntual(string numero, string fd, string fh, string farmacias)
        {
            return  adInventarios.pedidopuntual(numero, fd, fh, farmacias);
        }

        public DataTable sacarPedidoPuntualDetalle(String numero_orden)
        {

            return adInventarios.sacarPedidoPuntualDetalle(numero_orden);

        }

        public int sacarUltimoIdPedidoPuntual()

        {

            return adInventarios.sacarUltimoIdPedidoPuntual();

        }
        public int sacarUltimoIdPedidoPuntualAUT()

        {

            return adInventarios.sacarUltimoIdPedidoPuntualAUT();

        }
        public DataTable sacarParametrizacionGene(String id,String compania, String sucursal)

        {

            return adInventarios.sacarParametrizacionGene(id,compania,sucursal);

        }

        public DataTable ParametrizacionGene(string id)

        {

            return adInventarios.ParametrizacionGene(id);

        }

        public DataTable sacardiasReposi(string id, string compania)

        {

            return adInventarios.sacardiasReposi(id, compania);

        }

        public DataTable SacarFarmaciasRestr(string descrip, string codigo, string codigono)
        {

            return adInventarios.SacarFarmaciasRestr(descrip, codigo, codigono);

        }

        public DataTable SacarFarmacias(String descrip, String codigo)

        {

            return adInventarios.SacarFarmacias(descrip, codigo);

        }

        public DataTable SacarOficinas()

        {

            return adInventarios.SacarOficinas();

        }

        public DataTable SacarBodegas(string oficina)

        {

            return adInventarios.SacarBodegas(oficina);

        }

        public DataTable SacarClases(string descrip, String clase)

        {

            return adInventarios.SacarClases(descrip, clase);

        }

        public DataTable SacarMarcas2()

        {

            return adInventarios.SacarMarcas2();

        }

        public bool guardarNuevoclase(DataTable dtclase, DataTable dtlinea)

        {

            return adInventarios.guardarNuevoclase(dtclase, dtlinea);

        }

        public DataTable pedidopuntualprocesado(string numero, string fd, string fh, string farmacias)
        {

            return adInventarios.pedidopuntualprocesado(numero, fd, fh, farmacias);

        }


        public DataTable SacarFamilias1()

        {

            return adInventarios.SacarFamilias1();

        }

        public DataTable SacarConcentracion1()

        {

            return adInventarios.SacarConcentracion1();

        }

        public DataTable SacarEmpaques1()

        {

            return adInventarios.SacarEmpaques1();

        }

        public DataTable SacarUnidadMedidas1()

        {

            return adInventarios.SacarUnidadMedidas1();

        }

        public DataTable SacarPresentacion1()

        {

            return adInventarios.SacarPresentacion1();

        }

        public DataTable SacarClases()

        {

            return adInventarios.SacarClases();

        }

        public DataTable SacarLineas(String clase)

        {

            return adInventarios.SacarLineas(clase);

        }

        public String compania(String usuario)

        {

            return adInventarios.compania(usuario);

        }

        /// <summary>
        /// Returns true when no row in dt has this codigo, meaning the code is still free. Single
        /// quotes are doubled so the value stays inside the DataTable.Select filter literal, and a
        /// null codigo is looked up as an empty string.
        /// </summary>
        private bool validar(DataTable dt, String codigo)
        {
            DataRow[] dr = dt.Select("codigo='" + (codigo ?? "").Replace("'", "''") + "'");
            if (dr == null || dr.Length <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reads the file at url line by line, each line tab-separated as office, code,
        /// description, quantity, so every line needs at least four fields. Rows for new codes get
        /// id_siembra "0", Compania "002" and an upper-cased description. Repeated codes are
        /// counted rather than added, including a code repeated within the same file, because
        /// earlier lines are already in dtais. The result is either that count as text or a
        /// rejection message, which the caller must tell apart.
        /// </summary>
        public String archivo(DataTable dtini, String url, String oficina)
        {
            dtais = dtini;
            int errores = 0;
            StreamReader lector = new StreamReader(url);
            while (!lector.EndOfStream)
            {
                String linea = lector.ReadLine();
                String[] campos = linea.Split('\t');
                // The first line whose office field differs from oficina stops the whole load and
                // closes the reader. Rows appended from earlier lines remain in dtais, and
                // therefore in dtini. A blank line fails this check unless oficina is empty.
                if (oficina.Equals(campos[0]))
                {
                    if (validar(dtais, campos[1]))
                    {
                        DataRow dr = dtais.NewRow();
                        dr["id_siembra"] = "0";
                        dr["Compania"] = "002";
                        dr["idbodega"] = campos[0];
                        dr["codigo"] = campos[1];
                        dr["descripcion"] = campos[2].ToUpper();
                        dr["Cantidad"] = campos[3];
                        dtais.Rows.Add(dr);
                    }
                    else
                        errores++;
                }
                else
                {
                    lector.Close();
                    return "El Archivo no pertenece a esta Farmacia";
                }
            }
            lector.Close();
            return errores.ToString();


              
        }
        public String sacarTipoIdProveedor(String cod)
        {
            return adInventarios.sacarTipoIdProveedor(cod);

        }

        public bool verificarCodigoBarras(String barra)

        {

            return adInventarios.verificarCodigoBarras(barra);

        }

        public String SacarSucursal(string codigo)

        {

            return adInventarios.SacarSucursal(codigo);

        }

        public String ipmaquina(String ip)

        {

            return adInventarios.ipmaquina(ip);

        }

        public String FarmaciaIp(String ip)

        {

            return adInventarios.FarmaciaIp(ip);

        }


      


        public bool revisaSiembra(String codigo, String idbodega, String id_siembra, String fechai)

        {

            return adInventarios.revisaSiembra(codigo, idbodega, id_siembra, fechai);

        }

        public bool revisaParamEsp(String codigo, String idbodega)

        {

            return adInventarios.revisaParamEsp(codigo, idbodega);

        }

        public DataTable Saca_Articulos_Rango(String codigos)

        {

            return adInventarios.Saca_Articulos_Rango(codigos);

        }

        public DataTable Saca_Articulos(String descripcion, String codigo, String gen, String codigono, String lab, String lin)

        {

            return adInventarios.Saca_Articulos(descripcion, codigo, gen, codigono, lab, lin);

        }

        public DataTable ParametrizacionEspeDetall(String idparam)

        {

            return adInventarios.ParametrizacionEspeDetall(idparam);

        }

        public DataTable SiembraDetalleTabla(String idsiembra)

        {

            return adInventarios.SiembraDetalleTabla(idsiembra);

        }

        public String sacarUltimoIdSI()

        {

            return adInventarios.sacarUltimoIdSI();

        }

        public String sacarUltimoIdPE()

        {

            return adInventarios.sacarUltimoIdPE();

        }

        public DataTable ParametrizacionEspe(String desc)

        {

            return adInventarios.ParametrizacionEspe(desc);

        }

        public DataTable Saca_Articulos_Sin_Asig_Bodega(string descripcion, string codigo, string codigono, string lab, string lin, string bodega)

        {

            return adInventarios.Saca_Articulos_Sin_Asig_Bodega(descripcion, codigo, codigono, lab, lin,bodega);

        }

        public DataTable Siembra(String desc)

        {

            return adInventarios.Siembra(desc);

        }

        public DataTable Saca_Articulos_Sin_Asig(String descripcion, String codigo, String codigono, String lab, String lin)

        {

            return adInventarios.Saca_Articulos_Sin_Asig(descripcion, codigo, codigono, lab, lin);

        }

        public DataTable SacarArticulosNivel(String descrip, String codigo, String lab, String lin)

        {

            return adInventarios.SacarArticulosNivel(descrip, codigo, lab, lin);

        }

        /// <summary>
        /// Overload taking only a code, alongside the four-filter version above it.
        /// </summary>
        public DataTable SacarArticulosNivel(String codigo)

        {

            return adInventarios.SacarArticulosNivel(codigo);

        }

        public DataTable SacarSucursales()

        {

            return adInventarios.SacarSucursales();

        }

        public DataTable Saca_clases(String clases)

        {

            return adInventarios.Saca_clases(clases);

        }

        public DataTable Saca_clase_Articulo(String codigo)

        {

            return adInventarios.Saca_clase_Articulo(codigo);

        }

        public String sacarUltimoCodigoPsicotropico()

        {

            return adInventarios.sacarUltimoCodigoPsicotropico();

        }

        public DataTable sacararticulosPsicotropicos(String codigo)

        {

            return adInventarios.sacararticulosPsicotropicos(codigo);

        }

        public DataTable SacarNivel(String cod)

        {

            return adInventarios.SacarNivel(cod);

        }

        public DataTable sacarcodigoBarras(String codigo)

        {

            return adInventarios.sacarcodigoBarras(codigo);

        }

        public DataTable SacarProveedores(String desc, String cod)

        {

            return adInventarios.SacarProveedores(desc, cod);

        }

        public DataTable SacarNiveles()
        {
            return adInventarios.SacarNiveles();
        }

        public DataTable SacarArticuloEstructura(String codigo)

        {

            return adInventarios.SacarArticuloEstructura(codigo);

        }

        public DataTable sacardatosArticulos(String cadena)

        {

            return adInventarios.sacardatosArticulos(cadena);

        }

        public DataTable SacarMarca(String id)

        {

            return adInventarios.SacarMarca(id);

        }

        /// <summary>
        /// Overload by id, beside the top/where listing SacarConcentracion; the same pairing exists
        /// for Marca, Familia, Empaque, UnidadMedida and Presentacion.
        /// </summary>
        public DataTable SacarConcentracion(String id)

        {

            return adInventarios.SacarConcentracion(id);

        }

        public DataTable SacarFamilia(String id)

        {

            return adInventarios.SacarFamilia(id);

        }

        public DataTable SacarEmpaque(String id)

        {

            return adInventarios.SacarEmpaque(id);

        }

        public DataTable SacarUnidadMedida(String id)

        {

            return adInventarios.SacarUnidadMedida(id);

        }

        public DataTable SacarPresentacion(String id)

        {

            return adInventarios.SacarPresentacion(id);

        }

        public int sacarUltimoIdMarca()

        {

            return adInventarios.sacarUltimoIdMarca();

        }

        public int sacarUltimoIdFamilia()

        {

            return adInventarios.sacarUltimoIdFamilia();

        }

        public int sacarUltimoIdempaque()

        {

            return adInventarios.sacarUltimoIdempaque();

        }

        public int sacarUltimoIdunidadmedida()

        {

            return adInventarios.sacarUltimoIdunidadmedida();

        }

        public int sacarUltimoIdpresentacion()

        {

            return adInventarios.sacarUltimoIdpresentacion();

        }

        public String sacarUltimoCodigo()

        {

            return adInventarios.sacarUltimoCodigo();

        }

        public bool verificarDescripcion(String desc)

        {

            return adInventarios.verificarDescripcion(desc);

        }

        /// <summary>
        /// Public name differs from the data-layer method it calls, guardar.
        /// </summary>
        public bool Grabar(DataTable dtCatalogo, String tipo)

        {

            return adInventarios.guardar(dtCatalogo, tipo);

        }

        public DataTable SacarFarmaciasBodegas(String codigos)

        {

            return adInventarios.SacarFarmaciasBodegas(codigos);

        }

        public DataTable SacarBodegaProductosInactivos(string codigosbod, string codigosart)

        {

            return adInventarios.SacarBodegaProductosInactivos(codigosbod, codigosart);

        }

        public bool guardarNuevoarticulo(DataTable dtArticulo, DataTable codigobarras, DataTable psicotropico)

        {

            return adInventarios.guardarNuevoarticulo(dtArticulo, codigobarras, psicotropico);

        }

        public bool VerificarNivel(String codigo)

        {

            return adInventarios.VerificarNivel(codigo);

        }

        public int MaximoNivel()

        {

            return adInventarios.MaximoNivel();

        }
    }

}
