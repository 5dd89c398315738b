/*
 * Carries one cash movement with its transaction type id, date, concept, amount and balance,
 * reached through the names ending in 1. SaldoEfectivo1 is kept exactly as set and is never
 * computed from MontoEfectivo1 here, so whatever balance the caller sets is what is kept.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO
{
    class DTOEfectivo : dbContext
    {
        //Atributos//
        private int IdEfectivo;
        private int IdTipoTransaccion;
        private DateTime FechaEfectivo;
        private string ConceptoEfectivo;
        private decimal MontoEfectivo;
        private decimal SaldoEfectivo;

        //Métodos//
        public int IdEfectivo1 { get => IdEfectivo; set => IdEfectivo = value; }
        public int IdTipoTransaccion1 { get => IdTipoTransaccion; set => IdTipoTransaccion = value; }
        public DateTime FechaEfectivo1 { get => FechaEfectivo; set => FechaEfectivo = value; }
        public string ConceptoEfectivo1 { get => ConceptoEfectivo; set => ConceptoEfectivo = value; }
        public decimal MontoEfectivo1 { get => MontoEfectivo; set => MontoEfectivo = value; }
        public decimal SaldoEfectivo1 { get => SaldoEfectivo; set => SaldoEfectivo = value; }
    }
}
