/*
 * Drives the bank-transaction form: on load it binds three lookup combos and the transaction grid
 * from DAOBancos queries, and button, menu, grid and field events become insert, update, delete
 * and search calls on a fresh DAOBancos filled from the form. Clicking a grid row copies its cells
 * into the fields and stores them as original values. Each field's change handler then compares
 * its field against those originals and turns the update button on or off, guarded by
 * esNuevoRegistro, which CargaInicial and LimpiarCampos set back to true. Key filters limit the
 * amount box to digits and one point, with at most five digits before it and two after. After each
 * successful write the grid is reloaded and the fields cleared.
 */
using DalveRo.Bancos;
using DalveRo.Models.DAO;
using System;
using System.Data;
using System.Windows.Forms;

namespace DalveRo.Controller.ControllerBancos
{
    class ControllerBancos:DAOBancos
    {
        /// <summary>
        /// The form every handler reads and writes, kept for the controller's lifetime.
        /// </summary>
        private BancosVista objbancos;

        //VARIABLES PARA CONTROLAR EL BOTON ACTUALIZAR 
        private int originalCuentaBancaria;
        private int originalTipoTarjeta;
        private int originalTipoTransaccion;
        private string originalConcepto;
        /// <summary>
        /// Read back from the picker after a grid row is loaded, so it carries whatever time part
        /// the parsed cell value had; dtFechaBanco_ValueChanged compares the full DateTime.
        /// </summary>
        private DateTime originalFecha;
        /// <summary>
        /// Holds the selected row's amount for txtMontoTransaccion_TextChanged; it is filled with
        /// decimal.Parse, which throws if the grid's amount text is not a number in the current
        /// culture.
        /// </summary>
        private decimal originalMonto;

        //INDICA SI SE TRABAJA CON UN NUEVO REGISTRO
        private bool esNuevoRegistro = true;


        /// <summary>
        /// Wires every handler once and disables the update button; the form's data is not loaded
        /// until its Load event.
        /// </summary>
        public ControllerBancos(BancosVista Vista)

        {
            objbancos = Vista;
            //EVENTOS GENERALES-----------------------------------------------------
            Vista.Load += new EventHandler(CargaInicial);

            //EVENTOS BOTONES ACCIONES---------------------------------------------
            Vista.btnAgregarBancos.Click += new EventHandler(GuardarRegistro);
            // The context-menu delete takes the id from the grid's current row, while the button
            // on the next line takes it from the id text box.
            Vista.cmsEliminarBancos.Click += new EventHandler(EliminarRegistro);
            Vista.btnEliminarBancos.Click += new EventHandler(EliminarRegistroBoton);
            // TextChanged runs a database search on every keystroke and rebinds the grid each
            // time.
            Vista.txtBucarBancos.TextChanged += new EventHandler(BuscarBancos);

            //EVENTOS DataGridView-----------------------------------------------------
            Vista.dgvBancos.CellClick += new DataGridViewCellEventHandler(SeleccionarBanco);
            // A click on the grid's empty area is how the user leaves edit mode; clicks on cells
            // go to SeleccionarBanco.
            Vista.dgvBancos.MouseClick += new MouseEventHandler(DeseleccionarRegistro);
            Vista.cmsActualizarBancos.Click += new EventHandler(ActualizarRegistro);
            Vista.btnActualizarBanos.Click += new EventHandler(ActualizarRegistro);

            //EVENTOS BOTON VALIDACION EN EL FORMULARIO
            Vista.txtIdBancos.KeyPress += new KeyPressEventHandler(ValidarNumeros);
            // Added before dtFechaBanco_ValueChanged, so for each date change the range check runs
            // before the update-button comparison.
            Vista.dtpFechaBanco.ValueChanged += new EventHandler(ValidarFecha);
            //EVENTO NO JODER----
            objbancos.txtMontoTransacion.KeyPress += new KeyPressEventHandler(txtMontoSoloNumeros);
            // These six handlers compare a field with the values stored by SeleccionarBanco and
            // switch the update button; each looks only at its own field, so the button follows
            // whichever field changed last.
            Vista.txtConceptoTransacion.TextChanged += new EventHandler(txtConceptoTransaccion_TextChanged);
            Vista.dtpFechaBanco.ValueChanged += new EventHandler(dtFechaBanco_ValueChanged);
            Vista.txtMontoTransacion.TextChanged += new EventHandler(txtMontoTransaccion_TextChanged);
            Vista.cmbCuentaBancaria.SelectedIndexChanged += new EventHandler(cmbIdCuentasBancarias_SelectedIndexChanged);
            Vista.cmbTipoTarjeta.SelectedIndexChanged += new EventHandler(cmbIdTipoTarjeta_SelectedIndexChanged);
            Vista.cmbTransacion.SelectedIndexChanged += new EventHandler(cmbIdTransaccion_SelectedIndexChanged);


            //EVENTOS PARA DESABILITAR BUTTON ACTUALIZAR----------------------------------

            //DESHABILITO EL BUTTON ACTUALIZAR
            Vista.btnActualizarBanos.Enabled = false;

        }
        /// <summary>
        /// Runs from Load while esNuevoRegistro still holds its initial true, so the
        /// SelectedIndexChanged events raised by binding the combos skip their int casts and keep
        /// the update button off.
        /// </summary>
        private void CargaInicial(Object sender, EventArgs e) 
        {
            LlenarComboCuentasBancarias();
            LlenarComboTipoTarjeta();
            LlenarComboTransacion();
            LlenarDataGridBancos();

            //SIEMPRE QUE EN NUEVO REGISTRO
            objbancos.btnActualizarBanos.Enabled = false;
            objbancos.btnEliminarBancos.Enabled = false;
            esNuevoRegistro = true;
        }

