/*
 * Reads and writes fixed-asset rows. Inserts, updates and deletes in tbActivoFijo take their
 * values from fields inherited from DTOActivoFijo, so a caller sets those fields before calling.
 * Listings and searches come back as DataSets from the ViewtbActivoFijo view. Each method puts a
 * connection from dbContext.getConnection() on the shared command field, builds its own SqlCommand
 * on that connection and closes it in finally. Failures are shown in a message box and become -1
 * or null instead of an exception, so callers must test the return value.
 * ActualizarSaldoActivoFijo writes the table-wide sum of amounts into every row.
 */
using DalveRo.Model.DTO.ActivoFijo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.ActivoFijo
{
    class DAOActivoFijo : DTOActivoFijo
    {
        /// <summary>
        /// Serves only as a holder for the current connection. Every method builds a separate
        /// SqlCommand on command.Connection, and each finally block closes whichever connection was
        /// last assigned here.
        /// </summary>
        SqlCommand command = new SqlCommand();

        //Método para registrar (insertar)
        public int RegistrarActivoFijo()
        {
            try
            {
                //Establece la conexión
                command.Connection = dbContext.getConnection();
                //Empaquetado de la consulta
                SqlCommand comando = new SqlCommand("INSERT INTO tbActivoFijo ( ConceptoActivoFijo, FechaActivoFijo, CantidadActivoFijo, MontoActivoFijo) " +
                    "VALUES (@param1, @param2, @param3, @param4)", command.Connection);
                // SqlClient matches names given without the @ prefix to @param1 through @param4 in
                // the text above.
                comando.Parameters.AddWithValue("param1", ConceptoActivoFijo);
                comando.Parameters.AddWithValue("param2", FechaActivoFijo);
                comando.Parameters.AddWithValue("param3", CantidadActivoFijo);
                comando.Parameters.AddWithValue("param4", MontoActivoFijo);


                // Yields the affected-row count, 1 when the row is inserted; the catch returns -1
                // to mark failure.
                return comando.ExecuteNonQuery(); //Ejecuta el comando
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar la información de inventario, verifique su conexión a internet o que los servicios esten activos", "Error de inserción",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                // The null-conditional guards the first call on an instance, where getConnection
                // may throw before any connection was assigned. Finally runs after the return
                // value has been computed.
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Lists view rows whose Concepto contains the given text, or returns null after showing a
        /// message on failure.
        /// </summary>
        public DataSet ObtenerActivoBusqueda(string valor)
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlCommand comando = new SqlCommand("SELECT * FROM ViewtbActivoFijo WHERE Concepto LIKE '%' + @valor + '%'",
                    command.Connection);
                // A null search becomes empty, which gives the pattern '%%' that matches every
                // non-null Concepto; "mesa" gives '%mesa%'. The text is not escaped, so % or _
                // typed into it act as wildcards.
                comando.Parameters.AddWithValue("@valor", valor ?? "");

                // Runs the SELECT once and discards the rows; the adapter below executes the same
                // command again to fill the DataSet.
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                // Fill names the resulting DataTable ViewtbActivoFijo, so callers read it by that
                // name or as Tables[0].
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "ViewtbActivoFijo");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion", "Proceso Interrumpido",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Sums MontoActivoFijo over the whole table and stores the total in SaldoActivoFijo of
        /// every row, since the UPDATE has no WHERE. Rows with amounts 100 and 250 both end with
        /// SaldoActivoFijo 350. Nothing is returned, and a failure only shows a message.
        /// </summary>
        public void ActualizarSaldoActivoFijo()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // Consulta para obtener el monto total de activo fijo
                SqlCommand cmd = new SqlCommand("SELECT SUM(MontoActivoFijo) AS TotalSaldo FROM tbActivoFijo", command.Connection);
                object result = cmd.ExecuteScalar(); // Obtener el resultado de la consulta

                // SUM over an empty table returns NULL, which ExecuteScalar hands back as
                // DBNull.Value, so an empty table skips the update.
                if (result != DBNull.Value)
                {
                    double totalSaldo = Convert.ToDouble(result); // Convertir el resultado a double

                    // Actualización del saldo en la tabla de activo fijo
                    SqlCommand comando = new SqlCommand("UPDATE tbActivoFijo SET SaldoActivoFijo = @saldo", command.Connection);
                    comando.Parameters.AddWithValue("@saldo", totalSaldo);
                    comando.ExecuteNonQuery(); // Ejecutar la actualización
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar el saldo del inventario", "Error de actualización",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                command.Connection?.Close();
            }
        }


        /// <summary>
        /// Returns every row of the view in a table named ViewtbActivoFijo, or null after a message
        /// when the query fails.
        /// </summary>
        public DataSet ObtenerActivoFijo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlCommand comando = new SqlCommand("SELECT * FROM ViewtbActivoFijo", command.Connection);
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "ViewtbActivoFijo");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener la nomina de libros, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos"
                    , "Error de ejecución", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        //Método para elimnar 
        public int EliminarActivoFijo()
        {
            // Deletes by the inherited IdActivoFijo. Returns 0 when nothing matched, or -1 on
            // failure.
            try
            {
                command.Connection = dbContext.getConnection();
                //Empaquetado de la consulta
                SqlCommand comando = new SqlCommand("DELETE tbActivoFijo WHERE IdActivoFijo = @param1", command.Connection);
                // IdActivoFijo must be set on this instance before the call; it is the only field
                // this delete reads.
                comando.Parameters.AddWithValue("param1", IdActivoFijo);
                return comando.ExecuteNonQuery(); //Ejecuta el comando
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo eliminar la información de libro, verifique su conexión a internet o que los servicios esten activos"
                    , "Error de inserción", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Updates one asset by IdActivoFijo from the inherited fields. Returns 0 if the id matches
        /// nothing, or -1 on failure.
        /// </summary>
        public int ActualizarActivoFijo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Empaquetado de la consulta
                SqlCommand comando = new SqlCommand("UPDATE tbActivoFijo SET ConceptoActivoFijo = @param1, FechaActivoFijo = @param2, " +
                    "CantidadActivoFijo = @param3, MontoActivoFijo = @param4 WHERE IdActivoFijo = @param5", command.Connection);
                // Uses the same field-to-parameter order as the insert, with the id appended as
                // @param5 for the WHERE clause. Every listed column is overwritten, so unchanged
                // fields must still hold their current values.
                comando.Parameters.AddWithValue("param1", ConceptoActivoFijo);
                comando.Parameters.AddWithValue("param2", FechaActivoFijo);
                comando.Parameters.AddWithValue("param3", CantidadActivoFijo);
                comando.Parameters.AddWithValue("param4", MontoActivoFijo);
                comando.Parameters.AddWithValue("param5", IdActivoFijo);
                return comando.ExecuteNonQuery(); //Ejecuta el comando
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar la información de libro, verifique su conexión a internet o que los servicios esten activos"
                    , "Error de inserción", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }



    }
}
