/*
 * Business layer over cLogicaDatos for client credit quotas, credit authorizations, payment
 * schemes and bono balances. Some reads return a DataSet directly, while the setter-only
 * properties run a query and park the result in the shared ds field, which the caller then reads
 * through retornaDataAut; cliente and the other client lookups also overwrite ds, so each set and
 * its read must stay adjacent. generarAutorizacionCre checks a requested amount against available
 * quota, overdraft and overdue documents, then hands off to GeneraAut, which takes the next
 * authorization number and records it for the client or its group. AnularAutorizacion gives back
 * the consumed amount, and acreditarbonos and reversarbonos move bono balances while appending one
 * kardex movement per request row. Amount text goes through convertDouble so that either decimal
 * separator parses.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ValmeNia.Convenios.logicadatos;

namespace Valmenia.Covenios.logicanegocios
{
	/// <summary>
	/// Gestiona las operaciones con Covenios
	/// </summary>
	public class cLogicaNegocios
	{
		/// <summary>
		/// Data access object used by every method; acreditarbonos and reversarbonos replace it
		/// with a new instance for each processed row, so later calls on this object use the last
		/// instance created.
		/// </summary>
		private cLogicaDatos objLD;
		/// <summary>
		/// Holds the latest query result; cliente, GeneraAut, AnularAutorizacion, retornaEsquemas
		/// and each setter-only property overwrite it, and retornaDataAut returns whatever was
		/// stored last.
		/// </summary>
		private DataSet ds;
		private Type objAddType;
		private object objGestion = null;
		private object[] myArguments;
		public decimal cursaldo = 0;
		public DataSet kardx;

		public cLogicaNegocios()
		{
			this.objLD = new cLogicaDatos("VALMENIA", "CONEASY");
		}

		public string[] cliente(string codigo, string tipo)
		{
            // Seventeen positional slots: 0-9 from the client row with slot 7 later replaced, 10
            // and 12 from the group owner row, 11 the client's id_cliente, 13-15 repeating
            // estatus, group number and group type, and 16 estado_cartera.
            string[] result = new string[17];
			try
			{
				DataTable dt;
				this.ds = this.objLD.obten_Cliente(codigo, tipo);
				dt = this.ds.Tables["tbl_cliente"];
				// Only the first returned row is read; the break stops after it.
				foreach (DataRow row in dt.Rows)
				{
					result[0] = row["tipo_idcliente"].ToString();
					result[1] = row["numero_idcliente"].ToString();
					result[2] = row["nombre_razon"].ToString();
					result[3] = row["estatus"].ToString();
					result[4] = row["tipo_idgrupo"].ToString();
					result[5] = row["numeroid_grupo"].ToString();
					result[6] = row["cupo_credito"].ToString();
					result[7] = row["saldo_actual"].ToString();
					result[8] = row["monto_utilizado"].ToString();
                    result[9] = row["monto_sobregiro"].ToString();
                    result[11] = row["id_cliente"].ToString();
                    result[13] = row["estatus"].ToString();
                    result[14] = row["numeroid_grupo"].ToString();
                    result[15] = row["tipo_idgrupo"].ToString();
                    result[16] = row["estado_cartera"].ToString();
					break;
				}

				double cupoCredito = this.convertDouble(result[6]);
				double montoUtilizado = this.convertDouble(result[8]);
				// Available = quota - used + overdraft; for example 1000 - 300 + 50 gives 750,
				// which replaces saldo_actual in slot 7.
				double saldoDisponible = cupoCredito - montoUtilizado + this.convertDouble(result[9]);
				result[7] = saldoDisponible.ToString();
				this.ds.Tables["tbl_cliente"].Clear();
                // consulta del titular
				this.ds = this.objLD.obten_Cliente(result[5], result[4]);
				dt = this.ds.Tables["tbl_cliente"];
				result[10] = "";
				foreach (DataRow rowGrupo in dt.Rows)
				{
					result[10] = rowGrupo["nombre_razon"].ToString();
                    result[12] = rowGrupo["id_cliente"].ToString();
					break;
				}
			}
            catch
            {
                // Any exception from either lookup or from parsing resets every slot: the caller's
                // type and code are echoed back, the four amount slots get "0" and the rest empty
                // strings, so callers never get a partial mix.
                result[0] = tipo;
                result[1] = codigo;
                result[2] = "";
                result[3] = "";
                result[4] = "";
                result[5] = "";
                result[6] = "0";
                result[7] = "0";
                result[8] = "0";
                result[9] = "0";
                result[11] = "";
                result[10] = "";
                result[12] = "";
                result[13] = "";
                result[14] = "";
                result[15] = "";
                result[16] = "";
            }
			return result;
		}

		public DataSet retornardataset
		{
			get
			{
				// Pass-through to the data layer; ds is not touched.
				return this.objLD.obten_Bodega();
			}
		}

		public DataSet retorna_Tipodoc
		{
			get
			{
				return this.objLD.obten_Tipodoc();
			}
		}

		public DataSet retorna_sede
		{
			get
			{
				return this.objLD.obten_Sede();
			}
		}

		public object[] retornaAutorizacion
		{
			set
			{
				// Value must hold a string, two DateTime values and a string in that order; other
				// types fail the cast with InvalidCastException. The result is read through
				// retornaDataAut.
				this.ds = this.objLD.obten_Autorizaciones
					(
					value[0].ToString(),
					(DateTime)value[1],
					(DateTime)value[2],
					value[3].ToString()
					);
			}
		}

		public DataSet retornaDataAut
		{
			get
			{
				// Returns whatever the last query stored in ds, so read it right after setting a
				// retorna property and before any method that queries clients.
				return this.ds;
			}
		}

		public object[] retornaGrupos
		{
			set
			{
				// Takes three values, each turned to text; result goes to ds.
				this.ds = this.objLD.obten_Grupos
					(
					value[0].ToString(),
					value[1].ToString(),
					value[2].ToString());
			}
		}
		
		public object[] retornaClientBusq
		{
			set
			{
				this.ds = this.objLD.obten_ClientBusq
					(
					value[0].ToString(),
					value[1].ToString(),
					value[2].ToString());
			}
		}
		
		public object[] retornaMiembros
		{
			set
			{
				// Takes two values, each turned to text; result goes to ds.
				this.ds = this.objLD.obten_Miembros
					(
					value[0].ToString(),
					value[1].ToString());
			}
		}

		public DataSet retornaEsquemas
		{
			get
			{
				// Unlike the other getters, this one also stores its result in ds.
				this.ds = this.objLD.obten_esquemas();
				return this.ds;
			}
		}

		public object[] retornaVencidos
		{
			set
			{
				// Takes type and number; the third argument is today's date as yyyy/MM/dd, where
				// "/" becomes the culture's date separator in a .NET custom format.
				// generarAutorizacionCre reads tbl_vencidos from this result.
				this.ds = this.objLD.obten_Vencidos
					(value[0].ToString(), 
					value[1].ToString(),
					DateTime.Now.ToString("yyyy/MM/dd"));
			}
		}

		/// <summary>
		/// Returns the new authorization number as text on success, or the data layer's reply with
		/// "|error de registro en autorizacion" appended when the insert does not return "1";
		/// tipgen only selects a log text.
		/// </summary>
		public string GeneraAut(string tipoId, string NumeroId, string usuario, 
			double monto, string referencia, string bodega, string solicitante,
			string codclient, string estado, double usado, int tipgen)
		{
			long numaut, numautGrup;
			double cupconsumido = 0;
			string[] resultado = new string[12];
			DateTime fecha;
			string tiempo;
			string res = "";
			string mensajeLog = "";
			// The next number is the data layer's current number plus one; it is both the insert
			// key and the value returned.
			numaut = this.objLD.obtenNumAut();
			numaut++;
			fecha = DateTime.Now;
			tiempo = fecha.ToShortTimeString();

			try
			{
                this.ds = this.objLD.obten_Cliente(NumeroId, tipoId);
				DataTable dt = this.ds.Tables["tbl_cliente"];
				foreach( DataRow row in dt.Rows )
				{
					resultado[0] = row["tipo_idcliente"].ToString();
					resultado[1] = row["numero_idcliente"].ToString();
					resultado[3] = row["id_cliente"].ToString();
					resultado[4] = row["numeroid_grupo"].ToString();
					resultado[5] = row["tipo_idgrupo"].ToString();
					break;
				}

                //Pregunto si el cliente es independiente o grupal
                if (!resultado[4].Trim().Equals("") && !resultado[1].Equals(resultado[4]))
                {
					// A client counts as grouped when its group number is non-empty and differs
					// from its own number; then the group row supplies the id_cliente and consumed
					// amount written with the authorization.
					this.ds = this.objLD.obten_Cliente(resultado[4], resultado[5]);
					dt = this.ds.Tables["tbl_cliente"];
					foreach( DataRow row in dt.Rows )
					{
						resultado[0] = row["tipo_idcliente"].ToString();
						resultado[1] = row["numero_idcliente"].ToString();
						resultado[2] = row["monto_utilizado_relacionado"].ToString();
						resultado[3] = row["id_cliente"].ToString();
						resultado[4] = row["numeroid_grupo"].ToString();
						break;
					}
					// Example: group monto_utilizado_relacionado "500" and monto 120 give 620.
					// This parse uses the current culture directly, not convertDouble.
					cupconsumido = Convert.ToDouble(resultado[2]) + monto;
					res = this.objLD.InsertAut1(numaut, tipoId, NumeroId,
						fecha, usuario, monto, referencia, fecha,
						estado, bodega, solicitante, usado, resultado[3],
                        cupconsumido, codclient);
                }
                else
                {
					// Standalone client: no group consumption is passed.
					res = this.objLD.InsertAut2(numaut, tipoId, NumeroId,
						fecha, usuario, monto, referencia, fecha,
						estado, bodega, solicitante, usado,codclient
						);
				}

				if (!res.Equals("1"))
				{
					return res + "|error de registro en autorizacion";
				}

				numautGrup = 0;
				if (tipgen == 2)
				{
					mensajeLog = "CREA AUTORIZACION CON SOBREGIRO:";
				}
				else if (tipgen == 3)
				{
					mensajeLog = "CREA AUTORIZACION:";
				}
				else if (tipgen == 4)
				{
					mensajeLog = "CREA AUTORIZACION CON DOCUMENTOS VENCIDOS:";
				}

				return numaut.ToString();
			}
			catch(Exception e)
			{
				// Rewraps with the message only. A missing client row leaves resultado[4] null, so
				// its Trim call throws and surfaces here.
				throw new Exception(e.Message);
			}
		}

		//convierte decimales en base a configuracion
		private double convertDouble(string str)
		{
			System.Globalization.CultureInfo ci = Application.CurrentCulture;
			string separador = ci.NumberFormat.NumberDecimalSeparator;
			// Both "," and "." are turned into the culture's separator before parsing: under "."
			// the text "12,5" becomes "12.5"; under "," the text "12.5" becomes "12,5"; both give
			// 12.5. Other separators parse the text unchanged.
			switch (separador)
			{
				case ".":
					return Convert.ToDouble(str.Replace(",", separador));
				case ",":
					return Convert.ToDouble(str.Replace(".", separador));
				default:
					return Convert.ToDouble(str);
			}
		}

		public string generarAutorizacionCre(string tipoid, string numeroid, string montopedido,
			string bodega, string solicitante, string usuario, string referencia,
			DataTable dtcupocliente, string sobregiro, string yes)
		{
			// tipgen 0 means no authorization; 2 marks the overdraft path and 3 the normal path.
			int tipgen = 0;
            int cant;
			string mensajeADX = "";
			string retornoaut = "Error al Generar Crédito";
			DataSet vencidos = new DataSet();
			object[] parametros = new object[2];
			double montoped = this.convertDouble(montopedido);
			// dtcupocliente needs at least one row with cupo_disponible and cupo_usado; only row 0
			// is used.
			double cupdispo = this.convertDouble(dtcupocliente.Rows[0]["cupo_disponible"].ToString());
            double sobre = this.convertDouble(sobregiro);
			double utilizado = this.convertDouble(dtcupocliente.Rows[0]["cupo_usado"].ToString());

			// Needed for id_cliente in slot 11, passed later as codclient; this call also
			// overwrites ds.
			string[] datosCliente = this.cliente(numeroid, tipoid);
			// The used amount handed to GeneraAut already includes this request.
			utilizado += montoped;
			// With cupdispo 1000 and sobre 200: 1300 is rejected here, 1100 takes the overdraft
			// branch and 800 the normal branch.
			if (montoped > cupdispo + sobre)
			{
				return "Error: El Cupo Solicitado supera el Saldo disponible y no puede Sobregirarse";
			}
			if (montoped > cupdispo && montoped <= cupdispo + sobre)
			{
				// In the overdraft range "Yes" continues as tipgen 2 and "No" rejects; any other
				// text leaves tipgen at 0, skips the normal branch because the amount exceeds
				// cupdispo, and returns "Error al Generar Crédito".
				if (yes.Equals("Yes"))
				{
					tipgen = 2;
					parametros[0] = tipoid;
					parametros[1] = numeroid;
					// Setting retornaVencidos and reading retornaDataAut must happen back to back,
					// since both go through ds.
					this.retornaVencidos = parametros;
					vencidos = this.retornaDataAut;
					// Any overdue row blocks the authorization unless the number is one of the
					// three identifiers excluded here; the reply starts with "Error: ".
					if (vencidos.Tables["tbl_vencidos"].Rows.Count > 0 
                        && !numeroid.Equals("1791941209001") 
                        && !numeroid.Equals("1792081580001")
						&& !numeroid.Equals("1791948661001"))
					{
						cant = vencidos.Tables["tbl_vencidos"].Rows.Count;
						if(vencidos.Tables["tbl_vencidos"].Columns.Count != 1)
						{
							mensajeADX = "Por el momento no tenemos conexión con la cuenta del cliente, favor puede comunicarse a las extensiones de CREDITO 1551 -1553\n";
						}
						else
							mensajeADX = "Por el momento no tenemos conexión con la cuenta del cliente, favor puede comunicarse a las extensiones de CREDITO 1551 -1553\n";
						return "Error: " + mensajeADX;
					}
				}
				else if (yes.Equals("No"))
				{
					return "Error: No se puede generar una Autorizacion sin Sobregirar al Cliente";
				}
			}
			// Normal branch: same overdue check as above, marked tipgen 3.
			if (montoped <= cupdispo)
			{
				tipgen = 3;
				parametros[0] = tipoid;
				parametros[1] = numeroid;
				this.retornaVencidos = parametros;
				vencidos = this.retornaDataAut;
				if (vencidos.Tables["tbl_vencidos"].Rows.Count > 0 
                    && !numeroid.Equals("1791941209001")
                    && !numeroid.Equals("1792081580001")
					&& !numeroid.Equals("1791948661001"))
				{
					cant = vencidos.Tables["tbl_vencidos"].Rows.Count;
					if(vencidos.Tables["tbl_vencidos"].Columns.Count != 1)
					{
						mensajeADX = "Por el momento no tenemos conexión con la cuenta del cliente, favor puede comunicarse a las extensiones de CREDITO 1551 -1553\n";
					}
					else
						mensajeADX = "Por el momento no tenemos conexión con la cuenta del cliente, favor puede comunicarse a las extensiones de CREDITO 1551 -1553\n";
					return "Error: " + mensajeADX;
				}
			}

			if (tipgen == 2 || tipgen == 3)
			{
				// Only tipgen 2 or 3 reach GeneraAut, with state "PENDIENTE"; its reply, a number
				// or an error text, is returned as is and its exceptions propagate.
				retornoaut = this.GeneraAut(tipoid, numeroid, 
					usuario, montoped, referencia,
					bodega, solicitante, datosCliente[11], "PENDIENTE", 
					utilizado, tipgen);
			}

			return retornoaut;
		}

		public string AnularAutorizacion(string numero, string tipoId, string NumId, string valor, string bodega)
		{
			string[] result = new string[12];
			string res, res1, res2, res3;
			DateTime fecha = DateTime.Now;
			// The authorization is cancelled first, and used credit is restored afterwards only
			// when the cancellation succeeds; the return value reflects only the cancellation.
			res = this.objLD.anulaAutor(numero, fecha, tipoId, NumId, bodega);
			if (res != "1")
			{
				return res;
			}

			// Client reread after the cancellation: slot 2 used amount, 3 id_cliente, 4 and 5
			// group number and type.
			this.ds = this.objLD.obten_Cliente(NumId, tipoId);
			DataTable dt = this.ds.Tables["tbl_cliente"];
			foreach( DataRow row in dt.Rows )
			{
				result[0] = row["tipo_idcliente"].ToString();
				result[1] = row["numero_idcliente"].ToString();
				result[2] = row["monto_utilizado"].ToString();
				result[3] = row["id_cliente"].ToString();
				result[4] = row["numeroid_grupo"].ToString();
				result[5] = row["tipo_idgrupo"].ToString();
				break;
			}

			// "." is turned into "," before convertDouble, so "25.5" parses as 25.5 under either
			// separator; new used = current used - value, e.g. 300 - 25.5 = 274.5.
			double usado = this.convertDouble(result[2]) - this.convertDouble(valor.Replace(".", ","));

            //Pregunto si el cliente es independiente o grupal
			res1 = this.objLD.updateClientes(result[3], usado);
			// Same grouped test as GeneraAut.
			if (!result[4].Equals("") && !result[1].Equals(result[4]))
			{
				res2 = this.objLD.updateCuposTotales(result[3], usado, fecha);
				res3 = this.objLD.updateCuposCompania(result[3], usado, fecha);

                // alterar cupos totales y cupos de la compania
				this.ds = this.objLD.obten_Cliente(result[4], result[5]);
				dt = this.ds.Tables["tbl_cliente"];
				foreach( DataRow row in dt.Rows )
				{
					result[0] = row["tipo_idcliente"].ToString();
					result[1] = row["numero_idcliente"].ToString();
					result[2] = row["monto_utilizado_relacionado"].ToString();
					result[3] = row["id_cliente"].ToString();
					result[4] = row["numeroid_grupo"].ToString();
					break;
				}

				usado = this.convertDouble(result[2]) - this.convertDouble(valor.Replace(".", ","));
				res2 = this.objLD.updateCuposTotalesGR(result[3], usado, fecha);
				res3 = this.objLD.updateCuposCompaniaGR(result[3], usado, fecha);
			}
			return res;
		}

		public string inactiva_grupo(string tipo, string codigo)
		{
			DateTime fecha = DateTime.Now;

			// Passes 1 here and 0 in activa_grupo; fecha is not sent.
			return this.objLD.update_estate_grupo(tipo, codigo, 1);
		}

		public string activa_grupo(string tipo, string codigo)
		{
			DateTime fecha = DateTime.Now;

			return this.objLD.update_estate_grupo(tipo, codigo, 0);
		}

		public string actualiza_cupo(string tipo, string codigo, string monto)
		{
			DateTime fecha = DateTime.Now;
			string hora = fecha.ToShortTimeString();

			try
			{
				// Three updates run in order and "1" is returned without reading their replies; an
				// exception from any is rewrapped with its message only, and this method does not
				// undo the earlier ones.
				string mens = this.objLD.update_montoClientes(tipo, codigo, monto);
				string mens1 = this.objLD.update_montoCuposTotales(tipo, codigo, monto, fecha);
				string mens2 = this.objLD.update_montoCuposCompania(tipo, codigo, monto, fecha);
				return "1";
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		public string creaEsquema(string tipoId, string NumID, string dias, string tipoPago, double Porcent, string CoD)
		{
			// Only the first character of tipoId is sent; an empty tipoId makes Substring throw
			// ArgumentOutOfRangeException.
			return this.objLD.InsertEsq(tipoId.Substring(0, 1), NumID, dias, tipoPago, Porcent, CoD);
		}

		public string updateEsquema(string numesq, string tipoId, string NumID, string dias, string tipoPago, double Porcent, string CoD)
		{
			// Same first-character rule as creaEsquema, plus the scheme number.
			return this.objLD.UpdEsq(numesq, tipoId.Substring(0, 1), NumID, dias, tipoPago, Porcent, CoD);
		}

		public string BorraEsq(string numesq)
		{
			return this.objLD.DeleteEsq(numesq);
		}

		public DataTable obtenStrucAuto(string numeroauto)
		{
			return this.objLD.obtenStrucAuto(numeroauto);
		}

		public DataTable sacarbono(string codigocab, string codigodet)
		{
			return this.objLD.sacarbono(codigocab, codigodet);
		}

		// escapa comillas simples para literales SQL
		private static string escaparTexto(object valor)
		{
			// Doubling single quotes keeps the value inside the quoted SQL literals built by the
			// bono methods; a null value gives an empty string.
			return Convert.ToString(valor).Replace("'", "''");
		}

		public DataTable acreditarbonos(DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura)
		{
			// Each row needs cod_bono, cod_bono_cab, monto and a writable respuesta column; every
			// outcome is written to that row and the same table is returned.
			foreach (DataRow fila in dtbonos.Rows)
			{
				try
				{
					// Fresh data object per row, which also replaces the objLD field.
					this.objLD = new cLogicaDatos("VALMENIA","CONEASY");
					DataTable dtmaster = objLD.EjecutarConsulta("SELECT * FROM dbo.bon_detalle WITH(NOLOCK) WHERE cod_bono='" + escaparTexto(fila["cod_bono"]) + "' AND cod_bono_cab='" + escaparTexto(fila["cod_bono_cab"]) + "'", "bon_detalle");
					// Only the latest movement is loaded (top 1, descending), so dtkardex holds
					// zero or one row.
					DataTable dtkardex = objLD.EjecutarConsulta("SELECT top 1 * FROM dbo.bon_kardex_bono WITH(NOLOCK) WHERE cod_bono='" + escaparTexto(fila["cod_bono"]) + "' AND cod_bono_cab='" + escaparTexto(fila["cod_bono_cab"]) + "' order by cod_movimiento desc", "bon_kardex_bono");
					// A bono with no detail row makes Rows[0] throw, handled by the catch below.
					decimal SaldoActual = Convert.ToDecimal(dtmaster.Rows[0]["saldo_bono"]);
					decimal MontoAplicar = Convert.ToDecimal(fila["monto"]);
					if (SaldoActual>= MontoAplicar)
					{
						decimal NuevoSaldo = SaldoActual - MontoAplicar;
						dtmaster.Rows[0]["saldo_bono"]=NuevoSaldo;
						// A balance reaching exactly zero marks the bono CANCELADO, e.g. saldo 50
						// and monto 50.
						if (NuevoSaldo==0) dtmaster.Rows[0]["estado"] = "CANCELADO";
						long nro = dtkardex.Rows.Count + 1;
						// Next movement number is 1 with no history, else the last cod_movimiento
						// + 1, e.g. 7 gives 8.
						if (dtkardex.Rows.Count == 1) nro = Convert.ToInt64(dtkardex.Rows[0]["cod_movimiento"]) + 1;
						DataRow filakardex = dtkardex.NewRow();
						filakardex["cod_bono_cab"] = fila["cod_bono_cab"];
						filakardex["cod_bono"] = fila["cod_bono"];
						filakardex["cod_movimiento"] = nro;
						filakardex["compania"] = compania;
						filakardex["sucursal"] = sucursal;
						filakardex["oficina"] = oficina;
						filakardex["bodega"] = bodega;
						filakardex["serie_factura"] = serie_factura;
						filakardex["monto"] = MontoAplicar;
						filakardex["saldo"] = NuevoSaldo;
						filakardex["usuario"] = usuario;
						filakardex["fecha_registro"] =DateTime.Now;
						filakardex["referencia"] = "";
						filakardex["estado"] = "ACTIVO";
						filakardex["sec_movimiento"] = 1;
						dtkardex.Rows.Add(filakardex);
						// Keys are set before copying so the copies carry them, along with row
						// states (modified master row, added kardex row), into the DataSet given
						// to GuardarTablas.
						dtmaster.PrimaryKey = new DataColumn[] { dtmaster.Columns["cod_bono_cab"], dtmaster.Columns["cod_bono"] };
						dtkardex.Columns["sec_movimiento"].AutoIncrement = true;
						dtkardex.PrimaryKey = new DataColumn[] { dtkardex.Columns["cod_bono_cab"], dtkardex.Columns["cod_bono"], dtkardex.Columns["cod_movimiento"] };
						DataSet savecambios = new DataSet();
						savecambios.Tables.Add(dtmaster.Copy());
						savecambios.Tables.Add(dtkardex.Copy());
						string respuesta = objLD.GuardarTablas(savecambios);
						// GuardarTablas' reply is stored as the row's answer without checking.
						fila["respuesta"] = respuesta;
					}
					else
					{
						fila["respuesta"] = "Error: El saldo del Bono es Menor al Monto a Cancelar";
					}
				}
				catch (Exception err)
				{
					// An exception ends the whole loop: this row gets the error text and later
					// rows keep their respuesta unchanged.
					fila["respuesta"] = "Error: " + err.Message;
					return dtbonos;
				}
			}
			return dtbonos;
		}

		public DataTable reversarbonos(DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura)
		{
			// Mirror of acreditarbonos that adds the amount back to the bono balance.
			foreach (DataRow fila in dtbonos.Rows)
			{
				try
				{
					this.objLD = new cLogicaDatos("VALMENIA","CONEASY");
					DataTable dtmaster = objLD.EjecutarConsulta("SELECT * FROM dbo.bon_detalle WITH(NOLOCK) WHERE cod_bono='" + escaparTexto(fila["cod_bono"]) + "' AND cod_bono_cab='" + escaparTexto(fila["cod_bono_cab"]) + "'", "bon_detalle");
					DataTable dtkardex = objLD.EjecutarConsulta("SELECT top 1 * FROM dbo.bon_kardex_bono WITH(NOLOCK) WHERE cod_bono='" + escaparTexto(fila["cod_bono"]) + "' AND cod_bono_cab='" + escaparTexto(fila["cod_bono_cab"]) + "' order by cod_movimiento desc", "bon_kardex_bono");
					decimal MontoTotal = Convert.ToDecimal(dtmaster.Rows[0]["valor_bono"]);
					decimal SaldoActual = Convert.ToDecimal(dtmaster.Rows[0]["saldo_bono"]);
					decimal MontoAplicar = Convert.ToDecimal(fila["monto"]);
					// With valor_bono 100 and saldo 40, monto 50 gives 90 and is accepted; monto
					// 70 would give 110 and is rejected.
					if( SaldoActual + MontoAplicar <= MontoTotal)
					{
						decimal NuevoSaldo = SaldoActual + MontoAplicar;
						dtmaster.Rows[0]["saldo_bono"] = NuevoSaldo;
						// The bono is set ACTIVO whatever its prior state, including CANCELADO.
						dtmaster.Rows[0]["estado"] = "ACTIVO";
						long nro = dtkardex.Rows.Count + 1;
						// Same numbering as acreditarbonos: 1 with no history, else last
						// cod_movimiento + 1.
						if (dtkardex.Rows.Count == 1) nro = Convert.ToInt64(dtkardex.Rows[0]["cod_movimiento"]) + 1;
						DataRow filakardex = dtkardex.NewRow();
						filakardex["cod_bono_cab"] = fila["cod_bono_cab"];
						filakardex["cod_bono"] = fila["cod_bono"];
						filakardex["cod_movimiento"] = nro;
						filakardex["compania"] = compania;
						filakardex["sucursal"] = sucursal;
						filakardex["oficina"] = oficina;
						filakardex["bodega"] = bodega;
						filakardex["serie_factura"] = serie_factura;
						filakardex["monto"] = MontoAplicar;
						filakardex["saldo"] = NuevoSaldo;
						filakardex["usuario"] = usuario;
						filakardex["fecha_registro"] =DateTime.Now;
						// The movement is tagged REVERSO with a fixed reference, unlike the empty
						// reference of a credit.
						filakardex["referencia"] = "REVERSO AUTOMATICO";
						filakardex["estado"] = "REVERSO";
						filakardex["sec_movimiento"] = 1;
						dtkardex.Rows.Add(filakardex);
						dtmaster.PrimaryKey = new DataColumn[] { dtmaster.Columns["cod_bono_cab"], dtmaster.Columns["cod_bono"] };
						dtkardex.Columns["sec_movimiento"].AutoIncrement = true;
						dtkardex.PrimaryKey = new DataColumn[] { dtkardex.Columns["cod_bono_cab"], dtkardex.Columns["cod_bono"], dtkardex.Columns["cod_movimiento"] };
						DataSet savecambios = new DataSet();
						savecambios.Tables.Add(dtmaster.Copy());
						savecambios.Tables.Add(dtkardex.Copy());
						string respuesta = objLD.GuardarTablas(savecambios);
						fila["respuesta"] = respuesta;
					}
					else
					{
						fila["respuesta"] = "Error: El Monto a Reversar no puede ser mayor al Bono";
					}
				}
				catch (Exception err)
				{
					// As in acreditarbonos, the first exception stops processing of the remaining
					// rows.
					fila["respuesta"] = "Error: " + err.Message;
					return dtbonos;
				}
			}
			return dtbonos;
		}
	}
}
