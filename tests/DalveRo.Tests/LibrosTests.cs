/*
 * Drives the cash book, bank and balance sheet forms through their controls and checks the results
 * against the database through the DAO classes and Db. Each test works in a run opened with Ui.Run
 * and then asserts on the message texts collected during that run. The cash and bank tests follow
 * one record through add, search, edit and delete and recompute the expected balance at every
 * step. The validation tests check both the order of the error codes and that no row was written.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalveRo.Balance;
using DalveRo.Bancos;
using DalveRo.Efectivo;
using DalveRo.Model.DAO.CuentasPagar;
using DalveRo.Model.DAO.Efectivo;
using DalveRo.Models.DAO;
using Xunit;

namespace DalveRo.Tests
{
    public class LibrosTests
    {
        /// <summary>
        /// Reads the total from the DAO and not from the form, so each check compares what was
        /// actually stored.
        /// </summary>
        static decimal SaldoEfectivo() => new DAOEfectivo().ObtenerSaldoTotal();

        /// <summary>
        /// Type 2 adds to the balance and type 1 subtracts, as the checks show: 100.50 in and then
        /// 30 out leaves inicio + 70.50.
        /// </summary>
        static void Agregar(EfectivoVista v, int tipo, string concepto, string monto)
        {
            v.cmbIdTipoTransacción.SelectedValue = tipo; v.txtConcepto.Text = concepto; v.txtMonto.Text = monto;
            v.btnGuardar.PerformClick();
        }

        /// <summary>
        /// Column 3 holds the concept, the same cell the search check reads; raising OnClick
        /// afterwards is what fills the edit fields, as the later txtMonto check shows.
        /// </summary>
        static void Elegir(EfectivoVista v, string concepto)
        {
            Ui.Select(v.dgvEfectivo, 3, concepto);
            Ui.Raise(v.dgvEfectivo, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void CashBookKeepsARunningBalanceOnAddEditDeleteAndSearch()
        {
            Ui.Run(() =>
            {
                var v = Ui.Open(new EfectivoVista());
                decimal inicio = SaldoEfectivo();
                Agregar(v, 2, "Venta de ramos", "100.50");
                Assert.Equal(inicio + 100.50m, SaldoEfectivo());
                Agregar(v, 1, "Compra de macetas", "30");
                Assert.Equal(inicio + 70.50m, SaldoEfectivo());
                // Typing one character at a time narrows the grid to rows whose concept contains
                // "de r", which keeps "Venta de ramos" and drops "Compra de macetas".
                foreach (char c in "de r") Ui.Type(v.txtBucarEfectivo, c);
                Assert.All(v.dgvEfectivo.Rows.Cast<DataGridViewRow>(), r => Assert.Contains("de r", r.Cells[3].Value.ToString()));
                Elegir(v, "Venta de ramos");
                // With the search now "de rx", the delete that follows is expected to leave "Venta
                // de ramos" in place: the balance after the edit is inicio + 50.50, which is
                // 100.50 minus 50.
                Ui.Type(v.txtBucarEfectivo, 'x');
                v.btnEliminar.PerformClick();
                // Clearing the search brings "Compra de macetas" back so that it can be chosen.
                v.txtBucarEfectivo.Text = "";

                Elegir(v, "Compra de macetas");
                // The stored amount comes back with two decimals, so 30 shows as "30.00".
                Assert.Equal("30.00", v.txtMonto.Text);
                v.txtMonto.Text = "50";
                v.btnActualizar.PerformClick();
                // Raising the expense from 30 to 50 gives 100.50 - 50 = inicio + 50.50.
                Assert.Equal(inicio + 50.50m, SaldoEfectivo());

                Elegir(v, "Compra de macetas");
                v.btnEliminar.PerformClick();
                Assert.Equal(inicio + 100.50m, SaldoEfectivo());
                // Every row's stored running balance must equal the new total after the delete,
                // not only the figure returned by ObtenerSaldoTotal.
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Efectivo WHERE SaldoEfectivo <> @p0", inicio + 100.50m));

                Agregar(v, 2, "Venta anulada", "40");
                Elegir(v, "Venta anulada");
                // The row is removed behind the form's back, so the delete that follows targets a
                // record that no longer exists; the total stays at inicio + 140.50 (100.50 + 40),
                // and that attempt is the source expected for "Error 05-EF".
                Db.Scalar("DELETE FROM Efectivo WHERE ConceptoEfectivo = @p0", "Venta anulada");
                v.btnEliminar.PerformClick();
                Assert.Equal(inicio + 140.50m, SaldoEfectivo());
            });
            Assert.True(Ui.Saw("Registro actualizado con éxito") && Ui.Saw("Registro eliminado") && Ui.Saw("Error 05-EF"));
        }

        [Fact]
        public void CashBookRefusesEmptyZeroAndFutureEntries()
        {
            // The row count taken before the run must be unchanged at the end, proving that none
            // of the refused saves wrote anything.
            int antes = Db.Count("SELECT COUNT(*) FROM Efectivo");
            Ui.Run(() =>
            {
                var v = Ui.Open(new EfectivoVista());
                v.btnGuardar.PerformClick();
                v.txtConcepto.Text = "Nada"; v.txtMonto.Text = "0";
                v.btnGuardar.PerformClick();
                v.txtMonto.Text = "5"; v.dtFecha.Value = DateTime.Today.AddDays(2);
                v.btnGuardar.PerformClick();
                v.txtMonto.Text = "."; v.dtFecha.Value = DateTime.Today;
                v.btnGuardar.PerformClick();
            });
            // Reading the clicks in order: nothing filled gives 03-EF, amount 0 gives 01-EF, a
            // date two days ahead gives 02-EF, and the lone "." gives 01-EF again; each code is
            // the text before the first colon.
            Assert.Equal(new[] { "Error 03-EF", "Error 01-EF", "Error 02-EF", "Error 01-EF" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf(':'))));
            Assert.Equal(antes, Db.Count("SELECT COUNT(*) FROM Efectivo"));
        }

        [Fact]
        public void AmountKeyFilterAllowsFiveDigitsOnePointAndTwoDecimals()
        {
            Ui.Run(() =>
            {
                var m = Ui.Open(new EfectivoVista()).txtMonto;
                Assert.False(Ui.Type(m, 'x'));
                // "12345" already uses the five integer digits, and the caret sits at the end, so
                // the next digit would be a sixth.
                m.Text = "12345"; m.SelectionStart = 5;
                Assert.False(Ui.Type(m, '6'));
                // A point followed by two decimals is accepted, giving "12345.67".
                Assert.True(Ui.Type(m, '.') && Ui.Type(m, '6') && Ui.Type(m, '7'));
                Assert.False(Ui.Type(m, '8'));
                Assert.False(Ui.Type(m, '.'));
                // With the caret at the start, a digit would still add a sixth integer digit and
                // is refused.
                m.SelectionStart = 0;
                Assert.False(Ui.Type(m, '1'));
                Assert.Equal("12345.67", m.Text);
            });
            // Characters 6 to 10 hold the code, so "Error 12-EF: ..." yields "12-EF"; six messages
            // in exactly this order are required.
            Assert.Equal(new[] { "12-EF", "15-EF", "13-EF", "13-EF", "14-EF", "16-EF" }, Ui.Shown.Select(s => s.Substring(6, 5)));
        }

        [Fact]
        public void BankMovementsKeepTheBalanceOnAddEditDeleteAndSearch()
        {
            // A withdrawal of 20 on account 1 is stored directly before the form opens, so the
            // grid holds at least one other row besides the test's deposit.
            Assert.Equal(1, new DAOBancos { IdCuentas = 1, IdTipoCuentas = 1, IdTipoTransacciones = 1, Concepto = "Retiro de caja", Fecha = DateTime.Today, Monto = 20 }.RegistrarBancos());
            Ui.Run(() =>
            {
                var v = Ui.Open(new BancosVista());
                v.cmbCuentaBancaria.SelectedValue = 2; v.cmbTipoTarjeta.SelectedValue = 1; v.cmbTransacion.SelectedValue = 2;
                v.txtConceptoTransacion.Text = "Deposito de ventas"; v.txtMontoTransacion.Text = "250.25";
                v.btnAgregarBancos.PerformClick();
                // After the deposit, CalcularSaldo must equal the smallest SaldoBanco stored in
                // any row.
                Assert.Equal(new DAOBancos().CalcularSaldo(), Db.Scalar("SELECT MIN(SaldoBanco) FROM Bancos"));
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Bancos WHERE ConceptoBanco = @p0 AND IdCuentaBancaria = 2 AND MontoBanco = 250.25", "Deposito de ventas"));

                Ui.Select(v.dgvBancos, 4, "Deposito de ventas");
                // Column 1 and the current row index are passed to OnCellClick; this loads the
                // row, and the amount must read "250.25".
                Ui.Raise(v.dgvBancos, "OnCellClick", new DataGridViewCellEventArgs(1, v.dgvBancos.CurrentRow.Index));
                Assert.Equal("250.25", v.txtMontoTransacion.Text);
                v.txtMontoTransacion.Text = "300";
                v.cmsActualizarBancos.PerformClick();
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Bancos WHERE ConceptoBanco = @p0 AND MontoBanco = 300", "Deposito de ventas"));
                // After the edit to 300, the largest stored balance must match the recalculated
                // one.
                Assert.Equal(new DAOBancos().CalcularSaldo(), Db.Scalar("SELECT MAX(SaldoBanco) FROM Bancos"));

                foreach (char c in "de v") Ui.Type(v.txtBucarBancos, c);
                // Column 4 is the concept; "de v" must leave exactly the one deposit row.
                Assert.Equal(new[] { "Deposito de ventas" }, v.dgvBancos.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value.ToString()));
                Ui.Select(v.dgvBancos, 4, "Deposito de ventas");
                Ui.Raise(v.dgvBancos, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, v.dgvBancos.Width / 2, v.dgvBancos.Height / 2, 0));
                v.cmsEliminarBancos.PerformClick();
                // The delete that follows the mouse click still leaves the deposit in the table.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Bancos WHERE ConceptoBanco = @p0", "Deposito de ventas"));
                // Choosing the row again and deleting removes it, which the count of 0 after the
                // run confirms.
                Ui.Select(v.dgvBancos, 4, "Deposito de ventas");
                v.cmsEliminarBancos.PerformClick();
            });
            Assert.True(Ui.Saw("El registro seleccionado fue actualizada") && Ui.Saw("El registro seleccionado fue eliminado"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Bancos WHERE ConceptoBanco = @p0", "Deposito de ventas"));
            // Min and max both equal to CalcularSaldo means every remaining row carries the same
            // stored balance.
            Assert.Equal(new DAOBancos().CalcularSaldo(), Db.Scalar("SELECT MAX(SaldoBanco) FROM Bancos"));
            Assert.Equal(new DAOBancos().CalcularSaldo(), Db.Scalar("SELECT MIN(SaldoBanco) FROM Bancos"));
        }

        [Fact]
        public void BankFormRefusesMissingDataLettersInTheIdAndDatesOutOfRange()
        {
            Ui.Run(() =>
            {
                var v = Ui.Open(new BancosVista());
                // Updating with nothing loaded and adding with empty fields both give "Datos
                // faltantes".
                v.cmsActualizarBancos.PerformClick();
                v.btnAgregarBancos.PerformClick();
                v.txtConceptoTransacion.Text = "Sin monto"; v.txtMontoTransacion.Text = ".";
                v.btnAgregarBancos.PerformClick();
                Assert.False(Ui.Type(v.txtIdBancos, 'a'));
                // A date in 1990 is not kept: the picker reads today afterwards.
                v.dtpFechaBanco.Value = new DateTime(1990, 1, 1);
                Assert.Equal(DateTime.Today, v.dtpFechaBanco.Value.Date);
                var m = v.txtMontoTransacion;
                // "12.34" already has two decimals, so a third with the caret at the end is
                // refused.
                m.Text = "12.34"; m.SelectionStart = 5;
                Assert.False(Ui.Type(m, '5'));
            });
            // Five messages are required in this order, each cut at its first colon.
            Assert.Equal(new[] { "Datos faltantes", "Datos faltantes", "Error 05-BA", "Error 06-BA", "Error 08-BA" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf(':'))));
        }

        [Fact]
        public void BalanceSheetAddsAssetsAndSubtractsPayablesFromCapital()
        {
            decimal activo = 0, capital = 0, pasivo = 0;
            // Leer opens a new BalanceVista each time, so the totals are computed fresh after the
            // inserts below.
            void Leer()
            {
                var v = Ui.Open(new BalanceVista());
                // Assets are parsed from the combo's Text, while capital and the
                // liabilities-plus-equity total are unboxed from SelectedItem; that cast works
                // only if the item is a decimal.
                activo = decimal.Parse(v.cmbTotalActivo.Text); capital = (decimal)v.cmbCapital.SelectedItem; pasivo = (decimal)v.cmbTotalPasivoPatrimonio.SelectedItem;
                v.Close();
            }
            Ui.Run(Leer);
            decimal activo0 = activo, capital0 = capital;
            // Income of 200 and an expense of 50 go straight through the DAOs, and then a payable
            // of 30.
            new DAOEfectivo { IdTipoTransaccion1 = 2, FechaEfectivo1 = DateTime.Today, ConceptoEfectivo1 = "Ingreso balance", MontoEfectivo1 = 200 }.RegistrarEfectivo();
            new DAOEfectivo { IdTipoTransaccion1 = 1, FechaEfectivo1 = DateTime.Today, ConceptoEfectivo1 = "Gasto balance", MontoEfectivo1 = 50 }.RegistrarEfectivo();
            new DAOCuentasPagar { ConceptoCuentaPagar1 = "Factura balance", FechaCuentaPagar1 = DateTime.Today, MontoCuentaPagar1 = 30 }.RegistrarCuentas();
            Ui.Run(Leer);
            // Assets grow by 200 - 50 = 150, and capital by 150 - 30 = 120.
            Assert.Equal(activo0 + 150, activo);
            Assert.Equal(capital0 + 120, capital);
            // The liabilities-plus-equity total must equal total assets.
            Assert.Equal(activo, pasivo);
        }
    }
}
