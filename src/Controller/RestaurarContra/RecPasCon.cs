using System;
using DalveRo.Model.DAO;
using DalveRo.Model.DAO.Usuario;
using DalveRo.Model.Entidades.DB;
using DalveRo.View;
using DalveRo.View.RestaurarContra;
using DalveRo.View.RestaurarContra.Metodos;

namespace DalveRo.Controller.RestaurarContra
{
    public class RecPasCon
    {
        //View
        PorCorreoVista objVista;

        //DataBase
        MailRec daoMailRec = new MailRec();
        DAOMetodosRestaurar dmres = new DAOMetodosRestaurar();

        public string mailRecPass(String mailUserReqMail)
        {
            return daoMailRec.mailRecPass(mailUserReqMail);
        }


    }
}
