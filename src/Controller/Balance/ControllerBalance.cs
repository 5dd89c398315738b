/*
 * Fills the balance form with figures from DAOBalance once the form loads. Five account lines
 * (cash, fixed assets, banks, payables, inventory) are bound to combo boxes from the DataSet
 * tables the DAO returns. Total assets, capital and total liabilities plus equity come back as
 * decimals through ref arguments and are shown as text or as a single combo item. The constructor
 * only stores the view and hooks Load, and CargaInicial then runs each fill in turn.
 */
using DalveRo.Balance;
using DalveRo.Model.DAO.Balance;
using System;
using System.Data;
using System.Windows.Forms;

namespace DalveRo.Controller.Balance
{
    class ControllerBalance
    {
        
        /// <summary>
        /// Set once by the constructor; every fill method writes into this view's controls.
        /// </summary>
        private BalanceVista objVista;

        public ControllerBalance(BalanceVista vista)
        {
            objVista = vista;
            // Nothing is queried here: the data is read each time the form raises Load, through
            // CargaInicial.
            vista.Load += new EventHandler(CargaInicial);


        }

        private void CargaInicial(object sender, EventArgs e)
        {
            // Each call builds its own DAOBalance and does not depend on the others; an exception
            // thrown by one leaves the calls after it unrun.
            LlenarComboEfectivoBalance();
            LlenarComboActivoFijoBalance();
            LlenarComboBancosBalance();
            LlenarComboCuentasPagarBalance();
            LlenarComboInventarioBalance();
            LlenarTotalActivo();
            LlenarComboCapital();
            LlenarComboTotalPasivoPatrimonio();
        }

        


        private void LlenarComboEfectivoBalance()
        {
            DAOBalance objBalance = new DAOBalance();
            DataSet dtsEfectivo = objBalance.ObtenerEfectivo();

            // Verificar si el DataSet no es nulo antes de intentar acceder a la tabla
            if (dtsEfectivo == null || !dtsEfectivo.Tables.Contains("Efectivo"))
            {
                // Throwing inside the Load handler stops CargaInicial at its first step, so no
                // other value on the form is filled.
                throw new NullReferenceException("El DataSet es null o no contiene la tabla 'Efectivo'.");
            }

            if (objVista.cmbEfectivoBalance == null)
            {
                throw new NullReferenceException("El ComboBox 'cmbEfectivoBalance' no está instanciado.");
            }

            // DisplayMember picks the column shown in the list and ValueMember the one
            // SelectedValue returns, here the balance amount and its id.
            objVista.cmbEfectivoBalance.DataSource = dtsEfectivo.Tables["Efectivo"];
            objVista.cmbEfectivoBalance.DisplayMember = "SaldoEfectivo";
            objVista.cmbEfectivoBalance.ValueMember = "IdEfectivo";
        }

        private void LlenarComboBancosBalance()
        {
            DAOBalance objBalance = new DAOBalance();
            DataSet dtsBancos = objBalance.ObtenerBancos();
            objVista.cmbBancosBalance.DataSource = dtsBancos.Tables["Bancos"];
            objVista.cmbBancosBalance.DisplayMember = "SaldoBanco";
            objVista.cmbBancosBalance.ValueMember = "IdBanco";
            
        }
       
        private void LlenarComboInventarioBalance()
        {
            DAOBalance objBalance = new DAOBalance();
            DataSet dtsInventario = objBalance.ObtenerInventario();
            objVista.cmbInventarioBalance.DataSource = dtsInventario.Tables["Inventario"];
            objVista.cmbInventarioBalance.DisplayMember = "SaldoInventario";
            objVista.cmbInventarioBalance.ValueMember = "IdInventario";
        }

        private void LlenarComboActivoFijoBalance()
        {
            DAOBalance objBalance = new DAOBalance();
            DataSet dtsActivoFijo = objBalance.ObtenerActivoFijo();
            // The table is looked up by name; a name not present in the DataSet gives a null
            // table, which leaves the combo with no items.
            objVista.cmbActivoFijoBalance.DataSource = dtsActivoFijo.Tables["tbActivoFijo"];
            objVista.cmbActivoFijoBalance.DisplayMember = "SaldoActivoFijo";
            objVista.cmbActivoFijoBalance.ValueMember = "IdActivoFijo";
        }

        private void LlenarComboCuentasPagarBalance()
        {
            DAOBalance objBalance = new DAOBalance();
            DataSet dtsCuentasPagar = objBalance.ObtenerCuentasPagar();
            objVista.cmbCuentasPagarBalance.DataSource = dtsCuentasPagar.Tables["CuentasPagar"];
            objVista.cmbCuentasPagarBalance.DisplayMember = "SaldoCuentasPagar";
            objVista.cmbCuentasPagarBalance.ValueMember = "IdCuentaPagar";
        }


        private void LlenarTotalActivo()
        {
            DAOBalance objBalance = new DAOBalance();
            decimal totalActivo = 0;
            // The DAO returns the sum through the ref argument; if it leaves it untouched the box
            // shows 0.00. F2 keeps two decimals, so 1234.5 is shown as 1234.50 in the current
            // culture's format.
            objBalance.ObtenerTotalActivo(ref totalActivo);
            objVista.cmbTotalActivo.Text = totalActivo.ToString("F2");
        }

        private void LlenarComboCapital()
        {
            DAOBalance objBalance = new DAOBalance();
            decimal capital = 0;
            objBalance.ObtenerCapital(ref capital);
            // Clearing first keeps a reload of the form from stacking values, so the combo holds
            // the capital as its one decimal item.
            objVista.cmbCapital.Items.Clear();
            objVista.cmbCapital.Items.Add(capital);
            if (objVista.cmbCapital.Items.Count > 0)
            {
                // Selecting the only item makes its value appear as the combo's text.
                objVista.cmbCapital.SelectedIndex = 0;
            }
        }

        private void LlenarComboTotalPasivoPatrimonio()
        {
            DAOBalance objBalance = new DAOBalance();
            decimal totalPasivoPatrimonio = 0;
            objBalance.ObtenerTotalPasivoPatrimonio(ref totalPasivoPatrimonio);
            objVista.cmbTotalPasivoPatrimonio.Items.Clear();
            objVista.cmbTotalPasivoPatrimonio.Items.Add(totalPasivoPatrimonio); 
            if (objVista.cmbTotalPasivoPatrimonio.Items.Count > 0)
            {
                objVista.cmbTotalPasivoPatrimonio.SelectedIndex = 0;
            }
        }      
    }
}
