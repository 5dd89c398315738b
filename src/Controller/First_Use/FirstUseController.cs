/*
 * Runs the first-use setup. DeterminarLogin opens this form as the main form when the user table
 * is empty, and the login form otherwise. The form collects an administrator's account and
 * personal data, with key filters on the name, DUI and phone boxes and an email check when the
 * email box loses focus. Saving writes the account first, then the personal data, and can then
 * open the password-recovery questions form before switching to login. The email box's background
 * color is the only record of whether the email passed its check.
 */
namespace DalveRo.Controller.First_Use
{
    using DalveRo.Model.DAO;
    using DalveRo.View.LogIn;
    using DalveRo.View.RestaurarContra.Metodos;
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using DalveRo.Controller.Extensiones;
    internal class FirstUseController
    {
        FirstUseVista objFirstUse;

        public FirstUseController(FirstUseVista vista)
        {
            objFirstUse = vista;
            objFirstUse.Load += LimitedeFechas;
            objFirstUse.btnRegistrar.Click += RegistrarPrimerUsuario;
            objFirstUse.txtFirstName.KeyPress += Sololetras;
            objFirstUse.txtFirstLastname.KeyPress += Sololetras;
            objFirstUse.txtFirstDUI.KeyPress += SoloNumeros;
            objFirstUse.txtFirstTelefono.KeyPress += SoloNumeros;
            objFirstUse.txtFirstCorreo.LostFocus += ValidacionCorreo;

        }

