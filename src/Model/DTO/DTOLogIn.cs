/*
 * Holds the username and password entered at login, each stored exactly as given.
 */
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO
{
    class DTOLogIn : dbContext
    {
        //Atributos//
        private string username;
        private string password;

        //Métodos//
        public string Username { get => username; set => username = value; }
        public string Password { get => password; set => password = value; }
    }
}