        private void LlenarComboCuentasBancarias()
        {
            DAOBancos objDAO = new DAOBancos();
            DataSet dts = objDAO.ObtenerCuentasBancarias();
            // SelectedValue returns the IdCuentaBancaria column, and the (int) unboxing casts
            // elsewhere need that column to hold Int32 values; a boxed long or decimal would throw
            // InvalidCastException.
            objbancos.cmbCuentaBancaria.DataSource = dts.Tables["CuentasBancarias"];
            objbancos.cmbCuentaBancaria.DisplayMember = "NombreBancos";
            objbancos.cmbCuentaBancaria.ValueMember = "IdCuentaBancaria";
        }
        private void LlenarComboTipoTarjeta()
        {
            DAOBancos objDAO = new DAOBancos();
            DataSet dts = objDAO.ObtenerCuentas();
            objbancos.cmbTipoTarjeta.DataSource = dts.Tables["TipoCuenta"];
            objbancos.cmbTipoTarjeta.DisplayMember = "NombreTipoCuenta";
            objbancos.cmbTipoTarjeta.ValueMember = "IdTipoCuenta";
        }
        private void LlenarComboTransacion()
        {
            DAOBancos objDAO = new DAOBancos();
            DataSet dts = objDAO.ObtenerTransacion();
            objbancos.cmbTransacion.DataSource = dts.Tables["TipoTransaccion"];
            objbancos.cmbTransacion.DisplayMember = "NombreTipoTransaccion";
            objbancos.cmbTransacion.ValueMember = "IdTipoTransaccion";
        }

        private void LlenarDataGridBancos()
        {
            DAOBancos objDAO = new DAOBancos();
            DataSet dts = objDAO.ObtenerBancos();
            // SeleccionarBanco reads this table's cells by position, so its columns must run id,
            // account, card type, transaction type, concept, date, amount.
            objbancos.dgvBancos.DataSource = dts.Tables["BancosView"];
        }
        

