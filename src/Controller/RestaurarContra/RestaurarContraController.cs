/*
 * Switches between three recovery forms inside the PanelRestaurar of a RestaurarContraVista. Each
 * button calls AbrirFormulario with a different form type, which embeds that form as a borderless
 * child filling the panel. currentForm tracks the one embedded form, so opening another type
 * closes and removes the previous one, and the panel's Tag points at whatever is shown.
 */
using DalveRo.View.RestaurarContra;
using DalveRo.View.RestaurarContra.Metodos;
using DalveRo.View.Usuario;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DalveRo.Controller.RestaurarContra
{
    class RestaurarContraController
    {

        RestaurarContraVista objRestaurar;

        Form currentForm;
        public RestaurarContraController(RestaurarContraVista vista)
        {
            objRestaurar = vista;
            objRestaurar.btnReinicioDirecto.Click += ReinicioDirecto;
            objRestaurar.btnRestaurarEmail.Click += RestaurarPorEmail;
            objRestaurar.btnRestaurarPreguntas.Click += RestaurarPreguntas;

        }
        private void ReinicioDirecto(object sender, EventArgs e)
        {
            AbrirFormulario<ReinicioDirectoVitsa>();
        }
        private void RestaurarPorEmail(object sender, EventArgs e)
        {
            AbrirFormulario<PorCorreoVista>();
        }
        private void RestaurarPreguntas(object sender, EventArgs e)
        {
            AbrirFormulario<PreguntasVista>();
        }

        /// <summary>
        /// The new() constraint lets the method build the form itself. TopLevel must be false
        /// before a Form can be added to another control's Controls collection; otherwise WinForms
        /// throws.
        /// </summary>
        private void AbrirFormulario<MiForm>() where MiForm : Form, new()    
        {
            Form formularioMostrado;
            formularioMostrado = objRestaurar.PanelRestaurar.Controls.OfType<MiForm>().FirstOrDefault();
            if (formularioMostrado == null)
            {
                formularioMostrado = new MiForm();
                formularioMostrado.TopLevel = false;
                formularioMostrado.FormBorderStyle = FormBorderStyle.None;
                formularioMostrado.Dock = DockStyle.Fill;
                formularioMostrado.Opacity = 0.75;

                // Closing and removing the old form first keeps at most one form from this method
                // in the panel. As a result, the OfType lookup above finds an instance only when
                // that same type is already showing.
                if (currentForm != null)
                {
                    currentForm.Close();
                    objRestaurar.PanelRestaurar.Controls.Remove(currentForm);
                }

                currentForm = formularioMostrado;

                objRestaurar.PanelRestaurar.Controls.Add(formularioMostrado);
                objRestaurar.PanelRestaurar.Tag = formularioMostrado;
                formularioMostrado.Show();
                formularioMostrado.BringToFront();
            }
            else
            {
                // Clicking the button of the form already shown only raises it; no new instance is
                // made.
                formularioMostrado.BringToFront();
            }
        }

    }
}
