/*
 * Carries the values of one fixed-asset entry between layers and inherits dbContext. Every
 * property is a plain get/set over its private field, so nothing is checked: a null concept or a
 * negative quantity or amount is stored as given.
 */
using System;
using DalveRo.Model.DAO;

namespace DalveRo.Model.DTO.ActivoFijo
{
    class DTOActivoFijo : dbContext
    {
        //Atributos//
        private int idActivoFijo;
        private string conceptoActivoFijo;
        private DateTime fechaActivoFijo;
        private int cantidadActivoFijo;
        private decimal montoActivoFijo;

        //Métodos//
        public int IdActivoFijo { get => idActivoFijo; set => idActivoFijo = value; }
        public string ConceptoActivoFijo { get => conceptoActivoFijo; set => conceptoActivoFijo = value; }
        public DateTime FechaActivoFijo { get => fechaActivoFijo; set => fechaActivoFijo = value; }
        public int CantidadActivoFijo { get => cantidadActivoFijo; set => cantidadActivoFijo = value; }
        public decimal MontoActivoFijo { get => montoActivoFijo; set => montoActivoFijo = value; }
    }
}
