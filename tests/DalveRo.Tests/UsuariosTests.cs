/*
 * Exercises the dashboard and the users screen end to end by setting control values and clicking
 * buttons and menu items, then asserting on database rows, logins and the messages raised. Each
 * test runs its steps inside one Ui.Run call and sets SessionVar.Username first, because whether
 * an account may be deleted depends on whose session is current. The long user test walks one
 * account through its whole life, so its steps must keep their order: every later search, edit,
 * password reset and delete targets the user that the first save created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalveRo.Balance;
using DalveRo.Bancos;
using DalveRo.Controller.Extensiones;
using DalveRo.Efectivo;
using DalveRo.View.Dashboard;
using DalveRo.View.Inventario1.Producto;
using DalveRo.View.RestaurarContra;
using DalveRo.View.RestaurarContra.Metodos;
using DalveRo.View.Usuario;
using Xunit;

namespace DalveRo.Tests
{
    public class UsuariosTests
    {
        [Fact]
        public void DashboardOpensEveryScreen()
        {
            var opened = new List<Type>();
            // The callback registered for each form type records that type in opened and then
            // closes the form, so the assertion below can expect the five types in exactly the
            // order the buttons are clicked.
            void Seen<T>() where T : Form => Ui.On<T>(f => { opened.Add(typeof(T)); f.Close(); });
            Ui.Run(() =>
            {
                var d = Ui.Open(new DashboardVista());
                Seen<UsuariosVista>(); Seen<EfectivoVista>(); Seen<BancosVista>(); Seen<BalanceVista>(); Seen<ViewActualizarProducto>();
                d.btnUsuarios.PerformClick(); d.btnEfectivo.PerformClick(); d.btnBancos.PerformClick();
                d.btnBalance.PerformClick(); d.btnProductos.PerformClick();
            });
            Assert.Equal(new[] { typeof(UsuariosVista), typeof(EfectivoVista), typeof(BancosVista), typeof(BalanceVista), typeof(ViewActualizarProducto) }, opened);
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public void UsersAreAddedWithQuestionsSearchedEditedGivenANewPasswordAndDeleted()
        {
            SessionVar.Username = "admin";
            Ui.Run(() =>
            {
                var v = Ui.Open(new UsuariosVista());
                v.btnNew.PerformClick();
                v.txtName.Text = "Luis"; v.txtApellido.Text = "Perez"; v.txtEmail.Text = "luis@tienda.com"; v.txtDUI.Text = "987654321";
                v.txtTelefono.Text = "70001111"; v.txtUsuario.Text = "luis12"; v.txtContra.Text = "Luis#12"; v.cmbCargo.SelectedValue = 2;
                // The handler picks three different questions, indexes 0, 1 and 3, and gives one
                // answer to each, which is why exactly three Respuesta rows are expected after
                // saving.
                Ui.On<PreguntasVista>(p =>
                {
                    p.cmbPregunta1.SelectedIndex = 0; p.cmbPregunta2.SelectedIndex = 1; p.cmbPregunta3.SelectedIndex = 3;
                    p.txtRespuesta1.Text = "a"; p.txtRespuesta2.Text = "b"; p.txtRespuesta3.Text = "c";
                    p.btnAgregar.PerformClick();
                });
                v.btnGuardarEmpleados.PerformClick();
                Assert.Equal(3, Db.Count("SELECT COUNT(*) FROM Respuesta WHERE NombreUsuario = @p0", "luis12"));
                Assert.True(Db.Login("luis12", "Luis#12"));

                // The birth date is written straight into InfoUsuario, so the edit form is later
                // checked against a value the screen itself never set.
                Db.Scalar("UPDATE InfoUsuario SET FechaNcimiento = @p0 WHERE NombreUsuario = @p1", new DateTime(1950, 3, 1), "luis12");
                // The user name is typed one character at a time and focus is then dropped;
                // afterwards the box must still hold luis12 and the grid must show only that user,
                // while one extra x leaves no rows at all.
                foreach (char c in "luis12") Ui.Type(v.txtSearch, c);
                Ui.Raise(v.txtSearch, "OnLostFocus", EventArgs.Empty);
                Assert.Equal("luis12", v.txtSearch.Text);
                Assert.Equal(new[] { "luis12" }, v.dgvUsuarios.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()));
                Ui.Type(v.txtSearch, 'x');
                Assert.Equal(0, v.dgvUsuarios.Rows.Count);
                v.tsmActualizar.PerformClick();
                // The search text is put back to luis12 so the user row can be selected again for
                // the edit.
                v.txtSearch.Text = "luis12";

                Ui.Select(v.dgvUsuarios, 1, "luis12");
                // Cargo is set to 1 before the row is loaded, so the asserts that follow prove the
                // load overwrote it with the stored 2.
                v.cmbCargo.SelectedValue = 1;
                v.tsmActualizar.PerformClick();
                Assert.Equal("Perez", v.txtApellido.Text);
                Assert.Equal(2, v.cmbCargo.SelectedValue);
                Assert.Equal(new DateTime(1950, 3, 1), v.dtpFechaNacimiento.Value.Date);
                v.txtName.Text = "Luis Alberto"; v.cmbCargo.SelectedValue = 1;
                v.btnGuardarCambios.PerformClick();
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM UsuariosView WHERE Usuario = @p0 AND Nombre = @p1", "luis12", "Luis Alberto"));
                // This query selects IdRol rather than a count, so the 1 compared here is the role
                // saved from cmbCargo.
                Assert.Equal(1, Db.Count("SELECT IdRol FROM Usuarios WHERE NombreUsuario = @p0", "luis12"));

                Ui.Select(v.dgvUsuarios, 1, "luis12");
                // The first reset is cancelled by closing the password form, and no success
                // message may appear; only the second attempt, with both boxes matching, must
                // change the login.
                Ui.On<NewPasswordVista>(n => n.Close());
                v.tsmRestaurarContra.PerformClick();
                Assert.False(Ui.Saw("La contraseña fue actualizada"));
                Ui.On<NewPasswordVista>(n => { n.txtPassword.Text = n.txtConfirmar.Text = "Nuevo#12"; n.btnAceptar.PerformClick(); });
                v.tsmRestaurarContra.PerformClick();
                Assert.True(Db.Login("luis12", "Nuevo#12"));

                Ui.Select(v.dgvUsuarios, 1, "luis12");
                v.tsmEliminar.PerformClick();
            });
            Assert.True(Ui.Saw("Los datos han sido actualizado exitosamente") && Ui.Saw("La contraseña fue actualizada"));
            Assert.True(Ui.Saw("Se elimino la informacion del usuario con exito"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0", "luis12")
                + Db.Count("SELECT COUNT(*) FROM InfoUsuario WHERE NombreUsuario = @p0", "luis12")
                + Db.Count("SELECT COUNT(*) FROM Respuesta WHERE NombreUsuario = @p0", "luis12"));
        }

        [Fact]
        public void UsersRefuseEmptyFieldsABadMailAndTheAccountInUse()
        {
            // sesion12 is created and made the current session, so deleting that same row later
            // must be refused and the row kept.
            Db.Usuario("sesion12", "Sesion#12");
            SessionVar.Username = "sesion12";
            Ui.Run(() =>
            {
                var v = Ui.Open(new UsuariosVista());
                v.btnNew.PerformClick();
                // Saving right after btnNew, with every field still empty, is the first refusal
                // the messages list expects, 03-US.
                v.btnGuardarEmpleados.PerformClick();
                v.btnNew.PerformClick();
                v.txtName.Text = "Eva"; v.txtApellido.Text = "Lopez"; v.txtEmail.Text = "eva-en-tienda"; v.txtDUI.Text = "1";
                v.txtTelefono.Text = "2"; v.txtUsuario.Text = "eva12"; v.txtContra.Text = "Eva#12";
                // The mail address without an @ is rejected once when focus is lost and again on
                // save, and afterwards the form must stay enabled with the typed name still in
                // place.
                Ui.Raise(v.txtEmail, "OnLostFocus", EventArgs.Empty);
                v.btnGuardarEmpleados.PerformClick();
                Assert.True(v.PanelMantenimiento.Enabled && v.txtName.Text == "Eva");
                Ui.Select(v.dgvUsuarios, 1, "sesion12");
                v.tsmEliminar.PerformClick();
                v.tsmActualizar.PerformClick();
            });
            // Each message is reduced to its five-character code, such as 03-US, taken from the
            // two characters before -US, or else to its text before the first colon; the resulting
            // list must match in this exact order.
            Assert.Equal(new[] { "03-US", "Correo electronico invalido", "Email invalido", "06-US", "07-US" },
                Ui.Shown.Select(s => s.Contains("-US") ? s.Substring(s.IndexOf("-US") - 2, 5) : s.Substring(0, s.IndexOf(':'))));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0", "eva12"));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Usuarios WHERE NombreUsuario = @p0", "sesion12"));
        }
    }
}
