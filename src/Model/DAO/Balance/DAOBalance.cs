/*
 * Supplies balance-sheet figures: DataSets of ids and balances from Bancos, Inventario,
 * tbActivoFijo and CuentasPagar (all columns of Efectivo), plus three totals written to ref
 * parameters. Total assets add cash amounts, with type 1 subtracted, to bank, inventory and
 * fixed-asset amounts. Capital subtracts accounts payable from that, and liabilities plus equity
 * adds payables back, so it equals total assets. Each method puts a connection from
 * dbContext.getConnection() on the shared command and closes it in finally. On failure DataSets
 * come back null and totals 0 after a message box, so a 0 total can mean an error or empty tables.
 */
using Microsoft.SqlServer.Server;
using DalveRo.Model.DTO.Balance;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace DalveRo.Model.DAO.Balance
{
    class DAOBalance : DTOBalance
    {
        /// <summary>
        /// Holds only the current connection; each method's own SqlCommand is built on
        /// command.Connection, and finally closes it.
        /// </summary>
        SqlCommand command = new SqlCommand();
        /// <summary>
        /// Returns all Efectivo columns in a DataTable named Efectivo, or null after a message.
        /// </summary>
        public DataSet ObtenerEfectivo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlCommand comando = new SqlCommand("SELECT * FROM Efectivo", command.Connection);
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "Efectivo");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex) 
            {
                MessageBox.Show(ex.Message ?? "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Returns only IdBanco and SaldoBanco, in a table named Bancos; the totals further down
        /// read MontoBanco instead.
        /// </summary>
        public DataSet ObtenerBancos()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand comando = new SqlCommand("SELECT IdBanco, SaldoBanco FROM Bancos", command.Connection);
                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                adapter.Fill(DS, "Bancos");
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        public DataSet ObtenerInventario()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlCommand comando = new SqlCommand("SELECT IdInventario, SaldoInventario FROM Inventario", command.Connection);

                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "Inventario");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Unlike the other readers, this one goes straight to Fill, so the query runs once; its
        /// error message has no caption or icon.
        /// </summary>
        public DataSet ObtenerActivoFijo()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT IdActivoFijo, SaldoActivoFijo FROM tbActivoFijo", command.Connection));
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "tbActivoFijo");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        public DataSet ObtenerCuentasPagar()
        {
            try
            {
                command.Connection = dbContext.getConnection();
                //Consulta para ver el contenido de la tabla
                SqlCommand comando = new SqlCommand("SELECT IdCuentaPagar, SaldoCuentasPagar FROM CuentasPagar", command.Connection);

                comando.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(comando);
                DataSet DS = new DataSet();
                //Llenado del dataset con los datos
                adapter.Fill(DS, "CuentasPagar");
                //retorno del dataset con los datos
                return DS;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Writes the total into the caller's variable on both paths, so its incoming value is
        /// ignored. The four sums each run as a separate query on the same connection.
        /// </summary>
        public void ObtenerTotalActivo(ref decimal totalActivo)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // Obtener la suma de los montos de efectivo considerando ingresos y gastos
                SqlCommand cmdEfectivo = new SqlCommand("SELECT COALESCE(SUM(CASE WHEN IdTipoTransaccion = 1 THEN -MontoEfectivo ELSE MontoEfectivo END), 0) FROM Efectivo", command.Connection);
                // The unboxing cast needs the scalar to be a decimal. A sum over a column of
                // another type would throw InvalidCastException and end in the catch with a total
                // of 0.
                decimal totalEfectivo = (decimal)cmdEfectivo.ExecuteScalar();

                // Obtener la suma de los montos de banco
                SqlCommand cmdBancos = new SqlCommand("SELECT COALESCE(SUM(MontoBanco), 0) FROM Bancos", command.Connection);
                decimal totalBancos = (decimal)cmdBancos.ExecuteScalar();

                // Obtener la suma de los montos de inventario
                SqlCommand cmdInventario = new SqlCommand("SELECT COALESCE(SUM(MontoInventario), 0) FROM Inventario", command.Connection);
                decimal totalInventario = (decimal)cmdInventario.ExecuteScalar();

                // Obtener la suma de los montos de activo fijo
                SqlCommand cmdActivoFijo = new SqlCommand("SELECT COALESCE(SUM(MontoActivoFijo), 0) FROM tbActivoFijo", command.Connection);
                // With cash 150, banks 1000, inventory 300 and fixed assets 500, the sum below
                // sets totalActivo to 1950.
                decimal totalActivoFijo = (decimal)cmdActivoFijo.ExecuteScalar();

                // Sumar los totales
                totalActivo = totalEfectivo + totalBancos + totalInventario + totalActivoFijo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error al obtener el total de activos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reset after an error so the caller never keeps a stale value; the same 0 results
                // when every table is empty.
                totalActivo = 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Computes capital in one round trip as total assets minus the sum of MontoCuentaPagar;
        /// ISNULL plays the role that COALESCE plays in ObtenerTotalActivo. With assets 1950 and
        /// payables 400 the result is 1550, and it goes negative when payables exceed assets.
        /// </summary>
        public void ObtenerCapital(ref decimal capital)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand cmd = new SqlCommand(@"
        SELECT 
            (
                (SELECT ISNULL(SUM(CASE WHEN IdTipoTransaccion = 1 THEN -MontoEfectivo ELSE MontoEfectivo END), 0) FROM Efectivo) +
                (SELECT ISNULL(SUM(MontoBanco), 0) FROM Bancos) +
                (SELECT ISNULL(SUM(MontoInventario), 0) FROM Inventario) +
                (SELECT ISNULL(SUM(MontoActivoFijo), 0) FROM tbActivoFijo)
            ) - 
            (SELECT ISNULL(SUM(MontoCuentaPagar), 0) FROM CuentasPagar) AS Capital", command.Connection);

                // A single-row aggregate always comes back, and ISNULL keeps each part non-null,
                // so the scalar is a number unless the query fails.
                capital = (decimal)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error al obtener el capital", MessageBoxButtons.OK, MessageBoxIcon.Error);
                capital = 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }

        /// <summary>
        /// Subtracts payables to get capital and then adds them back, so the result is again total
        /// assets. Capital 1550 plus payables 400 gives 1950, matching ObtenerTotalActivo when the
        /// tables do not change between the calls.
        /// </summary>
        public void ObtenerTotalPasivoPatrimonio(ref decimal totalPasivoPatrimonio)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand cmd = new SqlCommand(@"
        SELECT 
            (
                (
                    -- Sumar Efectivo, Bancos, Inventario y Activo Fijo (Capital), tomando en cuenta ingresos y gastos
                    (SELECT ISNULL(SUM(CASE WHEN IdTipoTransaccion = 1 THEN -MontoEfectivo ELSE MontoEfectivo END), 0) FROM Efectivo) +
                    (SELECT ISNULL(SUM(MontoBanco), 0) FROM Bancos) +
                    (SELECT ISNULL(SUM(MontoInventario), 0) FROM Inventario) +
                    (SELECT ISNULL(SUM(MontoActivoFijo), 0) FROM tbActivoFijo)
                ) - 
                -- Restar las Cuentas por Pagar del Capital
                (SELECT ISNULL(SUM(MontoCuentaPagar), 0) FROM CuentasPagar)
            ) + 
            -- Añadir el valor de las Cuentas por Pagar al total de Capital
            (SELECT ISNULL(SUM(MontoCuentaPagar), 0) FROM CuentasPagar) AS TotalPasivoPatrimonio", command.Connection);

                totalPasivoPatrimonio = (decimal)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "", "Error al obtener el Total Pasivo + Patrimonio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Set to zero on failure, as with the other two totals, after the modal message
                // box has been dismissed.
                totalPasivoPatrimonio = 0;
            }
            finally
            {
                command.Connection?.Close();
            }
        }









    }
}
