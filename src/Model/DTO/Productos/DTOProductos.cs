/*
 * Holds a product's id, name and category id, each stored as given, under the casing Idproducto,
 * Nombreproducto and Idcategoria.
 */
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.Productos
{
    class DTOProductos : dbContext
    {
        //Atributos//
        private int idProducto;
        private string nombreProducto;
        private int idCategoria;

        //Métodos//
        public int Idproducto { get => idProducto; set => idProducto = value; }
        public string Nombreproducto { get => nombreProducto; set => nombreProducto = value; }
        public int Idcategoria { get => idCategoria; set => idCategoria = value; }
    }
}
