/*
 * Data access for password recovery: it checks stored security answers and admin credentials,
 * lists users and questions for grids, stores answers, deletes a user's answers and writes a new
 * password. Every method reads the inherited IdPregunta, Usuario, Respuesta and Password values,
 * so the caller sets them first. Each call points the shared command field at a connection from
 * dbContext, runs its own SqlCommand on it and closes it in finally, so calls on one instance must
 * run one at a time. Failures become false, null or -1; most show a message box, while
 * AgregarPreguntas and NewPassword stay silent.
 */
using System;
using DalveRo.Model.DTO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace DalveRo.Model.DAO
{
    class DAOMetodosRestaurar : DTOMetodosRestaurar
    {   // Conexion a la base de datos

        /// <summary>
        /// Used only to hold the current connection so each finally block can close it; the queries
        /// run on separate SqlCommand objects.
        /// </summary>
        private SqlCommand command = new SqlCommand();

        public bool ComprobarRespuesta() // Comprobación de respuesta
        {
            try
            {
                command.Connection = dbContext.getConnection(); // El command se conecta a la base de datos
                // The question id, user name and answer must all match the same row for HasRows to
                // be true.
                SqlCommand comando = new SqlCommand("SELECT * FROM Respuesta WHERE IdPreguntas = @param1 AND NombreUsuario = @param2 AND ConceptoRespuesta = @param3", this.command.Connection); //Busca entre los registros de la tabla respuesta, asocia la pregunta y respuesta existente y ejecuta la consulta.
                comando.Parameters.AddWithValue("param1", IdPregunta);
                comando.Parameters.AddWithValue("param2", Usuario);
                comando.Parameters.AddWithValue("param3", Respuesta);


                SqlDataReader reader = comando.ExecuteReader();

                // Only tells whether any row exists; the row values are never read.
                return (reader.HasRows);
            }
            catch (SqlException ex) { MessageBox.Show(ex.Message); return false; }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            finally { command.Connection?.Close(); } // Cerramos la conexion
        }



        public bool ComprobarAdmin()
        {
            try
            {
                command.Connection = dbContext.getConnection(); // El command se conecta a la base de datos

                // The role is fixed at IdRol 1, so a user with the right password but another role
                // still gets false.
                SqlCommand comando = new SqlCommand("SELECT * FROM Usuarios WHERE NombreUsuario = @param1 AND ContraseñaUsuario = @param2 AND IdRol = @param3", command.Connection); //Busca entre los registros de la tabla usuario por nombreusuario y contraseñaejecuta el select
                comando.Parameters.AddWithValue("param1", Usuario);
                // The password is compared to ContraseñaUsuario exactly as passed in, with no
                // transformation here.
                comando.Parameters.AddWithValue("param2", Password);
                comando.Parameters.AddWithValue("param3", 1);
                SqlDataReader reader = comando.ExecuteReader();
                return (reader.HasRows);

            }
            catch (SqlException ex) { MessageBox.Show(ex.Message); return false; }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            finally { command.Connection?.Close(); } // Cerramos la conexion
        }


        /// <summary>
        /// Fills a DataSet from UsuariosView. Any exception shows a fixed message, so the SQL error
        /// text is not shown.
        /// </summary>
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

                // Rows land in a DataSet table named UsuariosView, which is the name callers must
                // use to read them.
                SqlData.Fill(DsUsuarios, "UsuariosView"); // Buscamos los registros en la tabla usuarios
                return DsUsuarios;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener los datos revise su conexión", "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // null signals failure, so a caller binding the result must check for it.
                return null;
            }
            finally
            {
                // Closing here does not affect the result, because a filled DataSet holds its rows
                // without the connection.
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Obtener datos para busqueda

        public DataSet ObtenerUsuariosBuscando(string valor)
        {

            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM UsuariosView WHERE Usuario LIKE '%' + @valor + '%'", command.Connection);
                // A null search becomes an empty string, giving LIKE '%%', which returns every row
                // whose Usuario is not null. For example, 'adm' matches 'sysadmin'.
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



        public int AgregarPreguntas()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // The insert lists no columns, so the three values fill Respuesta's columns in the
                // table's own column order and must match it.
                SqlCommand comando = new SqlCommand("INSERT INTO Respuesta VALUES (@param1, @param2, @param3)",
                    command.Connection);
                
                comando.Parameters.AddWithValue("param1", IdPregunta);
                comando.Parameters.AddWithValue("param2", Usuario);
                comando.Parameters.AddWithValue("param3", Respuesta);

                // Returns the affected row count, 1 for a stored answer; any exception gives -1
                // with no message.
                return comando.ExecuteNonQuery();
            }
            catch (Exception) { return -1; }
            finally { command.Connection?.Close(); }
        }

        public bool ComprobarPreguntas() // Metodo de validar pregunta
        {
            try
            {
                command.Connection = dbContext.getConnection(); // El command se conecta a la base de datos

                // True only when the user row has MetodoPreguntas set to 1.
                SqlCommand comando = new SqlCommand("SELECT * FROM Usuarios WHERE NombreUsuario = @param1 AND MetodoPreguntas = 1", this.command.Connection); //Busca entre los registros de la tabla usuarios si el usuario tiene activo el metodo de preguntas y ejecuta la consulta.
                comando.Parameters.AddWithValue("param1", Usuario);

                SqlDataReader reader = comando.ExecuteReader();

                return (reader.HasRows);
            }
            catch (SqlException ex) { MessageBox.Show(ex.Message); return false; }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            finally { command.Connection?.Close(); } // Cerramos la conexion
        }

        public DataSet ObtenerPreguntas()   // Metodo de carga de filas datagridview
        {
            //Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // The adapter takes the SQL text and the connection directly; Fill runs the query
                // and loads the Preguntas table.
                SqlDataAdapter SqlData = new SqlDataAdapter("SELECT * FROM Preguntas", command.Connection);

                DataSet DsPreguntas = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsPreguntas, "Preguntas"); // Buscamos los registros en la tabla preguntas
                return DsPreguntas;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener las preguntas, verifique su conexion a internet o que el acceso  o base de datos esten activos", "Error de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }



        public DataSet ObtenerPreguntasUsuario()   // Metodo de carga de filas datagridview
        {
            //Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Only rows for the inherited Usuario are loaded, into a DataSet table named
                // PreguntasUsuario.
                SqlCommand comando = new SqlCommand("SELECT * FROM PreguntasUsuario WHERE NombreUsuario = @usuario", this.command.Connection); //Busca entre los registros de la tabla respuesta, asocia la pregunta y el usuario existente y ejecuta la consulta.
                comando.Parameters.AddWithValue("usuario", Usuario);


                SqlDataAdapter SqlData = new SqlDataAdapter(comando);

                DataSet DsPreguntasUsuario = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsPreguntasUsuario, "PreguntasUsuario"); // Buscamos los registros en la vista de preguntas del usuario
                return DsPreguntasUsuario;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener las preguntas, verifique su conexion a internet o que el acceso  o base de datos esten activos", "Error de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }


        public bool EliminarRespuestaFallida() // Metodo de Eliminar
        {
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Removes every stored answer of the user, not just the answer to one question.
                SqlCommand SqlCommand = new SqlCommand("DELETE FROM Respuesta WHERE NombreUsuario = @param1", command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", Usuario);

                // A user with no answers yields false just like a database error, but without the
                // message box.
                return SqlCommand.ExecuteNonQuery() > 0; // Borro al menos una respuesta
            }
            catch (SqlException ex) { MessageBox.Show(ex.Message); return false; }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            finally { command.Connection?.Close(); }
        }


        public int NewPassword() // Envio de la nueva contraseña
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // Rows are matched by user name only; the value in Password is written as given.
                SqlCommand comando = new SqlCommand("UPDATE Usuarios SET ContraseñaUsuario = @param1 WHERE NombreUsuario = @param2",
                    command.Connection);
                comando.Parameters.AddWithValue("param1", Password);
                comando.Parameters.AddWithValue("param2", Usuario);
                // Returns 1 when the user exists, 0 when no row has that name, and -1 on any
                // exception, with no message shown.
                return comando.ExecuteNonQuery();
            }
            catch (Exception) { return -1; }                   
            finally { command.Connection?.Close(); }
        }


    }

}
