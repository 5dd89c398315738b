/*
 * Records, lists, searches, updates and deletes expenses in the Gastos table through SQL Server.
 * Each method takes a connection from dbContext.getConnection(), keeps it on the shared Command
 * field and closes it in finally; RollBack alone sets no connection and depends on the one
 * RegistrarGasto is using. Update, delete and rollback target the row named by the inherited
 * IdGastos1, and insert and update read the other inherited expense properties.
 */
using DalveRo.Model.DTO.Gastos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.Gastos
{
    class DAOAdminGastos : DTOAdminGastos
    {
        private readonly SqlCommand Command = new SqlCommand();
        /// <summary>
        /// Returns 1 when exactly one row was inserted, 0 when another count came back and RollBack
        /// ran, and -1 on any exception, with no message shown for failures.
        /// </summary>
        public int RegistrarGasto()
        {
            // Declared outside try so the catch block can tell whether the insert already added
            // rows.
            int AgregarGasto = 0; // Filas que agrego este ingreso
            try
            {
                Command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("INSERT INTO Gastos(FechaGastos, ConceptoGasto, MontoGasto) VALUES (@FechaGastos, @ConceptoGasto, @MontoGasto)", this.Command.Connection);
                command.Parameters.AddWithValue("FechaGastos", FechaGastos1);
                command.Parameters.AddWithValue("ConceptoGasto", ConceptoGasto1);
                command.Parameters.AddWithValue("MontoGasto", MontoGasto1);

                AgregarGasto = command.ExecuteNonQuery();

                if (AgregarGasto == 1)
                {
                    return AgregarGasto; // Devuelve el resultado de ExecuteNonQuery si todo fue correcto
                }
                else
                {
                    RollBack(); // Realiza el rollback si hubo un problema con el ingreso principal
                    return 0;
                }
            }
            catch (Exception)
            {
                // A failed insert added no row, and IdGastos1 may hold another expense that
                // RollBack would delete, so it runs only when this insert added rows.
                if (AgregarGasto > 0) RollBack(); // Realiza el rollback si ocurre algún error
                return -1;
            }
            finally
            {
                Command.Connection?.Close();
            }
        }
        /// <summary>
        /// Deletes the expense whose id is IdGastos1 as currently set, not an id read back from the
        /// insert; it runs on Command's current connection, so it must be called while that
        /// connection is open.
        /// </summary>
        public void RollBack()
        {
            SqlCommand command = new SqlCommand("DELETE FROM Gastos WHERE IdGastos = @IdGastos", this.Command.Connection);
            command.Parameters.AddWithValue("IdGastos", IdGastos1);

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns GastosView rows whose Concepto contains valor, with null treated as "" so every
        /// non-null Concepto matches; errors show a message and yield null.
        /// </summary>
        public DataSet ObtenerGastosBusqueda(string valor)
        {
            try
            {
                Command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM GastosView WHERE Concepto LIKE '%' + @valor + '%'", this.Command.Connection);
                command.Parameters.AddWithValue("valor", valor ?? "");
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "GastosView");
                return dataSet;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion",
                    "Error 16-GA", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                Command.Connection?.Close();
            }

        } 

        /// <summary>
        /// Returns the whole GastosView, or null with no message when anything fails, so callers
        /// must check for null themselves.
        /// </summary>
        public DataSet ObtenerDatos()
        {
            try
            {
                Command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM GastosView", this.Command.Connection);
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "GastosView");
                return dataSet;

            }
            catch(Exception) 
            {
                return null;
            }
            finally
            {
                Command.Connection?.Close();
            }
        }
        /// <summary>
        /// Overwrites date, concept and amount of the row with id IdGastos1; returns rows changed,
        /// 0 for an unknown id, or -1 after showing only the exception text.
        /// </summary>
        public int ActualizarGasto()
        {
            try
            {
                Command.Connection = dbContext.getConnection();
                SqlCommand sqlCommand = new SqlCommand("UPDATE Gastos SET FechaGastos = @param1, ConceptoGasto = @param2, MontoGasto = @param3 WHERE IdGastos = @param4", this.Command.Connection);
                sqlCommand.Parameters.AddWithValue("param1", FechaGastos1);
                sqlCommand.Parameters.AddWithValue("param2", ConceptoGasto1);
                sqlCommand.Parameters.AddWithValue("param3", MontoGasto1);
                sqlCommand.Parameters.AddWithValue("param4", IdGastos1);


                return sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "");
                return -1;
            }
            finally
            {
                Command.Connection?.Close();
            }
        }
        public int EliminarRegistro()
        {
            try
            {
                Command.Connection = dbContext.getConnection();
                // T-SQL accepts DELETE without FROM. Returns rows deleted, 0 when the id matches
                // nothing, or -1 silently on error.
                SqlCommand command = new SqlCommand("DELETE Gastos WHERE IdGastos = @param1", this.Command.Connection);
                command.Parameters.AddWithValue("param1", IdGastos1);
                return command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                Command.Connection?.Close();
            }
        }

    }
}
