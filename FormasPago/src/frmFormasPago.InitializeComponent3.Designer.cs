using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using System.ServiceModel;
using modControles;
using Generales;
using Microsoft.VisualBasic;
using IngresoKardex;
using Promociones;
using System.Data.SqlClient;
using System.Media;

namespace FormasPago
{
    public partial class frmFormasPago : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormasPago.frmFormasPago));
            this.lblCredito.Location = new System.Drawing.Point(250, 55);
            this.lblCredito.Name = "lblCredito";
            this.lblCredito.Size = new System.Drawing.Size(69, 14);
            this.lblCredito.TabIndex = 1020;
            this.lblCredito.Text = "Aut. Matriz:";
            this.txtAutMatriz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAutMatriz.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAutMatriz.Location = new System.Drawing.Point(343, 53);
            this.txtAutMatriz.Name = "txtAutMatriz";
            this.txtAutMatriz.Size = new System.Drawing.Size(129, 20);
            this.txtAutMatriz.TabIndex = 3;
            this.txtAutMatriz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAutMatriz.Texto = "";
            this.txtAutMatriz.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.Alfabetico));
            this.txtAutMatriz.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtAutMatriz.ValidationText = "";
            this.txtAutMatriz.KeyDown += new KeyEventHandler(this.txtAutMatriz_KeyDown);
            // 
            // tabCorporativo
            // 
            this.tabCorporativo.BackColor = System.Drawing.Color.White;
            this.tabCorporativo.Controls.Add(this.pCorporativo);
            this.tabCorporativo.Location = new System.Drawing.Point(4, 24);
            this.tabCorporativo.Name = "tabCorporativo";
            this.tabCorporativo.Padding = new System.Windows.Forms.Padding(3);
            this.tabCorporativo.Size = new System.Drawing.Size(522, 243);
            this.tabCorporativo.TabIndex = 10;
            this.tabCorporativo.Text = "Corporativo";
            // 
            // pCorporativo
            // 
            this.pCorporativo.BackColor = System.Drawing.Color.White;
            this.pCorporativo.Controls.Add(this.cmbPlazoC);
            this.pCorporativo.Controls.Add(this.lblPlazoC);
            this.pCorporativo.Controls.Add(this.btnPagarCorporativo);
            this.pCorporativo.Controls.Add(this.cboCorporativo);
            this.pCorporativo.Controls.Add(this.label58);
            this.pCorporativo.Controls.Add(this.txtRecargoCorp);
            this.pCorporativo.Controls.Add(this.txtValorCorporativo);
            this.pCorporativo.Controls.Add(this.txtAutCredito);
            this.pCorporativo.Controls.Add(this.label59);
            this.pCorporativo.Controls.Add(this.txtAutMatrizCorp);
            this.pCorporativo.Controls.Add(this.label60);
            this.pCorporativo.Controls.Add(this.label65);
            this.pCorporativo.Controls.Add(this.txtDscAdicionalCorp);
            this.pCorporativo.Controls.Add(this.label64);
            this.pCorporativo.Controls.Add(this.label61);
            this.pCorporativo.Controls.Add(this.label63);
            this.pCorporativo.Controls.Add(this.txtCopagoCorp);
            this.pCorporativo.Controls.Add(this.label62);
            this.pCorporativo.Controls.Add(this.txtDeducibleCorp);
            this.pCorporativo.Location = new System.Drawing.Point(17, 6);
            this.pCorporativo.Name = "pCorporativo";
            this.pCorporativo.Size = new System.Drawing.Size(480, 234);
            this.pCorporativo.TabIndex = 0;
            // 
            // cmbPlazoC
            // 
            this.cmbPlazoC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlazoC.FormattingEnabled = true;
            this.cmbPlazoC.Location = new System.Drawing.Point(347, 149);
            this.cmbPlazoC.Name = "cmbPlazoC";
            this.cmbPlazoC.Size = new System.Drawing.Size(100, 23);
            this.cmbPlazoC.TabIndex = 1056;
            this.cmbPlazoC.Visible = false;
            // 
            // lblPlazoC
            // 
            this.lblPlazoC.AutoSize = true;
            this.lblPlazoC.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPlazoC.Location = new System.Drawing.Point(267, 154);
            this.lblPlazoC.Name = "lblPlazoC";
            this.lblPlazoC.Size = new System.Drawing.Size(39, 14);
            this.lblPlazoC.TabIndex = 1055;
            this.lblPlazoC.Text = "Plazo:";
            this.lblPlazoC.Visible = false;
            // 
            // btnPagarCorporativo
            // 
            this.btnPagarCorporativo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPagarCorporativo.FlatAppearance.BorderSize = 0;
            this.btnPagarCorporativo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnPagarCorporativo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPagarCorporativo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarCorporativo.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPagarCorporativo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnPagarCorporativo.Image = ((System.Drawing.Image)(resources.GetObject("btnPagarCorporativo.Image")));
            this.btnPagarCorporativo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPagarCorporativo.Location = new System.Drawing.Point(5, 181);
            this.btnPagarCorporativo.Name = "btnPagarCorporativo";
            this.btnPagarCorporativo.Size = new System.Drawing.Size(67, 50);
            this.btnPagarCorporativo.TabIndex = 1050;
            this.btnPagarCorporativo.Tag = "";
            this.btnPagarCorporativo.Text = "PAGAR";
            this.btnPagarCorporativo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPagarCorporativo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPagarCorporativo.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Guardar));
            this.btnPagarCorporativo.UseVisualStyleBackColor = true;
            // 
            // cboCorporativo
            // 
            this.cboCorporativo.FormattingEnabled = true;
            this.cboCorporativo.Location = new System.Drawing.Point(99, 15);
            this.cboCorporativo.Name = "cboCorporativo";
            this.cboCorporativo.Size = new System.Drawing.Size(349, 23);
            this.cboCorporativo.TabIndex = 0;
            this.cboCorporativo.SelectedIndexChanged += new System.EventHandler(this.cboCorporativo_SelectedIndexChanged);
            this.cboCorporativo.KeyDown += new KeyEventHandler(this.cboCorporativo_KeyDown);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label58.Location = new System.Drawing.Point(7, 19);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(50, 14);
            this.label58.TabIndex = 0;
            this.label58.Text = "Crédito:";
            // 
            // txtRecargoCorp
            // 
            this.txtRecargoCorp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecargoCorp.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtRecargoCorp.Location = new System.Drawing.Point(347, 116);
            this.txtRecargoCorp.Name = "txtRecargoCorp";
            this.txtRecargoCorp.Size = new System.Drawing.Size(100, 20);
            this.txtRecargoCorp.TabIndex = 6;
            this.txtRecargoCorp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRecargoCorp.Texto = "";
            this.txtRecargoCorp.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtRecargoCorp.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtRecargoCorp.ValidationText = "";
            this.txtRecargoCorp.KeyDown += new KeyEventHandler(this.txtRecargoCorp_KeyDown);
            // 
            // txtValorCorporativo
            // 
            this.txtValorCorporativo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValorCorporativo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtValorCorporativo.Location = new System.Drawing.Point(100, 52);
            this.txtValorCorporativo.Name = "txtValorCorporativo";
            this.txtValorCorporativo.Size = new System.Drawing.Size(100, 20);
            this.txtValorCorporativo.TabIndex = 1;
            this.txtValorCorporativo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorCorporativo.Texto = "";
            this.txtValorCorporativo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtValorCorporativo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtValorCorporativo.ValidationText = "";
            this.txtValorCorporativo.TextChanged += new EventHandler(this.txtValorCorporativo_TextChanged);
            this.txtValorCorporativo.KeyDown += new KeyEventHandler(this.txtValorCorporativo_KeyDown);
            // 
            // txtAutCredito
            // 
            this.txtAutCredito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAutCredito.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAutCredito.Location = new System.Drawing.Point(347, 85);
            this.txtAutCredito.Name = "txtAutCredito";
            this.txtAutCredito.Size = new System.Drawing.Size(100, 20);
            this.txtAutCredito.TabIndex = 4;
            this.txtAutCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAutCredito.Texto = "";
            this.txtAutCredito.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtAutCredito.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtAutCredito.ValidationText = "";
            this.txtAutCredito.KeyDown += new KeyEventHandler(this.txtAutCredito_KeyDown);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label59.Location = new System.Drawing.Point(7, 54);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(38, 14);
            this.label59.TabIndex = 1;
            this.label59.Text = "Valor:";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAutMatrizCorp
            // 
            this.txtAutMatrizCorp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAutMatrizCorp.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAutMatrizCorp.Location = new System.Drawing.Point(347, 53);
            this.txtAutMatrizCorp.Name = "txtAutMatrizCorp";
            this.txtAutMatrizCorp.Size = new System.Drawing.Size(100, 20);
            this.txtAutMatrizCorp.TabIndex = 2;
            this.txtAutMatrizCorp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAutMatrizCorp.Texto = "";
            this.txtAutMatrizCorp.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtAutMatrizCorp.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtAutMatrizCorp.ValidationText = "";
            this.txtAutMatrizCorp.KeyDown += new KeyEventHandler(this.txtAutMatrizCorp_KeyDown);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label60.Location = new System.Drawing.Point(7, 90);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(64, 14);
            this.label60.TabIndex = 2;
            this.label60.Text = "Deducible:";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label65.Location = new System.Drawing.Point(267, 120);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(55, 14);
            this.label65.TabIndex = 7;
            this.label65.Text = "Recargo:";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDscAdicionalCorp
            // 
            this.txtDscAdicionalCorp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDscAdicionalCorp.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDscAdicionalCorp.Location = new System.Drawing.Point(100, 149);
            this.txtDscAdicionalCorp.Name = "txtDscAdicionalCorp";
            this.txtDscAdicionalCorp.Size = new System.Drawing.Size(100, 20);
            this.txtDscAdicionalCorp.TabIndex = 7;
            this.txtDscAdicionalCorp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDscAdicionalCorp.Texto = "";
            this.txtDscAdicionalCorp.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtDscAdicionalCorp.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtDscAdicionalCorp.ValidationText = "";
            this.txtDscAdicionalCorp.KeyDown += new KeyEventHandler(this.txtDscAdicionalCorp_KeyDown);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label64.Location = new System.Drawing.Point(267, 87);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(75, 14);
            this.label64.TabIndex = 6;
            this.label64.Text = "Aut. Crédito:";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label61.Location = new System.Drawing.Point(7, 120);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(52, 14);
            this.label61.TabIndex = 3;
            this.label61.Text = "Copago:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label63.Location = new System.Drawing.Point(267, 55);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(69, 14);
            this.label63.TabIndex = 5;
            this.label63.Text = "Aut. Matriz:";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCopagoCorp
            // 
            this.txtCopagoCorp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopagoCorp.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCopagoCorp.Location = new System.Drawing.Point(100, 118);
            this.txtCopagoCorp.Name = "txtCopagoCorp";
            this.txtCopagoCorp.Size = new System.Drawing.Size(100, 20);
            this.txtCopagoCorp.TabIndex = 5;
            this.txtCopagoCorp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCopagoCorp.Texto = "";
            this.txtCopagoCorp.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtCopagoCorp.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtCopagoCorp.ValidationText = "";
            this.txtCopagoCorp.KeyDown += new KeyEventHandler(this.txtCopagoCorp_KeyDown);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label62.Location = new System.Drawing.Point(7, 151);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(86, 14);
            this.label62.TabIndex = 4;
            this.label62.Text = "Dsc. Adicional:";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDeducibleCorp
            // 
            this.txtDeducibleCorp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDeducibleCorp.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDeducibleCorp.Location = new System.Drawing.Point(100, 85);
            this.txtDeducibleCorp.Name = "txtDeducibleCorp";
            this.txtDeducibleCorp.Size = new System.Drawing.Size(100, 20);
            this.txtDeducibleCorp.TabIndex = 3;
            this.txtDeducibleCorp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeducibleCorp.Texto = "";
            this.txtDeducibleCorp.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtDeducibleCorp.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtDeducibleCorp.ValidationText = "";
            this.txtDeducibleCorp.KeyDown += new KeyEventHandler(this.txtDeducibleCorp_KeyDown);
            // 
            // TabMonto
            // 
            this.TabMonto.BackColor = System.Drawing.Color.White;
            this.TabMonto.Controls.Add(this.label12);
            this.TabMonto.Controls.Add(this.panel4);
            this.TabMonto.Controls.Add(this.label34);
            this.TabMonto.Controls.Add(this.pcredito);
            this.TabMonto.Location = new System.Drawing.Point(4, 24);
            this.TabMonto.Name = "TabMonto";
            this.TabMonto.Padding = new System.Windows.Forms.Padding(3);
            this.TabMonto.Size = new System.Drawing.Size(522, 243);
            this.TabMonto.TabIndex = 7;
            this.TabMonto.Text = "Monto";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(128, 116);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(256, 29);
            this.label12.TabIndex = 1038;
            this.label12.Text = "Monto Cupo Efectivo";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtUsadoEfectivo);
            this.panel4.Controls.Add(this.txtSaldoEfectivo);
            this.panel4.Controls.Add(this.txtCupoEfectivo);
            this.panel4.Controls.Add(this.label74);
            this.panel4.Controls.Add(this.label75);
            this.panel4.Controls.Add(this.label76);
            this.panel4.Location = new System.Drawing.Point(23, 151);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(464, 87);
            this.panel4.TabIndex = 1037;
            // 
            // txtUsadoEfectivo
            // 
            this.txtUsadoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsadoEfectivo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtUsadoEfectivo.Location = new System.Drawing.Point(98, 49);
            this.txtUsadoEfectivo.Name = "txtUsadoEfectivo";
            this.txtUsadoEfectivo.ReadOnly = true;
            this.txtUsadoEfectivo.Size = new System.Drawing.Size(100, 20);
            this.txtUsadoEfectivo.TabIndex = 65;
            this.txtUsadoEfectivo.Text = "0";
            this.txtUsadoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUsadoEfectivo.Texto = "0";
            this.txtUsadoEfectivo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtUsadoEfectivo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtUsadoEfectivo.ValidationText = "";
            // 
            // txtSaldoEfectivo
            // 
            this.txtSaldoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaldoEfectivo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSaldoEfectivo.Location = new System.Drawing.Point(319, 15);
            this.txtSaldoEfectivo.Name = "txtSaldoEfectivo";
            this.txtSaldoEfectivo.ReadOnly = true;
            this.txtSaldoEfectivo.Size = new System.Drawing.Size(112, 20);
            this.txtSaldoEfectivo.TabIndex = 64;
            this.txtSaldoEfectivo.Text = "0";
            this.txtSaldoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoEfectivo.Texto = "0";
            this.txtSaldoEfectivo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtSaldoEfectivo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtSaldoEfectivo.ValidationText = "";
            // 
            // txtCupoEfectivo
            // 
            this.txtCupoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCupoEfectivo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCupoEfectivo.Location = new System.Drawing.Point(98, 17);
            this.txtCupoEfectivo.Name = "txtCupoEfectivo";
            this.txtCupoEfectivo.ReadOnly = true;
            this.txtCupoEfectivo.Size = new System.Drawing.Size(100, 20);
            this.txtCupoEfectivo.TabIndex = 63;
            this.txtCupoEfectivo.Text = "0";
            this.txtCupoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCupoEfectivo.Texto = "0";
            this.txtCupoEfectivo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtCupoEfectivo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtCupoEfectivo.ValidationText = "";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label74.Location = new System.Drawing.Point(228, 18);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(89, 14);
            this.label74.TabIndex = 60;
            this.label74.Text = "Saldo Disponible:";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label75.Location = new System.Drawing.Point(11, 51);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(78, 14);
            this.label75.TabIndex = 59;
            this.label75.Text = "Cupo Utilizado:";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label76.Location = new System.Drawing.Point(11, 19);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(83, 14);
            this.label76.TabIndex = 58;
            this.label76.Text = "Cupo Asignado:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold);
            this.label34.Location = new System.Drawing.Point(160, 6);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(178, 29);
            this.label34.TabIndex = 1036;
            this.label34.Text = "Monto Crédito";
            // 
            // pcredito
            // 
            this.pcredito.Controls.Add(this.txtUsado);
            this.pcredito.Controls.Add(this.txtSobregiro);
            this.pcredito.Controls.Add(this.txtSaldo);
            this.pcredito.Controls.Add(this.txtCupo);
            this.pcredito.Controls.Add(this.label40);
            this.pcredito.Controls.Add(this.label41);
            this.pcredito.Controls.Add(this.label42);
            this.pcredito.Controls.Add(this.label43);
            this.pcredito.Location = new System.Drawing.Point(22, 37);
            this.pcredito.Name = "pcredito";
            this.pcredito.Size = new System.Drawing.Size(464, 72);
            this.pcredito.TabIndex = 1035;
            this.pcredito.Visible = false;
            // 
            // txtUsado
            // 
            this.txtUsado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsado.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtUsado.Location = new System.Drawing.Point(98, 44);
            this.txtUsado.Name = "txtUsado";
            this.txtUsado.ReadOnly = true;
            this.txtUsado.Size = new System.Drawing.Size(100, 20);
            this.txtUsado.TabIndex = 65;
            this.txtUsado.Text = "0";
            this.txtUsado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUsado.Texto = "0";
            this.txtUsado.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtUsado.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtUsado.ValidationText = "";
            // 
            // txtSobregiro
            // 
            this.txtSobregiro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSobregiro.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSobregiro.Location = new System.Drawing.Point(319, 44);
            this.txtSobregiro.Name = "txtSobregiro";
            this.txtSobregiro.ReadOnly = true;
            this.txtSobregiro.Size = new System.Drawing.Size(112, 20);
            this.txtSobregiro.TabIndex = 66;
            this.txtSobregiro.Text = "0";
            this.txtSobregiro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSobregiro.Texto = "0";
            this.txtSobregiro.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtSobregiro.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtSobregiro.ValidationText = "";
            // 
            // txtSaldo
            // 
            this.txtSaldo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaldo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSaldo.Location = new System.Drawing.Point(319, 10);
            this.txtSaldo.Name = "txtSaldo";
            this.txtSaldo.ReadOnly = true;
            this.txtSaldo.Size = new System.Drawing.Size(112, 20);
            this.txtSaldo.TabIndex = 64;
            this.txtSaldo.Text = "0";
            this.txtSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldo.Texto = "0";
            this.txtSaldo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtSaldo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtSaldo.ValidationText = "";
            // 
            // txtCupo
            // 
            this.txtCupo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCupo.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCupo.Location = new System.Drawing.Point(98, 12);
            this.txtCupo.Name = "txtCupo";
            this.txtCupo.ReadOnly = true;
            this.txtCupo.Size = new System.Drawing.Size(100, 20);
            this.txtCupo.TabIndex = 63;
            this.txtCupo.Text = "0";
            this.txtCupo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCupo.Texto = "0";
            this.txtCupo.TIPOTEXTBOX = ((modControles.crtTextBox.TipoTB)(modControles.crtTextBox.TipoTB.DecimalPositivo));
            this.txtCupo.ValidationMode = ((modControles.crtTextBox.ValidationModes)(modControles.crtTextBox.ValidationModes.Basic));
            this.txtCupo.ValidationText = "";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label40.Location = new System.Drawing.Point(228, 47);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(57, 14);
            this.label40.TabIndex = 62;
            this.label40.Text = "Sobregiro:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label41.Location = new System.Drawing.Point(228, 13);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(89, 14);
            this.label41.TabIndex = 60;
            this.label41.Text = "Saldo Disponible:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label42.Location = new System.Drawing.Point(11, 46);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(78, 14);
            this.label42.TabIndex = 59;
            this.label42.Text = "Cupo Utilizado:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label43.Location = new System.Drawing.Point(11, 14);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(83, 14);
            this.label43.TabIndex = 58;
            this.label43.Text = "Cupo Asignado:";
            // 
            // tabNotasCredito
            // 
            this.tabNotasCredito.Controls.Add(this.pNotasCredito);
            this.tabNotasCredito.Location = new System.Drawing.Point(4, 24);
            this.tabNotasCredito.Name = "tabNotasCredito";
            this.tabNotasCredito.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotasCredito.Size = new System.Drawing.Size(522, 243);
            this.tabNotasCredito.TabIndex = 8;
            this.tabNotasCredito.Text = "Notas Crédito";
            this.tabNotasCredito.UseVisualStyleBackColor = true;
            // 
            // pNotasCredito
            // 
            this.pNotasCredito.BackColor = System.Drawing.Color.White;
            this.pNotasCredito.Controls.Add(this.btnPagarNC);
            this.pNotasCredito.Controls.Add(this.btnNuevo);
            this.pNotasCredito.Controls.Add(this.btnBuscarNC);
            this.pNotasCredito.Controls.Add(this.txtValorPAgado);
            this.pNotasCredito.Controls.Add(this.txtFexhaNCR);
            this.pNotasCredito.Controls.Add(this.txtNotaCredito);
            this.pNotasCredito.Controls.Add(this.label49);
            this.pNotasCredito.Controls.Add(this.label45);
            this.pNotasCredito.Controls.Add(this.label46);
            this.pNotasCredito.Controls.Add(this.txtSaldoaPagarNC);
            this.pNotasCredito.Controls.Add(this.label47);
            this.pNotasCredito.Controls.Add(this.label48);
            this.pNotasCredito.Controls.Add(this.txtValorPagar);
            this.pNotasCredito.Location = new System.Drawing.Point(11, 10);
            this.pNotasCredito.Name = "pNotasCredito";
            this.pNotasCredito.Size = new System.Drawing.Size(505, 227);
            this.pNotasCredito.TabIndex = 0;
            // 
            // btnPagarNC
            // 
            this.btnPagarNC.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPagarNC.FlatAppearance.BorderSize = 0;
            this.btnPagarNC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnPagarNC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPagarNC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarNC.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPagarNC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnPagarNC.Image = ((System.Drawing.Image)(resources.GetObject("btnPagarNC.Image")));
            this.btnPagarNC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPagarNC.Location = new System.Drawing.Point(171, 169);
            this.btnPagarNC.Name = "btnPagarNC";
            this.btnPagarNC.Size = new System.Drawing.Size(75, 50);
            this.btnPagarNC.TabIndex = 1035;
            this.btnPagarNC.TabStop = false;
            this.btnPagarNC.Tag = "";
            this.btnPagarNC.Text = "PAGAR";
            this.btnPagarNC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPagarNC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPagarNC.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Guardar));
            this.btnPagarNC.UseVisualStyleBackColor = true;
            // 
            // btnNuevo
            // 
            this.btnNuevo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNuevo.FlatAppearance.BorderSize = 0;
            this.btnNuevo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnNuevo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevo.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNuevo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevo.Image")));
            this.btnNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuevo.Location = new System.Drawing.Point(9, 169);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(75, 50);
            this.btnNuevo.TabIndex = 1034;
            this.btnNuevo.TabStop = false;
            this.btnNuevo.Tag = "";
            this.btnNuevo.Text = "NUEVO";
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNuevo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNuevo.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Nuevo));
            this.btnNuevo.UseVisualStyleBackColor = true;
            // 
            // btnBuscarNC
            // 
            this.btnBuscarNC.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBuscarNC.FlatAppearance.BorderSize = 0;
            this.btnBuscarNC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnBuscarNC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuscarNC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscarNC.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBuscarNC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnBuscarNC.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarNC.Image")));
            this.btnBuscarNC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBuscarNC.Location = new System.Drawing.Point(90, 169);
            this.btnBuscarNC.Name = "btnBuscarNC";
            this.btnBuscarNC.Size = new System.Drawing.Size(75, 50);
            this.btnBuscarNC.TabIndex = 1033;
            this.btnBuscarNC.TabStop = false;
            this.btnBuscarNC.Tag = "";
            this.btnBuscarNC.Text = "BUSCAR";
            this.btnBuscarNC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBuscarNC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBuscarNC.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Buscar));
            this.btnBuscarNC.UseVisualStyleBackColor = true;
            // 
            // txtValorPAgado
            // 
            this.txtValorPAgado.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorPAgado.Enabled = false;
            this.txtValorPAgado.Font = new Font("Arial", 8.25f);
            this.txtValorPAgado.Location = new Point(112, 72);
            this.txtValorPAgado.Name = "txtValorPAgado";
            this.txtValorPAgado.Size = new Size(91, 20);
            this.txtValorPAgado.TabIndex = 2;
            this.txtValorPAgado.KeyDown += new KeyEventHandler(this.txtValorPAgado_KeyDown);
            // 
            // txtFexhaNCR
            // 
            this.txtFexhaNCR.Enabled = false;
            this.txtFexhaNCR.Location = new System.Drawing.Point(112, 135);
            this.txtFexhaNCR.Name = "txtFexhaNCR";
            this.txtFexhaNCR.Size = new System.Drawing.Size(134, 21);
            this.txtFexhaNCR.TabIndex = 4;
            this.txtFexhaNCR.KeyDown += new KeyEventHandler(this.txtFexhaNCR_KeyDown);
            // 
            // txtNotaCredito
            // 
            this.txtNotaCredito.Location = new System.Drawing.Point(112, 11);
            this.txtNotaCredito.Name = "txtNotaCredito";
            this.txtNotaCredito.Size = new System.Drawing.Size(134, 21);
            this.txtNotaCredito.TabIndex = 0;
            this.txtNotaCredito.KeyDown += new KeyEventHandler(this.txtNotaCredito_KeyDown);
            this.txtNotaCredito.KeyPress += new KeyPressEventHandler(this.txtNotaCredito_KeyPress);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label49.Location = new System.Drawing.Point(10, 138);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(64, 14);
            this.label49.TabIndex = 29;
            this.label49.Text = "Fecha NCR";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label45.Location = new System.Drawing.Point(10, 14);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(91, 14);
            this.label45.TabIndex = 21;
            this.label45.Text = "Nota de Crédito";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label46.Location = new System.Drawing.Point(10, 43);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(78, 14);
            this.label46.TabIndex = 22;
            this.label46.Text = "Valor a Pagar";
            //
            // txtSaldoaPagarNC
            //
            this.txtSaldoaPagarNC.BorderStyle = BorderStyle.FixedSingle;
            this.txtSaldoaPagarNC.Enabled = false;
            this.txtSaldoaPagarNC.Font = new Font("Arial", 8.25f);
            this.txtSaldoaPagarNC.Location = new Point(112, 104);
            this.txtSaldoaPagarNC.Name = "txtSaldoaPagarNC";
            this.txtSaldoaPagarNC.Size = new Size(91, 20);
            this.txtSaldoaPagarNC.TabIndex = 3;
            this.txtSaldoaPagarNC.KeyDown += new KeyEventHandler(this.txtSaldoaPagarNC_KeyDown);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label47.Location = new System.Drawing.Point(10, 74);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(78, 14);
            this.label47.TabIndex = 23;
            this.label47.Text = "Valor Pagado";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label48.Location = new System.Drawing.Point(10, 106);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(37, 14);
            this.label48.TabIndex = 24;
            this.label48.Text = "Saldo";
            // 
            // txtValorPagar
            //
            this.txtValorPagar.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorPagar.Enabled = false;
            this.txtValorPagar.Font = new Font("Arial", 8.25f);
            this.txtValorPagar.Location = new Point(112, 41);
            this.txtValorPagar.Name = "txtValorPagar";
            this.txtValorPagar.Size = new Size(91, 20);
            this.txtValorPagar.TabIndex = 1;
            this.txtValorPagar.TextChanged += new EventHandler(this.txtValorPagar_TextChanged);
            this.txtValorPagar.KeyDown += new KeyEventHandler(this.txtValorPagar_KeyDown);
            // 
            // tabBonos
            // 
            this.tabBonos.Controls.Add(this.pBonos);
            this.tabBonos.Location = new System.Drawing.Point(4, 24);
            this.tabBonos.Name = "tabBonos";
            this.tabBonos.Padding = new System.Windows.Forms.Padding(3);
            this.tabBonos.Size = new System.Drawing.Size(522, 243);
            this.tabBonos.TabIndex = 9;
            this.tabBonos.Text = "Bonos";
            this.tabBonos.UseVisualStyleBackColor = true;
            // 
            // pBonos
            // 
            this.pBonos.Controls.Add(this.btnPagarBono);
            this.pBonos.Controls.Add(this.btnNuevoBono);
            this.pBonos.Controls.Add(this.label57);
            this.pBonos.Controls.Add(this.txtValorBonoPagar);
            this.pBonos.Controls.Add(this.txtManejaSaldoBono);
            this.pBonos.Controls.Add(this.txtFechaHastaBono);
            this.pBonos.Controls.Add(this.txtFechaDesdeBono);
            this.pBonos.Controls.Add(this.label55);
            this.pBonos.Controls.Add(this.txtCodBono);
            this.pBonos.Controls.Add(this.label50);
            this.pBonos.Controls.Add(this.label51);
            this.pBonos.Controls.Add(this.label52);
            this.pBonos.Controls.Add(this.txtNombreBono);
            this.pBonos.Controls.Add(this.txtSaldoBono);
            this.pBonos.Controls.Add(this.label56);
            this.pBonos.Controls.Add(this.label53);
            this.pBonos.Controls.Add(this.label54);
            this.pBonos.Controls.Add(this.txtValorBono);
            this.pBonos.Location = new System.Drawing.Point(37, 13);
            this.pBonos.Name = "pBonos";
            this.pBonos.Size = new System.Drawing.Size(464, 227);
            this.pBonos.TabIndex = 0;
            // 
            // btnPagarBono
            // 
            this.btnPagarBono.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnPagarBono.FlatAppearance.BorderSize = 0;
            this.btnPagarBono.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnPagarBono.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPagarBono.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarBono.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPagarBono.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnPagarBono.Image = ((System.Drawing.Image)(resources.GetObject("btnPagarBono.Image")));
            this.btnPagarBono.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPagarBono.Location = new System.Drawing.Point(90, 171);
            this.btnPagarBono.Name = "btnPagarBono";
            this.btnPagarBono.Size = new System.Drawing.Size(75, 50);
            this.btnPagarBono.TabIndex = 1035;
            this.btnPagarBono.TabStop = false;
            this.btnPagarBono.Tag = "";
            this.btnPagarBono.Text = "PAGAR";
            this.btnPagarBono.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPagarBono.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPagarBono.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Guardar));
            this.btnPagarBono.UseVisualStyleBackColor = true;
            // 
            // btnNuevoBono
            // 
            this.btnNuevoBono.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnNuevoBono.FlatAppearance.BorderSize = 0;
            this.btnNuevoBono.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnNuevoBono.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevoBono.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoBono.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNuevoBono.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnNuevoBono.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevoBono.Image")));
            this.btnNuevoBono.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuevoBono.Location = new System.Drawing.Point(4, 171);
            this.btnNuevoBono.Name = "btnNuevoBono";
            this.btnNuevoBono.Size = new System.Drawing.Size(75, 50);
            this.btnNuevoBono.TabIndex = 1034;
            this.btnNuevoBono.TabStop = false;
            this.btnNuevoBono.Tag = "";
            this.btnNuevoBono.Text = "NUEVO";
            this.btnNuevoBono.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNuevoBono.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNuevoBono.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(modControles.ctrButtonI.TipoImagen.Nuevo));
            this.btnNuevoBono.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label57.Location = new System.Drawing.Point(235, 13);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(81, 14);
            this.label57.TabIndex = 32;
            this.label57.Text = "Valor a Pagar:";
            // 
            // txtValorBonoPagar
            //
            this.txtValorBonoPagar.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorBonoPagar.Enabled = false;
            this.txtValorBonoPagar.Font = new Font("Arial", 8.25f);
            this.txtValorBonoPagar.Location = new Point(323, 10);
            this.txtValorBonoPagar.Name = "txtValorBonoPagar";
            this.txtValorBonoPagar.Size = new Size(129, 20);
            this.txtValorBonoPagar.TabIndex = 2;
            this.txtValorBonoPagar.KeyDown += new KeyEventHandler(this.txtValorBonoPagar_KeyDown);
            // 
            // txtManejaSaldoBono
            //
            this.txtManejaSaldoBono.BorderStyle = BorderStyle.FixedSingle;
            this.txtManejaSaldoBono.Enabled = false;
            this.txtManejaSaldoBono.Font = new Font("Arial", 8.25f);
            this.txtManejaSaldoBono.Location = new Point(96, 107);
            this.txtManejaSaldoBono.Name = "txtManejaSaldoBono";
            this.txtManejaSaldoBono.Size = new Size(69, 20);
            this.txtManejaSaldoBono.TabIndex = 6;
            this.txtManejaSaldoBono.KeyDown += new KeyEventHandler(this.txtManejaSaldoBono_KeyDown);
            // 
            // txtFechaHastaBono
            // 
            this.txtFechaHastaBono.Enabled = false;
            this.txtFechaHastaBono.Location = new System.Drawing.Point(323, 105);
            this.txtFechaHastaBono.Name = "txtFechaHastaBono";
            this.txtFechaHastaBono.Size = new System.Drawing.Size(129, 21);
            this.txtFechaHastaBono.TabIndex = 7;
            this.txtFechaHastaBono.KeyDown += new KeyEventHandler(this.txtFechaHastaBono_KeyDown);
            // 
            // txtFechaDesdeBono
            // 
            this.txtFechaDesdeBono.Enabled = false;
            this.txtFechaDesdeBono.Location = new System.Drawing.Point(323, 72);
            this.txtFechaDesdeBono.Name = "txtFechaDesdeBono";
            this.txtFechaDesdeBono.Size = new System.Drawing.Size(129, 21);
            this.txtFechaDesdeBono.TabIndex = 5;
            this.txtFechaDesdeBono.KeyDown += new KeyEventHandler(this.txtFechaDesdeBono_KeyDown);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label55.Location = new System.Drawing.Point(235, 109);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(75, 14);
            this.label55.TabIndex = 29;
            this.label55.Text = "Fecha Hasta:";
            // 
            // txtCodBono
            // 
            this.txtCodBono.Location = new System.Drawing.Point(96, 9);
            this.txtCodBono.Name = "txtCodBono";
            this.txtCodBono.PasswordChar = '•';
            this.txtCodBono.Size = new System.Drawing.Size(125, 21);
            this.txtCodBono.TabIndex = 1;
            this.txtCodBono.KeyDown += new KeyEventHandler(this.txtCodBono_KeyDown);
            this.txtCodBono.KeyPress += new KeyPressEventHandler(this.txtCodBono_KeyPress);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label50.Location = new System.Drawing.Point(235, 76);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(80, 14);
            this.label50.TabIndex = 29;
            this.label50.Text = "Fecha Desde:";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label51.Location = new System.Drawing.Point(6, 13);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(63, 14);
            this.label51.TabIndex = 21;
            this.label51.Text = "Cod Bono:";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label52.Location = new System.Drawing.Point(6, 76);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(69, 14);
            this.label52.TabIndex = 22;
            this.label52.Text = "Valor Bono:";
            // 
            // txtNombreBono
            //
            this.txtNombreBono.BorderStyle = BorderStyle.FixedSingle;
            this.txtNombreBono.Enabled = false;
            this.txtNombreBono.Font = new Font("Arial", 8.25f);
            this.txtNombreBono.Location = new Point(96, 41);
            this.txtNombreBono.Name = "txtNombreBono";
            this.txtNombreBono.Size = new Size(356, 20);
            this.txtNombreBono.TabIndex = 3;
            this.txtNombreBono.KeyDown += new KeyEventHandler(this.txtNombreBono_KeyDown);
            // 
            // txtSaldoBono
            //
            this.txtSaldoBono.BorderStyle = BorderStyle.FixedSingle;
            this.txtSaldoBono.Enabled = false;
            this.txtSaldoBono.Font = new Font("Arial", 8.25f);
            this.txtSaldoBono.Location = new Point(96, 138);
            this.txtSaldoBono.Name = "txtSaldoBono";
            this.txtSaldoBono.Size = new Size(69, 20);
            this.txtSaldoBono.TabIndex = 8;
            this.txtSaldoBono.KeyDown += new KeyEventHandler(this.txtSaldoBono_KeyDown);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label56.Location = new System.Drawing.Point(5, 43);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(85, 14);
            this.label56.TabIndex = 24;
            this.label56.Text = "Nombre Bono:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label53.Location = new System.Drawing.Point(6, 109);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(82, 14);
            this.label53.TabIndex = 23;
            this.label53.Text = "Maneja Saldo:";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label54.Location = new System.Drawing.Point(6, 140);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(40, 14);
            this.label54.TabIndex = 24;
            this.label54.Text = "Saldo:";
            // 
            // txtValorBono
            //
            this.txtValorBono.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorBono.Enabled = false;
            this.txtValorBono.Font = new Font("Arial", 8.25f);
            this.txtValorBono.Location = new Point(96, 72);
            this.txtValorBono.Name = "txtValorBono";
            this.txtValorBono.Size = new Size(69, 20);
            this.txtValorBono.TabIndex = 4;
            this.txtValorBono.TextChanged += new EventHandler(this.txtValorBono_TextChanged);
            this.txtValorBono.KeyDown += new KeyEventHandler(this.txtValorBono_KeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txtTotalFactura);
            this.panel2.Location = new System.Drawing.Point(554, 292);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(279, 79);
            this.panel2.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(4, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 29);
            this.label5.TabIndex = 1019;
            this.label5.Text = "Total:";
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.BackColor = System.Drawing.Color.LightBlue;
            this.txtTotalFactura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalFactura.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        }
    }
}
