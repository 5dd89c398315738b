/*
 * Builds the cash form's controls, then hands the form to a new ControllerEfectivo.
 */
using System.Windows.Forms;
using DalveRo.Controller.Efectivo;

namespace DalveRo.Efectivo
{
    public partial class EfectivoVista : Form
    {
        public EfectivoVista()
        {
            InitializeComponent();
            new ControllerEfectivo(this);
        }
    }
}
