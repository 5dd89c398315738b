/*
 * Declares DAOEstadoResultado, a class with no members.
 */
namespace DalveRo.Model.DAO.Estado_de_Resultado
{
    class DAOEstadoResultado
    {
    }
}
