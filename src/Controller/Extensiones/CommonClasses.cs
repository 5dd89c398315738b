/*
 * Holds shared helpers: a Gdi32 import that builds a rounded-rectangle window region, and a
 * SHA-256 routine that turns a string into a lowercase hex digest. The first-use controller hashes
 * the new password with it before storing it.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using DalveRo.Model.DAO;
using DalveRo.View;
using System.Data;
using DalveRo.View.LogIn;
using DalveRo.View.RestaurarContra.Metodos;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows;

namespace DalveRo.Controller.Extensiones
{
    internal class CommonClasses
    {
        /// <summary>
        /// CreateRoundRectRgn returns a GDI region handle. The caller is responsible for that
        /// handle.
        /// </summary>
        [DllImport("Gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(
    int nLeftRect,      //X-coordinate of upper-left corner
    int nTopRect,       //Y-coordinate of upper-left corner
    int nRightRect,     //X-coordinate of lower-right corner
    int nBottomRect,    //Y-coordinate of lower-right corner
    int nWidthEllipse,  //Width of rounded corner
    int nHeightEllipse //Height of rounded corner
);

        public string sha256(string rawData)
        {
            // The using block disposes the hash object once the digest is built.
            using (SHA256 sha256Hash = SHA256.Create())
            {
                // Convertir la cadena de entrada a un arreglo de bytes y calcular el hash
                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));
                // Convertir el arreglo de bytes resultante a una cadena hexadecimal
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // The "x2" format writes each byte as two lowercase hex digits, so byte 10
                    // becomes "0a". The 32-byte SHA-256 result always yields 64 characters.
                    builder.Append(bytes[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }


    }
}
