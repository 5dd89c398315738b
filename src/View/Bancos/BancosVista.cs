/*
 * Builds the form's controls, then passes the form itself to a new ControllerBancos.
 */
using System.Windows.Forms;
using DalveRo.Controller.ControllerBancos;

namespace DalveRo.Bancos
{
    public partial class BancosVista : Form
    {
        public BancosVista()
        {
            InitializeComponent();
            new ControllerBancos(this);
        }
    }
}
