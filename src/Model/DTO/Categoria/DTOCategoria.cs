/*
 * Holds a category's id and type; callers must use the property casing Idcategoria and
 * Tipocategoria.
 */
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.Categoria
{
    class DTOCategoria : dbContext
    {
        //Atributos//
        private int idCategoria;
        private string tipoCategoria;

        //Métodos//
        public int Idcategoria { get => idCategoria; set => idCategoria = value; }
        public string Tipocategoria { get => tipoCategoria; set => tipoCategoria = value; }
    }
}
