/*
 * Handles cash movements in the Efectivo table: a lookup of transaction types, an insert, update
 * and delete driven by inherited DTOEfectivo fields (IdEfectivo1, MontoEfectivo1 and so on, which
 * the caller sets first), searches and listings over EfectivoView, and single-value reads. The
 * stored balance column is handled apart from the rows: ObtenerSaldoTotal reads it and
 * ActualizarSaldoEnTodosLosRegistros overwrites it in every row. Each call opens and closes its
 * own connection through the shared command, so a sequence of calls is not one transaction.
 * Failures show a message with an "Error NN-EF" caption and return -1, null or 0.
 */
using DalveRo.Model.DTO;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.Efectivo
{
    class DAOEfectivo : DTOEfectivo
    {
        /// <summary>
        /// Connection holder only; finally in each method closes whatever connection was put here.
        /// </summary>
        SqlCommand command = new SqlCommand();
        /// <summary>
        /// Returns transaction-type ids with their names in a table named TipoTransaccion; its
        /// error message leaves out the exception text.
        /// </summary>
        public DataSet ObtenerTipoTransaccion()
        {
            try
            {

                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT IdTipoTransaccion, NombreTipoTransaccion FROM TipoTransaccion", command.Connection);
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                adapter.Fill(DS, "TipoTransaccion");
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al obtener el tipo de transacción, verifique su conexión a internet o que el acceso al servidor o base de datos estén activos", "Error 17-EF",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Inserts one row from the four inherited fields. SaldoEfectivo is not in the column list,
        /// so the new row's balance is left to the database until
        /// ActualizarSaldoEnTodosLosRegistros writes it. Returns the affected-row count or -1.
        /// </summary>
        public int RegistrarEfectivo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("INSERT INTO Efectivo (IdTipoTransaccion, FechaEfectivo, ConceptoEfectivo, MontoEfectivo) " +
                    "VALUES (@param1, @param2, @param3, @param4)", command.Connection);
                // SqlClient matches the unprefixed names to @param1 through @param4.
                comando.Parameters.AddWithValue("param1", IdTipoTransaccion1);
                comando.Parameters.AddWithValue("param2", FechaEfectivo1);
                comando.Parameters.AddWithValue("param3", ConceptoEfectivo1);
                comando.Parameters.AddWithValue("param4", MontoEfectivo1);


                return comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar la información, verifique su conexión a internet o que los servicios esten activos", "Error 18-EF",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        public DataSet ObtenerEfectivoBusqueda(string valor)
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT * FROM EfectivoView WHERE Concepto LIKE '%' + @valor + '%'"
                    , command.Connection);
                // A null search becomes '%%', matching every row with a non-null Concepto; % and _
                // in the text act as wildcards.
                comando.Parameters.AddWithValue("@valor", valor ?? "");
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                adapter.Fill(DS, "EfectivoView");
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion", "Error 19-EF",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Reads the highest SaldoEfectivo. Because ActualizarSaldoEnTodosLosRegistros stores one
        /// value in every row, MAX gives back that value: rows all at 800 return 800. An empty
        /// table yields 0 through ISNULL, and so does a failure.
        /// </summary>
        public decimal ObtenerSaldoTotal()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT ISNULL(MAX(SaldoEfectivo), 0) FROM Efectivo", command.Connection);
                object result = comando.ExecuteScalar();
                // The aggregate always returns one row and ISNULL removes NULL, so the null test
                // only guards the conversion.
                return result != null ? Convert.ToDecimal(result) : 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo obtener el saldo total.", "Error 20-EF",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Overwrites SaldoEfectivo in every row, since the UPDATE has no WHERE, and returns how
        /// many rows changed: 0 for an empty table, -1 on failure.
        /// </summary>
        public int ActualizarSaldoEnTodosLosRegistros(decimal saldo)
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("UPDATE Efectivo SET SaldoEfectivo = @saldo", command.Connection);
                comando.Parameters.AddWithValue("saldo", saldo);
                return comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar el saldo en todos los registros.", "Error 21-EF",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Lists all of EfectivoView in a table of the same name, or returns null after a message.
        /// </summary>
        public DataSet ObtenerEfectivo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT * FROM EfectivoView", command.Connection);
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                adapter.Fill(DS, "EfectivoView");
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener la nomina, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 22-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        public int EliminarEfectivo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("DELETE FROM Efectivo WHERE IdEfectivo = @param1", command.Connection);
                // IdEfectivo1 must be set first. An id with no row deletes nothing and returns 0,
                // while -1 means the command failed.
                comando.Parameters.AddWithValue("param1", IdEfectivo1);
                return comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo eliminar la información del libro, verifique su conexión a internet o que el acceso al servidor o base de datos estén activos"
                    , "Error 23-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Overwrites every listed column of the row whose id is IdEfectivo1, including
        /// SaldoEfectivo from SaldoEfectivo1, which the insert never sets. Unchanged fields must
        /// still hold their current values.
        /// </summary>
        public int ActualizarEfectivo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("UPDATE Efectivo SET IdTipoTransaccion = @param1, ConceptoEfectivo = @param2, " +
                    "FechaEfectivo = @param3, MontoEfectivo = @param4, SaldoEfectivo = @param5 WHERE IdEfectivo = @param6",
                    command.Connection);
                // These names carry the @ prefix while the other methods omit it; SqlClient
                // accepts both forms.
                comando.Parameters.AddWithValue("@param1", IdTipoTransaccion1);
                comando.Parameters.AddWithValue("@param2", ConceptoEfectivo1);
                comando.Parameters.AddWithValue("@param3", FechaEfectivo1);
                comando.Parameters.AddWithValue("@param4", MontoEfectivo1);
                comando.Parameters.AddWithValue("@param5", SaldoEfectivo1);
                comando.Parameters.AddWithValue("@param6", IdEfectivo1);
                return comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al actualizar el registro: " + ex.Message, "Error 24-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Reads the stored amount of one row. If the id matches nothing, ExecuteScalar returns
        /// null, which passes the DBNull test, and Convert.ToDecimal turns it into 0. A NULL amount
        /// also gives 0, as does a failure, so 0 never proves the row exists.
        /// </summary>
        public decimal ObtenerMontoPorId(int idEfectivo)
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT MontoEfectivo FROM Efectivo WHERE IdEfectivo = @idEfectivo", command.Connection);
                comando.Parameters.AddWithValue("@idEfectivo", idEfectivo);
                object result = comando.ExecuteScalar();
                return result != DBNull.Value ? Convert.ToDecimal(result) : 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo obtener el monto del registro.", "Error 25-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Performs the same lookup for the transaction type. A missing id, a NULL column and a
        /// failure all return 0, so 0 cannot be told apart from a real type id of 0.
        /// </summary>
        public int ObtenerTipoTransaccionPorId(int idEfectivo)
        {
            try
            {
                command.Connection = dbContext.getConnection();
                SqlCommand comando = new SqlCommand("SELECT IdTipoTransaccion FROM Efectivo WHERE IdEfectivo = @idEfectivo", command.Connection);
                comando.Parameters.AddWithValue("@idEfectivo", idEfectivo);
                object result = comando.ExecuteScalar();
                return result != DBNull.Value ? Convert.ToInt32(result) : 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo obtener el tipo de transacción del registro.", "Error 26-EF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }




    }
}
