/*
 * Checks a username and password against the ViewLogin view and, on a match, copies the matched
 * row into the shared SessionVar values. The inherited Username and Password must be set before
 * ValidarLogin is called. Any failure is shown in a message box and reported as false, and the
 * connection is closed in every case.
 */
using System;
using System.Windows.Forms;
using DalveRo.Controller.Extensiones;
using DalveRo.Model.DTO;
using System.Data.SqlClient;

namespace DalveRo.Model.DAO
{
    class DAOLogIn : DTOLogIn

    {   // Conexion a la base de datos

        private readonly SqlCommand command = new SqlCommand();

        public bool ValidarLogin() // Metodo de validar login
        {
            try
            {
                command.Connection = dbContext.getConnection();  // El command se conecta a la base de datos

                SqlCommand comando = new SqlCommand("SELECT * FROM ViewLogin WHERE NombreUsuario = @username AND ContraseñaUsuario = @password", command.Connection); //Busca entre los registros de la tabla usuario por nombreusuario y contraseñaejecuta el select
                comando.Parameters.AddWithValue("username", Username);
                comando.Parameters.AddWithValue("password", Password);

                SqlDataReader reader = comando.ExecuteReader();
                // Each row read overwrites the SessionVar values, so with several matching rows
                // the last one wins. With no match they keep their earlier values.
                while (reader.Read()) // ciclo
                {
                    //  SessionVar de extesiones me trae las variables de inicio de sesion que obtenemos con el ciclo de login, asignandole los valores. es como un getter setter
                    SessionVar.Username = reader.GetString(0); 
                    SessionVar.Password = reader.GetString(1);
                    SessionVar.RoleId = reader.GetInt32(2);
                    SessionVar.FullName = reader.GetString(3);
                }
                    return (reader.HasRows);

            }
            catch (SqlException ex) { MessageBox.Show(ex.Message); return false; }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            finally { command.Connection?.Close(); } // Cerramos la conexion
        }
    }
}
