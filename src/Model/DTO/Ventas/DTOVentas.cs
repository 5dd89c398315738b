/*
 * Carries one sale: date, income-type id, amount, concept, product id and quantity. The casing is
 * the reverse of the other DTOs, with upper-case fields and lower-case public properties, so
 * idVentas reads and writes IdVentas. montoVentas is stored as set, not derived from
 * cantidadProducto.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.Ventas
{
    class DTOVentas : dbContext
    {
        //Atributos//
        private int IdVentas;
        private DateTime FechaVentas;
        private int IdTipoIngresoVentas;
        private decimal MontoVentas;
        private string ConceptoVentas;
        private int IdProducto;
        private int CantidadProducto;

        //Métodos//
        public int idVentas { get => IdVentas; set => IdVentas = value; }
        public DateTime fechaVentas { get => FechaVentas; set => FechaVentas = value; }
        public int idTipoIngresoVentas { get => IdTipoIngresoVentas; set => IdTipoIngresoVentas = value; }
        public decimal montoVentas { get => MontoVentas; set => MontoVentas = value; }
        public string conceptoVentas { get => ConceptoVentas; set => ConceptoVentas = value; }
        public int idProducto { get => IdProducto; set => IdProducto = value; }
        public int cantidadProducto { get => CantidadProducto; set => CantidadProducto = value; }
    }
}
