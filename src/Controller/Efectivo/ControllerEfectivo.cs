/*
 * Drives the cash-movement form: it lists the movements in a grid, fills a transaction-type combo,
 * and lets the user insert, select, delete and edit movements. Every insert, delete and edit of an
 * amount or type first works out a new running balance (saldo) and writes it to all records
 * through DAOEfectivo, and only then inserts, deletes or updates the single row. Selecting a row
 * copies its cells into the input controls and takes a snapshot in the original* fields. The four
 * change handlers compare each control with that snapshot to switch the update button on or off.
 * The esNuevoRegistro flag is shared state: while it is true, those handlers keep the update
 * button disabled.
 */
using DalveRo.Efectivo;
using DalveRo.Model.DAO.Efectivo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Controller.Efectivo
{
    internal class ControllerEfectivo
    {
        private EfectivoVista objVista;
        /// <summary>
        /// Snapshot of the selected row, taken in SeleccionarRegistro. The change handlers read it
        /// only while esNuevoRegistro is false, so stale values left over from an earlier selection
        /// do no harm once the form is cleared.
        /// </summary>
        private int originalTipoTransaccion;
        private string originalConcepto;
        private DateTime originalFecha;
        private decimal originalMonto;
        /// <summary>
        /// True while the inputs describe a movement not yet saved. It is set back to true by
        /// CargaInicial and LimpiarCampos and to false by SeleccionarRegistro.
        /// </summary>
        private bool esNuevoRegistro = true; // Indica si es un nuevo registro o no



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vista"></param>
        public ControllerEfectivo(EfectivoVista vista)
        {
            objVista = vista;
            // The combo and grid are filled on Load rather than here, so the view's controls exist
            // before they are bound.
            vista.Load += CargaInicial;
            vista.btnGuardar.Click += GuardarRegistro;
            vista.txtBucarEfectivo.TextChanged += BuscarEfectivo;
            vista.dgvEfectivo.Click += SeleccionarRegistro;
            // Both handlers fire on the same click. Click loads the current row, and MouseClick
            // clears the form when the click lands outside any cell or header.
            vista.dgvEfectivo.MouseClick += DeseleccionarRegistro;
            vista.btnEliminar.Click += EliminarRegistro;
            vista.btnActualizar.Click += ActualizarRegistro;
            // A KeyPress filter on the amount box blocks invalid characters before they are
            // inserted.
            objVista.txtMonto.KeyPress += txtMontoSoloNumeros;
            //EVENTOS PARA LA ACTUALIZACIÓN
            vista.txtConcepto.TextChanged += txtConcepto_TextChanged;
            // These four change handlers only toggle btnActualizar and never save anything.
            vista.dtFecha.ValueChanged += dtFecha_ValueChanged;
            vista.txtMonto.TextChanged += txtMonto_TextChanged;
            vista.cmbIdTipoTransacción.SelectedIndexChanged += cmbIdTipoTransacción_SelectedIndexChanged;
            // Deshabilitar el botón de actualización
            vista.btnActualizar.Enabled = false;

        }
        #region Métodos Consultas                                       






        /// <summary>
        /// Método que realiza la carga inicial del formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CargaInicial(object sender, EventArgs e)
        {
            LlenarComboTipoTransaccion();
            LlenarDataGridEfectivo();
            // Neither button can act until a row is selected, because both read the grid's current
            // row.
            objVista.btnActualizar.Enabled = false;
            objVista.btnEliminar.Enabled = false;
            esNuevoRegistro = true;
        }


        /// <summary>
        /// Método que llena el Data Gridview con base en la view de Efectivo en la Base de datos
        /// </summary>
        public void LlenarDataGridEfectivo()
        {
            DAOEfectivo objEfectivo = new DAOEfectivo();
            DataSet dsConsulta = objEfectivo.ObtenerEfectivo();
            // The table name has to match the one the DAO put in the DataSet. Any other name makes
            // Tables[...] return null, which leaves the grid with no data source.
            objVista.dgvEfectivo.DataSource = dsConsulta.Tables["EfectivoView"];
        }



        /// <summary>
        /// Método que llena el combobox de Tipo de transacción
        /// </summary>
        public void LlenarComboTipoTransaccion()
        {
            DAOEfectivo objEfectivo= new DAOEfectivo();
            DataSet dsTipoTransaccion = objEfectivo.ObtenerTipoTransaccion();
            objVista.cmbIdTipoTransacción.DataSource = dsTipoTransaccion.Tables["TipoTransaccion"];
            // With these members set, SelectedValue returns IdTipoTransaccion. Every (int) cast of
            // SelectedValue in this class relies on that.
            objVista.cmbIdTipoTransacción.DisplayMember = "NombreTipoTransaccion";
            objVista.cmbIdTipoTransacción.ValueMember = "IdTipoTransaccion";
        }
        #endregion





        #region Metodo Limpiar Campos

        /// <summary>
        /// Método para limpiar campos
        /// </summary>
        private void LimpiarCampos()
        {
            objVista.txtConcepto.Text = string.Empty;
            objVista.txtMonto.Text = string.Empty;
            objVista.dtFecha.Value = DateTime.Now;
            // Needs the combo to hold at least one type, because index 0 is out of range on an
            // empty list.
            objVista.cmbIdTipoTransacción.SelectedIndex = 0;
            objVista.btnGuardar.Enabled = true;
            objVista.btnActualizar.Enabled = false;
            objVista.btnEliminar.Enabled = false;
            // Resetting the flag keeps the change handlers from enabling Actualizar while the user
            // types a new movement.
            esNuevoRegistro = true;
        }
        #endregion

        #region Metodos CRUD

        /// <summary>
        /// Método para guardar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GuardarRegistro(object sender, EventArgs e)
        {
            // Validar que haya información
            if (!string.IsNullOrEmpty(objVista.txtConcepto.Text.Trim()) &&
                !string.IsNullOrEmpty(objVista.txtMonto.Text.Trim()) &&
                !string.IsNullOrEmpty(objVista.dtFecha.Value.Date.ToString()))
            {
                // Verificar que la fecha seleccionada no sea mayor que la fecha de hoy
                if (objVista.dtFecha.Value.Date <= DateTime.Today)
                {
                  // An amount that does not parse becomes 0, so it is rejected by the check below
                  // rather than throwing.
                  DAOEfectivo objEfectivo = new DAOEfectivo
                {IdTipoTransaccion1 = (int)objVista.cmbIdTipoTransacción.SelectedValue, FechaEfectivo1 = objVista.dtFecha.Value.Date,
                ConceptoEfectivo1 = objVista.txtConcepto.Text.Trim(), MontoEfectivo1 = decimal.TryParse(objVista.txtMonto.Text.Trim(), out decimal monto) ? monto : 0};
                    // Past this check the amount is greater than zero. Type id 1 subtracts it from
                    // the balance and any other type adds it: with a balance of 100 and an amount
                    // of 25, type 1 gives 75 and any other type gives 125. The movement is
                    // inserted before the balance is read and rewritten.
                    if (objEfectivo.MontoEfectivo1 <= 0)
                    {
                        MessageBox.Show("El monto debe ser mayor que cero", "Error 01-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                        // Convertir IdTipoTransacción a boolean
                        bool esGanancia = (int)objVista.cmbIdTipoTransacción.SelectedValue != 1;

                        // Registrar el efectivo sin actualizar el saldo
                        objEfectivo.RegistrarEfectivo();

                        // Obtener el saldo total actual
                        decimal saldoTotalActual = objEfectivo.ObtenerSaldoTotal();

                        // Hacer la suma/resta con base en el tipo de transacción
                        decimal nuevoSaldo = esGanancia ? saldoTotalActual + objEfectivo.MontoEfectivo1 : saldoTotalActual - objEfectivo.MontoEfectivo1;

                        // Actualizar el saldo en todos los registros en la base de datos
                        objEfectivo.ActualizarSaldoEnTodosLosRegistros(nuevoSaldo);

                        MessageBox.Show("Los datos ingresados fueron registrados exitosamente", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        LlenarDataGridEfectivo();
                        // LimpiarCampos also resets the buttons and the flag, so the next typing
                        // counts as a new movement.
                        LimpiarCampos();
                        objVista.btnActualizar.Enabled = false;
                    }
                    else
                    {
                        // Dates are compared without their time part, so today's date is accepted
                        // and tomorrow's is not.
                        MessageBox.Show("La fecha seleccionada no puede ser mayor que la fecha de hoy.", "Error 02-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
            {
                    // Reached when the concept or the amount is blank after trimming.
                    MessageBox.Show("Datos Faltantes, complete el formulario con la información requerida", "Error 03-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Buscar
        /// <summary>
        /// Método para buscar informacion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuscarEfectivo(object sender, EventArgs e)
        {
            if (objVista.txtBucarEfectivo.Text != "" || objVista.txtBucarEfectivo.Text != " ")
            {
                DAOEfectivo objEfectivo = new DAOEfectivo();
                // This runs on every text change and rebinds the grid to the rows the DAO returns
                // for the trimmed text.
                DataSet dsConsulta = objEfectivo.ObtenerEfectivoBusqueda(objVista.txtBucarEfectivo.Text.Trim());
                objVista.dgvEfectivo.DataSource = dsConsulta.Tables["EfectivoView"];
            }
            else
            {
                MessageBox.Show("01-US. Introduzca el nombre de usuario por el que quiere buscar", "Campo vacio", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Seleccionar Registro y Deseleccionar Registros

        /// <summary>
        /// Método para seleccionar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SeleccionarRegistro(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, and in that case the form is reset
            // instead.
            if (objVista.dgvEfectivo.CurrentRow != null)
            {
                int index = objVista.dgvEfectivo.CurrentRow.Index;

                // Column positions follow the view's column order: 0 id, 1 type id, 2 date, 3
                // concept, 4 amount. EliminarRegistro relies on the same order.
                objVista.txtIdEfectivo.Text = objVista.dgvEfectivo[0, index].Value.ToString();
                // Filling each control raises its change handler, and those handlers still compare
                // against the previous snapshot at this point.
                objVista.cmbIdTipoTransacción.SelectedValue = objVista.dgvEfectivo[1, index].Value;

                objVista.txtConcepto.Text = objVista.dgvEfectivo[3, index].Value.ToString();

                // Convertir el valor de la celda a DateTime y asignarlo al control DateTimePicker
                try
                {
                    // If a text cell cannot be read as a date, the method stops here with the form
                    // partly filled and no new snapshot taken.
                    objVista.dtFecha.Value = Convert.ToDateTime(objVista.dgvEfectivo[2, index].Value);
                }
                catch (FormatException)
                {
                    MessageBox.Show("El formato de fecha en el registro seleccionado no es válido.", "Error 04-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                

                objVista.txtMonto.Text = objVista.dgvEfectivo[4, index].Value.ToString();

                // GUARDAMOS LOS VALORES EN VARIABLES PARA DETERMINAR SI FUERON MODIFICADOS CUALQUIERA DE ELLOS
                // Guardar valores en variables
                originalTipoTransaccion = (int)objVista.cmbIdTipoTransacción.SelectedValue;
                // The snapshot is taken only after every control is filled, so it holds the values
                // as they are shown.
                originalConcepto = objVista.txtConcepto.Text;
                originalFecha = objVista.dtFecha.Value;
                // Parses the text that was just copied from the amount cell.
                originalMonto = decimal.Parse(objVista.txtMonto.Text);
                objVista.btnGuardar.Enabled = false;
                // This overrides whatever the change handlers decided while the controls were
                // being filled, so the button starts disabled until an actual edit.
                objVista.btnActualizar.Enabled = false;
                objVista.btnEliminar.Enabled = true;
                // The flag is set last, so the handlers that fire during filling still see the
                // earlier state.
                esNuevoRegistro = false;

            }
            else
            {
                // LimpiarCampos already sets these three buttons, and the lines after it repeat
                // the same states.
                LimpiarCampos();
                objVista.btnGuardar.Enabled = true;
                objVista.btnActualizar.Enabled = false;
                objVista.btnEliminar.Enabled = false;
            }

        }

        /// <summary>
        /// Método para deseleccionar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeseleccionarRegistro(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = objVista.dgvEfectivo.HitTest(e.X, e.Y);

            // HitTest returns None only for the empty area of the grid below or beside the rows,
            // not for cells or headers.
            if (hit.Type == DataGridViewHitTestType.None)
            {
                LimpiarCampos();
                objVista.btnGuardar.Enabled = true;
                objVista.btnActualizar.Enabled = false;
                objVista.btnEliminar.Enabled = false;
                // The selection is cleared so that the rows no longer show as selected after the
                // form is reset.
                objVista.dgvEfectivo.ClearSelection();
            }

        }

        #endregion

        #region Eliminar

        /// <summary>
        /// Método para eliminar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void EliminarRegistro(object sender, EventArgs e)
        {
            if (objVista.dgvEfectivo.CurrentRow == null) return; // Sin filas no hay registro elegido
            int index = objVista.dgvEfectivo.CurrentRow.Index;
            // Confirmar
            if (MessageBox.Show("¿Está seguro que desea eliminar el registro: " + objVista.dgvEfectivo[3, index].Value.ToString() + ", considere que dicha acción no se podrá revertir.",
                "Confirmar acción", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Crear objeto para realizar la eliminación
                DAOEfectivo objEfectivo = new DAOEfectivo();
                // The id is taken from the grid row, not from txtIdEfectivo, so it follows the row
                // that is current now.
                objEfectivo.IdEfectivo1 = int.Parse(objVista.dgvEfectivo[0, index].Value.ToString());

                // Obtener el monto del registro que se va a eliminar y su tipo de transacción
                decimal montoEliminado = decimal.Parse(objVista.dgvEfectivo[4, index].Value.ToString());
                // Deleting a movement reverses its effect on the balance. Removing an expense
                // (type 1) of 40 from a balance of 60 gives 100, and removing an income of 40
                // gives 20.
                bool esGasto = int.Parse(objVista.dgvEfectivo[1, index].Value.ToString()) == 1;

                // Obtener el saldo total actual
                decimal saldoTotalActual = objEfectivo.ObtenerSaldoTotal();

                // Calcular el nuevo saldo
                decimal nuevoSaldo = esGasto ? saldoTotalActual + montoEliminado : saldoTotalActual - montoEliminado;

                // Actualizar el saldo en todos los registros antes de la eliminación
                int saldoActualizado = objEfectivo.ActualizarSaldoEnTodosLosRegistros(nuevoSaldo);
                // The new balance is written before the row is deleted. A negative return value
                // skips the delete and shows no message.
                if (saldoActualizado >= 0)
                {
                    // Realizar eliminación
                    if (objEfectivo.EliminarEfectivo() == 1)
                    {
                        MessageBox.Show("Registro eliminado", "Acción completada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        LlenarDataGridEfectivo();
                        LimpiarCampos();
                    }
                    else
                    {
                        objEfectivo.ActualizarSaldoEnTodosLosRegistros(saldoTotalActual); // El registro sigue: vuelve el saldo anterior
                        MessageBox.Show("El registro no pudo ser eliminado, verifique su conexión a internet.", "Error 05-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        #region Actualizar Registro
        /// <summary>
        /// Método para actualizar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ActualizarRegistro(object sender, EventArgs e)
        {
            // The same required-field checks as GuardarRegistro, written as early returns.
            if (string.IsNullOrEmpty(objVista.txtConcepto.Text.Trim()) ||
                string.IsNullOrEmpty(objVista.txtMonto.Text.Trim()) ||
                string.IsNullOrEmpty(objVista.dtFecha.Value.Date.ToString()))
            {
                MessageBox.Show("Por favor, complete todos los campos requeridos", "Error 06-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Future dates are rejected here as well, with the time part ignored.
            if (objVista.dtFecha.Value.Date > DateTime.Today)
            {
                MessageBox.Show("La fecha seleccionada no puede ser mayor que la fecha de hoy.", "Error 07-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The catch below also covers a null CurrentRow, an amount that does not parse and a
            // failed cast of SelectedValue.
            try
            {
                // Obtener el ID del registro a actualizar
                DAOEfectivo objEfectivo = new DAOEfectivo();
                // With no current row this throws, and the error ends up in the general catch
                // below.
                int idEfectivo = int.Parse(objVista.dgvEfectivo.CurrentRow.Cells[0].Value.ToString());

                // Asignar los datos a la instancia de la clase
                objEfectivo.IdEfectivo1 = idEfectivo;
                objEfectivo.IdTipoTransaccion1 = (int)objVista.cmbIdTipoTransacción.SelectedValue;
                objEfectivo.FechaEfectivo1 = objVista.dtFecha.Value.Date;
                objEfectivo.ConceptoEfectivo1 = objVista.txtConcepto.Text.Trim();
                decimal montoActualizado = decimal.Parse(objVista.txtMonto.Text.Trim());
                objEfectivo.MontoEfectivo1 = montoActualizado;
                // A zero or negative amount stops the edit before anything is written.
                if (objEfectivo.MontoEfectivo1 <= 0)
                {
                    MessageBox.Show("El monto debe ser mayor que cero", "Error 08-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Obtener el saldo total actual
                decimal saldoTotalActual = objEfectivo.ObtenerSaldoTotal();

                // Obtener el monto del registro que se va a actualizar y su tipo de transacción
                decimal montoActual = objEfectivo.ObtenerMontoPorId(idEfectivo);
                // The stored amount and type are read back from the database by id, not taken from
                // the in-memory snapshot, to undo the old effect on the balance.
                int tipoTransaccionActual = objEfectivo.ObtenerTipoTransaccionPorId(idEfectivo);

                // Verificar si algún valor ha sido modificado
                bool montoModificado = montoActualizado != montoActual;
                // Only the amount and the type affect the balance. A change to the concept or date
                // alone keeps the current balance.
                bool tipoTransaccionModificada = objEfectivo.IdTipoTransaccion1 != tipoTransaccionActual;

                // Si se modificó el monto o el tipo de transacción, calcular el nuevo saldo
                if (montoModificado || tipoTransaccionModificada)
                {
                    decimal nuevoSaldo;

                    // Calcular el nuevo saldo basado en el tipo de transacción actualizado
                    if (tipoTransaccionModificada)
                    {
                        // In this branch type 2 counts as income and every other type as an
                        // expense.
                        bool esAntesGanancia = tipoTransaccionActual == 2; 
                        bool esAhoraGanancia = objEfectivo.IdTipoTransaccion1 == 2; 

                        // Income becoming an expense removes the old income and subtracts the new
                        // amount. With a balance of 100, an old income of 30 and a new expense of
                        // 20, the result is 100 − 30 − 20 = 50.
                        if (esAntesGanancia && !esAhoraGanancia) 
                        {
                            nuevoSaldo = saldoTotalActual - montoActual - montoActualizado;
                        }
                        else if (!esAntesGanancia && esAhoraGanancia)
                        {
                            // An expense becoming income adds back the old expense and adds the
                            // new amount. With a balance of 100, an old expense of 30 and a new
                            // income of 20, the result is 100 + 30 + 20 = 150.
                            nuevoSaldo = saldoTotalActual + montoActual + montoActualizado;
                        }
                        else
                        {
                            // Si no se cambió entre esos tipos de transacción
                            nuevoSaldo = esAhoraGanancia ? saldoTotalActual + montoActualizado - montoActual : saldoTotalActual - montoActualizado + montoActual;
                        }

                    }
                    else
                    {
                        // Si no se cambió el tipo de transacción
                        nuevoSaldo = objEfectivo.IdTipoTransaccion1 == 2 ? saldoTotalActual + montoActualizado - montoActual : saldoTotalActual - montoActualizado + montoActual;
                    }

                    // Actualizar el saldo en todos los registros antes de la actualización del registro específico
                    int saldoActualizado = objEfectivo.ActualizarSaldoEnTodosLosRegistros(nuevoSaldo);
                    // A negative count from the balance write stops the edit before the row itself
                    // is updated.
                    if (saldoActualizado < 0)
                    {
                        MessageBox.Show("Error al actualizar el saldo en todos los registros", "Error 09-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Asignar el nuevo saldo a la instancia de la clase
                    objEfectivo.SaldoEfectivo1 = nuevoSaldo;
                }
                else
                {
                    // Si no hay cambios en el monto ni en el tipo de transacción, mantener el saldo actual
                    objEfectivo.SaldoEfectivo1 = saldoTotalActual;
                }

                // Realizar la actualización específica del registro
                if (objEfectivo.ActualizarEfectivo() == 1)
                {
                    // Reloading and clearing happen only when exactly one row was updated.
                    MessageBox.Show("Registro actualizado con éxito", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LlenarDataGridEfectivo();
                    LimpiarCampos();
                }
                else
                {
                    MessageBox.Show("Error al actualizar el registro", "Error 10-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text for any failure inside the try, including failures from
                // the DAO calls.
                MessageBox.Show("Error al actualizar el registro: " + ex.Message, "Error 11-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }







        #endregion



        #region SoloNumeros



        /// <summary>
        /// Allows control keys, digits and '.'. Any other key shows a warning and is dropped, and a
        /// second '.' is dropped silently.
        /// </summary>
        private void ValidacionSoloNumeros(object sender, KeyPressEventArgs e)
        {
            // The !e.Handled test keeps the warning from showing for a key an earlier handler
            // already dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !e.Handled)
            {
                MessageBox.Show("Solo se permiten números y un punto decimal.", "Error 12-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Handled = true;
            }
            // The sender is cast to TextBox, so this only works for handlers attached to a
            // TextBox, as it is for txtMonto.
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        private void txtMontoSoloNumeros(object sender, KeyPressEventArgs e)
        {
            ValidacionSoloNumeros(sender, e);

            
            // This repeats the first check from ValidacionSoloNumeros, so the result is the same
            // if that method's rules change.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            //Logica para aceptar solo 2 digitos despues del . en txtMonto
            string textoActual = objVista.txtMonto.Text;
            // KeyPress fires before the character is inserted, so the text checked here is the
            // text as it was before this key.
            int posicionPuntoDecimal = textoActual.IndexOf('.');

            if (posicionPuntoDecimal != -1)
            {
                // With two decimals already present and the caret after the point, digits are
                // blocked. For example, in "12.34" with the caret at the end, typing 5 is refused,
                // while Backspace still works because it is a control key.
                if (textoActual.Substring(posicionPuntoDecimal + 1).Length >= 2 && objVista.txtMonto.SelectionStart > posicionPuntoDecimal && !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                    MessageBox.Show("Solo se pueden ingresar 2 dígitos después del punto.", "Error 13-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Unlike the silent check in ValidacionSoloNumeros, this one warns about the repeated
            // point.
            if (e.KeyChar == '.' && posicionPuntoDecimal != -1)
            {
                e.Handled = true;
                MessageBox.Show("Solo se puede ingresar un punto decimal", "Error 14-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // With no point, at most five digits are allowed. For example, after "12345" any
            // further digit is refused, so the largest accepted amount is 99999.99.
            if (char.IsDigit(e.KeyChar) && posicionPuntoDecimal == -1 && textoActual.Length >= 5)
            {
                e.Handled = true;
                MessageBox.Show("Solo se pueden ingresar 5 números antes del punto decimal", "Error 15-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (char.IsDigit(e.KeyChar) && posicionPuntoDecimal != -1 && objVista.txtMonto.SelectionStart <= posicionPuntoDecimal && textoActual.Substring(0, posicionPuntoDecimal).Length >= 5)
            {
                // The same five-digit limit applies to the integer part when a point exists. In
                // "12345.6" with the caret at position 2, a digit is refused.
                e.Handled = true;
                MessageBox.Show("Solo se pueden ingresar 5 números antes del punto decimal", "Error 16-EF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        #endregion



        #region actualizacion de registros

        /// <summary>
        /// Each change handler checks only its own control against the snapshot, so the button
        /// follows the field changed most recently.
        /// </summary>
        private void cmbIdTipoTransacción_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!esNuevoRegistro)
            {
                if ((int)objVista.cmbIdTipoTransacción.SelectedValue != originalTipoTransaccion)
                {
                    objVista.btnActualizar.Enabled = true;
                }
                else
                {
                    objVista.btnActualizar.Enabled = false;
                }
            }
            else
            {
                objVista.btnActualizar.Enabled = false;
            }
        }

        /// <summary>
        /// Compares the exact text, without trimming, against the concept captured when the row was
        /// selected.
        /// </summary>
        private void txtConcepto_TextChanged(object sender, EventArgs e)
        {
            if (!esNuevoRegistro)
            {
                if (objVista.txtConcepto.Text != originalConcepto)
                {
                    objVista.btnActualizar.Enabled = true;
                }
                else
                {
                    objVista.btnActualizar.Enabled = false;
                }
            }
            else
            {
                objVista.btnActualizar.Enabled = false;
            }
        }


        /// <summary>
        /// Compares numeric values, so "5" and "5.00" count as the same amount. Empty or
        /// unparseable text disables the button.
        /// </summary>
        private void txtMonto_TextChanged(object sender, EventArgs e)
        {
            decimal montoActual;
            if (decimal.TryParse(objVista.txtMonto.Text, out montoActual))
            {
                if (!esNuevoRegistro)
                {
                    if (montoActual != originalMonto)
                    {
                        objVista.btnActualizar.Enabled = true;
                    }
                    else
                    {
                        objVista.btnActualizar.Enabled = false;
                    }
                }
                else
                {
                    objVista.btnActualizar.Enabled = false;
                }
            }
            else
            {
                objVista.btnActualizar.Enabled = false;
            }
        }

        /// <summary>
        /// Compares the full DateTime, time of day included, against the value the picker had when
        /// the row was selected.
        /// </summary>
        private void dtFecha_ValueChanged(object sender, EventArgs e)
        {
            if (!esNuevoRegistro)
            {
                if (objVista.dtFecha.Value != originalFecha)
                {
                    objVista.btnActualizar.Enabled = true;
                }
                else
                {
                    objVista.btnActualizar.Enabled = false;
                }
            }
            else
            {
                objVista.btnActualizar.Enabled = false;
            }
        }

        #endregion

    }
}
