/*
 * Base for PIN recovery: it generates numeric PINs of a fixed digit count from a cryptographic
 * random source.
 */
using DalveRo.MailServ;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;
using DalveRo.Model.DTO;
using System.Data;
using DalveRo.Controller.Extensiones;

namespace DalveRo.Model.DAO.Usuario
{
    class RecMail : DTOMetodosRestaurar
    {
        private readonly SqlCommand Command = new SqlCommand();

        public string PinGenerator(int length = 4)
        {
            byte[] tokenBuffer = new byte[4];
            using (RNGCryptoServiceProvider cryptoRng = new RNGCryptoServiceProvider())
            {
                cryptoRng.GetBytes(tokenBuffer);
            }
                // Four random bytes form a uint, which is reduced modulo 10^length and
                // zero-padded. For example, 123456789 gives "6789" and 70007 gives "0007".
                return (BitConverter.ToUInt32(tokenBuffer, 0) % (uint)Math.Pow(10, length)).ToString("D" + length);
        }

       

    }




}
