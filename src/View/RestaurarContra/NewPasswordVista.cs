/*
 * Builds a read-only user box and two masked password fields, then hands the ready form to
 * NewPasswordController.
 */
using System.Windows.Forms;
using DalveRo.Controller.RestaurarContra;

namespace DalveRo.View.RestaurarContra
{
    public partial class NewPasswordVista : Form
    {
        public NewPasswordVista()
        {
            InitializeComponent();
            new NewPasswordController(this);
        }
    }
}
