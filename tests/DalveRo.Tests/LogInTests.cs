/*
 * Covers the first-use registration, the login form and its tool buttons, following each flow to
 * the form it should open and checking users, answers and session values in the database
 * afterwards. The first-use tests empty the user tables so that FirstUseController.DeterminarLogin
 * starts registration. Handlers for the forms are registered before the call that opens them, and
 * the last handler closes every open form so the run can finish. Message checks cut each text down
 * to its code or title before comparing the order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalveRo.Controller.Extensiones;
using DalveRo.Controller.First_Use;
using DalveRo.View.Dashboard;
using DalveRo.View.LogIn;
using DalveRo.View.RestaurarContra.Metodos;
using Xunit;

namespace DalveRo.Tests
{
    public class LogInTests
    {
        [Fact]
        public void FirstUseRegistersTheAdministratorWithQuestionsThenOpensTheLogin()
        {
            // Answers and personal data are deleted before users, leaving no account so that
            // DeterminarLogin starts with FirstUseVista.
            Db.Scalar("DELETE FROM Respuesta; DELETE FROM InfoUsuario; DELETE FROM Usuarios");
            Ui.Run(() =>
            {
                Ui.On<FirstUseVista>(v =>
                {
                    v.txtFirstName.Text = "Rosa"; v.txtFirstLastname.Text = "Flores"; v.txtFirstCorreo.Text = "rosa@tienda.com";
                    v.txtFirstDUI.Text = "123456789"; v.txtFirstTelefono.Text = "77778888";
                    v.txtFirstUser.Text = "admin"; v.txtFirstContra.Text = "Clave123"; v.txtFirstContra2.Text = "Clave123";
                    v.btnRegistrar.PerformClick();
                });
                Ui.On<PreguntasVista>(p =>
                {
                    // Indexes 0, 1 and 2 pick three different questions for the three answers.
                    p.cmbPregunta1.SelectedIndex = 0; p.cmbPregunta2.SelectedIndex = 1; p.cmbPregunta3.SelectedIndex = 2;
                    p.txtRespuesta1.Text = "uno"; p.txtRespuesta2.Text = "dos"; p.txtRespuesta3.Text = "tres";
                    p.btnAgregar.PerformClick();
                });
                // OpenForms is copied with ToList first because closing a form removes it from
                // that collection while it is being walked.
                Ui.On<LogInVista>(l => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); });
                FirstUseController.DeterminarLogin();
            });
            Assert.True(Ui.Saw("Todas las respuesta fueron Agregadas"));
            Assert.True(Ui.Saw("Nuevo Administrador"));
            // Exactly one message may start with "Proceso Exitoso".
            Assert.Single(Ui.Shown, s => s.StartsWith("Proceso Exitoso"));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0 AND IdRol = 1 AND MetodoPreguntas = 1", "admin"));
            Assert.Equal(3, Db.Count("SELECT COUNT(*) FROM Respuesta WHERE NombreUsuario = @p0", "admin"));
            // The administrator's password must have been stored in the hashed form that DAOLogIn
            // checks.
            Assert.True(Db.Login("admin", "Clave123"));
        }

        [Fact]
        public void FirstUseWithoutQuestionsAlsoOpensTheLogin()
        {
            Db.Scalar("DELETE FROM Respuesta; DELETE FROM InfoUsuario; DELETE FROM Usuarios");
            bool login = false;
            Ui.Run(() =>
            {
                Ui.Yes = false;
                Ui.On<FirstUseVista>(v =>
                {
                    v.txtFirstName.Text = "Luz"; v.txtFirstLastname.Text = "Mora"; v.txtFirstCorreo.Text = "luz@tienda.com";
                    // The chained assignment puts the same password in both boxes; one-digit DUI
                    // and phone values are accepted.
                    v.txtFirstDUI.Text = "1"; v.txtFirstTelefono.Text = "2"; v.txtFirstUser.Text = "jefa"; v.txtFirstContra.Text = v.txtFirstContra2.Text = "Jefa#1";
                    v.btnRegistrar.PerformClick();
                });
                // No PreguntasVista handler is set; the user must still end up at the login form
                // and be stored with MetodoPreguntas 0.
                Ui.On<LogInVista>(l => { login = true; foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); });
                FirstUseController.DeterminarLogin();
            });
            Assert.True(login);
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0 AND IdRol = 1 AND MetodoPreguntas = 0", "jefa"));
        }

        [Fact]
        public void FirstUseRefusesEmptyFieldsAndAnUnconfirmedPassword()
        {
            Ui.Run(() =>
            {
                Ui.Yes = false;
                var v = Ui.Open(new FirstUseVista());
                // Empty fields give "Campos Incompletos"; the later mismatch ("Clave123" and
                // "Clave124") gives "Contraseña no confirmada", and no user is saved.
                v.btnRegistrar.PerformClick();
                v.txtFirstName.Text = "Rosa"; v.txtFirstLastname.Text = "Flores"; v.txtFirstCorreo.Text = "rosa@tienda.com";
                v.txtFirstDUI.Text = "1"; v.txtFirstTelefono.Text = "2"; v.txtFirstUser.Text = "sinconfirmar"; v.txtFirstContra.Text = "Clave123"; v.txtFirstContra2.Text = "Clave124";
                v.btnRegistrar.PerformClick();
            });
            Assert.Equal(new[] { "Campos Incompletos", "Contraseña no confirmada" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf(':'))));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0", "sinconfirmar"));
        }

        [Fact]
        public void LoginOpensTheDashboardAndShowsOrHidesThePassword()
        {
            Db.Usuario("cajero2", "Cajero#2", 2);
            bool dashboard = false, finished = false;
            LogInVista login = null;
            Ui.Run(() =>
            {
                login = Ui.Open(new LogInVista());
                // The password starts masked, and btnMostrar turns the mask off.
                Assert.True(login.txtContraseña.UseSystemPasswordChar);
                login.btnMostrar.PerformClick();
                Assert.False(login.txtContraseña.UseSystemPasswordChar);
                login.txtUsuario.Text = "cajero2"; login.txtContraseña.Text = "Cajero#2";
                // The handler notes that the dashboard opened, closes it, and records whether the
                // login form was already disposed at that moment.
                Ui.On<DashboardVista>(d => { dashboard = true; d.Close(); finished = login.IsDisposed; });
                login.btnIngresar.PerformClick();
            });
            Assert.True(Ui.Saw("Inicio exitoso"));
            Assert.True(dashboard);
            Assert.True(finished); // closing the dashboard ends the program
            Assert.Equal("cajero2", SessionVar.Username);
            // A successful login leaves the user name and role 2 in SessionVar.
            Assert.Equal(2, SessionVar.RoleId);
        }

        [Fact]
        public void LoginRefusesEmptyFieldsAndWrongPasswords()
        {
            Db.Usuario("cajero3", "Cajero#3", 2);
            Ui.Run(() =>
            {
                var login = Ui.Open(new LogInVista());
                login.btnIngresar.PerformClick();
                login.txtUsuario.Text = "cajero3"; login.txtContraseña.Text = "otra";
                login.btnIngresar.PerformClick();
            });
            // Each text is cut just after "LO", so an empty login must give "Proceso Interrumpido:
            // 02-LO" and a wrong password "Error al iniciar sesión: 01-LO".
            Assert.Equal(new[] { "Proceso Interrumpido: 02-LO", "Error al iniciar sesión: 01-LO" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf("LO") + 2)));
        }

        [Fact]
        public void ConnectionTestReportsTheServer()
        {
            Ui.Run(() => Ui.Open(new LogInVista()).toolTest.PerformClick());
            Assert.True(Ui.Saw("Conexión exitosa"));
        }

        [Fact]
        public void HelpOpensTheSiteInTheBrowser()
        {
            // A fresh directory named by a Guid keeps the script and its output apart from other
            // runs.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), browser = Path.Combine(dir, "browser"), url = Path.Combine(dir, "url");
            Directory.CreateDirectory(dir);
            // The script writes its first argument into the url file, so whatever page is opened
            // can be read back.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + url + "\n");
            // chmod makes the script executable; WaitForExit ensures this is done before the help
            // button is pressed.
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            // The working directory is set to stubs/browser, five levels above the test output
            // folder, before the login form opens.
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/browser");
            Ui.Run(() => Ui.Open(new LogInVista()).btnAyuda.PerformClick());
            // The page opens in a separate process, so the file is polled up to 100 times every
            // 100 ms, about ten seconds in all.
            for (int i = 0; i < 100 && !File.Exists(url); i++) Thread.Sleep(100);
            // Trim drops the newline that echo adds.
            Assert.Equal("https://gestion-tienda.example/download.html", File.ReadAllText(url).Trim());
        }

        [Fact]
        public void ExitClosesTheLogin()
        {
            LogInVista login = null;
            // DoEvents lets the window messages queued by the exit button run before Visible is
            // read.
            Ui.Run(() => { login = Ui.Open(new LogInVista()); login.btnExit.PerformClick(); Application.DoEvents(); });
            Assert.False(login.Visible);
        }
    }
}
