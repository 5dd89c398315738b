/*
 * Backs the security-question form, which serves two purposes: recovering a password by answering
 * stored questions, and registering new questions and answers for a user. For recovery,
 * BuscarUsuario confirms through DAOMetodosRestaurar that the user has questions, then locks the
 * username and fills the three combos with that user's questions. ComprobarRespuestas then checks
 * each chosen question and hashed answer in turn and, when all three match, opens the new-password
 * form. For registration, enabling btnAgregar loads the full question catalog into the combos, and
 * AgregarRespuestas stores three question and hashed-answer pairs one at a time. Answers are
 * always trimmed and passed through the shared sha256 helper before any check or insert.
 */
using DalveRo.Controller.Extensiones;
using DalveRo.Model.DAO;
using DalveRo.View.RestaurarContra;
using DalveRo.View.RestaurarContra.Metodos;
using System;
using System.Data;
using System.Windows.Forms;

namespace DalveRo.Controller.RestaurarContra.Metodos
{
    class PreguntasController
    {
        /// <summary>
        /// The form shared by all handlers; its combos and text boxes hold the state of both flows.
        /// </summary>
        PreguntasVista objPreguntas;
       public PreguntasController(PreguntasVista vista)
        {
            objPreguntas = vista;
            objPreguntas.btnBuscar.Click += BuscarUsuario;
            objPreguntas.btnComprobar.Click += ComprobarRespuestas;
            // Subscribed to EnabledChanged, not Click, so the catalog reloads whenever the add
            // button is enabled or disabled. The reload replaces any user-specific questions that
            // BuscarUsuario bound.
            objPreguntas.btnAgregar.EnabledChanged += LlenarCombos;
            objPreguntas.btnAgregar.Click += AgregarRespuestas;
        }

