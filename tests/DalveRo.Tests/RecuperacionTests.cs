/*
 * Exercises the password recovery forms: the menu that hosts them, the administrator's direct
 * reset, the PIN sent by mail and the security questions, each ending in NewPasswordVista.
 * Accounts and answers are set up through Db, and every outcome is confirmed by logging in with
 * the old or the new password. Mail reads the PIN out of the local Maildir named by
 * DALVERO_MAILDIR. Shows and PinRowClear check the layout: which labels are visible, and whether
 * the mail message fits without covering the PIN box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using DalveRo.View.RestaurarContra;
using DalveRo.View.RestaurarContra.Metodos;
using Xunit;

namespace DalveRo.Tests
{
    public class RecuperacionTests
    {
        [Fact]
        public void RecoveryMenuLoadsOneMethodAtATimeIntoThePanel()
        {
            Ui.Run(() =>
            {
                var menu = Ui.Open(new RestaurarContraVista());
                menu.btnReinicioDirecto.PerformClick();
                // Each button replaces the panel's content, so it holds exactly one control, of
                // the type that belongs to the last button pressed.
                Assert.IsType<ReinicioDirectoVitsa>(menu.PanelRestaurar.Controls.Cast<object>().Single());
                menu.btnRestaurarEmail.PerformClick();
                Assert.IsType<PorCorreoVista>(menu.PanelRestaurar.Controls.Cast<object>().Single());
                menu.btnRestaurarPreguntas.PerformClick();
                Assert.IsType<PreguntasVista>(menu.PanelRestaurar.Controls.Cast<object>().Single());
            });
        }

        [Fact]
        public void AdministratorResetsAnotherUsersPassword()
        {
            // jefe7 gets the default role 1, and empleado7 gets role 2.
            Db.Usuario("jefe7", "Jefe#7");
            Db.Usuario("empleado7", "Viejo#7", 2);
            Ui.Run(() =>
            {
                var v = Ui.Open(new ReinicioDirectoVitsa());
                v.txtUsuario.Text = "jefe7"; v.txtContra.Text = "Jefe#7";
                v.btnComprobar.PerformClick();
                Assert.True(v.panelSearch.Enabled);
                // Once the credentials are accepted, no visible control may still read "Usuario:"
                // or "Contraseña:".
                Assert.False(Shows(v, "Usuario:") || Shows(v, "Contraseña:"));
                // Column 1 is the user name; the search "p" matches "empleado7" and not "jefe7",
                // and it applies once the box loses focus.
                Ui.Type(v.txtSearch, 'p');
                Ui.Raise(v.txtSearch, "OnLostFocus", EventArgs.Empty);
                var usuarios = v.dgvUsuarios.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToList();
                Assert.Contains("empleado7", usuarios);
                Assert.DoesNotContain("jefe7", usuarios);
                // "pq" matches no user, so the grid is empty.
                Ui.Type(v.txtSearch, 'q');
                Assert.Equal(0, v.dgvUsuarios.Rows.Count);
                // This first reset has no row chosen; the search is then cleared so every user is
                // listed again.
                v.tsmReinicioDirecto.PerformClick();
                v.txtSearch.Text = "";
                Ui.Select(v.dgvUsuarios, 1, "empleado7");
                v.tsmReinicioDirecto.PerformClick();
                Assert.True(v.lblNewPassword.Visible);
                // The generated password shown in lblNewPassword must work as the employee's new
                // login.
                Assert.True(Db.Login("empleado7", v.lblNewPassword.Text));
                Ui.Select(v.dgvUsuarios, 1, "jefe7");
                // Resetting the administrator's own account must give 03-RE and leave "Jefe#7"
                // valid.
                v.tsmReinicioDirecto.PerformClick();
            });
            Assert.True(Ui.Saw("03-RE"));
            Assert.True(Db.Login("jefe7", "Jefe#7"));
        }

        [Fact]
        public void ResetNeedsTheCredentialsOfAnAdministrator()
        {
            Db.Usuario("empleado8", "Clave#8", 2);
            Ui.Run(() =>
            {
                var v = Ui.Open(new ReinicioDirectoVitsa());
                // An empty check and then an employee's credentials must produce exactly two
                // messages, 01-RE and 02-RE, and leave the search panel disabled.
                v.btnComprobar.PerformClick();
                v.txtUsuario.Text = "empleado8"; v.txtContra.Text = "Clave#8";
                v.btnComprobar.PerformClick();
                Assert.False(v.panelSearch.Enabled);
            });
            Assert.Equal(2, Ui.Shown.Count);
            Assert.True(Ui.Saw("01-RE") && Ui.Saw("02-RE"));
        }

        [Fact]
        public void MailedPinLetsTheUserSetANewPassword()
        {
            // The arguments give role 2, no questions and a known address, so Mail can find the
            // message sent to it.
            Db.Usuario("correo8", "Viejo#8", 2, false, "correo8@tienda.com");
            Ui.Run(() =>
            {
                var v = Ui.Open(new PorCorreoVista());
                v.txtUsuario.Text = "correo8";
                v.btnEnviar.PerformClick();
                Assert.Contains("correo8@tienda.com", v.lblMensaje.Text);
                PinRowClear(v);
                // \b\d{4}\b takes the first standalone four-digit number in the mail text as the
                // PIN.
                string pin = Regex.Match(Mail("correo8@tienda.com"), @"\b\d{4}\b").Value;
                // The wrong PIN always differs from the real one: a PIN of 4821 yields "0000", and
                // a PIN of "0000" yields "0001".
                v.txtPin.Text = pin == "0000" ? "0001" : "0000";
                v.btnComprobarPin.PerformClick();
                Assert.True(Ui.Saw("PIN Incorrecto"));
                // The handler is registered before the correct PIN is checked, because that check
                // is what opens NewPasswordVista.
                Ui.On<NewPasswordVista>(n => { n.txtPassword.Text = n.txtConfirmar.Text = "Nuevo#8"; n.btnAceptar.PerformClick(); });
                v.txtPin.Text = pin;
                v.btnComprobarPin.PerformClick();
            });
            Assert.True(Ui.Saw("Proceso Completado"));
            Assert.True(Db.Login("correo8", "Nuevo#8"));
        }

        [Fact]
        public void UnknownUserGetsNoPin()
        {
            Ui.Run(() =>
            {
                var v = Ui.Open(new PorCorreoVista());
                v.txtUsuario.Text = "nadie";
                v.btnEnviar.PerformClick();
                // An unknown user gets an "Error MA-01" message in the label, and any PIN typed
                // afterwards is refused.
                Assert.StartsWith("Error MA-01", v.lblMensaje.Text);
                PinRowClear(v);
                v.txtPin.Text = "1234";
                v.btnComprobarPin.PerformClick();
            });
            Assert.True(Ui.Saw("PIN Incorrecto"));
        }

        /// <summary>
        /// Walks visible controls depth first and matches Text exactly; children of a control that
        /// is not visible are never reached.
        /// </summary>
        static bool Shows(Control parent, string text)
        {
            return parent.Controls.Cast<Control>().Where(c => c.Visible).Any(c => c.Text == text || Shows(c, text));
        }

        static void PinRowClear(PorCorreoVista v)
        {
            // The label's preferred height at its current width must fit within its actual height,
            // so the wrapped message is not cut off, and the label must not overlap the PIN box.
            Assert.True(v.lblMensaje.GetPreferredSize(new Size(v.lblMensaje.Width, 0)).Height <= v.lblMensaje.Height);
            Assert.False(v.lblMensaje.Bounds.IntersectsWith(v.txtPin.Bounds));
        }

        [Fact]
        public void RightAnswersLetTheUserSetANewPassword()
        {
            Db.Usuario("preguntas9", "Viejo#9", 2, true);
            // Answers for question ids 1 to 3 are stored hashed, and the form is filled with the
            // same ids through SelectedValue.
            Db.Respuesta("preguntas9", 1, "Firulais"); Db.Respuesta("preguntas9", 2, "Lima"); Db.Respuesta("preguntas9", 3, "Central");
            Ui.Run(() =>
            {
                var v = Ui.Open(new PreguntasVista());
                v.txtUsuario.Text = "preguntas9";
                v.btnBuscar.PerformClick();
                Assert.True(v.panelPreguntas.Enabled);
                v.cmbPregunta1.SelectedValue = 1; v.cmbPregunta2.SelectedValue = 2; v.cmbPregunta3.SelectedValue = 3;
                v.txtRespuesta1.Text = "Firulais"; v.txtRespuesta2.Text = "Lima"; v.txtRespuesta3.Text = "Central";
                Ui.On<NewPasswordVista>(n =>
                {
                    // The new password form must arrive already holding the user name that
                    // answered.
                    Assert.Equal("preguntas9", n.txtUsuario.Text);
                    n.txtPassword.Text = n.txtConfirmar.Text = "Nuevo#9"; n.btnAceptar.PerformClick();
                });
                v.btnComprobar.PerformClick();
            });
            Assert.True(Ui.Saw("Todas las respuesta fueron correctas"));
            Assert.True(Db.Login("preguntas9", "Nuevo#9"));
        }

        [Fact]
        public void QuestionsRefuseMissingWrongAndRepeatedAnswers()
        {
            Db.Usuario("sinpreguntas9", "Clave#9", 2);
            Db.Usuario("preguntas10", "Clave#10", 2, true);
            Db.Respuesta("preguntas10", 1, "a"); Db.Respuesta("preguntas10", 2, "b"); Db.Respuesta("preguntas10", 3, "c");
            Ui.Run(() =>
            {
                var v = Ui.Open(new PreguntasVista());
                v.txtUsuario.Text = "sinpreguntas9";
                v.btnBuscar.PerformClick();
                // A user stored without questions leaves the questions panel disabled.
                Assert.False(v.panelPreguntas.Enabled);
                v.txtUsuario.Text = "preguntas10";
                v.btnBuscar.PerformClick();
                v.btnComprobar.PerformClick();
                v.cmbPregunta1.SelectedValue = 1; v.cmbPregunta2.SelectedValue = 2; v.cmbPregunta3.SelectedValue = 3;
                v.txtRespuesta1.Text = "x"; v.txtRespuesta2.Text = "b"; v.txtRespuesta3.Text = "c";
                v.btnComprobar.PerformClick();
                v.txtRespuesta1.Text = "a"; v.txtRespuesta2.Text = "x";
                v.btnComprobar.PerformClick();
                // Question 2 now has id 1, the same as question 1, with that question's answer
                // "a".
                v.txtRespuesta2.Text = "a"; v.cmbPregunta2.SelectedValue = 1;
                v.btnComprobar.PerformClick();
            });
            // The regex pulls the "dd-PR" code out of each message, and five codes are required in
            // this order; afterwards the old password still works.
            Assert.Equal(new[] { "01-PR", "02-PR", "03-PR", "04-PR", "07-PR" }, Ui.Shown.Select(s => Regex.Match(s, @"\d\d-PR").Value));
            Assert.True(Db.Login("preguntas10", "Clave#10"));
        }

        [Fact]
        public void NewPasswordNeedsBothFieldsEqual()
        {
            Db.Usuario("nueva10", "Viejo#10", 2);
            Ui.Run(() =>
            {
                var v = Ui.Open(new NewPasswordVista());
                v.txtUsuario.Text = "nueva10";
                // Empty fields, then a mismatch, then an unknown user with matching fields are all
                // refused, and "Viejo#10" stays valid until the last click.
                v.btnAceptar.PerformClick();
                v.txtPassword.Text = "Nuevo#10"; v.txtConfirmar.Text = "Otro#10";
                v.btnAceptar.PerformClick();
                Assert.True(Db.Login("nueva10", "Viejo#10"));
                v.txtUsuario.Text = "nadie10"; v.txtConfirmar.Text = "Nuevo#10";
                v.btnAceptar.PerformClick();
                v.txtUsuario.Text = "nueva10";
                v.btnAceptar.PerformClick();
            });
            // A code is the two characters before "-NE" plus "-NE", so "Error 02-NE" yields
            // "02-NE"; the completion message is kept whole.
            Assert.Equal(new[] { "02-NE", "01-NE", "01-NE", "Proceso Completado" }, Ui.Shown.Select(s => s.Contains("Completado") ? "Proceso Completado" : s.Substring(s.IndexOf("-NE") - 2, 5)));
            Assert.True(Db.Login("nueva10", "Nuevo#10"));
        }

        /// <summary>The text of the newest mail to <paramref name="to"/> in the local mail server's Maildir.</summary>
        static string Mail(string to)
        {
            // Only files in the Maildir's "new" folder are read, and a mail counts as addressed to
            // the user when it contains "To: " followed by the address.
            var mails = Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("DALVERO_MAILDIR"), "new"))
                .Select(File.ReadAllText).Where(m => m.Contains("To: " + to)).ToList();
            // Last throws when no mail matches; the body starts after the first blank line, which
            // ends the headers.
            string mail = mails.Last(), body = mail.Substring(mail.IndexOf("\n\n", StringComparison.Ordinal) + 2);
            // A base64 body is trimmed and decoded as UTF-8 before the PIN is searched for; any
            // other body is returned as it is.
            return mail.Contains("Content-Transfer-Encoding: base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim())) : body;
        }
    }
}
