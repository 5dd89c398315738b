/*
 * Builds the product form's controls, then passes the form to a new ControllerActualizarProductos,
 * keeping no reference.
 */
using System.Windows.Forms;
using DalveRo.Controller.Productos;

namespace DalveRo.View.Inventario1.Producto
{
    public partial class ViewActualizarProducto : Form
    {
        public ViewActualizarProducto()
        {
            InitializeComponent();
            new ControllerActualizarProductos(this);
        }
    }
}
