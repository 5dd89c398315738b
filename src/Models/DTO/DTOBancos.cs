/*
 * Holds the values of one Bancos row in private fields with public properties, which DAOBancos
 * reads as query parameters. The getConnection that DAOBancos uses is inherited through the
 * dbContext base.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Models.DTO
{
    class DTOBancos : dbContext
    {
        //Atributos//
        private int IdBanco;

        private int IdCuentaBancaria;

        private int IdTipoCuenta;

        private int IdTipoTransaccion;

        private string ConceptoBanco;
        /// <summary>
        /// Stays DateTime.MinValue until Fecha is set, and that is the value the insert or update
        /// then sends.
        /// </summary>
        private DateTime FechaBanco;

        /// <summary>
        /// A signed amount: positive and negative values both feed the SUM that produces the
        /// balance.
        /// </summary>
        private decimal MontoBanco;

        //Métodos//
        public int BancoId { get => IdBanco; set => IdBanco = value; }
        public int IdCuentas { get => IdCuentaBancaria; set => IdCuentaBancaria = value; }
        public int IdTipoCuentas { get => IdTipoCuenta; set => IdTipoCuenta = value; }
        public int IdTipoTransacciones { get => IdTipoTransaccion; set => IdTipoTransaccion = value; }
        public string Concepto { get => ConceptoBanco; set => ConceptoBanco = value; }
        public DateTime Fecha { get => FechaBanco; set => FechaBanco = value; }
        public decimal Monto { get => MontoBanco; set => MontoBanco = value; }
    }
}
