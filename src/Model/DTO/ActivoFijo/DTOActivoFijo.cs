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

        //Métodos// (RegistrarActivoFijo y ActualizarActivoFijo escriben la cantidad y el monto con otra mayuscula: un solo valor)
        public int IdActivofijo { get => idActivoFijo; set => idActivoFijo = value; }
        public string ConceptoActivofijo { get => conceptoActivoFijo; set => conceptoActivoFijo = value; }
        public DateTime FechaActivofijo { get => fechaActivoFijo; set => fechaActivoFijo = value; }
        public int CantidadActivoFijo { get => cantidadActivoFijo; set => cantidadActivoFijo = value; }
        public int CantidadActivofijo { get => cantidadActivoFijo; set => cantidadActivoFijo = value; }
        public decimal MontoActivoFijo { get => montoActivoFijo; set => montoActivoFijo = value; }
        public decimal MontoActivofijo { get => montoActivoFijo; set => montoActivoFijo = value; }
    }
}
