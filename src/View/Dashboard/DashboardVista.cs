/*
 * Main menu form where each of five buttons opens one module form modally, and closing this menu
 * ends the program.
 */
using System;
using System.Windows.Forms;
using DalveRo.Balance;
using DalveRo.Bancos;
using DalveRo.Efectivo;
using DalveRo.View.Inventario1.Producto;
using DalveRo.View.Usuario;

namespace DalveRo.View.Dashboard
{
    public partial class DashboardVista : Form
    {
        public DashboardVista()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because the buttons do not exist
            // until it creates them.
            btnUsuarios.Click += AbrirUsuarios;
            btnEfectivo.Click += AbrirEfectivo;
            btnBancos.Click += AbrirBancos;
            btnBalance.Click += AbrirBalance;
            btnProductos.Click += AbrirProductos;
            FormClosed += CerrarPrograma;
        }

        void AbrirUsuarios(object sender, EventArgs e)
        {
            // ShowDialog blocks this menu until the opened form closes, and every click creates a
            // fresh instance.
            new UsuariosVista().ShowDialog();
        }

        void AbrirEfectivo(object sender, EventArgs e)
        {
            new EfectivoVista().ShowDialog();
        }

        void AbrirBancos(object sender, EventArgs e)
        {
            new BancosVista().ShowDialog();
        }

        void AbrirBalance(object sender, EventArgs e)
        {
            new BalanceVista().ShowDialog();
        }

        void AbrirProductos(object sender, EventArgs e)
        {
            new ViewActualizarProducto().ShowDialog();
        }

        void CerrarPrograma(object sender, FormClosedEventArgs e)
        {
            // Exit stops all message loops, so closing this menu ends the program, not just this
            // window.
            Application.Exit();
        }
    }
}
