/*
 * Lets a user build a kit article out of component articles, or take an existing kit apart, and
 * records either action as inventory movements. A search picks the kit item and loads its
 * component lines into a grid. The user can add components, and each per-kit quantity and the kit
 * count are checked against the component's original stock as they are typed. Saving builds kardex
 * header and detail tables, sends them to the kardex logic, and sets per-header totals and kit
 * flags on the tables it returns. Everything then goes to the business logic in one grabark call.
 * The detail table has to be recreated before each save; btnNuevo, btnDesarmar and the failure
 * paths do this.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PuntoVenta.Controles;
using MessageBoxWPF;

namespace NotasCreditos
{
    public partial class CrearKit : Form
    {
        /// <summary>
        /// Article queries and the final save go through this instance. limpiar swaps in a fresh
        /// one each time the form is cleared.
        /// </summary>
        private LogicaNegociosRecepcion.ADMRecepcion logica = new LogicaNegociosRecepcion.ADMRecepcion();
        /// <summary>
        /// One instance serves the whole form. It creates the empty header and detail tables, hands
        /// out movement numbers, and processes the kardex tables.
        /// </summary>
        private IngresoKardex.Kardex klogica = new IngresoKardex.Kardex("RECEPCION");

        /// <summary>
        /// dtarticulos holds the chosen kit item's article row, and only row 0 is read.
        /// dtaerticuloskit holds the component lines bound to the grid. dtartselec keeps each
        /// component's article row with its original existencias, and the stock checks look
        /// components up there. dtCabMovInv and dtDetMovInv are the movement headers and lines that
        /// a save sends.
        /// </summary>
        private DataTable dtarticulos, dtartselec, dtaerticuloskit, dtCabMovInv, dtDetMovInv;
        private ToolStripMenuItem menu;
        string compania, usuario, sucursal, oficina, idbodega;
        /// <summary>
        /// Code of the kit item being edited. It is "" whenever nothing is loaded.
        /// </summary>
        private String articulo = "";

        /// <summary>
        /// Disables the menu item that opened the form; CrearKit_FormClosed turns it back on, so
        /// only one copy can be open through that item.
        /// </summary>
        public CrearKit(ToolStripMenuItem menu, string compania, string usuario,
            string sucursal, string oficina, string idbodega)
        {
            InitializeComponent();
            this.menu = menu;
            menu.Enabled = false;
            this.compania = compania;
            // Turned off so that the grid shows only the four designer columns bound by
            // DataPropertyName, not every column of the component table.
            dgArticulosKit.AutoGenerateColumns = false;
            this.usuario = usuario;
            this.sucursal = sucursal;
            this.oficina = oficina;
            this.idbodega = idbodega;
        }

        
        /// <summary>
        /// kit is true for "Buscar Kit" and false for "Nuevo Kit". The flag goes to the search
        /// dialog and also skips the zero-stock rule for an existing kit.
        /// </summary>
        private void buscarkit(Boolean kit)
        {
            try
            {
                BuscarArticulos buscar = new BuscarArticulos(kit);

                buscar.ShowDialog();

                // An empty cod means the dialog was closed without a choice. The else branch below
                // then resets the form.
                if (!buscar.cod.Equals(""))
                {
                    // limpiar resets articulo to "", so the new code must be assigned after it.
                    limpiar();
                    articulo = buscar.cod;
                    // The code goes in wrapped in single quotes because sacarArticulos takes a
                    // quoted, comma-separated list, the same form built for the components below.
                    dtarticulos = logica.sacarArticulos(compania, "'" + articulo + "'");

                    if (dtarticulos.Rows.Count > 0)
                    {
                        dtaerticuloskit = logica.sacarArticulosKit(compania, articulo);

                        // Existing components also need their original rows in dtartselec.
                        string codigos = "";
                        // For components A1 and B2 this builds 'A1','B2'. With no components
                        // codigos stays "" and dtartselec is left null until btnAnadir fills it.
                        foreach (DataRow comp in dtaerticuloskit.Rows)
                            codigos += (codigos.Equals("") ? "'" : ",'") + comp["codigo"].ToString().Trim() + "'";
                        dtartselec = codigos.Equals("") ? null : logica.sacarArticulos(compania, codigos);

                        // A new kit may only be started from an article whose existencias text is
                        // exactly "0". A kit search, or an article that already has components,
                        // passes regardless of stock.
                        if (kit || (dtaerticuloskit.Rows.Count > 0 || dtarticulos.Rows[0]["existencias"].ToString().Equals("0")))
                        {
                            bloquear(true);
                            txtcodigo.Text = articulo;
                            lblArticulo.Text = buscar.descr;

                            // cargarinfoart may itself reject the article and clear the form when
                            // it belongs to another kit.
                            cargarinfoart();

                            // An article already marked as a kit can only be taken apart. Its
                            // quantities are locked, rows can't be deleted, and saving as a new
                            // kit is turned off while Desarmar is turned on.
                            if (dtarticulos.Rows[0]["es_kit"].ToString().Equals("S"))
                            {
                                txtCantidadKit.ReadOnly = true;
                                Cantidad.ReadOnly = true;
                                btnDesarmar.Enabled = true;
                                dgArticulosKit.AllowUserToDeleteRows = false;
                                btnArmar.Enabled = false;
                            }
                        }
                        else
                        {
                            MessageBoxWPF.MessageBox_XML.WPF_MessageBox("\nPara generar un Kit el stock debe ser 0(cero)", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                            limpiar();
                            bloquear(false);
                            btnDesarmar.Enabled = false;
                        }

                    }
                    else
                    {
                        limpiar();
                        bloquear(false);
                        btnDesarmar.Enabled = false;
                    }
                }
                else
                {
                    limpiar();
                    dtarticulos = null;
                    bloquear(false);
                    btnDesarmar.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the search or the queries ends here, and the form's state is left
                // as it was at that point.
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// Shows the kit item's current stock as the starting kit count and binds the component
        /// lines. An article that is itself a component of some kit (pertenece_kit not "N") is
        /// refused and the form is reset.
        /// </summary>
        private void cargarinfoart()
        {
            if (dtarticulos.Rows.Count > 0)
            {
                if (dtarticulos.Rows[0]["pertenece_kit"].ToString().Equals("N"))
                {
                    txtCantidadKit.Text = dtarticulos.Rows[0]["existencias"].ToString().Trim();

                    dgArticulosKit.DataSource = dtaerticuloskit;
                }
                else
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Este Artículo Pertenece a un Kit", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    limpiar();
                    dtarticulos = null;
                    bloquear(false);
                }
            }
        }

        /// <summary>
        /// Pairs with the constructor: the menu item is enabled again only when the form closes.
        /// </summary>
        void CrearKit_FormClosed(object sender, FormClosedEventArgs e)
        {
            menu.Enabled = true;
        }

        /// <summary>
        /// Adds one component line. The search runs in non-kit mode, and both a code and a
        /// description must come back.
        /// </summary>
        private void btnAnadir_Click(object sender, EventArgs e)
        {
            BuscarArticulos buscar = new BuscarArticulos(false);

            buscar.ShowDialog();

            if (!buscar.cod.Equals("") && !buscar.descr.Equals(""))
            {
                // The kit item can't be one of its own components.
                if (buscar.cod.Equals(articulo))
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("\nEste Artículo es el Kit a Crear o Modificar", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }
                else
                {
                    // An empty result means the article has no stock or is part of a kit, as the
                    // alert below says.
                    DataTable dtarticulo = logica.sacarArticulosNoKit(buscar.cod);

                    if (dtarticulo.Rows.Count > 0)
                    {
                        // A code that is already in the grid is silently ignored, so each
                        // component appears at most once.
                        if (dtaerticuloskit.Select("codigo='" + buscar.cod + "'").Length == 0)
                        {
                            // The article row joins dtartselec so that validarstock and the stock
                            // reset can find its existencias later.
                            if (dtartselec == null) dtartselec = dtarticulo;
                            else dtartselec.Merge(dtarticulo);

                            DataRow row = dtaerticuloskit.NewRow();

                            row["compania"] = compania;
                            row["cod_kit"] = articulo;
                            row["codigo"] = dtarticulo.Rows[0]["codigo"].ToString().Trim();
                            // New components start at quantity 0 with their full stock. The user
                            // must enter a quantity before validarceros lets a save through.
                            row["cantidad"] = "0";
                            row["stock"] = dtarticulo.Rows[0]["existencias"];
                            row["descripcion"] = dtarticulo.Rows[0]["descripcion"].ToString().Trim();
                            dtaerticuloskit.Rows.Add(row);

                            dgArticulosKit.DataSource = dtaerticuloskit;
                        }
                    }
                    else
                    {
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox("\nEste Artículo no tiene stock o pertenece a un Kit", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    }
                
                }
            }
        }

        /// <summary>
        /// Runs after each key in the kit-count box. It rechecks stock for the whole grid, or
        /// restores every component's displayed stock when the box is emptied.
        /// </summary>
        private void txtCantidadKit_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!txtCantidadKit.Text.Equals(""))
                {
                    string msj = validarstock();

                    if (!msj.Equals("OK"))
                    {
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox(msj, "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        txtCantidadKit.Focus();
                    }
                }
                else
                {
                    foreach (DataRow row in dtaerticuloskit.Rows)
                    {
                        // This filter stays on dtartselec's default view after the loop, and
                        // validarstock sets its own filter before each use.
                        dtartselec.DefaultView.RowFilter = "codigo='" + row["codigo"] + "'";

                        DataTable dtArticulo = dtartselec.DefaultView.ToTable();

                        row["stock"] = dtArticulo.Rows[0]["existencias"];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// For each component, checks quantity per kit times kit count against the original
        /// existencias and writes the remaining stock into the grid row. It returns "OK", or an
        /// alert text at the first shortfall; rows checked before that one keep their updated
        /// stock.
        /// </summary>
        private string validarstock()
        {
            string resp = "OK";
            // This throws on empty or non-numeric text, so callers call it only when the box isn't
            // empty.
            int kit = int.Parse(txtCantidadKit.Text);

            foreach (DataRow row in dtaerticuloskit.Rows)
            {
                int cantidadPorKit = int.Parse(row["cantidad"].ToString());
                dtartselec.DefaultView.RowFilter = "codigo='" + row["codigo"] + "'";

                int existencias = int.Parse(dtartselec.DefaultView.ToTable().Rows[0]["existencias"].ToString());

                // Example: existencias 10, 3 per kit. A kit count of 3 uses 9 and leaves stock 1,
                // while 4 needs 12 and fails.
                if (!(cantidadPorKit * kit <= existencias))
                {
                    resp = "\nEl Artículo " + row["descripcion"].ToString().Trim() + " no tiene Stock Suficiente";
                    // Clearing the kit count on failure means the next key-up takes the empty-box
                    // path.
                    txtCantidadKit.Text = "";
                    return resp;
                }

                // A zero on either side uses no stock. The quantity is also forced to "0", so a
                // kit count of 0 wipes every per-kit quantity already entered.
                if (!(cantidadPorKit == 0 || kit == 0))
                    row["stock"] = existencias - (cantidadPorKit * kit);
                else
                {
                    row["cantidad"] = "0";
                    row["stock"] = dtartselec.DefaultView.ToTable().Rows[0]["existencias"];
                }
            }

            return resp;
        }

        /// <summary>
        /// Returns true only when every component line has a quantity other than "" and "0". For an
        /// empty table it returns true, which is why grabarkit checks the grid row count first.
        /// </summary>
        private Boolean validarceros()
        {
            foreach (DataRow row in dtaerticuloskit.Rows)
            {
                if (row["cantidad"].ToString().Equals("") || row["cantidad"].ToString().Equals("0"))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// armar is true when building the kit and false when taking it apart.
        /// </summary>
        private void ingresarjardex(Boolean armar)
        {
            DateTime hoy = System.DateTime.Now;
            int cont = 0;
            DataRow row= null;
            // The kit count. Each component line moves its per-kit quantity times this, for
            // example 2 per kit × 5 kits = 10 units.
            int cantidad = int.Parse(txtCantidadKit.Text);

            // Builds one detail row per component with secuencial 0..n-1, then one row for the kit
            // item with index n. Assembling takes components out (SALKIT) and puts the kit in
            // (ENTKIT); disassembling reverses both. Rows are appended, so dtDetMovInv must be
            // freshly created by crearDetalleK before each save; the headers start afresh here.
            dtCabMovInv = klogica.crearCabeceraK();
            foreach (DataRow fila in dtaerticuloskit.Rows)
            {
                row = dtDetMovInv.NewRow();
                row["secuencial"] = cont;
                // Price and cost are fixed at 0.01 on every line, so a header's summed cost in
                // grabarkit is 0.01 times its number of lines.
                row["precio"] = "0.01";
                row["cantidad"] = int.Parse(fila["cantidad"].ToString()) * cantidad;
                row["fecha_mov"] = hoy;
                row["codigo_producto"] = fila["codigo"].ToString().Trim();
                row["costo_inv"] = "0.01";

                if (armar)
                {
                    row["tipo_causa"] = "SALKIT";
                    row["tipo_mov"] = "SALKIT";
                }
                else
                {
                    row["tipo_causa"] = "ENTKIT";
                    row["tipo_mov"] = "ENTKIT";
                }

                row["userid"] = usuario;
                row["fechaingreso"] = System.DateTime.Now;
                row["estado"] = "ACTIVO";
                // Must run before Rows.Add so that the line already carries its header's keys when
                // added.
                cabecera(row);
                dtDetMovInv.Rows.Add(row);

                cont++;
            }

            // The kit item's own line moves the kit count itself, opposite in direction to the
            // components.
            row = dtDetMovInv.NewRow();
            row["secuencial"] = cont;
            row["precio"] = "0.01";
            row["cantidad"] = cantidad;
            row["fecha_mov"] = hoy;
            row["codigo_producto"] = articulo;
            row["costo_inv"] = "0.01";

            if (armar)
            {
                row["tipo_causa"] = "ENTKIT";
                row["tipo_mov"] = "ENTKIT";
            }
            else
            {
                row["tipo_causa"] = "SALKIT";
                row["tipo_mov"] = "SALKIT";
            }
                
            row["userid"] = usuario;
            row["fechaingreso"] = System.DateTime.Now;
            row["estado"] = "ACTIVO";
            cabecera(row);
            dtDetMovInv.Rows.Add(row);
        }

        // Each movement type gets its header the first time a line of it comes, numbered as
        // CargaInicial numbers its own, and its lines take the header's keys.
        private void cabecera(DataRow row)
        {
            // Only SALKIT and ENTKIT ever reach here from ingresarjardex, so at most two headers
            // are created per save.
            string tipo = row["tipo_mov"].ToString();
            DataRow dr = dtCabMovInv.Select("tipo_mov='" + tipo + "'").FirstOrDefault();

            if (dr == null)
            {
                // A movement number is requested only for a type's first line. Later lines of that
                // type reuse the header found by Select.
                long num_mov = klogica.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipo);
                dr = dtCabMovInv.NewRow();
                dr["compania"] = compania;
                dr["sucursal"] = sucursal;
                dr["oficina"] = oficina;
                dr["idbodega"] = idbodega;
                dr["tipo_mov"] = tipo;
                dr["tipo_causa"] = tipo;
                dr["num_mov"] = num_mov;
                dr["num_documento"] = num_mov;
                dr["fecha_mov"] = row["fecha_mov"];
                dr["fecharegistro"] = row["fechaingreso"];
                dr["userid"] = usuario;
                dr["estado"] = "A";
                // With compania 01, tipo SALKIT, sucursal 1, oficina 2 and num_mov 15 this gives
                // 01SALKIT1215.
                dr["serie_factura"] = compania + tipo + sucursal + oficina + num_mov;
                dtCabMovInv.Rows.Add(dr);
            }

            // These six columns tie each detail line to its header.
            foreach (string columna in new[] { "compania", "sucursal", "oficina", "idbodega", "num_mov", "serie_factura" })
                row[columna] = dr[columna];
        }

        private void btnArmar_Click(object sender, EventArgs e)
        {
            grabarkit(true);
        }

        /// <summary>
        /// Saves a kit (armar true) or takes one apart (false). dtDetMovInv must already be a fresh
        /// table, because ingresarjardex only appends to it.
        /// </summary>
        private void grabarkit(Boolean armar)
        {
            try
            {
                // Counts grid rows, so a kit with no component lines never reaches the kardex.
                if (dgArticulosKit.Rows.Count > 0)
                {
                    if (validarceros())
                    {
                        string msj = "\nSe Grabó el Kit Correctamente";
                        string msjError = "\nNo se Pudo Grabar";
                        ingresarjardex(armar);
                        // Judging by how the result is read below, a one-element array carries a
                        // table naming an article and its stock, while a full result holds headers
                        // at 0, lines at 1 and article rows at 2.
                        object[] obj = klogica.TablasKardex(dtCabMovInv, dtDetMovInv, false, oficina, idbodega, compania, sucursal, true);

                        if (obj.Length == 1)
                        {
                            MessageBoxWPF.MessageBox_XML.WPF_MessageBox("El Artículo con Código " + ((DataTable)obj[0]).Rows[0]["Codigo"].ToString()+"\nTiene un Stock de "+((DataTable)obj[0]).Rows[0]["stock"].ToString(), "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                            // The lines just appended are thrown away so that the user can correct
                            // the data and save again.
                            dtDetMovInv = klogica.crearDetalleK();

                            return;
                        }

                        // Each header takes the cost of its own lines (the kardex gives one total, to the first).
                        foreach (DataRow cab in ((DataTable)obj[0]).Rows)
                            cab["monto"] = ((DataTable)obj[1]).Compute("SUM(costo_inv)", "tipo_mov='" + cab["tipo_mov"] + "'");

                        // Works on a copy, so the grid's table isn't changed when the kit is taken
                        // apart.
                        DataTable tbArtKit = dtaerticuloskit.Copy();
                        DataTable dtnokit = (DataTable)obj[2];
                        string esKit="S";

                        if (!armar)
                        {
                            msj = "\nSe Desarmó el Kit Correctamente";
                            msjError = "\nNo se Desarmar el Kit";
                            esKit = "N";

                            // Every component line is marked deleted, so the save removes the
                            // kit's composition instead of writing it. Rows already deleted are
                            // skipped because deleting them again would throw.
                            foreach (DataRow row in tbArtKit.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted)
                                    row.Delete();
                            }

                            // The three-part key is set on the copy so the deleted rows can be
                            // matched by company, kit code and component code.
                            tbArtKit.PrimaryKey = new DataColumn[] { tbArtKit.Columns["compania"],
                                                    tbArtKit.Columns["cod_kit"],
                                                    tbArtKit.Columns["codigo"] };
                        }

                        // In obj[2], the articles, the kit item's es_kit and each component's
                        // pertenece_kit become "S" when assembling and "N" when disassembling.
                        foreach (DataRow row in dtnokit.Rows)
                        {
                            if (row["codigo"].ToString().Equals(articulo))
                                row["es_kit"] = esKit;
                            else
                                row["pertenece_kit"] = esKit;
                        }

                        

                        // Sends the component lines and the kardex tables together. The form is
                        // reset only when this returns true.
                        if (logica.grabark(tbArtKit, obj))
                        {
                            MessageBoxWPF.MessageBox_XML.WPF_MessageBox(msj, "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                            limpiar();
                            bloquear(false);
                            btnDesarmar.Enabled = false;
                            // Undoes the ReadOnly that buscarkit sets for an existing kit, since
                            // limpiar doesn't touch that property.
                            txtCantidadKit.ReadOnly = false;
                        }
                        else
                        {
                            MessageBoxWPF.MessageBox_XML.WPF_MessageBox(msjError, "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                            // On a failed save the lines are recreated so that a retry doesn't
                            // send them twice.
                            dtDetMovInv = klogica.crearDetalleK();
                        }
                    }
                    else
                    {
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox("\nExiste la Cantidad del Artículo en cero o vacio", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        dtDetMovInv = klogica.crearDetalleK();
                    }
                    
                }
                else 
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("\nNo exite Artículos para crear el Kit", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }
            }
            catch (Exception ex)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                // Emptied here rather than recreated: the service that crearDetalleK calls may be what failed.
                if (dtDetMovInv != null) dtDetMovInv.Clear();
            }
        }

        /// <summary>
        /// The grid reuses one editing TextBox across cells. The empty-name test gives it a name
        /// the first time it appears, so the key handlers are attached only once. Only Cantidad is
        /// editable, so the box always edits that column.
        /// </summary>
        private void dgArticulosKit_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                //capturo evento para las celdas que chequean
                if ((e.Control as TextBox).Name.Equals(""))
                {
                    (e.Control as TextBox).Name = "txtCantidad";
                    (e.Control as TextBox).KeyPress += new KeyPressEventHandler(txtCantidad_KeyPress);
                    (e.Control as TextBox).KeyUp +=new KeyEventHandler(txtCantidad_KeyUp);
                }
            }
        }

        /// <summary>
        /// An emptied quantity cell becomes "0" so that it can be parsed.
        /// </summary>
        private void txtCantidad_KeyUp(object sender, KeyEventArgs e)
        {
            if (((TextBox)sender).Text.Equals(""))
                ((TextBox)sender).Text = "0";

            int cant = int.Parse(((TextBox)sender).Text);
            // Reads the selected row's current stock cell, which validarstock may already have
            // lowered.
            int stock = int.Parse(dgArticulosKit.SelectedRows[0].Cells["stock"].Value.ToString());
            string codart=dgArticulosKit.SelectedRows[0].Cells[0].Value.ToString().Trim();

            // The key is set here so that Rows.Find can look the line up by company, kit code and
            // component code.
            dtaerticuloskit.PrimaryKey = new DataColumn[] { dtaerticuloskit.Columns["compania"],
                        dtaerticuloskit.Columns["cod_kit"],
                        dtaerticuloskit.Columns["codigo"] };
            DataRow row = dtaerticuloskit.Rows.Find(new string[] { compania, articulo, codart });

            // Caps the quantity at the shown stock: with stock 7, typing 9 stores 7.
            if (cant > stock)
            {
                row["cantidad"] = stock;
            }
            else
            {
                row["cantidad"] = cant;
            }

            // The quantity text was already replaced with "0" if empty, so this mainly checks that
            // a kit count has been entered before recomputing stock.
            if (!(((TextBox)sender).Text.Equals("") || txtCantidadKit.Text.Equals("")))
            {
                string msj = validarstock();

                if (!msj.Equals("OK"))
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox(msj, "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    txtCantidadKit.Focus();
                }
            }
        }

        /// <summary>
        /// Keeps the quantity cell numeric without leading zeros. A second 0 typed over "0" is
        /// dropped.
        /// </summary>
        private void txtCantidad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar))
            {
                if (((TextBox)sender).Text.Equals("0") && e.KeyChar == '0')
                    e.Handled = true;
                else
                {
                    // Typing any other digit over a lone "0" clears it first, so "0" then "5"
                    // gives "5".
                    if (((TextBox)sender).Text.Equals("0"))
                        ((TextBox)sender).Text = "";

                    e.Handled = false;
                }
            }

            // Only letters are blocked, so punctuation and control keys such as Backspace still go
            // through.
            if (char.IsLetter(e.KeyChar)) 
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The form is cleared before the dialog opens, so a cancelled search leaves it empty.
        /// </summary>
        private void btnBuscarKit_Click(object sender, EventArgs e)
        {
            limpiar();
            buscarkit(true);
        }

        /// <summary>
        /// Recreates the detail table after the search so that the later save starts with no lines.
        /// </summary>
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            buscarkit(false);
            dtDetMovInv = klogica.crearDetalleK();
        }

        /// <summary>
        /// Creates the detail table first because grabarkit appends to it right away.
        /// </summary>
        private void btnDesarmar_Click(object sender, EventArgs e)
        {
            dtDetMovInv = klogica.crearDetalleK();
            grabarkit(false);
        }

        /// <summary>
        /// Resets the kit code, the text boxes and the grid binding, and undoes the locks buscarkit
        /// applies to an existing kit. The loaded tables are left as they are.
        /// </summary>
        private void limpiar()
        {
            articulo = "";
            txtCantidadKit.Text = "";
            txtcodigo.Text = "";
            lblArticulo.Text = "";
            dgArticulosKit.DataSource = null;
            Cantidad.ReadOnly = false;
            dgArticulosKit.AllowUserToDeleteRows = true;
            logica = new LogicaNegociosRecepcion.ADMRecepcion();
        }

        /// <summary>
        /// Turns the editing controls on or off together. btnDesarmar and txtCantidadKit.ReadOnly
        /// are set separately by the callers.
        /// </summary>
        private void bloquear(Boolean ban)
        {
            lblArticulo.Enabled = ban;
            txtcodigo.Enabled = ban;
            txtCantidadKit.Enabled = ban;
            btnAnadir.Enabled = ban;
            btnCancelar.Enabled = ban;
            btnArmar.Enabled = ban;
            txtCantidadKit.Enabled = ban;
        }

        /// <summary>
        /// Drops the current kit without saving anything.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            limpiar();
            bloquear(false);
        }
    }
}
