/*
 * Reads, searches, updates and deletes categories in SQL Server, showing a message box on failure
 * instead of throwing. Every method takes a connection from dbContext.getConnection(), stores it
 * on the shared command field, builds a local SqlCommand on that connection and closes it in
 * finally, so calls on one instance must not overlap. ActualizarCategoria reads its values from
 * the inherited Tipocategoria and Idcategoria properties, which must be set first, while deletion
 * and search take arguments.
 */
using DalveRo.Model.DTO.Categoria;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.Categoria
{
    class DAOCategoria : DTOCategoria
    {
        private readonly SqlCommand command = new SqlCommand();

        /// <summary>
        /// Returns every row of CategoriaView in a DataSet table of the same name, or null after
        /// showing an error if the query or connection fails.
        /// </summary>
        public DataSet ObtenerCategoria()
        {
            try
            {
                this.command.Connection = dbContext.getConnection();

                // This local command shadows the field only inside the try block; in finally the
                // name refers to the field again, whose Connection is the same object, so that
                // connection is what gets closed.
                SqlCommand command = new SqlCommand("SELECT * FROM CategoriaView", this.command.Connection);
                command.ExecuteNonQuery();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "CategoriaView");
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
        /// Returns rows deleted (1 for an existing id, 0 for an unknown id), or -1 both when the
        /// category is still used and when an error occurs, so callers can't tell those two apart
        /// by the result.
        /// </summary>
        public int EliminarCategoria(int Idcategoria)
        {
            try
            {
                command.Connection = dbContext.getConnection();

                // Verificar si la categoría está siendo utilizada en Inventario
                SqlCommand checkCommand = new SqlCommand("SELECT COUNT(*) FROM Inventario WHERE IdCategoria = @param1", this.command.Connection);
                checkCommand.Parameters.AddWithValue("param1", Idcategoria);
                // COUNT(*) comes back as an int, so the direct cast holds; e.g. a category used on
                // 3 inventory rows gives 3 and returns before the DELETE is ever built.
                int count = (int)checkCommand.ExecuteScalar();

                if (count > 0)
                {
                    MessageBox.Show("No se puede eliminar la categoría porque está siendo utilizada en el inventario.",
                                     "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1; // Retorna un valor negativo para indicar que no se eliminó
                }

                // Si no está siendo utilizada, eliminar la categoría
                SqlCommand deleteCommand = new SqlCommand("DELETE FROM Categoria WHERE IdCategoria = @param1", this.command.Connection);
                deleteCommand.Parameters.AddWithValue("param1", Idcategoria);
                return deleteCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo eliminar la Categoria, verifique su conexión a internet o que los servicios estén activos",
                                 "Error de inserción", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            finally
            {
                if (command.Connection != null && command.Connection.State == System.Data.ConnectionState.Open)
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Renames the category whose id is in the inherited Idcategoria property; returns rows
        /// changed, 0 when the id matches nothing, -1 after an error message.
        /// </summary>
        public int ActualizarCategoria()
        {
            try
            {
                command.Connection = dbContext.getConnection();

                SqlCommand sqlCommand = new SqlCommand("UPDATE Categoria SET TipoCategoria = @param1 WHERE IdCategoria = @param2",
                    this.command.Connection);
                sqlCommand.Parameters.AddWithValue("param1", Tipocategoria);
                sqlCommand.Parameters.AddWithValue("param2", Idcategoria);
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
        /// Searches InventarioView, not a category table, keeping rows whose Categoria contains
        /// valor anywhere; e.g. "ida" matches both "Bebidas" and "Comida". Null becomes "", giving
        /// the pattern '%%', which matches every non-null Categoria. Because valor is joined into
        /// the LIKE pattern, any % or _ it contains still act as wildcards.
        /// </summary>
        public DataSet ObtenerCategoriaBusqueda(string valor)
        {
            try
            {
                this.command.Connection = dbContext.getConnection();
                SqlCommand command = new SqlCommand("SELECT * FROM InventarioView WHERE Categoria LIKE '%' + @valor + '%'", this.command.Connection);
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
