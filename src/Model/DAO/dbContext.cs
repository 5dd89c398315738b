using System.Configuration;
using System.Data.SqlClient;

namespace DalveRo.Model.DAO
{
    /// <summary>
    /// Conexion a la base de datos, con la cadena "DalveRo" de App.config.
    /// </summary>
    class dbContext
    {
        public static SqlConnection getConnection()
        {
            try
            {
                SqlConnection conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["DalveRo"].ConnectionString);
                conexion.Open();
                return conexion;
            }
            catch (SqlException) { return null; } // Sin conexion al servidor
        }
    }
}
