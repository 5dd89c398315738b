/*
 * Drives the login form: the constructor wires the form's buttons and text boxes to handlers, and
 * each handler reads and changes those controls through the one stored form reference. Logging in
 * hashes the typed password with the shared sha256 helper and lets DAOLogIn decide whether the
 * user and hash match. A match hides the login form and opens the dashboard modally. The other
 * handlers toggle password masking, open the password-recovery dialog, test the database
 * connection, exit the application or open a help page.
 */
using DalveRo.Model.DAO;
using DalveRo.View.Dashboard;
using DalveRo.View.LogIn;
using DalveRo.View.RestaurarContra;
using System;
using System.Windows.Forms;

using System.Diagnostics;
using DalveRo.Model;
using DalveRo.Controller.Extensiones;
using Microsoft.Win32;

namespace DalveRo.Controller.LogIn
{
    class LogInController
    {
        /// <summary>
        /// The login form that every handler reads and changes; it is set once by the constructor.
        /// </summary>
        LogInVista objLogIn;

        /// <summary>
        /// All event subscriptions happen here, so the controller must be built with the form
        /// before the form is shown, or no handler responds.
        /// </summary>
        public LogInController(LogInVista vista )
        {
            objLogIn = vista;
            objLogIn.btnMostrar.Click += MostrarContra;
            objLogIn.txtContraseña.Click += Contraseña;
            objLogIn.txtUsuario.Click += Usuario;
            objLogIn.toolRecuperar.Click += RecuperarContra;
            objLogIn.btnExit.Click += CerrarAplicacion;
            objLogIn.toolTest.Click += ConexionTest;
            objLogIn.btnIngresar.Click += ValidarLogin;
            objLogIn.btnAyuda.Click += RedireccionSitio;
        }

        void Contraseña(object sender , EventArgs e)
        {

            objLogIn.txtContraseña.SelectAll();
            // Clicking the password box always masks it again, which undoes a reveal made with the
            // show button.
            objLogIn.txtContraseña.UseSystemPasswordChar = true;
            
        }

        void Usuario(object sender, EventArgs e)
        {
            objLogIn.txtUsuario.SelectAll();
          
        }



        /// <summary>
        /// Both fields must be non-empty before the database is queried. The password reaches
        /// DAOLogIn only as its sha256 text, so the check compares hashes.
        /// </summary>
        void ValidarLogin(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(objLogIn.txtUsuario.Text) && !string.IsNullOrEmpty(objLogIn.txtContraseña.Text))
            {

                var objDAOLogIn = new DAOLogIn();
                CommonClasses codificador = new CommonClasses();
                objDAOLogIn.Username = objLogIn.txtUsuario.Text;
                objDAOLogIn.Password = codificador.sha256(objLogIn.txtContraseña.Text);
                if (objDAOLogIn.ValidarLogin())
                {

                    MessageBox.Show("Datos Correctos. Bienvenido",
                                    "Inicio exitoso",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

                    // ShowDialog blocks here until the dashboard closes. The login form stays
                    // hidden meanwhile, so this handler returns only after the dashboard session
                    // ends.
                    objLogIn.Hide();
                    DashboardVista objDashboar = new DashboardVista();
                    objDashboar.ShowDialog();
                    
                }
                else
                {
                    MessageBox.Show("01-LO. Datos incorrectos", 
                                    "Error al iniciar sesión", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("02-LO. No puede realizar la accion con los campos vacios",
                                "Proceso Interrumpido", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
            }
        }



        void MostrarContra(object sender , EventArgs e)
        {
            // Each click flips masking: masked text becomes readable, and readable text becomes
            // masked.
            if (objLogIn.txtContraseña.UseSystemPasswordChar)
            {
               
                objLogIn.txtContraseña.UseSystemPasswordChar = false;

            }
            else
            {
               
                objLogIn.txtContraseña.UseSystemPasswordChar = true;

            }


        }

        void RecuperarContra(object sender , EventArgs e)
        {

            RestaurarContraVista objRestauraContra = new RestaurarContraVista();
            // The dialog is modal, so the login form waits until the recovery dialog is closed.
            objRestauraContra.ShowDialog();
        }

        void CerrarAplicacion(object sender , EventArgs e)
        {

            Application.Exit();
        }

        void ConexionTest(object sender , EventArgs e)
        {
            
            // A null connection from dbContext counts as failure. The early return keeps the
            // success message from also showing.
            if (dbContext.getConnection() == null)
            {
                MessageBox.Show("03-LO. No fue posible realizar la conexión al servidor y/o la base de datos.", 
                                "Conexión fallida", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
                return;
            }

            MessageBox.Show("La conexión al servidor y la base de datos se ha ejecutado correctamente.",
                            "Conexión exitosa",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }





        void RedireccionSitio(object sender , EventArgs e)
        {
            // Process.Start hands the address to the shell, which opens it in the default browser.
            Process.Start("https://gestion-tienda.example/download.html");
        }
    }
}
