/*
 * Reads, searches, updates and deletes products, and lists categories for them, in SQL Server.
 * Each method stores a connection from dbContext.getConnection() on the shared command field, runs
 * a local command on it and closes it in finally. Deletion is refused while the product appears in
 * Inventario or Ventas, and ActualizarProducto takes its values from the inherited Nombreproducto,
 * Idcategoria and Idproducto properties. Failures show a message box and return null or -1.
 */
using DalveRo.Model.DTO.Productos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.Productos
{
    class DAOProductos : DTOProductos
    {
        private readonly SqlCommand command = new SqlCommand();
        /// <summary>
        /// Returns all of ProductoView in a table of that name; on error shows a fixed message
        /// without the exception text and returns null.
        /// </summary>
        public DataSet ObtenerProducto()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                // The local command shadows the field only inside try; finally refers to the
                // field, whose Connection is this same connection.
                SqlCommand command = new SqlCommand("SELECT * FROM ProductoView", this.command.Connection);
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "ProductoView");
                return dataSet;

            }
            catch (Exception)
            {
                MessageBox.Show("Error al obtener los proveedor, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error de ejecución", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        } 
        /// <summary>
        /// Returns only IdCategoria and TipoCategoria from the Categoria table in a DataSet table
        /// named Categoria, or null after an error message.
        /// </summary>
        public DataSet ObtenerCategoria()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                SqlCommand command = new SqlCommand("SELECT IdCategoria, TipoCategoria FROM Categoria", this.command.Connection);
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "Categoria");
                return dataSet;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener los autores, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error de ejecución", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Gives the product named by Idproducto a new name and category; returns rows changed, 0
        /// for an unknown id, or -1 after an error message.
        /// </summary>
        public int ActualizarProducto()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand sqlCommand = new SqlCommand("UPDATE Productos SET NombreProducto = @param1, IdCategoria = @param2 WHERE IdProducto = @param3",
                    this.command.Connection);
                sqlCommand.Parameters.AddWithValue("param1", Nombreproducto);
                sqlCommand.Parameters.AddWithValue("param2", Idcategoria);
                sqlCommand.Parameters.AddWithValue("param3", Idproducto);
                return sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo actualizar la información de libro, verifique su conexión a internet o que los servicios esten activos",
                    "Error de inserción", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                command.Connection?.Close();
            }
        }
        /// <summary>
        /// Uses the IdProducto argument, not the inherited Idproducto property. Returns 1 or 0 for
        /// the delete, or -1 both when the product is still referenced and on error.
        /// </summary>
        public int EliminarProducto(int IdProducto)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // Verificar si el producto está siendo utilizado en Inventario
                SqlCommand checkInventarioCommand = new SqlCommand("SELECT COUNT(*) FROM dbo.Inventario WHERE IdProducto = @param1", this.command.Connection);
                checkInventarioCommand.Parameters.AddWithValue("param1", IdProducto);
                // Both counts are read before deciding; e.g. 0 inventory rows and 2 sales rows
                // still block the delete, since either count above zero is enough.
                int inventarioCount = (int)checkInventarioCommand.ExecuteScalar();

                // Verificar si el producto está siendo utilizado en Ventas
                SqlCommand checkVentasCommand = new SqlCommand("SELECT COUNT(*) FROM dbo.Ventas WHERE IdProducto = @param1", this.command.Connection);
                checkVentasCommand.Parameters.AddWithValue("param1", IdProducto);
                int ventasCount = (int)checkVentasCommand.ExecuteScalar();

                if (inventarioCount > 0 || ventasCount > 0)
                {
                    MessageBox.Show("No se puede eliminar el producto porque está siendo utilizado en el inventario o en ventas.",
                                     "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                }

                // Si no está siendo utilizado, eliminar el producto
                SqlCommand deleteCommand = new SqlCommand("DELETE FROM dbo.Productos WHERE IdProducto = @param1", this.command.Connection);
                deleteCommand.Parameters.AddWithValue("param1", IdProducto);
                return deleteCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo eliminar el producto, verifique su conexión a internet o que los servicios estén activos",
                                 "Error de inserción", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                // Closes only an open connection; the other methods call Close through ?. instead,
                // which SqlConnection also allows on an already closed connection, so both forms
                // end the same way.
                if (command.Connection != null && command.Connection.State == System.Data.ConnectionState.Open)
                {
                    command.Connection.Close();
                }
            }
        }
        /// <summary>
        /// Searches InventarioView, keeping rows whose Producto contains valor anywhere; e.g.
        /// "late" matches both "Chocolate" and "Platero". Null becomes "", matching every non-null
        /// Producto, and any % or _ in valor act as wildcards.
        /// </summary>
        public DataSet ObtenerProductosBusqueda(string valor)
        {
            try
            {
                this.command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM InventarioView WHERE Producto LIKE '%' + @valor + '%'", this.command.Connection);
                command.Parameters.AddWithValue("valor", valor ?? "");
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "InventarioView");
                return dataSet;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion",
                    "Proceso Interrumpido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            finally
            {
                command.Connection?.Close();
            }

        }
    }
}
