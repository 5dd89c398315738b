/*
 * Lets a user set a new password. The constructor hooks the Aceptar button of the given
 * NewPasswordVista. The handler validates the three text boxes, passes the trimmed user name and
 * the sha256 of the trimmed password to DAOMetodosRestaurar, and calls NewPassword. Only a return
 * of 1 counts as success: the form's DialogResult then becomes OK and the form closes, which is
 * what a caller showing it with ShowDialog tests for.
 */
using System;
using System.Windows.Forms;
using DalveRo.Model.DAO;
using DalveRo.View.RestaurarContra;
using DalveRo.Controller.Extensiones;

namespace DalveRo.Controller.RestaurarContra
{
    class NewPasswordController
    {

        NewPasswordVista objPassword;

        public NewPasswordController(NewPasswordVista vista)
        {
            objPassword = vista;
            objPassword.btnAceptar.Click += IngresarContraseña;
        }

        private void IngresarContraseña(object sender, EventArgs e) 
        {

            // All three boxes must be non-empty as typed. Password and confirmation are then
            // compared after Trim, so "abc " and "abc" match. A mismatch shows the same 01-NE
            // message as a failed save.
            if (!string.IsNullOrEmpty(objPassword.txtUsuario.Text) && !string.IsNullOrEmpty(objPassword.txtPassword.Text) && !string.IsNullOrEmpty(objPassword.txtConfirmar.Text))
            {
                if (objPassword.txtPassword.Text.Trim() == objPassword.txtConfirmar.Text.Trim())
                {
                    CommonClasses objCommon = new CommonClasses();

                    DAOMetodosRestaurar objDAORestaurar = new DAOMetodosRestaurar();
                    objDAORestaurar.Usuario = objPassword.txtUsuario.Text.Trim();
                    //Pasa el texto hasheado al objeto.
                    objDAORestaurar.Password = objCommon.sha256(objPassword.txtPassword.Text.Trim());

                    // Any result other than 1 leaves the form open with an error so the user can
                    // try again, and DialogResult is not set on that path.
                    if (objDAORestaurar.NewPassword() == 1)
                    {
                        MessageBox.Show("Nueva Contraseña ingresada con exito", "Proceso Completado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        objPassword.DialogResult = DialogResult.OK;
                        objPassword.Close();
                    }
                    else
                    {
                        MessageBox.Show("01-NE. Hubo problemas para ingresar la nueva contraseña", "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("01-NE. Hubo problemas para ingresar la nueva contraseña", "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
            MessageBox.Show("02-NE. Llene todos los campos para completar el proceso", "Proceso interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
