/*
 * Holds the values for restoring access: user name, password, the chosen question id and its
 * answer. All are stored as given, and the answer is not compared here.
 */
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO
{
    class DTOMetodosRestaurar : dbContext
    {
        //Atributos//
        private string usuario;
        private string password;
        private int idPregunta;
        private string respuesta;

        //Métodos//
        public string Usuario { get => usuario; set => usuario = value; }
        public string Password { get => password; set => password = value; }
        public int IdPregunta { get => idPregunta; set => idPregunta = value; }
        public string Respuesta { get => respuesta; set => respuesta = value; }
    }
}
