/*
 * Data access for sales: it loads and searches the VentasView list, loads products, sale types and
 * inventory for combo boxes, and inserts, updates and deletes rows in Ventas. The sale values come
 * from the inherited DTOVentas fields, so the caller fills them before each call. Each method
 * points the shared command field at a connection from dbContext, runs its own SqlCommand, and
 * closes the connection in finally. Failures show a message box with the exception text and a
 * caption code unique to each method, then return null or -1.
 */
using System;
using DalveRo.Model.DTO.Ventas;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace DalveRo.Model.DAO.Ventas
{
    class DAOVentas : DTOVentas
    {
        // Conexion a la base de datos
        private SqlCommand command = new SqlCommand();

        // Metodo de carga de filas datagridview
        public DataSet ObtenerVentas()
        {

            //Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                // The connection is stored on the field so the finally block can close it whether
                // the query succeeds or throws.
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM VentasView", command.Connection);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsVentas = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                // Rows go into a DataSet table named VentasView; callers must read it by that name
                // and check for null first.
                SqlData.Fill(DsVentas, "VentasView"); // Buscamos los registros en la tabla 
                return DsVentas;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener la información, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 01-VE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // null tells the caller there is nothing to bind; the message has already
                // appeared.
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }

        }

        // Metodo para obtener productos para los Combobox
        public DataSet getcmbProducto()
        {
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Loads every Productos column, so the combo box can pick its display and value
                // columns from the full row.
                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM Productos", command.Connection);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsCombo = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                // The table name Productos is how callers find these rows in the DataSet.
                SqlData.Fill(DsCombo, "Productos"); // Buscamos los registros en la tabla 
                return DsCombo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener los productos disponibles, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 02-VE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        public DataSet getcmbCat()
        {
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Loads all sale types into a table named TipoIngresoVentas.
                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM TipoIngresoVentas", command.Connection);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsCombo = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsCombo, "TipoIngresoVentas"); // Buscamos los registros en la tabla 
                // With no rows in TipoIngresoVentas, the DataSet still has the table, but it is
                // empty.
                return DsCombo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener las categorías de venta, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 03-VE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        public DataSet getcmbInv()
        {
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Loads all Inventario rows into a table of the same name.
                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM Inventario", command.Connection);
                SqlCommand.ExecuteNonQuery();
                // The adapter reuses the same command, so Fill runs the query on the connection
                // the field holds.
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsCombo = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsCombo, "Inventario"); // Buscamos los registros en la tabla 
                return DsCombo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Error al obtener las categorías de venta, verifique su conexión a internet o que el acceso al servidor o base de datos esten activos",
                    "Error 04-VE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Metodo de Guardar
        public int RegistrarVenta()
        
        {
          
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Columns are named explicitly, so the insert does not depend on the table's
                // column order. IdVentas is left out, so its value comes from the database side.
                SqlCommand SqlCommand = new SqlCommand("INSERT INTO Ventas (FechaVentas, IdTipoIngresoVentas, MontoVentas, ConceptoVentas, IdProducto, CantidadProducto) VALUES (@fecv, @idtiv, @mov, @conv, @idp, @canp)", command.Connection);
                SqlCommand.Parameters.AddWithValue("fecv", fechaVentas);
                SqlCommand.Parameters.AddWithValue("idtiv", idTipoIngresoVentas);
                SqlCommand.Parameters.AddWithValue("mov", montoVentas);
                SqlCommand.Parameters.AddWithValue("conv", conceptoVentas);
                SqlCommand.Parameters.AddWithValue("idp", idProducto);
                SqlCommand.Parameters.AddWithValue("canp", cantidadProducto);

                // Returns 1 on success, or -1 after the message box on any exception, such as a
                // value the column type rejects.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " No se pudo registrar la información en ventas, verifique su conexión a internet o que los servicios esten activos.",
                    "Error 05-VE", MessageBoxButtons.OK, MessageBoxIcon.Error); ;
                // -1 keeps failures apart from a successful count of 1.
                return -1;
            }
            finally
            {
                // The return value is computed before this close runs, so the count is kept even
                // though the connection closes.
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        // Metodo para obtener datos de busqueda
        public DataSet ObtenerVentasBusqueda(string valor)
        {

            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion

                // Searches only the Concepto column of VentasView; the value is passed as a
                // parameter and wrapped in % on the server.
                SqlCommand SqlCommand = new SqlCommand("SELECT * FROM VentasView WHERE Concepto LIKE '%' + @valor + '%'", command.Connection);
                // Null becomes empty, so LIKE '%%' returns every sale with a non-null Concepto.
                // For example, 'rosa' matches 'Ramo de rosas'.
                SqlCommand.Parameters.AddWithValue("valor", valor ?? string.Empty);
                SqlCommand.ExecuteNonQuery();
                SqlDataAdapter SqlData = new SqlDataAdapter(SqlCommand);

                DataSet DsVentas = new DataSet(); // Para obtener solamente los datos de la base de datos, en este caso un clon.

                SqlData.Fill(DsVentas, "VentasView"); // Buscamos los registros en la tabla llamada
                return DsVentas;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Error al obtener los datos revise si hay un error en los datos o en la conexion", "Error 06-VE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                command.Connection?.Close();  // Cerramos la conexion
            }

        }

        // Metodo de Eliminar
        public int EliminarVenta()
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Deletes the sale whose IdVentas equals idVentas.
                SqlCommand SqlCommand = new SqlCommand("DELETE Ventas WHERE IdVentas = @id", command.Connection);
                SqlCommand.Parameters.AddWithValue("id", idVentas);
                // Returns 1 when the sale existed, 0 when the id matched nothing, and -1 after the
                // message box on failure.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "No se pudo eliminar la información, verifique su conexión a internet o que el acceso al servidor o base de datos estén activos", "Error 07-VE",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }

        //  Metodo de Actualizar
        public int ActualizarVenta()
        {
            // Creamos un try and cath, para detectar si hay errores "exepciones"
            try
            {
                command.Connection = dbContext.getConnection(); // LLamamos a la conexion
                // Rewrites all six sale fields at once, so every inherited field must hold the
                // current value, not only the changed ones.
                SqlCommand SqlCommand = new SqlCommand("UPDATE Ventas SET FechaVentas = @param1, IdTipoIngresoVentas = @param2, MontoVentas = @param3, ConceptoVentas = @param4, IdProducto = @param5, CantidadProducto = @param6 WHERE IdVentas = @param7", command.Connection);
                SqlCommand.Parameters.AddWithValue("param1", fechaVentas);
                SqlCommand.Parameters.AddWithValue("param2", idTipoIngresoVentas);
                SqlCommand.Parameters.AddWithValue("param3", montoVentas);
                SqlCommand.Parameters.AddWithValue("param4", conceptoVentas);
                SqlCommand.Parameters.AddWithValue("param5", idProducto);
                SqlCommand.Parameters.AddWithValue("param6", cantidadProducto);
                // idVentas selects the row; param1 to param6 line up with the SET list in the same
                // order.
                SqlCommand.Parameters.AddWithValue("param7", idVentas);

                // Returns the rows changed: 0 means no sale has that IdVentas, and -1 means an
                // exception that was already reported.
                return SqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "No se pudo actualizar la información, verifique su conexión a internet o que el acceso al servidor o base de datos estén activos", "Error 08-VE",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            finally
            {
                command.Connection?.Close(); // Cerramos la conexion
            }
        }


    }
}
