/*
 * Supports first-time setup. The English-named properties read and write the inherited user
 * members, so a caller can fill them by those names before the inherited inserts run.
 * VerificarPrimerUsuario counts the Usuarios rows so the caller can tell whether any user exists
 * yet.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO
{
    /// <summary>
    /// Registro del primer administrador: usa los insert de DAOUsuarios con los nombres de FirstUseController.
    /// </summary>
    class DAOFirstUse : DAOUsuarios
    {
        public string User { get => Usuario; set => Usuario = value; }
        public int Role { get => IdCargo; set => IdCargo = value; }
        public string FirstName { get => Nombre; set => Nombre = value; }
        public string LastName { get => Apellido; set => Apellido = value; }
        public string PersonEmail { get => Email; set => Email = value; }
        public string DUI { get => Documento; set => Documento = value; }
        public DateTime Birthday { get => FechaNacimiento; set => FechaNacimiento = value; }
        public string PersonPhone { get => Telefono; set => Telefono = value; }

        /// <summary>
        /// Returns the row count, where 0 means no user is registered yet. On any error it shows
        /// the message and returns -1, so callers must not treat -1 as a count; the finally block
        /// closes the connection on both paths.
        /// </summary>
        public int VerificarPrimerUsuario() // Cuenta los usuarios registrados
        {
            SqlConnection conexion = dbContext.getConnection();
            try
            {
                SqlCommand comando = new SqlCommand("SELECT COUNT(*) FROM Usuarios", conexion);
                return (int)comando.ExecuteScalar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                conexion?.Close(); // Cerramos la conexion
            }
        }
    }
}
