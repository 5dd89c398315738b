/*
 * Builds the balance form's controls first, then attaches a ControllerBalance that receives the
 * finished form.
 */
using System.Windows.Forms;
using DalveRo.Controller.Balance;

namespace DalveRo.Balance
{
    public partial class BalanceVista : Form
    {
        public BalanceVista()
        {
            InitializeComponent();
            new ControllerBalance(this);
        }
    }
}
