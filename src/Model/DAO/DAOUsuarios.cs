/*
 * Data access for user accounts: it loads and searches the UsuariosView list, loads roles for a
 * combo box, inserts and updates account and personal data, and deletes a user's account, personal
 * data and answers. Values come from the inherited properties, so the caller fills them before
 * each call. Every method points the shared command field at a connection from dbContext, runs its
 * own SqlCommand, and closes that connection in finally. Errors surface as null or -1; all methods
 * except ActualizarUsuarios also show a message box.
 */
using System;
using DalveRo.Model.DTO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;


namespace DalveRo.Model.DAO
{
    class DAOUsuarios : DTOUsuarios
    {   // Conexion a la base de datos
        /// <summary>
        /// Holds the current connection only; the queries run on their own commands on that
        /// connection.
        /// </summary>
        private SqlCommand command = new SqlCommand();

        public DataSet ObtenerUsuarios()   // Metodo de carga de filas datagridview
        {  
            //Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM UsuariosView", command.Connection);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsUsuarios = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                // Rows go into a DataSet table named UsuariosView, the name callers read back.
                SqlData.Fill(DsUsuarios, "UsuariosView"); // Buscamos los registros en la tabla usuarios
                return DsUsuarios;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener los datos revise su conexión", "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // null means the load failed and the message has already been shown.
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Metodo para obtener datos de busqueda

        public DataSet ObtenerUsuariosBuscando(string valor) 
        {
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM UsuariosView WHERE Usuario LIKE '%' + @valor + '%'", command.Connection);
                // Null search text becomes empty, so LIKE '%%' lists every user with a non-null
                // Usuario. For example, 'adm' matches both 'admin' and 'sysadm'.
                SqlCommand.Parameters.AddWithValue("valor", valor ?? string.Empty);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsUsuarios = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsUsuarios, "UsuariosView"); // Buscamos los registros en la tabla llamada usuarios
                return DsUsuarios;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener los datos revise si hay un error en los datos o en la conexion", "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();  // Cerramos la conexion
            }

        }
         

