/*
 * Reads and writes bank movement records in a SQL Server database for a Windows Forms screen,
 * using the properties inherited from DTOBancos as the values of one movement. Each public method
 * gets a connection from getConnection, stores it in the shared command field so its finally block
 * can close it, and runs one parameterized query. It returns a DataSet, an affected-row count or a
 * decimal. Register, update and delete call ActualizarSaldo whenever a row changed, so the stored
 * SaldoBanco column follows the table total. Failures are caught inside each method, shown in a
 * message box with a BA error code, and turned into null, -1 or 0.
 */
using DalveRo.Models.DTO;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace DalveRo.Models.DAO
{
    /// <summary>
    /// Callers set BancoId, IdCuentas, IdTipoCuentas, IdTipoTransacciones, Concepto, Fecha and
    /// Monto on the instance before calling the register, update or delete methods, because those
    /// read the properties instead of taking arguments.
    /// </summary>
    class DAOBancos : DTOBancos
    {
        /// <summary>
        /// Only its Connection property is used: every method assigns its connection here, and each
        /// finally block closes whatever connection is stored there at that moment.
        /// </summary>
        private readonly SqlCommand command = new SqlCommand();
        /// <summary>
        /// Returns the BancosView rows whose Concepto contains valor anywhere, or null after
        /// showing error 12-BA.
        /// </summary>
        public DataSet ObtenerBancosBusqueda(string valor)
        {
            try

            {
                this.command.Connection = getConnection();
                // The pattern is built in SQL around the parameter, so for valor "pago" it becomes
                // '%pago%'; a % or _ typed by the user still acts as a LIKE wildcard.
                SqlCommand cmd = new SqlCommand("SELECT * FROM BancosView WHERE Concepto LIKE '%' + @valor + '%'", this.command.Connection);
                // A null search term becomes empty, giving '%%', which matches every row with a
                // non-null Concepto.
                cmd.Parameters.AddWithValue("@valor", valor ?? string.Empty);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The adapter runs the query and stores the result under the table name BancosView
                // inside the returned DataSet.
                da.Fill(ds, "BancosView");
                return ds;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion", "Error 12-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                // The ?. covers the first call on an instance, when getConnection throws before
                // any connection was stored in the field.
                this.command.Connection?.Close();
            }
        }

        /// <summary>
        /// Loads the id and name of each row in CuentasBancarias, or returns null after error
        /// 13-BA.
        /// </summary>
        public DataSet ObtenerCuentasBancarias()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("SELECT IdCuentaBancaria, NombreBancos FROM CuentasBancarias ", this.command.Connection);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "CuentasBancarias");
                return ds;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "Error al obtener los Cuentas Bancarias, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos", "Error 13-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                this.command.Connection?.Close();
            }
        }
        /// <summary>
        /// Loads account type ids and names from TipoCuenta; unlike most methods here, error 14-BA
        /// does not include the exception text.
        /// </summary>
        public DataSet ObtenerCuentas()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("SELECT IdTipoCuenta, NombreTipoCuenta   FROM TipoCuenta", this.command.Connection);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "TipoCuenta");
                return ds;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener el tipo de cuenta, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos", "Error 14-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                this.command.Connection?.Close();
            }
        }
        /// <summary>
        /// Loads transaction type ids and names from TipoTransaccion, or returns null after error
        /// 15-BA.
        /// </summary>
        public DataSet ObtenerTransacion()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("SELECT IdTipoTransaccion, NombreTipoTransaccion FROM TipoTransaccion", this.command.Connection);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "TipoTransaccion");
                return ds;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener el tipo de transacción, verifique su conexión a internet o que el acceso al servidor o base de datos estén activos", "Error 15-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                this.command.Connection?.Close();
            }
        }

        /// <summary>
        /// Inserts one Bancos row built from the inherited properties and returns the affected-row
        /// count, or -1 after error 16-BA.
        /// </summary>
        public int RegistrarBancos()
        {

            try
            {
                this.command.Connection = getConnection();
                // The six parameters map in order to account, account type, transaction type,
                // concept, date and amount; SaldoBanco is not set here and is filled by
                // ActualizarSaldo afterwards.
                SqlCommand cmd = new SqlCommand("INSERT INTO Bancos (IdCuentaBancaria, IdTipoCuenta, IdTipoTransaccion, ConceptoBanco, FechaBanco, MontoBanco) VALUES (@param1, @param2, @param3, @param4, @param5, @param6)", this.command.Connection);
                cmd.Parameters.AddWithValue("@param1", IdCuentas);
                cmd.Parameters.AddWithValue("@param2", IdTipoCuentas);
                cmd.Parameters.AddWithValue("@param3", IdTipoTransacciones);
                cmd.Parameters.AddWithValue("@param4", Concepto);
                cmd.Parameters.AddWithValue("@param5", Fecha);
                cmd.Parameters.AddWithValue("@param6", Monto);
                                               
                int r = cmd.ExecuteNonQuery();
                // The balance is recalculated only when the insert touched a row; a failure inside
                // ActualizarSaldo shows its own error and leaves the count returned here
                // unchanged.
                if (r > 0)
                {
                    ActualizarSaldo();
                }

                return r;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " No se pudo registrar la información de los bancos.", "Error 16-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {


                this.command.Connection?.Close();
            }
        }

        /// <summary>
        /// Writes the total of all MontoBanco values into SaldoBanco on every Bancos row: with
        /// amounts 100 and -40, both rows get 60. Errors show 17-BA and are not rethrown, so the
        /// calling method cannot tell that it failed.
        /// </summary>
        private void ActualizarSaldo()
        {
            try
            {
                this.command.Connection = getConnection();
                // With no WHERE clause, the subquery total is applied to all rows; on an empty
                // table the statement updates nothing.
                SqlCommand cmd = new SqlCommand("UPDATE Bancos SET SaldoBanco = (SELECT SUM(MontoBanco) FROM Bancos)", this.command.Connection);
                cmd.ExecuteNonQuery();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " No se pudo actualizar el saldo.", "Error 17-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

                this.command.Connection?.Close();
            }
        }


        
        /// <summary>
        /// Returns all BancosView rows without a filter, or null after error 18-BA.
        /// </summary>
        public DataSet ObtenerBancos()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("SELECT * FROM BancosView", this.command.Connection);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "BancosView");
                return ds;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " Error al obtener la nomina de bancos, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos", "Error 18-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                this.command.Connection?.Close();
            }
        }


        /// <summary>
        /// Deletes the Bancos row whose IdBanco equals BancoId and returns the number of rows
        /// removed: 0 when no row has that id, and -1 after error 19-BA.
        /// </summary>
        public int EliminarBanco()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("DELETE Bancos WHERE IdBanco = @param1", this.command.Connection);
                // The name is given without @; SqlClient still binds it to @param1 in the
                // statement.
                cmd.Parameters.AddWithValue("param1", BancoId);
                int r = cmd.ExecuteNonQuery();
                // After a delete, the remaining rows all get the new total; deleting the last row
                // leaves no row to update.
                if (r > 0)
                {
                    ActualizarSaldo();
                }

                return r;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " No se pudo eliminar la información de libro.", "Error 19-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {


                this.command.Connection?.Close();
            }
        }
        /// <summary>
        /// Overwrites every editable column of the row whose IdBanco equals BancoId and recomputes
        /// balances if a row matched; returns 0 for an unknown id and -1 after error 20-BA.
        /// </summary>
        public int ActualizarBancos()
        {

            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("UPDATE Bancos SET IdCuentaBancaria = @param1, IdTipoCuenta = @param2, IdTipoTransaccion = @param3, ConceptoBanco = @param4, FechaBanco = @param5, MontoBanco = @param6 WHERE IdBanco = @param7", this.command.Connection);
                cmd.Parameters.AddWithValue("param1", IdCuentas);
                cmd.Parameters.AddWithValue("param2", IdTipoCuentas);
                cmd.Parameters.AddWithValue("param3", IdTipoTransacciones);
                cmd.Parameters.AddWithValue("param4", Concepto);
                cmd.Parameters.AddWithValue("param5", Fecha);
                cmd.Parameters.AddWithValue("param6", Monto);
                cmd.Parameters.AddWithValue("param7", BancoId);
                
                int r = cmd.ExecuteNonQuery();
                if (r > 0)
                {
                    ActualizarSaldo();
                }

                return r;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " No se pudo actualizar la información de libro.", "Error 20-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {


                this.command.Connection?.Close();
            }
        }
        
        public DataSet BuscarPersonas(string valor)
        {
            try
            {
                this.command.Connection = getConnection();
                // Uses the same '%' + @valor + '%' pattern as ObtenerBancosBusqueda, with one
                // parameter reused for Nombres, Documento and Usuario against BancoView.
                SqlCommand cmd = new SqlCommand("SELECT * FROM BancoView WHERE Nombres LIKE '%' + @valor + '%' OR Documento LIKE '%' + @valor + '%' OR Usuario LIKE '%' + @valor + '%'", this.command.Connection);
                cmd.Parameters.AddWithValue("@valor", valor ?? string.Empty);
                cmd.ExecuteNonQuery();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "BancoView");
                return ds;
            }
            catch (Exception)
            {
                // Unlike the other queries, this one shows no message, so a failure reaches the
                // caller only as null.
                return null;
            }
            finally
            {
                this.command.Connection?.Close();
            }
        }

        /// <summary>
        /// Returns the sum of all MontoBanco values as computed by SQL Server, without reading the
        /// stored SaldoBanco.
        /// </summary>
        public decimal CalcularSaldo()
        {
            try
            {
                this.command.Connection = getConnection();
                SqlCommand cmd = new SqlCommand("SELECT SUM(MontoBanco) FROM Bancos", this.command.Connection);
                object saldo = cmd.ExecuteScalar();
                // SUM over an empty table yields DBNull, which maps to 0; amounts 100 and -40 give
                // 60.
                return (saldo == null || saldo == DBNull.Value) ? 0 : Convert.ToDecimal(saldo);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + " - No se pudo calcular el saldo.", "Error 21-BA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Errors also return 0, so to the caller a failure looks the same as an empty
                // table.
                return 0;
            }
            finally
            {


                this.command.Connection?.Close();
            }
        }
    }
}
