/*
 * Runs the product-edit form. On load it fills the product grid and the category combo from
 * DAOProductos. Afterwards the grid's current row tells the update and delete handlers which
 * product to act on: the id comes from the grid's first column, and the new name and category come
 * from the text box and combo. A successful update or delete reloads the grid from the full
 * product list, and typing in the search box rebinds the grid to a filtered result set.
 */
using DalveRo.Model;
using DalveRo.Model.DAO.Productos;
using DalveRo.View.Inventario1.Producto;
using System;
using System.Data;
using System.Windows.Forms;

    namespace DalveRo.Controller.Productos
    {
        class ControllerActualizarProductos
        {
            /// <summary>
            /// The form every handler works on; it is set once in the constructor.
            /// </summary>
            ViewActualizarProducto objVista;
            public ControllerActualizarProductos(ViewActualizarProducto vista)
            {
                objVista = vista;

                vista.Load += CargaInicial;
                vista.txtBucarProducto.TextChanged += BuscarProducto;
                vista.btnActualizarPrroductos.Click += ActualizarRegistro;
                vista.cmsEliminar.Click += EliminarProducto;
            }

            /// <summary>
            /// Runs on the form's Load event, so both data sources are bound before the user can
            /// pick a row or a category.
            /// </summary>
            void CargaInicial(object sender, EventArgs e)
            {
                LlenarDataGridProductosAC();
                LlenarComboCategoria();
            }

            private void LlenarComboCategoria()
            {
                var productoDAO = new DAOProductos();

                DataSet data = productoDAO.ObtenerCategoria();
                // The combo shows TipoCategoria but returns IdCategoria through SelectedValue, and
                // ActualizarRegistro casts that value to int.
                objVista.cmbCategoriaAc.DataSource = data.Tables["Categoria"];
                objVista.cmbCategoriaAc.DisplayMember = "TipoCategoria";
                objVista.cmbCategoriaAc.ValueMember = "IdCategoria";
            }


            private void LlenarDataGridProductosAC()
            {
                var productoDAO = new DAOProductos();

                DataSet data = productoDAO.ObtenerProducto();
                // Rebinding replaces any filtered result the search box left in the grid.
                objVista.dgvAcProductos.DataSource = data.Tables["ProductoView"];
            }


            void ActualizarRegistro(object sender, EventArgs e)
            {
                string nombreProductoAC = objVista.txtNombreProducto.Text.Trim();
                // Length is measured after trimming, so surrounding spaces don't count. For
                // example, "  Pan  " trims to 3 characters and is rejected, while any name of 5 to
                // 50 characters passes.
                if (!ValidarLongitudNombreProductoAC(nombreProductoAC))
                {
                    MessageBox.Show("El nombre del producto debe tener entre 5 y 50 caracteres.",
                                    "Longitud inválida",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                if (objVista.dgvAcProductos.CurrentRow == null) return; // Sin filas no hay producto elegido
                int fila = objVista.dgvAcProductos.CurrentRow.Index;
                // Column 0 of the current row is read as the product id and its cell text is
                // parsed to int. The name is trimmed again, so the stored value matches the one
                // that was length-checked.
                var productoDAO = new DAOProductos()
                {
                    Idproducto = int.Parse(objVista.dgvAcProductos[0, fila].Value.ToString()),
                    Nombreproducto = objVista.txtNombreProducto.Text.Trim(),
                    Idcategoria = (int)objVista.cmbCategoriaAc.SelectedValue
                };

                var actualizado = productoDAO.ActualizarProducto();

                // Only 1 and 0 produce a message. Any other return shows nothing and leaves the
                // grid unchanged.
                if (actualizado == 1)
                {
                    MessageBox.Show("El producto fue actualizado exitosamente",
                                    "Proceso completado",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

                    LlenarDataGridProductosAC();
                }
                else if (actualizado == 0)
                {
                    MessageBox.Show("El producto no pudo ser actualizado",
                                    "Proceso incompleto",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }

            void EliminarProducto(object sender, EventArgs e)
            {
                // Every step sits inside the try, so an empty grid (CurrentRow is null) or an id
                // that won't parse ends in the generic error box instead of an unhandled
                // exception.
                try
                {
                    int fila = objVista.dgvAcProductos.CurrentRow.Index;
                    int idProductoEliminar = int.Parse(objVista.dgvAcProductos[0, fila].Value.ToString());

                    var productoDAO = new DAOProductos();
                    int eliminado = productoDAO.EliminarProducto(idProductoEliminar);

                    // A return of 1 means deleted and triggers a reload; -1 means the product is
                    // still referenced by other records; any other value shows nothing.
                    if (eliminado == 1)
                    {
                        MessageBox.Show("El producto seleccionado fue eliminado",
                                        "Proceso completado",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);

                        LlenarDataGridProductosAC();
                    }
                    else if (eliminado == -1)
                    {
                        MessageBox.Show("El producto seleccionado no pudo ser eliminado, está en uso por otros registros.",
                                       "Proceso incompleto",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ocurrió un error: " + ex.Message,
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }


            /// <summary>
            /// Runs on every change to the search text. It queries the DAO with the trimmed text
            /// and binds the grid to the returned InventarioView table.
            /// </summary>
            void BuscarProducto(object sender, EventArgs e)
            {
                if (objVista.txtBucarProducto.Text != "" || objVista.txtBucarProducto.Text != " ")
                {
                    var productoDAO = new DAOProductos();

                    DataSet data = productoDAO.ObtenerProductosBusqueda(objVista.txtBucarProducto.Text.Trim());
                    objVista.dgvAcProductos.DataSource = data.Tables["InventarioView"];
                }
                else
                {
                    MessageBox.Show("01-US. Introduzca el nombre de usuario por el que quiere buscar",
                                    "Campo vacio",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }
            }

            /// <summary>
            /// Accepts lengths 5 through 50 inclusive: 4 and 51 fail, while 5 and 50 pass.
            /// </summary>
            private bool ValidarLongitudNombreProductoAC(string nombreProductoAC)
            {
                if (nombreProductoAC.Length < 5 || nombreProductoAC.Length > 50)
                {
                    return false;
                }
                return true;
            }





        }
    }
