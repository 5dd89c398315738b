/*
 * Lets an administrator reset another user's password from a grid of users. ComprobarAdmin must
 * succeed first: it checks the typed credentials, with the password hashed, through
 * DAOMetodosRestaurar, then hides the credential fields, opens the search panel and fills the
 * grid. Typing in the search box rebinds the grid to filtered results from DAOUsuarios, and
 * leaving the search box empty reloads the full list. The reset handler generates a random
 * 12-character password, stores its sha256 hash for the selected user and shows the plain password
 * in a label.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DalveRo.Controller.Extensiones;
using DalveRo.Model;
using DalveRo.Model.DAO;
using DalveRo.View.RestaurarContra;

namespace DalveRo.Controller.RestaurarContra.Metodos
{
    class ReinicioDirectoController
    {
        ReinicioDirectoVitsa objReinicio;
        public ReinicioDirectoController(ReinicioDirectoVitsa vista)
        {
            objReinicio = vista;
            objReinicio.txtSearch.TextChanged += BuscarUsuario;
            objReinicio.btnComprobar.Click += ComprobarAdmin;
            objReinicio.txtSearch.LostFocus += ReiniciarTabla;
            objReinicio.tsmReinicioDirecto.Click += ReinicioDirecto;
        }

        /// <summary>
        /// The hidden indices fit the column order of the UsuariosView table returned by
        /// ObtenerUsuarios. BuscarUsuario hides a different set of indices for the table it binds.
        /// </summary>
        void LlenarDataGridView()
        {
        
                DAOMetodosRestaurar objUsuario = new DAOMetodosRestaurar();
                DataSet data = objUsuario.ObtenerUsuarios();

                objReinicio.dgvUsuarios.DataSource = data.Tables["UsuariosView"];
                objReinicio.dgvUsuarios.Columns[0].Visible = false;
                objReinicio.dgvUsuarios.Columns[2].Visible = false;
                objReinicio.dgvUsuarios.Columns[5].Visible = false;
                objReinicio.dgvUsuarios.Columns[8].Visible = false;
                objReinicio.dgvUsuarios.Columns[9].Visible = false;



         
        }


        void ComprobarAdmin(object sender, EventArgs e)
        {

            var objValidado = new DAOMetodosRestaurar();
            if (!string.IsNullOrEmpty(objReinicio.txtUsuario.Text) && !string.IsNullOrEmpty(objReinicio.txtContra.Text))
            {

                CommonClasses codificador = new CommonClasses();

                objValidado.Usuario = objReinicio.txtUsuario.Text.Trim();

                objValidado.Password = codificador.sha256(objReinicio.txtContra.Text.Trim());

                // On success the credential controls are hidden, but txtUsuario keeps its text,
                // and ReinicioDirecto later compares that text against the selected row.
                if (objValidado.ComprobarAdmin())
                {
                    objReinicio.panelSearch.Enabled = true;
                    objReinicio.lblCredenciales.Visible = false;
                    objReinicio.txtUsuario.Visible = false;
                    objReinicio.txtContra.Visible = false;
                    objReinicio.btnComprobar.Visible = false;
                    LlenarDataGridView();
                }
                else
                {
                    MessageBox.Show("02-RE. Las credenciales ingresadas no pertenecen a un administrados o son incorrectas. \n\n Ingresa las credenciales de un administrador",
                                    "Administrador Inexistente",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("01-RE. Llene los campos para continuar con el proceso", 
                                "Campos Vacios", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Runs when the search box loses focus. Only an empty or blank box triggers a reload of
        /// the full list.
        /// </summary>
        void ReiniciarTabla(object sender , EventArgs e)
        {
            if (objReinicio.txtSearch.Text.Trim() != "") return; // Conserva el resultado de la busqueda
            LlenarDataGridView();
        }
        /// <summary>
        /// Runs on every change to the search text, so each keystroke sends a query with the
        /// trimmed text.
        /// </summary>
        void BuscarUsuario(object sender , EventArgs e )
        {
           var objUsuario = new DAOUsuarios();

                DataSet data = objUsuario.ObtenerUsuariosBuscando(objReinicio.txtSearch.Text.Trim());
                objReinicio.dgvUsuarios.DataSource = data.Tables["UsuariosView"];
                objReinicio.dgvUsuarios.Columns[0].Visible = false;
                objReinicio.dgvUsuarios.Columns[2].Visible = false;
                objReinicio.dgvUsuarios.Columns[6].Visible = false;
                objReinicio.dgvUsuarios.Columns[7].Visible = false;
                objReinicio.dgvUsuarios.Columns[8].Visible = false;

  

        }


        void ReinicioDirecto(object sender , EventArgs e)
        {
            if (objReinicio.dgvUsuarios.CurrentRow == null) return; // Sin filas no hay usuario elegido
            int fila = objReinicio.dgvUsuarios.CurrentRow.Index;
            CommonClasses codificador = new CommonClasses();

            // Column 1 is read as the username. A row that matches the administrator who signed in
            // on this screen is refused, so the account in use can't be reset here.
            if (objReinicio.dgvUsuarios[1,fila].Value.ToString() != objReinicio.txtUsuario.Text.Trim())
            {

                // The plain password exists only in this local and in the label below; the DAO
                // receives just its hash.
                string password = GenerarContraseña(12);

                var objUsuario = new DAOMetodosRestaurar();
                objUsuario.Usuario = objReinicio.dgvUsuarios[1, fila].Value.ToString();
                objUsuario.Password = codificador.sha256(password);


                // Only a return of 1 counts as success and reveals the labels with the new
                // password. Any other value shows the error.
                if (objUsuario.NewPassword() == 1)
                {

                    objReinicio.lblNewContra.Visible = true;
                    objReinicio.lblNewPassword.Visible = true;
                    objReinicio.lblNewPassword.Text = password;
                }
                else
                {
                    MessageBox.Show("04-RE. Hubo problemas para completar el proceso", "Proceso Interrumpido",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("03-RE. No puede reiniciar la contraseña de la cuenta con la que accedio",
                      "Proceso Prohibido",
                      MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }



        }

        /// <summary>
        /// Builds the password by rejection sampling over a 57-character alphabet that leaves out
        /// I, O, l, 0 and 1. Every character is equally likely because only byte values that divide
        /// evenly among the 57 characters are used.
        /// </summary>
        private static string GenerarContraseña(int longitud)
        {
            const string caracteres = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            var resultado = new StringBuilder(longitud);
            // RNGCryptoServiceProvider supplies cryptographic random bytes, and the using block
            // disposes of it once the password is built.
            using (var rng = new RNGCryptoServiceProvider())
            {
                var buffer = new byte[1];
                // limite is 256 - 256 % 57 = 256 - 28 = 228. Bytes 0 to 227 map to each character
                // exactly 4 times, and bytes 228 to 255 are discarded. For example, byte 60 gives
                // 60 % 57 = 3, which is D, while byte 230 is skipped and another byte is drawn.
                int limite = 256 - (256 % caracteres.Length);
                // The loop runs until the requested length is reached, however many bytes are
                // rejected. With 228 of 256 values accepted, about 89 percent of draws add a
                // character.
                while (resultado.Length < longitud)
                {
                    rng.GetBytes(buffer);
                    if (buffer[0] < limite)
                    {
                        resultado.Append(caracteres[buffer[0] % caracteres.Length]);
                    }
                }
            }
            return resultado.ToString();
        }
    }
}