        //EventHandler
        private void GuardarRegistro(Object sender, EventArgs e) 
        {
            // Only the text fields are checked, and the amount must parse. A date picker always has
            // text, so that check always passes.
            if (!string.IsNullOrEmpty(objbancos.txtConceptoTransacion.Text.Trim())
                && decimal.TryParse(objbancos.txtMontoTransacion.Text.Trim(), out _)
                && !string.IsNullOrEmpty(objbancos.dtpFechaBanco.Text.Trim()))
            {

                // A combo with no selection leaves SelectedValue null, and the (int) cast then
                // throws. An amount of just "." passes the key filter, so the check above parses it.
                DAOBancos objDAO = new DAOBancos()
                {
                    IdCuentas = (int)objbancos.cmbCuentaBancaria.SelectedValue,
                    IdTipoCuentas = (int)objbancos.cmbTipoTarjeta.SelectedValue,
                    IdTipoTransacciones = (int)objbancos.cmbTransacion.SelectedValue,
                    Monto = decimal.Parse(objbancos.txtMontoTransacion.Text.Trim()),
                    Fecha = objbancos.dtpFechaBanco.Value.Date,
                    Concepto = objbancos.txtConceptoTransacion.Text.Trim()

                };

                // 1 means the row was written and 0 that it was not; any other value shows no
                // message and leaves the form as it is.
                int Respuesta = objDAO.RegistrarBancos();
                if (Respuesta == 1)
                {
                    MessageBox.Show("Los datos fueron registrados exitosamente", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The grid is reloaded before clearing so it shows the new row; LimpiarCampos
                    // then returns the form to insert mode.
                    LlenarDataGridBancos();
                    LimpiarCampos();
                }
                else if (Respuesta == 0)
                {
                    MessageBox.Show("Los datos no pudieron ser registrados", "Error 01-BA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Datos faltantes, complete el formulario con la información requerida", "Datos faltantes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        
        private void EliminarRegistro(Object sender, EventArgs e) 
        {
            // Only a selected row is deleted: clicking empty grid space clears the selection.
            if (objbancos.dgvBancos.CurrentRow == null || !objbancos.dgvBancos.CurrentRow.Selected) return;
            // Column 0 of the current row holds the id, as SeleccionarBanco also assumes.
            int Fila = objbancos.dgvBancos.CurrentRow.Index;

            DAOBancos objDAO = new DAOBancos()
            {
                BancoId = int.Parse(objbancos.dgvBancos[0, Fila].Value.ToString())
            };
            if (objDAO.EliminarBanco() == 1)
            {
                MessageBox.Show("El registro seleccionado fue eliminado", "Proceso completado",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                LlenarDataGridBancos();
                LimpiarCampos();
            }
            else {
                MessageBox.Show("El registro seleccionado no pudo ser eliminado", "Error 02-BA",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// CellClick fires for any cell, so the form is filled from whichever row is current.
        /// </summary>
        private void SeleccionarBanco(Object sender, DataGridViewCellEventArgs e)
        {
            if(objbancos.dgvBancos.CurrentRow != null)
            {
                int fila = objbancos.dgvBancos.CurrentRow.Index;
                objbancos.txtIdBancos.Text = objbancos.dgvBancos[0, fila].Value.ToString();
                // Setting SelectedValue selects the item whose value member equals the cell value;
                // if none matches, the combo is left with no selection and the (int) cast further
                // down throws.
                objbancos.cmbCuentaBancaria.SelectedValue = objbancos.dgvBancos[1, fila].Value;
                objbancos.cmbTipoTarjeta.SelectedValue = objbancos.dgvBancos[2, fila].Value;
                objbancos.cmbTransacion.SelectedValue = objbancos.dgvBancos[3, fila].Value;
                objbancos.txtConceptoTransacion.Text = objbancos.dgvBancos[4, fila].Value.ToString();
                // The date goes through the cell's string form and DateTime.Parse in the current
                // culture.
                objbancos.dtpFechaBanco.Value = DateTime.Parse(objbancos.dgvBancos[5, fila].Value.ToString());
                objbancos.txtMontoTransacion.Text = objbancos.dgvBancos[6, fila].Value.ToString();
                // Originals are read back from the controls after they are set, so they hold
                // exactly what the change handlers will compare against.
                originalCuentaBancaria = (int)objbancos.cmbCuentaBancaria.SelectedValue;
                originalTipoTarjeta = (int)objbancos.cmbTipoTarjeta.SelectedValue;
                originalTipoTransaccion = (int)objbancos.cmbTransacion.SelectedValue;
                originalConcepto = objbancos.txtConceptoTransacion.Text;
                originalFecha = objbancos.dtpFechaBanco.Value;
                originalMonto = decimal.Parse(objbancos.txtMontoTransacion.Text);
                //BOTON ACTUALIZAR
                objbancos.btnAgregarBancos.Enabled = false;
                // The assignments above raise the change handlers, which, when esNuevoRegistro was
                // already false, compare against the previous row's originals and may turn the
                // button on; this turns it off for the freshly loaded row.
                objbancos.btnActualizarBanos.Enabled = false;
                objbancos.btnEliminarBancos.Enabled = true;

                // Set only after the originals are stored, so later edits can enable the update
                // button.
                esNuevoRegistro = false;

            }
            else 
            {
                // Without a current row the form falls back to insert mode.
                LimpiarCampos();
                //BOTONES POR DEFECTO
                objbancos.btnAgregarBancos.Enabled = true;
                objbancos.btnActualizarBanos.Enabled = false;
                objbancos.btnEliminarBancos.Enabled = false;
            }
        }

        private void DeseleccionarRegistro(Object sender, MouseEventArgs e) 
        {
            // HitTestType.None means the click landed outside every cell and header; the
            // ClearSelection below is what makes the context-menu delete ignore the grid
            // afterwards.
            if(objbancos.dgvBancos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) 
            {
                LimpiarCampos();
                //BOTONES POR DEFECTO
                objbancos.btnAgregarBancos.Enabled = true;
                objbancos.btnActualizarBanos.Enabled = false;
                objbancos.btnEliminarBancos.Enabled = false;
                objbancos.dgvBancos.ClearSelection();
            }
        }

        /// <summary>
        /// Deletes by the id in the text box, which SeleccionarBanco fills; int.Parse throws on an
        /// empty or non-numeric box, so this depends on the button staying disabled in insert mode.
        /// </summary>
        private void EliminarRegistroBoton(Object sender, EventArgs e)
        {
            DAOBancos objDAO = new DAOBancos()
            {
                BancoId = int.Parse(objbancos.txtIdBancos.Text.Trim())
            };
            if (objDAO.EliminarBanco() == 1)
            {
                MessageBox.Show("El registro seleccionado fue eliminado", "Proceso completado",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                LlenarDataGridBancos();
                LimpiarCampos();
            }
            else
            {
                MessageBox.Show("El registro seleccionado no pudo ser eliminado", "Error 03-BA",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The context menu and the button both use this handler; the menu follows the button's state.
        /// </summary>
        private void ActualizarRegistro(Object seder, EventArgs e) 
        {
            // Only a change handler finding its field different from the stored originals enables
            // the button, so this also blocks an update from insert mode, where the id box is
            // empty.
            if (!objbancos.btnActualizarBanos.Enabled) return;
            // The id comes from the text box, not the grid, and the new values come from the
            // fields as edited; the date is passed with its time part.
            DAOBancos objDAO = new DAOBancos()
            {
                BancoId = int.Parse(objbancos.txtIdBancos.Text.Trim()),
                Concepto = objbancos.txtConceptoTransacion.Text.Trim(),
                Monto = decimal.Parse(objbancos.txtMontoTransacion.Text.Trim()),
                Fecha = objbancos.dtpFechaBanco.Value,
                IdCuentas = (int)objbancos.cmbCuentaBancaria.SelectedValue,
                IdTipoCuentas = (int)objbancos.cmbTipoTarjeta.SelectedValue,
                IdTipoTransacciones = (int)objbancos.cmbTransacion.SelectedValue

            };

            if(objDAO.ActualizarBancos()==1)
            {
                MessageBox.Show("El registro seleccionado fue actualizada", "Proceso completado", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                LlenarDataGridBancos();
                LimpiarCampos();
            }
            else
            {
                MessageBox.Show("El registro no pudo ser actualizada", "Error 04-BA",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// TextChanged fires after the typed character reaches the box, so the search uses the
        /// whole text.
        /// </summary>
        private void BuscarBancos(Object sender, EventArgs e) 
        {
            if (objbancos.txtBucarBancos.Text != "" || objbancos.txtBucarBancos.Text != " ")
            {
                DAOBancos objDAO = new DAOBancos();
                // Searches with the trimmed text, so an empty box or one holding only spaces sends
                // an empty string.
                DataSet Dts = objDAO.ObtenerBancosBusqueda(objbancos.txtBucarBancos.Text.Trim());
                // Binding to a table with the same name that LlenarDataGridBancos uses lets
                // SeleccionarBanco's positional cell reads keep working, as long as the columns
                // match.
                objbancos.dgvBancos.DataSource = Dts.Tables["BancosView"];
            }
            else 
            {
                MessageBox.Show("01-US. Introduzca el nombre de usuario por el que quiere buscar",
                    "Campo vacio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //PLUS-------------
        private void LimpiarCampos() 
        {
            // Setting these controls raises the change handlers while esNuevoRegistro may still be
            // false, so the button states and the flag are set last to undo anything those
            // handlers enabled.
            objbancos.txtIdBancos.Text = string.Empty;
            objbancos.txtConceptoTransacion.Text = string.Empty;
            objbancos.txtMontoTransacion.Text = string.Empty;
            objbancos.dtpFechaBanco.Value = DateTime.Now;
            // SelectedIndex 0 needs each combo to hold at least one item; on an empty combo the
            // assignment throws ArgumentOutOfRangeException.
            objbancos.cmbCuentaBancaria.SelectedIndex = 0;
            objbancos.cmbTipoTarjeta.SelectedIndex = 0;
            objbancos.cmbTransacion.SelectedIndex = 0;

            //BOTONES POR DEFECTO
            objbancos.btnAgregarBancos.Enabled = true;
            objbancos.btnActualizarBanos.Enabled = false;
            objbancos.btnEliminarBancos.Enabled = false;

            esNuevoRegistro = true;
        }

        //--VALIDACIONES--
        private void ValidarNumeros (object sender, KeyPressEventArgs e)
        {
            //SOLO NUMEROS Y TECLAS NO NUMERICAS, COMO BACKSPACE
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) )
            { 
                // Setting Handled drops the typed character, while control keys such as Backspace
                // pass. Only typed keys are filtered, because pasted text does not raise KeyPress.
                e.Handled = true;
                MessageBox.Show("Error de sintaxis solo se puede poner numeros","Error 05-BA",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                //PERMITIR PASAR EL EVENTO    
                e.Handled = false;
            }   
        }

        private void ValidarFecha(object sender, EventArgs e) 
        {
            DateTime FechaSeleccionada = objbancos.dtpFechaBanco.Value;
            DateTime FechaMinima = new DateTime(1995, 1, 1);
            // The upper bound is the moment of the event, so any future date is out of range.
            DateTime FechaMaxima = DateTime.Now;

            if (FechaSeleccionada < FechaMinima || FechaSeleccionada > FechaMaxima)
            {
                MessageBox.Show("La fecha debe de estar en el rango permitido", 
                    "Error 06-BA",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Resetting to the current time raises ValueChanged again; that second pass is in
                // range, so the handler does not loop. Picking tomorrow shows the message and the
                // picker returns to now.
                objbancos.dtpFechaBanco.Value = FechaMaxima;
            }

        }
       
        /// <summary>
        /// Not wired to any event itself; txtMontoSoloNumeros calls it first for the amount box.
        /// </summary>
        private void ValidacionSoloNumeros(object sender, KeyPressEventArgs e)
        {
            // Any character other than a control key, digit or point is refused with a message,
            // unless an earlier handler already marked the key handled.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.') && !e.Handled)
            {
                MessageBox.Show("Solo se permiten números y un punto decimal.", 
                    "Error 07-BA", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                e.Handled = true; // Detener el evento
            }
            //Solo se permite un punto decimal
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true; // Detener el evento
            }
        }
        
        /// <summary>
        /// KeyPress fires before the character is inserted, so every check below looks at the text
        /// as it was before this key.
        /// </summary>
        private void txtMontoSoloNumeros(object sender, KeyPressEventArgs e)
        {
            ValidacionSoloNumeros(sender, e);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true; // Detener el evento
            }

            string cadena = objbancos.txtMontoTransacion.Text;
            int indicePunto = cadena.IndexOf('.');


            if (indicePunto != -1)
            {
                // Obtener la parte después del punto
                string parteDecimal = cadena.Substring(indicePunto + 1);

                // Verificar si ya hay 2 dígitos después del punto
                if (parteDecimal.Length >= 2 && objbancos.txtMontoTransacion.SelectionStart > indicePunto && !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                    // Mostrar un mensaje para avisar al usuario
                    MessageBox.Show("Solo se pueden ingresar 2 dígitos después del punto.", 
                        "Error 08-BA", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }

            // Comprobar si el caracter ingresado es un punto y si ya existe un punto en la cadena
            if (e.KeyChar == '.' && indicePunto != -1)
            {
                e.Handled = true;  // Detener el evento
                MessageBox.Show("Solo se puede ingresar un punto decimal", 
                    "Error 09-BA", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                
            }

            // Comprobar si el dígito está antes del punto decimal (o no hay punto decimal)
            if (char.IsDigit(e.KeyChar) && indicePunto == -1 && cadena.Length >= 5)
            {
                // Detener el evento porque el usuario no puede ingresar más de 5 números antes del punto decimal
                e.Handled = true;
                MessageBox.Show("Solo se pueden ingresar 5 números antes del punto decimal", 
                    "Error 10-BA", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }
            else if (char.IsDigit(e.KeyChar) && indicePunto != -1 && objbancos.txtMontoTransacion.SelectionStart <= indicePunto && cadena.Substring(0, indicePunto).Length >= 5)
            {
                // Detener el evento porque el usuario no puede ingresar más de 5 números antes del punto decimal
                e.Handled = true;
                MessageBox.Show("Solo se pueden ingresar 5 números antes del punto decimal", 
                    "Error 11-BA", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
            }
        }

        //EVENTOS PARA EL BOTON ACTUALIZAR--------------

        private void cmbIdCuentasBancarias_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // The flag is tested before the (int) cast, so in insert mode no cast runs and the
            // button just stays off.
            if (!esNuevoRegistro)
            {
                if ((int)objbancos.cmbCuentaBancaria.SelectedValue != originalCuentaBancaria)
                {
                    objbancos.btnActualizarBanos.Enabled = true;
                }
                else
                {
                    // Returning this combo to its original disables the button even if another
                    // field still differs.
                    objbancos.btnActualizarBanos.Enabled = false;
                }
            }
            else 
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }
        }

        private void cmbIdTipoTarjeta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!esNuevoRegistro)
            {
                if ((int)objbancos.cmbTipoTarjeta.SelectedValue != originalTipoTarjeta)
                {
                    objbancos.btnActualizarBanos.Enabled = true;
                }
                else
                {
                    objbancos.btnActualizarBanos.Enabled = false;
                }
            }
            else
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }
        }

        private void cmbIdTransaccion_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (!esNuevoRegistro)
            {
                if ((int)objbancos.cmbTransacion.SelectedValue != originalTipoTransaccion)
                {
                    objbancos.btnActualizarBanos.Enabled = true;
                }
                else
                {
                    objbancos.btnActualizarBanos.Enabled = false;
                }
            }
            else
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }
        }

        private void txtMontoTransaccion_TextChanged(object sender, EventArgs e) 
        {
            // Text that does not parse, such as an empty box or a lone point, keeps the button
            // off.
            if (decimal.TryParse(objbancos.txtMontoTransacion.Text, out decimal montoActual))
            {
                // Compared as numbers, so changing 10.50 to 10.5 counts as unchanged.
                if (!esNuevoRegistro && montoActual != originalMonto)
                {
                    objbancos.btnActualizarBanos.Enabled = true;
                }
                else
                {
                    objbancos.btnActualizarBanos.Enabled = false;
                }

            }
            else 
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }
        }

        private void txtConceptoTransaccion_TextChanged(object sender, EventArgs e)
        {
            // Compares the untrimmed, case-sensitive text with originalConcepto.
            if (!esNuevoRegistro && objbancos.txtConceptoTransacion.Text != originalConcepto)
            {
                objbancos.btnActualizarBanos.Enabled = true;
            }
            else
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }
        }

        private void dtFechaBanco_ValueChanged(object sender, EventArgs e)
        {
            // Compares the whole DateTime, time included, with the value stored when the row was
            // selected.
            if (!esNuevoRegistro && objbancos.dtpFechaBanco.Value != originalFecha)
            {
                objbancos.btnActualizarBanos.Enabled = true;
            }
            else
            {
                objbancos.btnActualizarBanos.Enabled = false;
            }

        }

    }
}