        /// <summary>
        /// The username is trimmed before lookup. If ComprobarPreguntas returns false, the form
        /// stays as it was and only the message appears.
        /// </summary>
        void BuscarUsuario (object sender ,EventArgs e)
        {
            DAOMetodosRestaurar estadoValidadoPre = new DAOMetodosRestaurar();
            estadoValidadoPre.Usuario = objPreguntas.txtUsuario.Text.Trim();
            
            if (estadoValidadoPre.ComprobarPreguntas())
            {
                // The answer panel opens only now. Making the username read-only and disabling
                // search pin the user whose answers will later be checked.
                objPreguntas.panelPreguntas.Enabled = true;
                objPreguntas.txtUsuario.ReadOnly = true;
                objPreguntas.btnBuscar.Enabled = false;

                estadoValidadoPre.Usuario = objPreguntas.txtUsuario.Text.Trim();
                // Each combo gets its own DataSet from a separate query. Binding all three to one
                // table would share a CurrencyManager, so choosing a question in one combo would
                // move the other two with it.
                DataSet datosTabla1 = estadoValidadoPre.ObtenerPreguntasUsuario();
                objPreguntas.cmbPregunta1.DataSource = datosTabla1.Tables["PreguntasUsuario"];
                objPreguntas.cmbPregunta1.DisplayMember = "ConceptoPregunta";
                objPreguntas.cmbPregunta1.ValueMember = "IdPreguntas";

                DataSet datosTabla2 = estadoValidadoPre.ObtenerPreguntasUsuario();
                objPreguntas.cmbPregunta2.DataSource = datosTabla2.Tables["PreguntasUsuario"];
                objPreguntas.cmbPregunta2.DisplayMember = "ConceptoPregunta";
                objPreguntas.cmbPregunta2.ValueMember = "IdPreguntas";

                DataSet datosTabla3 = estadoValidadoPre.ObtenerPreguntasUsuario();
                objPreguntas.cmbPregunta3.DataSource = datosTabla3.Tables["PreguntasUsuario"];
                objPreguntas.cmbPregunta3.DisplayMember = "ConceptoPregunta";
                objPreguntas.cmbPregunta3.ValueMember = "IdPreguntas";

            }
            else
            {
                MessageBox.Show("01-PR. No posee preguntas de recuperacion de contraseñe. Seleccione otro metodo de recuperacion de contraseña", 
                                "Proceso inexistente", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Loads the general Preguntas table rather than the user's own questions. It runs once per
        /// combo, for the same reason of independent selection as in BuscarUsuario.
        /// </summary>
        void LlenarCombos(object sender , EventArgs e)
        {

            DAOMetodosRestaurar preDAO = new DAOMetodosRestaurar();
            DataSet datosTabla1 = preDAO.ObtenerPreguntas();

            objPreguntas.cmbPregunta1.DataSource = datosTabla1.Tables["Preguntas"];
            objPreguntas.cmbPregunta1.DisplayMember = "ConceptoPregunta";
            objPreguntas.cmbPregunta1.ValueMember = "IdPreguntas";

            DataSet datosTabla2 = preDAO.ObtenerPreguntas();

            objPreguntas.cmbPregunta2.DataSource = datosTabla2.Tables["Preguntas"];
            objPreguntas.cmbPregunta2.DisplayMember = "ConceptoPregunta";
            objPreguntas.cmbPregunta2.ValueMember = "IdPreguntas";

            DataSet datosTabla3 = preDAO.ObtenerPreguntas();

            objPreguntas.cmbPregunta3.DataSource = datosTabla3.Tables["Preguntas"];
            objPreguntas.cmbPregunta3.DisplayMember = "ConceptoPregunta";
            objPreguntas.cmbPregunta3.ValueMember = "IdPreguntas";

        }

        void ComprobarRespuestas(object sender , EventArgs e)
        {


            // IsNullOrEmpty is checked on the raw text, so an answer made only of spaces passes
            // here and is then trimmed to an empty string before hashing. Each combo must also
            // display a question, or its Text is empty and the check fails.
            if (!string.IsNullOrEmpty(objPreguntas.txtRespuesta1.Text) 
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta2.Text)
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta3.Text) 
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta1.Text)
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta1.Text) 
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta2.Text)
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta3.Text) 
                && !string.IsNullOrEmpty(objPreguntas.txtUsuario.Text)
                )
            {
                DAOMetodosRestaurar estadoValidado = new DAOMetodosRestaurar();

                CommonClasses codificador = new CommonClasses();

                estadoValidado.Usuario = objPreguntas.txtUsuario.Text.Trim();

                // SelectedValue is the IdPreguntas of the bound row. The same DAO object is reused
                // for all three checks, and only IdPregunta and Respuesta change between calls.
                estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta1.SelectedValue;

                estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta1.Text.Trim());
                // Checks stop at the first wrong answer, and the message names which one failed.
                // Answers two and three are never checked until the first one matches.
                if (estadoValidado.ComprobarRespuesta())
                {

                    // Duplicates are detected by comparing the displayed question text, and only
                    // after the earlier answer was accepted. If questions 1 and 2 are the same,
                    // answer 1 is still checked first, and the duplicate message appears only if
                    // that answer was correct.
                    if (objPreguntas.cmbPregunta2.Text != objPreguntas.cmbPregunta1.Text)
                    {
                        estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta2.SelectedValue;
                        estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta2.Text.Trim());
                        if (estadoValidado.ComprobarRespuesta())
                        {

                            // Question 3 must differ from both earlier questions. Since 1 and 2
                            // are already known to differ, passing this test makes all three
                            // distinct.
                            if (objPreguntas.cmbPregunta3.Text != objPreguntas.cmbPregunta2.Text
                                && objPreguntas.cmbPregunta3.Text != objPreguntas.cmbPregunta1.Text)
                            {

                                estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta3.SelectedValue;
                                estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta3.Text.Trim());
                                if (estadoValidado.ComprobarRespuesta())
                                {
                                    MessageBox.Show("Todas las respuesta fueron correctas",
                                            "Proceso completado",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);

                                    // The new-password form gets the username prefilled.
                                    // ShowDialog blocks until that form closes, and only then does
                                    // this form close.
                                    NewPasswordVista objNueva = new NewPasswordVista();
                                    objNueva.txtUsuario.Text = objPreguntas.txtUsuario.Text;
                                    objNueva.ShowDialog();
                                    objPreguntas.Close();

                                }
                                else
                                {
                                    MessageBox.Show("05-PR. La Tercer respuesta fue incorrecta. Revise que la Respuesta sea la correcta a la pregunta",
                                                  "Respuesta Incorrecta",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Hand);
                                }
                            }else
                            {
                                MessageBox.Show("07-PR. No puede repetir las preguntas",
                                                "Pregunta Repetida",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);
                            }
                        }else
                        {
                            MessageBox.Show("04-PR. La segunda respuesta fue incorrecta. Revise que la Respuesta sea la correcta a la pregunta",
                                          "Respuesta Incorrecta",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Hand);
                        }
                    }else
                    {
                        MessageBox.Show("07-PR. No puede repetir las preguntas",
                                         "Pregunta Repetida",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Hand);
                    }
                }else
                {
                    MessageBox.Show("03-PR. La primer respuesta fue incorrecta. Revise que la Respuesta sea la correcta a la pregunta",
                                   "Respuesta Incorrecta",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Hand);

                   
                }

            }
            else
            {
                MessageBox.Show("02-PR. Llene todos los campos para completar el proceso", 
                                "Proceso interrumpido",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }


        }


        /// <summary>
        /// Unlike ComprobarRespuestas, this handler runs both duplicate-question tests before
        /// anything is written, so a repeated question stores nothing at all.
        /// </summary>
        void AgregarRespuestas(object sender , EventArgs e)
        {


            if (!string.IsNullOrEmpty(objPreguntas.txtRespuesta1.Text)
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta2.Text)
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta3.Text)
                && !string.IsNullOrEmpty(objPreguntas.txtRespuesta1.Text)
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta1.Text)
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta2.Text)
                && !string.IsNullOrEmpty(objPreguntas.cmbPregunta3.Text)
                && !string.IsNullOrEmpty(objPreguntas.txtUsuario.Text)
                )
            {
                DAOMetodosRestaurar estadoValidado = new DAOMetodosRestaurar();

                if(objPreguntas.cmbPregunta2.Text != objPreguntas.cmbPregunta1.Text)
                {
                    if(objPreguntas.cmbPregunta3.Text != objPreguntas.cmbPregunta2.Text
                        && objPreguntas.cmbPregunta3.Text != objPreguntas.cmbPregunta1.Text)
                    {
                        CommonClasses codificador = new CommonClasses();

                        // One DAO object carries the user and is reused for all three inserts;
                        // only the question id and the answer hash change between them.
                        estadoValidado.Usuario = objPreguntas.txtUsuario.Text.Trim();

                        estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta1.SelectedValue;

                        estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta1.Text.Trim());
                        // Each insert must report exactly 1 before the next is attempted, and the
                        // first failure stops the chain.
                        if(estadoValidado.AgregarPreguntas() == 1)
                        {
                            estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta2.SelectedValue;

                            estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta2.Text.Trim());
                            if(estadoValidado.AgregarPreguntas() == 1)
                            {
                                estadoValidado.IdPregunta = (int)objPreguntas.cmbPregunta3.SelectedValue;

                                estadoValidado.Respuesta = codificador.sha256(objPreguntas.txtRespuesta3.Text.Trim());
                                if (estadoValidado.AgregarPreguntas()==1)
                                {
                                    MessageBox.Show("Todas las respuesta fueron Agregadas",
                                        "Proceso completado",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);

                                    // The form closes only after all three inserts have reported
                                    // 1.
                                    objPreguntas.Close();
                                }
                                else
                                {
                                    MessageBox.Show("06-PR. No se pudo agregar la respuesta por un error inesperado",
                                               "Proceso Interrumpido",
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand);

                                    // Called on the same DAO object, whose Usuario, IdPregunta and
                                    // Respuesta still hold the values of the insert that just
                                    // failed.
                                    estadoValidado.EliminarRespuestaFallida();
                                }
                            }
                            else
                            {
                                MessageBox.Show("06-PR. No se pudo agregar la respuesta por un error inesperado",
                                               "Proceso Interrumpido",
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand);

                                estadoValidado.EliminarRespuestaFallida();

                            }
                        }
                        else
                        {
                            MessageBox.Show("06-PR. No se pudo agregar la respuesta por un error inesperado",
                                           "Proceso Interrumpido",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Hand);

                            estadoValidado.EliminarRespuestaFallida();

                        }
                    }
                    else
                    {
                        MessageBox.Show("07-PR. No puede repetir las preguntas",
                                        "Pregunta Repetida",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                }else
                {
                    MessageBox.Show("07-PR. No puede repetir las preguntas",
                                    "Pregunta Repetida",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("01-PR. Llene todos los campos para completar el proceso",
                                "Proceso interrumpido",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }
        }





    }
}
