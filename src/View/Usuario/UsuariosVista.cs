/*
 * Builds its designer controls, then hands the form to a new UsuariosController.
 */
using System.Windows.Forms;
using DalveRo.Controller.Usuarios;

namespace DalveRo.View.Usuario
{
    public partial class UsuariosVista : Form
    {
        public UsuariosVista()
        {
            InitializeComponent();
            new UsuariosController(this);
        }
    }
}
