/*
 * Runs the user maintenance screen of a UsuariosVista: the constructor wires every event, and each
 * handler reads the form or the selected grid row, fills a new DAOUsuarios and branches on the
 * integer it returns. Grid columns are read by position (0 user id, 1 user name, 3 role name, 4
 * question flag, 5 info id, 6 to 11 personal data), so UsuariosView must keep that order.
 * PanelMantenimiento serves both create and edit; NuevoUsuario and ActualizarUsuario choose which
 * save button and fields are enabled, and the email box colour set by ValidacionCorreo is the flag
 * both save handlers test.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DalveRo.Model.DAO;
using DalveRo.View.RestaurarContra.Metodos;
using DalveRo.View.RestaurarContra;
using DalveRo.View.Usuario;
using DalveRo.Controller.Extensiones;
using System.Data;

namespace DalveRo.Controller.Usuarios
{
    class UsuariosController
    {

        /// <summary>
        /// The single view this controller drives; every handler reads and writes its controls
        /// directly.
        /// </summary>
        UsuariosVista objUsuarios;

        public UsuariosController(UsuariosVista vista)
        {
            objUsuarios = vista;
            // Load and the search box losing focus both go to CargaInicial, which tells them apart
            // by sender.
            objUsuarios.Load += CargaInicial;
            objUsuarios.txtSearch.TextChanged += BuscarUsuario;
            objUsuarios.txtSearch.LostFocus += CargaInicial;

            objUsuarios.btnNew.Click += NuevoUsuario;
            objUsuarios.btnGuardarEmpleados.Click += GuardarUsuario;
            objUsuarios.tsmEliminar.Click += EliminarRegistro;
            objUsuarios.tsmActualizar.Click += ActualizarUsuario;
            objUsuarios.btnGuardarCambios.Click += GuardarCambios;
            objUsuarios.tsmRestaurarContra.Click += RestaurarContra;

            // Name fields accept letters and spaces; DUI and phone accept digits only, filtered
            // key by key before the text changes.
            objUsuarios.txtName.KeyPress += Sololetras;
            objUsuarios.txtApellido.KeyPress += Sololetras;

            objUsuarios.txtDUI.KeyPress += SoloNumeros;
            objUsuarios.txtTelefono.KeyPress += SoloNumeros;

            // Validation runs when the email box is left rather than on save, and its result is
            // kept as the box's background colour.
            objUsuarios.txtEmail.LostFocus += ValidacionCorreo;

        }

        /// <summary>
        /// Resets the inputs shared by create and edit mode. The hidden id boxes and the role combo
        /// keep their values.
        /// </summary>
        private void LimpiarFormulario()
        {
            objUsuarios.txtName.Clear();
            objUsuarios.txtApellido.Clear();
            objUsuarios.txtEmail.Clear();
            objUsuarios.txtDUI.Clear();
            objUsuarios.txtTelefono.Clear();
            objUsuarios.txtUsuario.Clear();
            objUsuarios.txtContra.Clear();
            LimitedeFechas(); // Devuelve la fecha minima que ActualizarUsuario pudo bajar
        }

        private void CargaInicial(object sender, EventArgs e)
        {
            if (sender == objUsuarios.txtSearch && objUsuarios.txtSearch.Text.Trim() != "") return; // Conserva el resultado de la busqueda
            // Reaching here means the view is loading or the search box was left blank. The full
            // user list and role list are fetched again, the box is emptied and the date window is
            // reset.
            LlenarDataGridUsuarios();
            LlenarComboCargo();
            objUsuarios.txtSearch.Clear();
            LimitedeFechas();
        }

        /// <summary>
        /// Allowed birth dates run from 60 years before today to 18 years before today. Someone
        /// turning 18 today is the youngest that can be entered, and someone turning 60 today the
        /// oldest.
        /// </summary>
        private void LimitedeFechas()
        {
            objUsuarios.dtpFechaNacimiento.MinDate = DateTime.Today.AddYears(-60);
            objUsuarios.dtpFechaNacimiento.MaxDate = DateTime.Today.AddYears(-18);
        }

        /// <summary>
        /// Control keys such as Backspace, letters and separators such as space pass. Anything
        /// else, for example a digit or a hyphen, is swallowed by setting Handled, and a message
        /// explains why.
        /// </summary>
        private void Sololetras(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsSeparator(e.KeyChar))
            {
                e.Handled = true;
            }
            if (e.Handled)
            {
                MessageBox.Show("Solo se permiten letras en este campo.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Only digits and control keys pass, so a DUI cannot be typed with a hyphen and a phone
        /// number cannot contain a plus sign or spaces.
        /// </summary>
        private void SoloNumeros(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            if (e.Handled)
            {
                MessageBox.Show("Solo se permiten números en este campo.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The raw length must be 10 to 30 characters inclusive; a 9-character entry fails before
        /// the pattern is tried. Then the trimmed text must match local part, @, domain and a
        /// letters-only ending of two or more. The box turns white on success and LightSalmon on
        /// either failure.
        /// </summary>
        private void ValidacionCorreo(object sender, EventArgs e)
        {
            if (objUsuarios.txtEmail.Text.Length >= 10 && objUsuarios.txtEmail.Text.Length <= 30)
            {
                Regex reEmail = new Regex(@"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$");
                if (reEmail.IsMatch(objUsuarios.txtEmail.Text.Trim()))
                {
                    objUsuarios.txtEmail.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    MessageBox.Show("Su correro electronico debe poseer un dominio valido, como gmail.com", "Correo electronico invalido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    objUsuarios.txtEmail.BackColor = System.Drawing.Color.LightSalmon;
                }
            }
            else
            {
                MessageBox.Show("El nombre debe tener entre 10 a 30 caracteres.");
                objUsuarios.txtEmail.BackColor = System.Drawing.Color.LightSalmon;
            }
        }

        /// <summary>
        /// Rebinds the grid to the UsuariosView table and hides columns 0, 2 and 5. Hidden columns
        /// keep their values, which ActualizarUsuario and EliminarRegistro still read by index.
        /// </summary>
        private void LlenarDataGridUsuarios()
        {
            DAOUsuarios objDAO = new DAOUsuarios();
            DataSet objDataSet = objDAO.ObtenerUsuarios();

            objUsuarios.dgvUsuarios.DataSource = objDataSet.Tables["UsuariosView"];

            objUsuarios.dgvUsuarios.Columns[0].Visible = false;
            objUsuarios.dgvUsuarios.Columns[2].Visible = false;
            objUsuarios.dgvUsuarios.Columns[5].Visible = false;
        }

        /// <summary>
        /// The combo shows NombreRol, but its SelectedValue is the IdRol, which both save handlers
        /// cast to int.
        /// </summary>
        private void LlenarComboCargo()
        {
            DAOUsuarios objDAO = new DAOUsuarios();
            DataSet objDataSet = objDAO.ObtenerCargos();

            objUsuarios.cmbCargo.DataSource = objDataSet.Tables["Roles"];
            objUsuarios.cmbCargo.DisplayMember = "NombreRol";
            objUsuarios.cmbCargo.ValueMember = "IdRol";
        }

        /// <summary>
        /// Fires on every keystroke in the search box, querying with the trimmed text and rebinding
        /// the grid to the filtered UsuariosView table.
        /// </summary>
        private void BuscarUsuario(object sender, EventArgs e) 
        {
            if (objUsuarios.txtSearch.Text != "" || objUsuarios.txtSearch.Text != " ")
            {
                DAOUsuarios objDAO = new DAOUsuarios();
                DataSet objDataSet = objDAO.ObtenerUsuariosBuscando(objUsuarios.txtSearch.Text.Trim());

                objUsuarios.dgvUsuarios.DataSource = objDataSet.Tables["UsuariosView"];

                objUsuarios.dgvUsuarios.Columns[0].Visible = false;
                objUsuarios.dgvUsuarios.Columns[2].Visible = false;

            }
            else
            {
                MessageBox.Show("01-US. Introduzca el nombre de usuario por el que quiere buscar", "Campo vacio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Switches the panel into create mode: the user name and password boxes, which edit mode
        /// locks, are enabled again, and only btnGuardarEmpleados can save.
        /// </summary>
        private void NuevoUsuario(object sender, EventArgs e) 
        {
            LimpiarFormulario();
            objUsuarios.PanelMantenimiento.Enabled = true;
            objUsuarios.btnGuardarCambios.Enabled = false;
            objUsuarios.btnGuardarEmpleados.Enabled = true;

            objUsuarios.txtContra.Enabled = true;
            objUsuarios.txtUsuario.Enabled = true;
        }

        /// <summary>
        /// Creates a user in two DAO steps that must run in this order: RegistrarUsuario with the
        /// login data first, then RegistrarInfoUsuario with the personal data, only if the first
        /// returned 1.
        /// </summary>
        private void GuardarUsuario(object sender, EventArgs e) 
        {

            // Every field must be non-blank after Trim. On failure, or on a flagged email, the
            // method returns before the form is cleared, so what was typed stays for correction.
            if (!string.IsNullOrEmpty(objUsuarios.txtName.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtApellido.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtEmail.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtDUI.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.dtpFechaNacimiento.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtTelefono.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtUsuario.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtContra.Text.Trim()))
            {
                // LightSalmon is what ValidacionCorreo leaves after a failed check; any other
                // colour is treated as a valid address here.
                if (objUsuarios.txtEmail.BackColor != System.Drawing.Color.LightSalmon)
                {
                DAOUsuarios objUsuariosDAO = new DAOUsuarios();
                CommonClasses objCommon = new CommonClasses();

                objUsuariosDAO.Usuario = objUsuarios.txtUsuario.Text.Trim();
                objUsuariosDAO.Password = objCommon.sha256(objUsuarios.txtContra.Text);
                // The cast needs a selected role whose IdRol value is an int.
                objUsuariosDAO.IdCargo = (int)objUsuarios.cmbCargo.SelectedValue;


                int ctrlPregunta = 0;
                // The answer is stored on the DAO as MetodoPreguntas and kept in ctrlPregunta,
                // which later decides whether the question dialog opens.
                if (MessageBox.Show("Desea agregar preguntas para el metodo de restaurar contraseña? Esta opcion no volvera a ofrecersele", "Metodo de Restaurar Contraseña", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ctrlPregunta = 1;
                    objUsuariosDAO.MetodoPreguntas = true;
                }
                else
                {
                    ctrlPregunta = 0;
                    objUsuariosDAO.MetodoPreguntas = false;
                }

                int validacionUsuario = objUsuariosDAO.RegistrarUsuario();

                if (validacionUsuario == 1)
                {
                    // Reached only after RegistrarUsuario returned 1. The personal fields are set
                    // on the same DAO object, which still holds the login data from the first
                    // step.
                    objUsuariosDAO.Nombre = objUsuarios.txtName.Text.Trim();
                    objUsuariosDAO.Apellido = objUsuarios.txtApellido.Text.Trim();
                    objUsuariosDAO.Email = objUsuarios.txtEmail.Text.Trim();
                    objUsuariosDAO.Documento = objUsuarios.txtDUI.Text.Trim();
                    objUsuariosDAO.FechaNacimiento = objUsuarios.dtpFechaNacimiento.Value;
                    objUsuariosDAO.Telefono = objUsuarios.txtTelefono.Text.Trim();

                    int validacionInfoUsuario = objUsuariosDAO.RegistrarInfoUsuario();

                    if (validacionInfoUsuario == 1)
                    {
                        // PreguntasVista opens modally in add mode: the user name is fixed,
                        // searching and checking are disabled and only btnAgregar is enabled. The
                        // success message waits until that dialog closes.
                        if (ctrlPregunta == 1)
                        {
                            PreguntasVista vista1 = new PreguntasVista();
                            vista1.txtUsuario.Text = objUsuarios.txtUsuario.Text;
                            vista1.txtUsuario.ReadOnly = true;
                            vista1.btnBuscar.Enabled = false;
                            vista1.panelPreguntas.Enabled = true;
                            vista1.btnComprobar.Enabled = false;
                            vista1.btnAgregar.Enabled = true;
                            vista1.BringToFront();
                            vista1.ShowDialog();
                        }

                        MessageBox.Show("El nuevo usuario se ingreso exitosamente", "Proceso Exitoso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LlenarDataGridUsuarios();
                    }
                    else if (validacionInfoUsuario == 0)
                    {
                        MessageBox.Show("02-US. Hubo problemas para registrar el Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else if (validacionUsuario == 0)
                {
                    MessageBox.Show("02-US. Hubo problemas para registrar el Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                }
                else
                {
                    MessageBox.Show("Debe agregar un dominio valido en el campo de correo electronico", "Email invalido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                MessageBox.Show("03-US. No puede dejar campos vacios. Llenelos antes de seguir con el proceso", "Campos Incompletos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Reached after any submitted save, whether it succeeded or failed. The form is
            // emptied and the panel locked until NuevoUsuario or ActualizarUsuario enables it
            // again.
            LimpiarFormulario();
            objUsuarios.PanelMantenimiento.Enabled = false;
        }

        /// <summary>
        /// Deletes the selected user in dependent order: personal info first, then the recovery
        /// answers when column 4 says the question method is on, and the login row last, using the
        /// id from hidden column 0.
        /// </summary>
        private void EliminarRegistro(object sender, EventArgs e) 
        {
            // Without a selected row there is nothing to read from columns 0, 1 and 4, so the
            // handler stops before touching the DAO.
            if (objUsuarios.dgvUsuarios.CurrentRow == null) return; // Sin filas no hay usuario elegido
            int fila = objUsuarios.dgvUsuarios.CurrentRow.Index;

            // Column 1 holds the user name; the account of the current session,
            // SessionVar.Username, cannot be deleted.
            if (SessionVar.Username != objUsuarios.dgvUsuarios[1, fila].Value.ToString())
            {
                if (MessageBox.Show("Desea Eliminar al Usuario", "Confirmar eliminacion de Usuario", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DAOUsuarios objDAOUsuario = new DAOUsuarios();
                    objDAOUsuario.Usuario = objUsuarios.dgvUsuarios[1, fila].Value.ToString();
                    // eliminInfo accumulates the DAO results so that one number decides the next
                    // step.
                    int eliminInfo = objDAOUsuario.EliminarInfoUsuarios();

                    // Column 4 counts as true only when it holds a boolean true; a null or DBNull
                    // cell takes the no-questions path.
                    if (objUsuarios.dgvUsuarios[4, fila].Value is bool && (bool)objUsuarios.dgvUsuarios[4, fila].Value)
                    {
                        eliminInfo += objDAOUsuario.EliminarRespuestas();
                        // Info and answer deletions together must add up to exactly 4 before the
                        // login row is removed. Any sum from 0 to 3 shows an error and leaves the
                        // login row in place.
                        if (eliminInfo == 4)
                        {
                            objDAOUsuario.IdUsuario = int.Parse(objUsuarios.dgvUsuarios[0, fila].Value.ToString());
                            int eliminInfoUsuario = objDAOUsuario.EliminarUsuarios();
                            if (eliminInfoUsuario == 1)
                            {
                                MessageBox.Show("Se elimino la informacion del usuario con exito", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Every outcome reloads the grid, so it shows what the database
                                // now holds, including rows left after a step failed.
                                LlenarDataGridUsuarios();
                            }
                            else if (eliminInfoUsuario == 0)
                            {
                                MessageBox.Show("04-US. Hubo problemas para Eliminar el Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                        }
                        else
                        {
                            if (eliminInfo == 3)
                            {
                                MessageBox.Show("05-US. Hubo problemas para Eliminar las respuestas", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                            else if (eliminInfo == 2)
                            {
                                MessageBox.Show("05-US. Hubo problemas para Eliminar las respuestas", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                            else if (eliminInfo == 1)
                            {
                                MessageBox.Show("05-US. Hubo problemas para Eliminar las respuestas", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                            else if (eliminInfo == 0)
                            {
                                MessageBox.Show("04-US. Hubo problemas para Eliminar el Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                        }
                    }
                    else
                    {
                        // With no answers to remove, info deletion alone must return 1 before the
                        // login row is removed.
                        if (eliminInfo == 1)
                        {
                            objDAOUsuario.IdUsuario = int.Parse(objUsuarios.dgvUsuarios[0, fila].Value.ToString());
                            int eliminInfoUsuario = objDAOUsuario.EliminarUsuarios();
                            if (eliminInfoUsuario == 1)
                            {
                                MessageBox.Show("Se elimino la informacion del usuario con exito", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                LlenarDataGridUsuarios();
                            }
                            else if (eliminInfoUsuario == 0)
                            {
                                MessageBox.Show("04-US. Hubo problemas para Eliminar el Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                LlenarDataGridUsuarios();
                            }
                        }
                        else if (eliminInfo == 0)
                        {
                            MessageBox.Show("04-US. Hubo problemas para Eliminar la informacion del Usuario", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            LlenarDataGridUsuarios();
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                MessageBox.Show("06-US. No se puede eliminar el usuario @"+SessionVar.Username+" debido a que esta siendo usada en este momento. Cambie de cuenta si desea eliminarla", "Proceso Prohibido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Switches the panel into edit mode for the selected row. Login and password boxes are
        /// locked, only btnGuardarCambios saves, and the hidden id boxes receive columns 0 and 5
        /// for GuardarCambios to parse.
        /// </summary>
        private void ActualizarUsuario(object sender, EventArgs e) 
        {
            if (objUsuarios.dgvUsuarios.CurrentRow == null) return; // Sin filas no hay usuario elegido
            int fila = objUsuarios.dgvUsuarios.CurrentRow.Index;

            // As with deletion, the logged-in account cannot be loaded for editing.
            if (SessionVar.Username != objUsuarios.dgvUsuarios[1, fila].Value.ToString())
            {
                objUsuarios.PanelMantenimiento.Enabled = true;
                objUsuarios.btnGuardarEmpleados.Enabled = false;
                objUsuarios.btnGuardarCambios.Enabled = true;

                objUsuarios.txtContra.Enabled = false;
                objUsuarios.txtUsuario.Enabled = false;
                objUsuarios.txtIDUsuario.Text = objUsuarios.dgvUsuarios[0, fila].Value.ToString();
                objUsuarios.txtIDInfoUsuario.Text = objUsuarios.dgvUsuarios[5, fila].Value.ToString();
                objUsuarios.txtName.Text = objUsuarios.dgvUsuarios[6, fila].Value.ToString();
                objUsuarios.txtApellido.Text = objUsuarios.dgvUsuarios[7, fila].Value.ToString();
                // Column 3 holds the role name, matched exactly against the combo's display text;
                // no match gives -1, which clears the selection.
                objUsuarios.cmbCargo.SelectedIndex = objUsuarios.cmbCargo.FindStringExact(objUsuarios.dgvUsuarios[3, fila].Value.ToString());
                // A DateTimePicker throws when Value is set below MinDate, so the limit is lowered
                // first; LimpiarFormulario puts it back.
                if ((DateTime)objUsuarios.dgvUsuarios[8, fila].Value < objUsuarios.dtpFechaNacimiento.MinDate) objUsuarios.dtpFechaNacimiento.MinDate = (DateTime)objUsuarios.dgvUsuarios[8, fila].Value; // Usuario de mas de 60 años
                objUsuarios.dtpFechaNacimiento.Value = (DateTime)objUsuarios.dgvUsuarios[8, fila].Value;
                objUsuarios.txtDUI.Text = objUsuarios.dgvUsuarios[9, fila].Value.ToString();
                objUsuarios.txtTelefono.Text = objUsuarios.dgvUsuarios[10, fila].Value.ToString();
                objUsuarios.txtEmail.Text = objUsuarios.dgvUsuarios[11, fila].Value.ToString();
            }
            else
            {
                MessageBox.Show("07-US. No se puede Actualizar el usuario @"+SessionVar.Username+" debido a que esta siendo usada en este momento. Cambie de cuenta si desea Actualizarla", "Proceso Prohibido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Saves edit mode. It requires non-blank fields and an unflagged email, then asks for
        /// confirmation, listing the values about to be stored.
        /// </summary>
        private void GuardarCambios(object sender, EventArgs e) 
        {
            DAOUsuarios objDAOUsuario = new DAOUsuarios();
            if (!string.IsNullOrEmpty(objUsuarios.txtName.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtApellido.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtEmail.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtDUI.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.dtpFechaNacimiento.Text.Trim()) &&
                !string.IsNullOrEmpty(objUsuarios.txtTelefono.Text.Trim()))
            {
                if (objUsuarios.txtEmail.BackColor != System.Drawing.Color.LightSalmon)
                {
                    if (MessageBox.Show("Esta seguro de querer actualizar los siguientes datos. " +
                    "Nombre: " + objUsuarios.txtName.Text +
                    ", Apellido: " + objUsuarios.txtApellido.Text +
                    ", Fecha de Nacimiento: " + objUsuarios.dtpFechaNacimiento.Text +
                    ", DUI: " + objUsuarios.txtDUI.Text +
                    ", Telefono: " + objUsuarios.txtTelefono.Text +
                    ", Email: " + objUsuarios.txtEmail.Text +
                    ", Cargo: " + objUsuarios.cmbCargo.Text, "Confirmar Actualizacion de datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Login and password are not sent; only role and personal data change,
                        // keyed by the two ids.
                        objDAOUsuario.IdCargo = (int)objUsuarios.cmbCargo.SelectedValue;
                        objDAOUsuario.Nombre = objUsuarios.txtName.Text.Trim();
                        objDAOUsuario.Apellido = objUsuarios.txtApellido.Text.Trim();
                        objDAOUsuario.Email = objUsuarios.txtEmail.Text.Trim();
                        objDAOUsuario.Documento = objUsuarios.txtDUI.Text.Trim();
                        objDAOUsuario.FechaNacimiento = objUsuarios.dtpFechaNacimiento.Value;
                        objDAOUsuario.Telefono = objUsuarios.txtTelefono.Text.Trim();
                        // int.Parse expects the hidden id boxes to hold integers, which
                        // ActualizarUsuario fills from columns 0 and 5.
                        objDAOUsuario.IdUsuario = int.Parse(objUsuarios.txtIDUsuario.Text.Trim());
                        objDAOUsuario.IdInfodelUsuario = int.Parse(objUsuarios.txtIDInfoUsuario.Text.Trim());

                        int validacion = objDAOUsuario.ActualizarUsuarios();
                        // 2 is reported as full success and 1 as a partial update; any other value
                        // is an error, and every outcome reloads the grid.
                        if (validacion == 2)
                        {
                            MessageBox.Show("Los datos han sido actualizado exitosamente", "Proceso completado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            LlenarDataGridUsuarios();
                        }
                        else if (validacion == 1)
                        {
                            MessageBox.Show("08-US. Los datos no pudieron ser actualizados completamente", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            LlenarDataGridUsuarios();
                        }
                        else
                        {
                            MessageBox.Show("08-US. Los datos no pudieron ser actualizados debido a un error inesperado", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            LlenarDataGridUsuarios();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Debe agregar un dominio valido en el campo de correo electronico", "Email invalido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                MessageBox.Show("03-US. No puede dejar campos vacios. Llenelos antes de seguir con el proceso", "Campos Incompletos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens NewPasswordVista modally for the user name in column 1. DialogResult.OK, which
        /// NewPasswordController sets after a save returning 1, triggers the confirmation shown
        /// here. Unlike deletion and editing, the logged-in account is not blocked.
        /// </summary>
        private void RestaurarContra(object sender, EventArgs e) 
        {
            if (objUsuarios.dgvUsuarios.CurrentRow == null) return; // Sin filas no hay usuario elegido
            int fila = objUsuarios.dgvUsuarios.CurrentRow.Index;

            NewPasswordVista objVista = new NewPasswordVista();
            objVista.txtUsuario.Text = objUsuarios.dgvUsuarios[1, fila].Value.ToString();
            objVista.BringToFront();
            if (objVista.ShowDialog() == DialogResult.OK)
                MessageBox.Show("La contraseña fue actualizada exitosamente", "Proceso Completado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }
    }
}
