/*
 * Declares no members of its own and only inherits dbContext.
 */
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.Balance
{
    class DTOBalance : dbContext
    {
    }
}
