/*
 * Builds the login form's controls, then hands the finished form to its controller.
 */
using System.Windows.Forms;
using DalveRo.Controller.LogIn;

namespace DalveRo.View.LogIn
{
    public partial class LogInVista : Form
    {
        public LogInVista()
        {
            InitializeComponent();
            new LogInController(this);
        }
    }
}
