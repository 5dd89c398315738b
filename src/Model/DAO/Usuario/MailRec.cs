/*
 * Sends a recovery PIN by email. It looks the user up in UsuariosView, generates a PIN with the
 * inherited PinGenerator, keeps it in recPin and Usuario, and mails it through SuppMail. It
 * returns text for the user, naming the address or giving an error line.
 */
using DalveRo.MailServ;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace DalveRo.Model.DAO.Usuario
{
    class MailRec : RecMail
    {
        public string recPin; // Ultimo PIN enviado, para el usuario en Usuario

        public string mailRecPass(string usuario)
        {
            using (SqlConnection conexion = dbContext.getConnection()) // Al salir cierra la conexion y el lector
            {
                SqlCommand command = new SqlCommand("SELECT * FROM UsuariosView WHERE Usuario = @user", conexion);
                command.Parameters.AddWithValue("user", usuario);
                SqlDataReader info = command.ExecuteReader();
                // Only the first matching row is used. With no row, nothing is generated or sent
                // and recPin keeps its earlier value.
                if (info.Read())
                {
                    // Columns are read by position (6 and 7 for the name, 11 for the address), so
                    // the view's column order must stay fixed.
                    string person = info.GetString(6) + " " + info.GetString(7);

                    // Pin a enviar
                    recPin = PinGenerator();
                    Usuario = usuario;
                    string mailDest = info.GetString(11);

                    SuppMail sendRecMail = new SuppMail();
                    sendRecMail.sendMail("SISTEMA MFM: PIN Para Recuperación", "Hola, " + person + ", este es su PIN para recuperar su contraseña:\n" + recPin + "\n Tras ingresar el anterior, por favor, siga el proceso y cambie su contraseña." + "\nAtte:\nSistema Micro Floral Manage (Este es un mensaje automatizado)", mailDest);
                    return "Enviamos un PIN al correo:\n" + mailDest + "\nPor favor, revisa tu Email.";
                }
                else
                {
                    return "Error MA-01:\nLo sentimos, no pudimos enviar la recuperación a tu correo. Intenta otro método.";
                }
            }
         
        }
    }


}
