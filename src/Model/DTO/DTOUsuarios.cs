/*
 * Carries one user's account data together with personal data, using plain get/set properties over
 * private fields with no validation. IdUsuario and IdInfodelUsuario are separate ids, and
 * MetodoPreguntas is a flag stored as given.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO
{
    class DTOUsuarios : dbContext
    {
        //Atributos//
        private int idUsuario;
        private string usuario;
        private string password;
        private int idCargo;
        private bool metodoPreguntas;
        private string nombre;
        private string apellido;
        private DateTime fechaNacimiento;
        private string documento;
        private string telefono;
        private string email;
        private int idInfodelUsuario;

        //Métodos//
        public int IdUsuario { get => idUsuario; set => idUsuario = value; }
        public string Usuario { get => usuario; set => usuario = value; }
        public string Password { get => password; set => password = value; }
        /// <summary>
        /// IdCargo and the other int ids default to 0 when never set, so a caller cannot tell an
        /// unset id from a real 0.
        /// </summary>
        public int IdCargo { get => idCargo; set => idCargo = value; }
        public bool MetodoPreguntas { get => metodoPreguntas; set => metodoPreguntas = value; }
        public string Nombre { get => nombre; set => nombre = value; }
        public string Apellido { get => apellido; set => apellido = value; }
        /// <summary>
        /// FechaNacimiento defaults to DateTime.MinValue until set, so an unset birth date never
        /// reads as null.
        /// </summary>
        public DateTime FechaNacimiento { get => fechaNacimiento; set => fechaNacimiento = value; }
        public string Documento { get => documento; set => documento = value; }
        public string Telefono { get => telefono; set => telefono = value; }
        public string Email { get => email; set => email = value; }
        public int IdInfodelUsuario { get => idInfodelUsuario; set => idInfodelUsuario = value; }
    }
}