        private void RegistrarPrimerUsuario(object sender, EventArgs e)
        {

                // Every field, including both password boxes, must be non-empty after trimming
                // before anything else is checked.
                if (!string.IsNullOrEmpty(objFirstUse.txtFirstName.Text.Trim()) && !string.IsNullOrEmpty(objFirstUse.txtFirstLastname.Text.Trim()) &&
                    !string.IsNullOrEmpty(objFirstUse.txtFirstCorreo.Text.Trim()) && !string.IsNullOrEmpty(objFirstUse.txtFirstDUI.Text.Trim()) &&
                    !string.IsNullOrEmpty(objFirstUse.dptFirstBirthday.Text.Trim()) && !string.IsNullOrEmpty(objFirstUse.txtFirstTelefono.Text.Trim()) &&
                    !string.IsNullOrEmpty(objFirstUse.txtFirstUser.Text.Trim()) && !string.IsNullOrEmpty(objFirstUse.txtFirstContra.Text.Trim()) &&
                    !string.IsNullOrEmpty(objFirstUse.txtFirstContra2.Text.Trim()))
                {
                    // The two password boxes are compared exactly as typed, without trimming.
                    if (objFirstUse.txtFirstContra.Text != objFirstUse.txtFirstContra2.Text)
                    {
                        MessageBox.Show("La contraseña y su confirmacion no coinciden. Escribala igual en ambos campos", "Contraseña no confirmada",
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    // LightSalmon is set by ValidacionCorreo when the email fails, so this color
                    // test is what blocks an invalid email.
                    if (objFirstUse.txtFirstCorreo.BackColor != Color.LightSalmon)
                    {
                        DAOFirstUse objUsuarioIngresado = new DAOFirstUse();
                        CommonClasses objCommonC = new CommonClasses();
                        objUsuarioIngresado.User = objFirstUse.txtFirstUser.Text.Trim();
                        // Only the SHA-256 hex digest of the password is stored, and the untrimmed
                        // text is hashed.
                        objUsuarioIngresado.Password = objCommonC.sha256(objFirstUse.txtFirstContra.Text);
                        // Role 1 is assigned to this first account.
                        objUsuarioIngresado.Role = 1;

                        int respuesta = 0;
                        if (MessageBox.Show("Desea agregar preguntas para el metodo de restaurar contraseña? Esta opcion no volvera a ofrecersele", "Metodo de Restaurar Contraseña",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The answer is kept both locally and on the DAO, and the local copy
                            // decides whether the questions form opens after saving.
                            respuesta = 1;
                            objUsuarioIngresado.MetodoPreguntas = true;
                        }
                        else
                        {
                            respuesta = 0;
                            objUsuarioIngresado.MetodoPreguntas = false;
                        }


                        // The account row is written first. Personal data goes in a second call on
                        // the same object, and only after this one returns 1.
                        int resp = objUsuarioIngresado.RegistrarUsuario();

                    if (resp == 1)
                    {
                        objUsuarioIngresado.FirstName = objFirstUse.txtFirstName.Text.Trim();
                        objUsuarioIngresado.LastName = objFirstUse.txtFirstLastname.Text.Trim();
                        objUsuarioIngresado.PersonEmail = objFirstUse.txtFirstCorreo.Text.Trim();
                        objUsuarioIngresado.DUI = objFirstUse.txtFirstDUI.Text.Trim();
                        objUsuarioIngresado.Birthday = objFirstUse.dptFirstBirthday.Value;
                        objUsuarioIngresado.PersonPhone = objFirstUse.txtFirstTelefono.Text.Trim();


                        // Return values other than 0 and 1 from either call show no message.
                        int resp2 = objUsuarioIngresado.RegistrarInfoUsuario();
                        if (resp2 == 1)
                        {

                            if (respuesta == 1)
                            {
                                PreguntasVista objNuevaVista = new PreguntasVista()
                                {
                                    txtUsuario = { Text = objFirstUse.txtFirstUser.Text, ReadOnly = true },
                                    btnBuscar = { Enabled = false },
                                    panelPreguntas = { Enabled = true },
                                    btnComprobar = { Enabled = false },
                                    btnAgregar = { Enabled = true }
                                };
                                objNuevaVista.BringToFront();

                                // ShowDialog blocks until the questions form closes, so the
                                // success messages and login form appear only after it does.
                                objNuevaVista.ShowDialog();
                            }

                            MessageBox.Show("El nuevo usuario se ingreso exitosamente", "Proceso Exitoso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            MessageBox.Show("Bienvenido @" + objUsuarioIngresado.User, "Nuevo Administrador", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            LogInVista objLogin = new LogInVista();
                            objLogin.Show();
                            // The form is hidden rather than closed. When it is the form
                            // Application.Run started, closing it would end the message loop and
                            // the login form with it.
                            this.objFirstUse.Hide();
                        }
                        else if (resp2 == 0)
                        {
                            MessageBox.Show("02-US. Hubo problemas para registrar el Usuario", "Proceso interrumpido",
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }

                        }
                        else if (resp == 0)
                        {
                            MessageBox.Show("02-US. Hubo problemas para registrar el Usuario", "Proceso interrumpido",
                                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }

                    }
                    else
                    {
                        MessageBox.Show("Debe agregar un dominio valido en el campo de correo electronico", "Email invalido",
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                MessageBox.Show("03-US. No puede dejar campos vacios. Llenelos antes de seguir con el proceso", "Campos Incompletos",
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

           
        }


        private void LimitedeFechas(object sender, EventArgs e)
        {
            // The birthday picker only allows dates between 60 and 18 years before today. For
            // example, the most recent selectable birthday is today's date 18 years ago.
            objFirstUse.dptFirstBirthday.MinDate = DateTime.Today.AddYears(-60);
            objFirstUse.dptFirstBirthday.MaxDate = DateTime.Today.AddYears(-18);
        }

        private void Sololetras(object sender, KeyPressEventArgs e)
        {
         
                // Letters, spaces (separator characters) and control keys such as Backspace are
                // allowed, and anything else is dropped.
                if (!char.IsControl(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsSeparator(e.KeyChar))
                {
                    e.Handled = true;
                }
                // The warning depends on e.Handled, so it also shows if an earlier handler already
                // dropped the key.
                if (e.Handled)
                {
                    MessageBox.Show("Solo se permiten letras en este campo.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }


            
          
        }

        private void SoloNumeros(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys are allowed, with no dashes or spaces.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            if (e.Handled)
            {
                MessageBox.Show("Solo se permiten números en este campo.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        private void ValidacionCorreo(object sender, EventArgs e)
        {
            // The length is checked before the pattern. Text of fewer than 10 or more than 30
            // characters is marked invalid without testing the pattern.
            if (objFirstUse.txtFirstCorreo.Text.Length < 10 || objFirstUse.txtFirstCorreo.Text.Length > 30)
            {
                MessageBox.Show("El nombre debe tener entre 10 a 30 caracteres.");

                objFirstUse.txtFirstCorreo.BackColor = Color.LightSalmon;
            }
            else
            {
                Regex emailRegex = new Regex(@"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$");
                if (emailRegex.IsMatch(objFirstUse.txtFirstCorreo.Text.Trim()))
                {
                    // Resetting to white clears an earlier failure, so registration can go ahead.
                    objFirstUse.txtFirstCorreo.BackColor = Color.White;
                }
                else
                {
                    MessageBox.Show("Su correro electronico debe poseer un dominio valido, como gmail.com", "Correo electronico invalido",
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    objFirstUse.txtFirstCorreo.BackColor = Color.LightSalmon;

                }
            }
        }







        public static void DeterminarLogin()
        {
            DAOFirstUse objUsuario = new DAOFirstUse();
            // The DAO's count of existing users decides which form starts the application.
            int countVerificardor = objUsuario.VerificarPrimerUsuario();
            if (countVerificardor == 0)
            {
                // Application.Run blocks until the form it starts is closed, so this call lasts
                // for the whole session.
                Application.Run(new FirstUseVista());
            }
            else
            {
                Application.Run(new LogInVista());
            }
        }


    }
}
