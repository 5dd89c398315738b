/*
 * Builds the user search and three question and answer rows, then hands the ready form to
 * PreguntasController.
 */
using System.Windows.Forms;
using DalveRo.Controller.RestaurarContra.Metodos;

namespace DalveRo.View.RestaurarContra.Metodos
{
    public partial class PreguntasVista : Form
    {
        public PreguntasVista()
        {
            InitializeComponent();
            new PreguntasController(this);
        }
    }
}
