/*
 * Carries one expense entry: id, date, concept and amount, reached through the properties ending
 * in 1. The amount is a decimal stored as given, with no sign or range check.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.Gastos
{
    class DTOAdminGastos : dbContext
    {
        //Atributos//
        private int IdGastos;
        private DateTime FechaGastos;
        private string ConceptoGasto;
        private decimal MontoGasto;

        //Métodos//
        public int IdGastos1 { get => IdGastos; set => IdGastos = value; }
        public DateTime FechaGastos1 { get => FechaGastos; set => FechaGastos = value; }
        public string ConceptoGasto1 { get => ConceptoGasto; set => ConceptoGasto = value; }
        public decimal MontoGasto1 { get => MontoGasto; set => MontoGasto = value; }
    }
}
