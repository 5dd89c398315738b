/*
 * Carries one accounts-payable entry. The private fields use the capitalised names, and the public
 * properties add a trailing 1, so callers go through IdCuentaPagar1 and the rest. CuentaVencida1
 * is only stored; nothing here derives it from the date.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.CuentasPagar
{
    class DTOCuentasPagar : dbContext
    {
        //Atributos//
        private int IdCuentaPagar;
        private string ConceptoCuentaPagar;
        private DateTime FechaCuentaPagar;
        private decimal MontoCuentaPagar;
        private bool CuentaVencida;

        //Métodos//
        public int IdCuentaPagar1 { get => IdCuentaPagar; set => IdCuentaPagar = value; }
        public string ConceptoCuentaPagar1 { get => ConceptoCuentaPagar; set => ConceptoCuentaPagar = value; }
        public DateTime FechaCuentaPagar1 { get => FechaCuentaPagar; set => FechaCuentaPagar = value; }
        public decimal MontoCuentaPagar1 { get => MontoCuentaPagar; set => MontoCuentaPagar = value; }
        public bool CuentaVencida1 { get => CuentaVencida; set => CuentaVencida = value; }
    }
}
