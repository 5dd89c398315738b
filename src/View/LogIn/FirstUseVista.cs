/*
 * Builds the first-use registration form, then hands the form to a new FirstUseController.
 */
using System.Windows.Forms;
using DalveRo.Controller.First_Use;

namespace DalveRo.View.LogIn
{
    public partial class FirstUseVista : Form
    {
        public FirstUseVista()
        {
            InitializeComponent();
            new FirstUseController(this);
        }
    }
}
