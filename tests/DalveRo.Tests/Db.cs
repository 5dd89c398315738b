/*
 * Gives the tests direct access to the test database and to the DAO layer, outside any form.
 * Scalar runs parameterized SQL on its own connection from dbContext, and Count converts its
 * result to an int. Offline swaps the configured connection string for one that cannot connect,
 * runs a job, and puts the old string back. Usuario and Respuesta create accounts and security
 * answers with CommonClasses.sha256 applied to the plain text, and Login hashes the same way, so a
 * password given to Usuario checks true in Login.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using DalveRo.Controller.Extensiones;
using DalveRo.Model.DAO;
using Xunit;

namespace DalveRo.Tests
{
    /// <summary>Reads what a job left in the test database, and registers users through DAOUsuarios.</summary>
    static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (SqlConnection conexion = dbContext.getConnection())
            {
                var comando = new SqlCommand(sql, conexion);
                for (int i = 0; i < values.Length; i++) comando.Parameters.AddWithValue("p" + i, values[i]);
                // Returns the first column of the first row; statements that return no rows, such
                // as the DELETEs callers send through here, give null.
                return comando.ExecuteScalar();
            }
        }

        /// <summary>Runs a job while the connection string points at a port where no server listens.</summary>
        public static void Offline(Action job)
        {
            var cadena = ConfigurationManager.ConnectionStrings["DalveRo"];
            // Connection string elements loaded from the config file are read-only and throw when
            // set, so the private bool field whose name contains "readonly" is cleared by
            // reflection first; First throws if no such field exists.
            typeof(ConfigurationElement).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(f => f.FieldType == typeof(bool) && f.Name.ToLowerInvariant().Contains("readonly")).SetValue(cadena, false);
            string antes = cadena.ConnectionString;
            // Connect Timeout=2 keeps each failed connection attempt inside the job to about two
            // seconds.
            cadena.ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=DalveRo;User ID=dalvero;Password=dalvero;Encrypt=False;Connect Timeout=2";
            // The finally block restores the saved string even when the job throws, so later tests
            // reach the real database again.
            try { job(); }
            finally { cadena.ConnectionString = antes; }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null result into 0.
        /// </summary>
        public static int Count(string sql, params object[] values) => Convert.ToInt32(Scalar(sql, values));

        /// <summary>
        /// Defaults give role 1, no security questions and a fixed e-mail; only the user name,
        /// password, role, question flag and e-mail vary between callers.
        /// </summary>
        public static void Usuario(string usuario, string contra, int rol = 1, bool preguntas = false, string correo = "prueba@correo.com")
        {
            var dao = new DAOUsuarios
            {
                Usuario = usuario, Password = new CommonClasses().sha256(contra), IdCargo = rol, MetodoPreguntas = preguntas,
                Nombre = "Ana", Apellido = "Prueba", FechaNacimiento = new DateTime(1990, 5, 4), Documento = "012345678",
                Telefono = "22334455", Email = correo
            };
            // Both inserts must report 1, the account row before its personal data row; a repeated
            // user name or a failed insert stops the test here.
            Assert.Equal(1, dao.RegistrarUsuario());
            Assert.Equal(1, dao.RegistrarInfoUsuario());
        }

        public static void Respuesta(string usuario, int pregunta, string respuesta)
        {
            // The answer is hashed like a password, so the recovery form is expected to compare
            // hashes too.
            var dao = new DAOMetodosRestaurar { Usuario = usuario, IdPregunta = pregunta, Respuesta = new CommonClasses().sha256(respuesta) };
            Assert.Equal(1, dao.AgregarPreguntas());
        }

        /// <summary>Checks a password through DAOLogIn, leaving the session's user as it was.</summary>
        public static bool Login(string usuario, string contra)
        {
            // ValidarLogin can change SessionVar.Username, so the name is saved here and written
            // back afterwards; only the true or false result leaves this method.
            string sesion = SessionVar.Username;
            bool valido = new DAOLogIn { Username = usuario, Password = new CommonClasses().sha256(contra) }.ValidarLogin();
            SessionVar.Username = sesion;
            return valido;
        }
    }
}
