/*
 * Builds the user field and the PIN send and check controls, then passes the ready form to
 * RecPasCon.
 */
using System.Windows.Forms;
using DalveRo.Controller.RestaurarContra;

namespace DalveRo.View.RestaurarContra.Metodos
{
    public partial class PorCorreoVista : Form
    {
        public PorCorreoVista()
        {
            InitializeComponent();
            new RecPasCon(this);
        }
    }
}