        public DataSet ObtenerCargos()  // Metodo para obtener cargos para el combobox
        { 
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Only IdRol and NombreRol are loaded, into a table named Roles, giving a value
                // and text pair per role.
                SqlDataAdapter SqlData = new SqlDataAdapter("SELECT IdRol, NombreRol FROM Roles", command.Connection);
                DataSet DsCargos = new DataSet();
                // If Roles is empty, the DataSet still gets the Roles table with its two columns
                // and no rows.
                SqlData.Fill(DsCargos, "Roles");
                return DsCargos;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener los proveedores, verifique su conexion a internet o que el acceso  o base de datos esten activos", "Error de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Eliminar 

        public int EliminarUsuarios() // Metodo de Eliminar
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Deletes by the numeric IdUsuario, while the two methods below delete by user
                // name, so both values must refer to the same account.
                SqlCommand SqlCommand = new SqlCommand("DELETE Usuarios WHERE IdUsuario = @param1", command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", IdUsuario);
                // Returns rows deleted: 1 when found, 0 when the id does not exist, and -1 after
                // the message box on an exception.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo Eliminar la información del Usuario, verifique su conexion a internet o que los servicios esten activos",
                    "Error de Insercion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        public int EliminarInfoUsuarios() // Metodo de Eliminar
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Removes the personal-data rows linked to the inherited Usuario name.
                SqlCommand SqlCommand = new SqlCommand("DELETE InfoUsuario WHERE NombreUsuario = @param1", command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", Usuario);
                // Returns the number of rows removed, which can be 0, or more than 1, since it
                // matches by name.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo Eliminar la información del Usuario, verifique su conexion a internet o que los servicios esten activos",
                    "Error de Insercion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        public int EliminarRespuestas() // Metodo de Eliminar
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Clears every security answer stored for the user name.
                SqlCommand SqlCommand = new SqlCommand("DELETE Respuesta WHERE NombreUsuario = @param1", command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", Usuario);
                // 0 is a normal result for a user who never stored answers.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo Eliminar la información del Usuario, verifique su conexion a internet o que los servicios esten activos",
                    "Error de Insercion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        //Registro en la tabla InfoUsuario

        public int RegistrarInfoUsuario() // Metodo de Guardar
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // The statement names no columns, so the seven parameters fill InfoUsuario's
                // columns in the table's order. Reordering either the parameters or the table
                // changes which column gets which value.
                string queryInfoUsuario = "INSERT INTO InfoUsuario VALUES (@param1, @param2, @param3, @param4, @param5, @param6, @param7)";

                SqlCommand SqlCommand = new SqlCommand(queryInfoUsuario, command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", Nombre);
                SqlCommand.Parameters.AddWithValue("param2", Apellido);
                SqlCommand.Parameters.AddWithValue("param3", FechaNacimiento);
                SqlCommand.Parameters.AddWithValue("param4", Documento);
                SqlCommand.Parameters.AddWithValue("param5", Telefono);
                SqlCommand.Parameters.AddWithValue("param6", Email);
                SqlCommand.Parameters.AddWithValue("param7", Usuario);

                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar  la información de Usuario, verifique su conexion a internet o que los servicios esten activos",
                    "Error de Insercion", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }


        /// <summary>
        /// This insert and RegistrarInfoUsuario run separately, each on its own connection use, and
        /// each reports its own result.
        /// </summary>
        public int RegistrarUsuario() // Metodo de Guardar
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // The same rule holds for Usuarios: user name, password, role id and the
                // MetodoPreguntas flag fill the table's columns in order.
                string queryUsuario = "INSERT INTO Usuarios VALUES (@param1, @param2, @param3, @param4)";

                SqlCommand SqlCommand = new SqlCommand(queryUsuario, command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", Usuario);
                SqlCommand.Parameters.AddWithValue("param2", Password);
                SqlCommand.Parameters.AddWithValue("param3", IdCargo);
                SqlCommand.Parameters.AddWithValue("param4", MetodoPreguntas);

                // Returns 1 on success and -1 after a message box on any exception.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar  la información de Usuario, verifique su conexion a internet o que los servicios esten activos",
                    "Error de Insercion", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Metodo de Actualizar

        public int ActualizarUsuarios()
        {
            try
            {
                command.Connection = dbContext.getConnection();


                // Updates personal data by IdInfodelUsuario. The parameter names start at param3
                // and only have to match the AddWithValue names below.
                SqlCommand comando = new SqlCommand("UPDATE InfoUsuario SET NombredelUsuario = @param3, ApellidoUsuario = @param4, FechaNcimiento = @param5, DUI = @param6, Telefono = @param7, Correo = @param8 WHERE IdInfodelUsuario = @param9",
                        this.command.Connection);

                comando.Parameters.AddWithValue("param3", Nombre);
                comando.Parameters.AddWithValue("param4", Apellido);
                comando.Parameters.AddWithValue("param5", FechaNacimiento);
                comando.Parameters.AddWithValue("param6", Documento);
                comando.Parameters.AddWithValue("param7", Telefono);
                comando.Parameters.AddWithValue("param8", Email);
                comando.Parameters.AddWithValue("param9", IdInfodelUsuario);

                int Resultado1 = comando.ExecuteNonQuery();
                // The role update runs only when exactly one InfoUsuario row changed; otherwise
                // that count is returned, for example 0 for an unknown IdInfodelUsuario.
                if (Resultado1 == 1)
                {

                    // Uses the same connection as a separate statement, so if this one throws, the
                    // method returns -1 although the first update already stands.
                    SqlCommand command2 = new SqlCommand("UPDATE Usuarios SET IdRol = @param1 WHERE IdUsuario = @param2",
                        this.command.Connection);
                    command2.Parameters.AddWithValue("param1", IdCargo);
                    command2.Parameters.AddWithValue("param2", IdUsuario);

                    Resultado1 = command2.ExecuteNonQuery();
                    if (Resultado1 == 1)
                    {
                        // 2 means both rows were updated. Trace: first 1 and second 1 gives 2;
                        // first 1 and second 0 gives 0; first 0 gives 0 with no role update.
                        Resultado1 = 2;
                    }
                }
                return Resultado1;
            }
            catch (Exception)
            {
                // -1 is returned without a message box, unlike the other methods here.
                return -1; // Hubo una Exepcion 
            }
            finally
            {
                command.Connection?.Close();
            }
        }



    } // Cierre de la clase

}
