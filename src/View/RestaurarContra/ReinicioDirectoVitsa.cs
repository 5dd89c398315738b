/*
 * Builds the administrator credential check, the user grid and its context menu, then gives the
 * ready form to ReinicioDirectoController.
 */
using System.Windows.Forms;
using DalveRo.Controller.RestaurarContra.Metodos;

namespace DalveRo.View.RestaurarContra
{
    public partial class ReinicioDirectoVitsa : Form
    {
        public ReinicioDirectoVitsa()
        {
            InitializeComponent();
            new ReinicioDirectoController(this);
        }
    }
}
