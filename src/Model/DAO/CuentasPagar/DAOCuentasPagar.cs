/*
 * Stores accounts payable in SQL Server and keeps a running total copied onto every row.
 * Registering, updating or deleting an account runs its statement and, when exactly one row
 * changed, calls CalcularSaldoTotal to sum MontoCuentaPagar across the table and then
 * ActualizarSaldoEnTodosRegistros to write that sum into SaldoCuentasPagar of all rows. The
 * overdue flag CuentaVencida is computed in code from the due date at insert and update time.
 * Every method shares the command field for its connection, and errors are shown in a message box
 * with a numbered caption and turned into -1, null, false or 0.
 */
using DalveRo.Model.DTO.CuentasPagar;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.CuentasPagar
{
    class DAOCuentasPagar : DTOCuentasPagar
    {

        /// <summary>
        /// Shared by all methods, including the nested saldo calls, so each call reassigns its
        /// Connection and the caller's finally closes whichever connection was stored there last.
        /// </summary>
        SqlCommand command = new SqlCommand();

        /// <summary>
        /// Inserts the account from the inherited properties and returns 1 on success or -1 after
        /// an error; the saldo refresh runs only on a count of exactly 1.
        /// </summary>
        public int RegistrarCuentas()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                // Calcular si la cuenta está vencida
                SqlCommand command = new SqlCommand("INSERT INTO CuentasPagar (ConceptoCuentaPagar, FechaCuentaPagar, MontoCuentaPagar, CuentaVencida) " +
                                                    "VALUES (@param1, @param2, @param3, @param4)",
                                                    this.command.Connection);

                command.Parameters.AddWithValue("param1", ConceptoCuentaPagar1);
                command.Parameters.AddWithValue("param2", FechaCuentaPagar1);
                command.Parameters.AddWithValue("param3", MontoCuentaPagar1);
                // Overdue means the due date falls strictly before today's local date, and the
                // result is also stored back on the object; a due date of yesterday gives true,
                // today or later gives false.
                this.CuentaVencida1 = FechaCuentaPagar1.Date < DateTime.Now.Date;
                command.Parameters.AddWithValue("param4", CuentaVencida1);

                int registroAgregado = command.ExecuteNonQuery();

                // The saldo calls come after the insert has executed because each of them replaces
                // the shared connection; their own failures are shown and absorbed inside them, so
                // the insert count is still returned.
                if (registroAgregado == 1)
                {
                    // Actualizar el saldo en todos los registros
                    decimal saldoTotal = CalcularSaldoTotal();
                    ActualizarSaldoEnTodosRegistros(saldoTotal);
                }

                return registroAgregado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar la información", "Error 14-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Returns CuentasPagarView rows whose Concepto contains valor; null is treated as "",
        /// which matches every non-null Concepto.
        /// </summary>
        public DataSet ObtenerCuentasBusqueda(string valor)
        {
            try
            {
                this.command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM CuentasPagarView WHERE Concepto LIKE '%' + @valor + '%'", this.command.Connection);
                command.Parameters.AddWithValue("valor", valor ?? "");
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "CuentasPagarView");
                return dataSet;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion",
                    "Error 15-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }

        }
        /// <summary>
        /// Returns the whole CuentasPagarView in a table of that name, or null after an error
        /// message.
        /// </summary>
        public DataSet ObtenerCuentas()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM CuentasPagarView", this.command.Connection);
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "CuentasPagarView");
                return dataSet;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener la nomina, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 16-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }

        }
        /// <summary>
        /// Deletes the account whose id is in IdCuentaPagar1, then re-sums the remaining rows; e.g.
        /// deleting a 100 account from amounts 100 and 250 leaves 250 on the remaining row. Returns
        /// 0 without touching saldos when no row matched.
        /// </summary>
        public int EliminarCuenta()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("DELETE FROM CuentasPagar WHERE IdCuentaPagar = @param1", this.command.Connection);
                command.Parameters.AddWithValue("param1", IdCuentaPagar1);
                int registroEliminado = command.ExecuteNonQuery();

                if (registroEliminado == 1)
                {
                    // Actualizar el saldo en todos los registros
                    decimal saldoTotal = CalcularSaldoTotal();
                    ActualizarSaldoEnTodosRegistros(saldoTotal);
                }

                return registroEliminado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo eliminar la información", "Error 17-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        public int ActualizarCuentas()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                // Calcular si la cuenta está vencida
                SqlCommand command = new SqlCommand("UPDATE CuentasPagar SET ConceptoCuentaPagar = @param1, FechaCuentaPagar = @param2, " +
                                                    "MontoCuentaPagar = @param3, CuentaVencida = @param4 WHERE IdCuentaPagar = @param5", this.command.Connection);

                command.Parameters.AddWithValue("param1", ConceptoCuentaPagar1);
                command.Parameters.AddWithValue("param2", FechaCuentaPagar1);
                command.Parameters.AddWithValue("param3", MontoCuentaPagar1);
                // Recomputed on every update, so the stored flag reflects the day of the last
                // insert or update made through this class, not the current day.
                this.CuentaVencida1 = FechaCuentaPagar1.Date < DateTime.Now.Date;
                command.Parameters.AddWithValue("param4", CuentaVencida1);
                command.Parameters.AddWithValue("param5", IdCuentaPagar1);

                int registroActualizado = command.ExecuteNonQuery();

                if (registroActualizado == 1)
                {
                    // Actualizar el saldo en todos los registros
                    decimal saldoTotal = CalcularSaldoTotal();
                    ActualizarSaldoEnTodosRegistros(saldoTotal);
                }

                return registroActualizado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar la información", "Error 18-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// True when some row has exactly this concept and this due date. On error it returns
        /// false, so callers proceed as if no duplicate existed.
        /// </summary>
        public bool VerificarDuplicadoCuentas(string concepto, DateTime fechaLimite)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM CuentasPagar WHERE ConceptoCuentaPagar = @concepto AND FechaCuentaPagar = @fechaLimite", command.Connection);
                cmd.Parameters.AddWithValue("@concepto", concepto);
                cmd.Parameters.AddWithValue("@fechaLimite", fechaLimite);

                int count = Convert.ToInt32(cmd.ExecuteScalar());
                return count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " - No se pudo verificar si existe el duplicado.", "Error 19-CP",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false; // En caso de error, devolvemos false para evitar el bloqueo
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Sums MontoCuentaPagar over all rows; e.g. amounts 100 and 250.50 give 350.50. SUM over
        /// an empty table yields NULL, which arrives as DBNull and becomes 0. The unboxing cast
        /// needs the sum to come back as decimal; otherwise the exception is caught, shown, and 0
        /// is returned.
        /// </summary>
        public decimal CalcularSaldoTotal()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand cmd = new SqlCommand("SELECT SUM(MontoCuentaPagar) FROM CuentasPagar", command.Connection);
                object resultado = cmd.ExecuteScalar();

                return resultado == DBNull.Value ? 0 : (decimal)resultado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " - No se pudo calcular el saldo.", "Error 20-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        public void ActualizarSaldoEnTodosRegistros(decimal saldoTotal)
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                // No WHERE clause: every row receives the same value, so each row's
                // SaldoCuentasPagar equals the table-wide sum rather than a per-account balance.
                SqlCommand command = new SqlCommand("UPDATE CuentasPagar SET SaldoCuentasPagar = @saldo", this.command.Connection);
                command.Parameters.AddWithValue("saldo", saldoTotal);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar el saldo", "Error 21-CP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                command.Connection?.Close();
            }
        }

    }
}
