/*
 * Drives PIN-based password recovery on a PorCorreoVista. EnviarPin passes the trimmed user name
 * to MailRec.mailRecPass and shows the returned text in lblMensaje, and any exception is reported
 * in a message box. ComprobarPin then reads recPin and Usuario from that same MailRec instance, so
 * whatever mailRecPass leaves on daoMailRec is what the check sees.
 */
using System;
using System.Windows.Forms;
using DalveRo.Model.DAO;
using DalveRo.Model.DAO.Usuario;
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

        public RecPasCon(PorCorreoVista vista)
        {
            objVista = vista;
            objVista.btnEnviar.Click += EnviarPin;
            objVista.btnComprobarPin.Click += ComprobarPin;
        }

        public string mailRecPass(String usuario)
        {
            return daoMailRec.mailRecPass(usuario);
        }

        void EnviarPin(object sender, EventArgs e)
        {
            try
            {
                objVista.lblMensaje.Text = mailRecPass(objVista.txtUsuario.Text.Trim());
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        void ComprobarPin(object sender, EventArgs e)
        {
            // While recPin is null every PIN is rejected. On a match, the new-password dialog
            // opens prefilled with the user name kept on daoMailRec, and this view closes once
            // that dialog returns, whatever its result.
            if (daoMailRec.recPin != null && objVista.txtPin.Text.Trim() == daoMailRec.recPin)
            {
                NewPasswordVista objNueva = new NewPasswordVista();
                objNueva.txtUsuario.Text = daoMailRec.Usuario;
                objNueva.ShowDialog();
                objVista.Close();
            }
            else
            {
                MessageBox.Show("El PIN ingresado no es el que enviamos a su correo", "PIN Incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


    }
}
