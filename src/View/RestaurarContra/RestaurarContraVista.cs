/*
 * Builds its designer controls, then hands the form to a new RestaurarContraController.
 */
using System.Windows.Forms;
using DalveRo.Controller.RestaurarContra;

namespace DalveRo.View.RestaurarContra
{
    public partial class RestaurarContraVista : Form
    {
        public RestaurarContraVista()
        {
            InitializeComponent();
            new RestaurarContraController(this);
        }
    }
}
