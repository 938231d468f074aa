#pragma warning disable 1591

namespace FormasPago
{
	
	public partial class frmFormasPago
	{
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormasPago));
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle3= new System.Windows.Forms.DataGridViewCellStyle();
			this.txtTotalFactura.Location = new System.Drawing.Point(84, 23);
			this.txtTotalFactura.Name = "txtTotalFactura";
			this.txtTotalFactura.ReadOnly = true;
			this.txtTotalFactura.Size = new System.Drawing.Size(184, 35);
			this.txtTotalFactura.TabIndex = 1025;
			this.txtTotalFactura.Text = "0000.00";
			this.txtTotalFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTotalFactura.Texto = "0000.00";
			this.txtTotalFactura.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ECONOMICO;
			this.txtTotalFactura.ValidationMode = modControles.crtTextBox.ValidationModes.NO_VALIDA;
			this.txtTotalFactura.ValidationText = "";
			this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.txtEfectivo);
			this.panel1.Controls.Add(this.label27);
			this.panel1.Controls.Add(this.chbRetencion);
			this.panel1.Controls.Add(this.txtVuelto);
			this.panel1.Controls.Add(this.txtPago);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Location = new System.Drawing.Point(8, 292);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(523, 120);
			this.panel1.TabIndex = 1024;
			this.txtEfectivo.BackColor = System.Drawing.Color.White;
			this.txtEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEfectivo.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.txtEfectivo.Location = new System.Drawing.Point(120, 7);
			this.txtEfectivo.Name = "txtEfectivo";
			this.txtEfectivo.ReadOnly = true;
			this.txtEfectivo.Size = new System.Drawing.Size(137, 29);
			this.txtEfectivo.TabIndex = 1017;
			this.txtEfectivo.Text = "0";
			this.txtEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtEfectivo.Texto = "0";
			this.txtEfectivo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ECONOMICO;
			this.txtEfectivo.ValidationMode = modControles.crtTextBox.ValidationModes.NO_VALIDA;
			this.txtEfectivo.ValidationText = "";
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label27.Location = new System.Drawing.Point(9, 10);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 24);
			this.label27.TabIndex = 1015;
			this.label27.Text = "Efectivo:";
			this.chbRetencion.AutoSize = true;
			this.chbRetencion.Enabled = false;
			this.chbRetencion.Font = new System.Drawing.Font("Calibri", 13f, System.Drawing.FontStyle.Bold);
			this.chbRetencion.Location = new System.Drawing.Point(302, 45);
			this.chbRetencion.Name = "chbRetencion";
			this.chbRetencion.Size = new System.Drawing.Size(155, 26);
			this.chbRetencion.TabIndex = 1028;
			this.chbRetencion.Text = "Aplica Retención";
			this.chbRetencion.UseVisualStyleBackColor = true;
			this.chbRetencion.CheckedChanged += new System.EventHandler(chbRetencion_CheckedChanged);
			this.txtVuelto.BackColor = System.Drawing.Color.Honeydew;
			this.txtVuelto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVuelto.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.txtVuelto.Location = new System.Drawing.Point(120, 81);
			this.txtVuelto.Name = "txtVuelto";
			this.txtVuelto.ReadOnly = true;
			this.txtVuelto.Size = new System.Drawing.Size(137, 29);
			this.txtVuelto.TabIndex = 1027;
			this.txtVuelto.Text = "0";
			this.txtVuelto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtVuelto.Texto = "0";
			this.txtVuelto.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ECONOMICO;
			this.txtVuelto.ValidationMode = modControles.crtTextBox.ValidationModes.NO_VALIDA;
			this.txtVuelto.ValidationText = "";
			this.txtPago.BackColor = System.Drawing.Color.Honeydew;
			this.txtPago.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPago.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPago.Location = new System.Drawing.Point(119, 43);
			this.txtPago.Name = "txtPago";
			this.txtPago.Size = new System.Drawing.Size(138, 29);
			this.txtPago.TabIndex = 1026;
			this.txtPago.Text = "0";
			this.txtPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPago.Texto = "0";
			this.txtPago.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ECONOMICO;
			this.txtPago.ValidationMode = modControles.crtTextBox.ValidationModes.NO_VALIDA;
			this.txtPago.ValidationText = "";
			this.txtPago.Click += new System.EventHandler(txtPago_Click);
			this.txtPago.TextChanged += new System.EventHandler(txtPago_TextChanged);
			this.txtPago.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtPago_KeyPress);
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label6.Location = new System.Drawing.Point(12, 44);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(69, 24);
			this.label6.TabIndex = 1021;
			this.label6.Text = "Pago:";
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Arial", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label8.Location = new System.Drawing.Point(10, 81);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(94, 24);
			this.label8.TabIndex = 1023;
			this.label8.Text = "Cambio:";
			this.gbPagos.Controls.Add(this.dgFormasPago);
			this.gbPagos.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbPagos.ForeColor = System.Drawing.Color.FromArgb(0, 74, 153);
			this.gbPagos.Location = new System.Drawing.Point(543, 30);
            this.gbPagos.Name = "gbPagos";
			this.gbPagos.Size = new System.Drawing.Size(295, 255);
			this.gbPagos.TabIndex = 2;
			this.gbPagos.TabStop = false;
			this.gbPagos.Text = " PAGOS REALIZADOS ";
			this.dgFormasPago.AllowUserToAddRows = false;
			this.dgFormasPago.AllowUserToResizeColumns = false;
			this.dgFormasPago.AllowUserToResizeRows = false;
			this.dgFormasPago.BackgroundColor = System.Drawing.Color.White;
			DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			DataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			DataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgFormasPago.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle1;
			this.dgFormasPago.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgFormasPago.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.forma_pago, this.valor_pagado, this.gvTab, this.gvdatos});
			this.dgFormasPago.Location = new System.Drawing.Point(11, 19);
			this.dgFormasPago.Name = "dgFormasPago";
			this.dgFormasPago.ReadOnly = true;
			this.dgFormasPago.RowHeadersVisible = false;
			this.dgFormasPago.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgFormasPago.Size = new System.Drawing.Size(279, 236);
			this.dgFormasPago.TabIndex = 0;
			this.dgFormasPago.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dgFormasPago_UserDeletingRow);
			this.dgFormasPago.KeyDown += new System.Windows.Forms.KeyEventHandler(dgFormasPago_KeyDown);
			this.dgFormasPago.KeyUp += new System.Windows.Forms.KeyEventHandler(dgFormasPago_KeyUp);
			this.forma_pago.DataPropertyName = "forma_pago";
			this.forma_pago.HeaderText = "Forma/Pago";
			this.forma_pago.Name = "forma_pago";
			this.forma_pago.ReadOnly = true;
			this.forma_pago.Width = 180;
			this.valor_pagado.DataPropertyName = "valor_pagado";
			DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			DataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.valor_pagado.DefaultCellStyle = DataGridViewCellStyle2;
			this.valor_pagado.HeaderText = "Valor";
			this.valor_pagado.Name = "valor_pagado";
			this.valor_pagado.ReadOnly = true;
			this.valor_pagado.Width = 80;
			this.gvTab.HeaderText = "TAB";
			this.gvTab.Name = "gvTab";
			this.gvTab.ReadOnly = true;
			this.gvTab.Visible = false;
			this.gvdatos.HeaderText = "DATOS";
			this.gvdatos.Name = "gvdatos";
			this.gvdatos.ReadOnly = true;
			this.gvdatos.Visible = false;
			this.error.ContainerControl = this;
			this.ttpMsg.ShowAlways = true;
			this.ttpMsg.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.timerTarjeta.Interval = 6000;
			this.dataGridViewTextBoxColumn1.DataPropertyName = "forma_pago";
			this.dataGridViewTextBoxColumn1.HeaderText = "Forma/Pago";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Width = 180;
			this.dataGridViewTextBoxColumn2.DataPropertyName = "valor_pagado";
			DataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			DataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = DataGridViewCellStyle3;
			this.dataGridViewTextBoxColumn2.HeaderText = "Valor";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Width = 80;
			this.dataGridViewTextBoxColumn3.HeaderText = "TAB";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.Visible = false;
			this.dataGridViewTextBoxColumn4.HeaderText = "DATOS";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.Visible = false;
			//
			//btn_AceptarP
			//
			this.btn_AceptarP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.btn_AceptarP.FlatAppearance.BorderSize = 0;
			this.btn_AceptarP.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn_AceptarP.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btn_AceptarP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_AceptarP.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn_AceptarP.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.btn_AceptarP.Image = ((System.Drawing.Image)(resources.GetObject("btn_AceptarP.Image")));
			this.btn_AceptarP.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btn_AceptarP.Location = new System.Drawing.Point(7, 427);
			this.btn_AceptarP.Name = "btn_AceptarP";
			this.btn_AceptarP.Size = new System.Drawing.Size(75, 50);
			this.btn_AceptarP.TabIndex = 1025;
			this.btn_AceptarP.Tag = "";
			this.btn_AceptarP.Text = "GRABAR";
			this.btn_AceptarP.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn_AceptarP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btn_AceptarP.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.IMAGEN_GRABAR;
			this.btn_AceptarP.UseVisualStyleBackColor = true;
			//
			//ctrButtonI5
			//
			this.ctrButtonI5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ctrButtonI5.FlatAppearance.BorderSize = 0;
			this.ctrButtonI5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.ctrButtonI5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.ctrButtonI5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrButtonI5.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ctrButtonI5.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.ctrButtonI5.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI5.Image")));
			this.ctrButtonI5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ctrButtonI5.Location = new System.Drawing.Point(87, 427);
			this.ctrButtonI5.Name = "ctrButtonI5";
			this.ctrButtonI5.Size = new System.Drawing.Size(69, 50);
			this.ctrButtonI5.TabIndex = 1032;
			this.ctrButtonI5.TabStop = false;
			this.ctrButtonI5.Tag = "";
			this.ctrButtonI5.Text = "SALIR";
			this.ctrButtonI5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ctrButtonI5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ctrButtonI5.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.IMAGEN_SALIR_SINFONDO;
			this.ctrButtonI5.UseVisualStyleBackColor = true;
			//
			//ctrButtonI15
			//
			this.ctrButtonI15.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ctrButtonI15.FlatAppearance.BorderSize = 0;
			this.ctrButtonI15.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.ctrButtonI15.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.ctrButtonI15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrButtonI15.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ctrButtonI15.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.ctrButtonI15.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI15.Image")));
			this.ctrButtonI15.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ctrButtonI15.Location = new System.Drawing.Point(353, 427);
			this.ctrButtonI15.Name = "ctrButtonI15";
			this.ctrButtonI15.Size = new System.Drawing.Size(75, 50);
			this.ctrButtonI15.TabIndex = 1032;
			this.ctrButtonI15.TabStop = false;
			this.ctrButtonI15.Tag = "";
			this.ctrButtonI15.Text = "CHEQUE";
			this.ctrButtonI15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ctrButtonI15.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ctrButtonI15.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.CHEQUE_CAJA;
			this.ctrButtonI15.UseVisualStyleBackColor = true;
			//
			//ctrButtonI6
			//
			this.ctrButtonI6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ctrButtonI6.FlatAppearance.BorderSize = 0;
			this.ctrButtonI6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.ctrButtonI6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.ctrButtonI6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrButtonI6.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ctrButtonI6.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.ctrButtonI6.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI6.Image")));
			this.ctrButtonI6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ctrButtonI6.Location = new System.Drawing.Point(765, 427);
			this.ctrButtonI6.Name = "ctrButtonI6";
			this.ctrButtonI6.Size = new System.Drawing.Size(75, 50);
			this.ctrButtonI6.TabIndex = 1031;
			this.ctrButtonI6.TabStop = false;
			this.ctrButtonI6.Tag = "";
			this.ctrButtonI6.Text = "BONOS";
			this.ctrButtonI6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ctrButtonI6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ctrButtonI6.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.FORMA_BONOS;
			this.ctrButtonI6.UseVisualStyleBackColor = true;
			//
			//btn1
			//
			this.btn1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.btn1.FlatAppearance.BorderSize = 0;
			this.btn1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn1.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn1.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.btn1.Image = ((System.Drawing.Image)(resources.GetObject("btn1.Image")));
			this.btn1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btn1.Location = new System.Drawing.Point(591, 427);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(84, 50);
			this.btn1.TabIndex = 1030;
			this.btn1.TabStop = false;
			this.btn1.Tag = "";
			this.btn1.Text = "CORPORATIVO";
			this.btn1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btn1.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.FORMA_CORPORATIVO;
			this.btn1.UseVisualStyleBackColor = true;
			//
			//btn2
			//
			this.btn2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.btn2.FlatAppearance.BorderSize = 0;
			this.btn2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn2.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn2.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.btn2.Image = ((System.Drawing.Image)(resources.GetObject("btn2.Image")));
			this.btn2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btn2.Location = new System.Drawing.Point(511, 427);
			this.btn2.Name = "btn2";
			this.btn2.Size = new System.Drawing.Size(83, 50);
			this.btn2.TabIndex = 1029;
			this.btn2.TabStop = false;
			this.btn2.Tag = "";
			this.btn2.Text = "CONVENIOS";
			this.btn2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btn2.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.CONVENIO;
			this.btn2.UseVisualStyleBackColor = true;
			//
			//ctrButtonI3
			//
			this.ctrButtonI3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ctrButtonI3.FlatAppearance.BorderSize = 0;
			this.ctrButtonI3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.ctrButtonI3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.ctrButtonI3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrButtonI3.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ctrButtonI3.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.ctrButtonI3.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI3.Image")));
			this.ctrButtonI3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ctrButtonI3.Location = new System.Drawing.Point(432, 427);
			this.ctrButtonI3.Name = "ctrButtonI3";
			this.ctrButtonI3.Size = new System.Drawing.Size(75, 50);
			this.ctrButtonI3.TabIndex = 1028;
			this.ctrButtonI3.TabStop = false;
			this.ctrButtonI3.Tag = "";
			this.ctrButtonI3.Text = "TARJETAS";
			this.ctrButtonI3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ctrButtonI3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ctrButtonI3.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.CREDITO_NORMAL;
			this.ctrButtonI3.UseVisualStyleBackColor = true;
			//
			//btn3
			//
			this.btn3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.btn3.FlatAppearance.BorderSize = 0;
			this.btn3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn3.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn3.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.btn3.Image = ((System.Drawing.Image)(resources.GetObject("btn3.Image")));
			this.btn3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btn3.Location = new System.Drawing.Point(678, 427);
			this.btn3.Name = "btn3";
			this.btn3.Size = new System.Drawing.Size(90, 50);
			this.btn3.TabIndex = 1027;
			this.btn3.TabStop = false;
			this.btn3.Tag = "";
			this.btn3.Text = "NOTA CREDITO";
			this.btn3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btn3.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.FORMA_NOTAS_CREDITO;
			this.btn3.UseVisualStyleBackColor = true;
			//
			//ctrButtonI1
			//
			this.ctrButtonI1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ctrButtonI1.FlatAppearance.BorderSize = 0;
			this.ctrButtonI1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.ctrButtonI1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.ctrButtonI1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrButtonI1.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ctrButtonI1.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
			this.ctrButtonI1.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI1.Image")));
			this.ctrButtonI1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ctrButtonI1.Location = new System.Drawing.Point(276, 427);
			this.ctrButtonI1.Name = "ctrButtonI1";
			this.ctrButtonI1.Size = new System.Drawing.Size(75, 50);
			this.ctrButtonI1.TabIndex = 1026;
			this.ctrButtonI1.TabStop = false;
			this.ctrButtonI1.Tag = "";
			this.ctrButtonI1.Text = "RETENCION";
			this.ctrButtonI1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ctrButtonI1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ctrButtonI1.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.FORMA_RETENCION;
			this.ctrButtonI1.UseVisualStyleBackColor = true;
			//
			//frmFormasPago
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(214, 207, 201);
			this.ClientSize = new System.Drawing.Size(849, 479);
			this.ControlBox = false;
			this.Controls.Add(this.btn_AceptarP);
			this.Controls.Add(this.ctrButtonI5);
			this.Controls.Add(this.ctrButtonI15);
			this.Controls.Add(this.ctrButtonI6);
			this.Controls.Add(this.btn1);
			this.Controls.Add(this.btn2);
			this.Controls.Add(this.ctrButtonI3);
			this.Controls.Add(this.btn3);
			this.Controls.Add(this.ctrButtonI1);
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmFormasPago";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Formas de Pago";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmFormasPago_FormClosed);
			this.Load += new System.EventHandler(frmFormasPago_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmFormasPago_KeyDown);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.gbFormasPago.ResumeLayout(false);
			this.tabFormasPago.ResumeLayout(false);
			this.tabRetenciones.ResumeLayout(false);
			this.pRetenciones.ResumeLayout(false);
			this.pRetenciones.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabCheques.ResumeLayout(false);
			this.pCheques.ResumeLayout(false);
			this.pCheques.PerformLayout();
			this.pchequeaut.ResumeLayout(false);
			this.pchequeaut.PerformLayout();
			this.tabtarcredito.ResumeLayout(false);
			this.pTarjetas.ResumeLayout(false);
			this.pTarjetas.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabConvenio.ResumeLayout(false);
			this.pConvenio.ResumeLayout(false);
			this.pConvenio.PerformLayout();
			this.tabCorporativo.ResumeLayout(false);
			this.pCorporativo.ResumeLayout(false);
			this.pCorporativo.PerformLayout();
			this.TabMonto.ResumeLayout(false);
			this.TabMonto.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.pcredito.ResumeLayout(false);
			this.pcredito.PerformLayout();
			this.tabNotasCredito.ResumeLayout(false);
			this.pNotasCredito.ResumeLayout(false);
			this.pNotasCredito.PerformLayout();
			this.tabBonos.ResumeLayout(false);
			this.pBonos.ResumeLayout(false);
			this.pBonos.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.gbPagos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgFormasPago)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.ResumeLayout(false);
		}
	}
	
}

#pragma warning restore 1591
