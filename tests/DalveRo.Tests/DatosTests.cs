/*
 * Exercises the data-access objects against a live database and one Windows Forms view, checking
 * both the rows they write and the codes they return. Each test fills a DAO through its setters,
 * calls its save, update, search and delete methods in sequence, and checks the outcome through
 * the DAO's own return values and DataSets or through direct SQL queries. Several tests also use
 * reflection to reach the DAO's private SqlCommand and confirm that the command's connection is
 * closed after a call. Products and categories are looked up by name rather than created, so the
 * tests depend on rows that already exist and on data left by the other tests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalveRo.Model.DAO.ActivoFijo;
using DalveRo.Model.DAO.Categoria;
using DalveRo.Model.DAO;
using DalveRo.Model.DAO.CuentasPagar;
using DalveRo.Model.DAO.Efectivo;
using DalveRo.Model.DAO.Gastos;
using DalveRo.Model.DAO.Productos;
using DalveRo.Model.DAO.Ventas;
using DalveRo.Models.DAO;
using DalveRo.View.Inventario1.Producto;
using Xunit;

namespace DalveRo.Tests
{
    public class DatosTests
    {
        /// <summary>Checks that the DAO closed the connection it kept on its private command.</summary>
        static void Cerrada(object dao)
        {
            // Only the first non-public instance field of type SqlCommand is checked; a DAO
            // without one makes First throw, failing the test before any assertion runs.
            var campo = dao.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => f.FieldType == typeof(SqlCommand));
            // A null command or connection here ends in NullReferenceException rather than an
            // assertion failure.
            Assert.Equal(ConnectionState.Closed, ((SqlCommand)campo.GetValue(dao)).Connection.State);
        }

        /// <summary>
        /// The result is used as a product id, and the product test expects 0 for a name whose row
        /// was deleted.
        /// </summary>
        static int Producto(string nombre) => Db.Count("SELECT IdProducto FROM Productos WHERE NombreProducto = @p0", nombre);

        /// <summary>
        /// Registers a sale of 2 units worth 12.5 for the given product; callers expect
        /// RegistrarVenta to report 1.
        /// </summary>
        static int Venta(int producto) => new DAOVentas
        {
            fechaVentas = DateTime.Today, idTipoIngresoVentas = 1, montoVentas = 12.5m, conceptoVentas = "Venta de prueba", idProducto = producto, cantidadProducto = 2
        }.RegistrarVenta();

        [Fact]
        public void ProductsAreRenamedRecategorisedSearchedAndDeletedUnlessInUse()
        {
            // ramo gets a sale right away so it counts as in use, while liston has none and can be
            // deleted.
            int girasoles = Producto("Girasoles"), ramo = Producto("Ramo de novia"), liston = Producto("Listón decorativo");
            Assert.Equal(1, Venta(ramo));
            Ui.Run(() =>
            {
                var v = Ui.Open(new ViewActualizarProducto());
                Ui.Select(v.dgvAcProductos, 0, girasoles.ToString());
                // "Rosa" is submitted first and is expected to be rejected, matching the leading
                // "Longitud inválida" entry checked after the run.
                v.txtNombreProducto.Text = "Rosa";
                v.btnActualizarPrroductos.PerformClick();
                // The second attempt changes name and category together, and the count below
                // confirms that both columns were stored for the same id.
                v.txtNombreProducto.Text = "Girasoles gigantes"; v.cmbCategoriaAc.SelectedValue = 3;
                v.btnActualizarPrroductos.PerformClick();
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Productos WHERE IdProducto = @p0 AND NombreProducto = @p1 AND IdCategoria = 3", girasoles, "Girasoles gigantes"));

                // ramo still has the sale from the start of the test, so this delete must leave
                // its row in place; liston's delete must remove it.
                Ui.Select(v.dgvAcProductos, 0, ramo.ToString());
                v.cmsEliminar.PerformClick();
                Ui.Select(v.dgvAcProductos, 0, liston.ToString());
                v.cmsEliminar.PerformClick();

                // Types "s", space and "g" one character at a time; only "Girasoles gigantes",
                // which contains "s g", is expected to remain in the grid.
                foreach (char c in "s g") Ui.Type(v.txtBucarProducto, c);
                Assert.Equal(new[] { girasoles.ToString() }, v.dgvAcProductos.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                // These steps come after the grid check, so they affect only the recorded entries
                // compared below.
                Ui.Type(v.txtBucarProducto, 'x');
                v.btnActualizarPrroductos.PerformClick();
            });
            // Entries are compared in order by the text before their first colon; an entry without
            // a colon makes Substring throw.
            Assert.Equal(new[] { "Longitud inválida", "Proceso completado", "Advertencia", "Proceso incompleto", "Proceso completado" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf(':'))));
            Assert.Equal(ramo, Producto("Ramo de novia"));
            Assert.Equal(0, Producto("Listón decorativo"));
        }

        [Fact]
        public void FixedAssetsKeepTheirTotalAsBalance()
        {
            // Starts with quantity 1 and amount 8000; the update later changes them to 2 and 9000.
            var dao = new DAOActivoFijo { ConceptoActivoFijo = "Camion de reparto", FechaActivoFijo = DateTime.Today, CantidadActivoFijo = 1, MontoActivoFijo = 8000 };
            Assert.Equal(1, dao.RegistrarActivoFijo());
            // The balance is recalculated after every write; the test expects it to equal the sum
            // of MontoActivoFijo over the whole table, not just this row's amount.
            dao.ActualizarSaldoActivoFijo();
            // The search is by a prefix of the concept, and Single throws if another "Camion de
            // reparto" row is already present.
            DataRow fila = dao.ObtenerActivoBusqueda("Camion de rep").Tables["ViewtbActivoFijo"].Rows.Cast<DataRow>().Single();
            dao.IdActivoFijo = Convert.ToInt32(fila[0]);
            dao.CantidadActivoFijo = 2; dao.MontoActivoFijo = 9000;
            Assert.Equal(1, dao.ActualizarActivoFijo());
            dao.ActualizarSaldoActivoFijo();
            // For example, if other assets total 1000, this row's balance must be 10000 after the
            // amount becomes 9000.
            Assert.Equal(Db.Scalar("SELECT SUM(MontoActivoFijo) FROM tbActivoFijo"), Db.Scalar("SELECT SaldoActivoFijo FROM tbActivoFijo WHERE IdActivoFijo = @p0", dao.IdActivoFijo));
            Assert.Equal(2, Db.Count("SELECT CantidadActivoFijo FROM tbActivoFijo WHERE IdActivoFijo = @p0", dao.IdActivoFijo));
            Assert.Equal(1, dao.EliminarActivoFijo());
            // DataTable.Select with the id filter must find nothing once the row is deleted.
            Assert.Empty(dao.ObtenerActivoFijo().Tables["ViewtbActivoFijo"].Select("IdActivoFijo = " + dao.IdActivoFijo));
        }

        [Fact]
        public void CategoriesAreRenamedSearchedAndDeletedUnlessInStock()
        {
            // Adds a new category and reads back its id by name, so it can be renamed and then
            // deleted while unused.
            Db.Scalar("INSERT INTO Categoria (TipoCategoria) VALUES (@p0)", "Temporada");
            int temporada = Db.Count("SELECT IdCategoria FROM Categoria WHERE TipoCategoria = @p0", "Temporada");
            var dao = new DAOCategoria { Idcategoria = temporada, Tipocategoria = "Navidad" };
            Assert.Equal(1, dao.ActualizarCategoria());
            Assert.Contains(dao.ObtenerCategoria().Tables[0].Rows.Cast<DataRow>(), r => r[1].ToString() == "Navidad");
            // Inserting an inventory row with category 2 makes that category in use.
            Db.Scalar("INSERT INTO Inventario (IdProducto, IdCategoria, MontoInventario, SaldoInventario) VALUES (@p0, 2, 10, 10)", Producto("Rosas rojas"));
            Assert.NotEmpty(dao.ObtenerCategoriaBusqueda("Arregl").Tables["InventarioView"].Rows);
            Ui.Run(() =>
            {
                // Category 2 has stock, so deleting it returns -1; this refusal is the only entry
                // expected below, while deleting the unused category returns 1 silently.
                Assert.Equal(-1, dao.EliminarCategoria(2));
                Assert.Equal(1, dao.EliminarCategoria(temporada));
            });
            Assert.Equal(new[] { "Advertencia" }, Ui.Shown.Select(s => s.Substring(0, s.IndexOf(':'))));
        }

        [Fact]
        public void BillsToPayAreFlaggedOverdueAndKeepTheirTotal()
        {
            // Dated yesterday, so the bill must be flagged overdue on insert.
            var dao = new DAOCuentasPagar { ConceptoCuentaPagar1 = "Luz de marzo", FechaCuentaPagar1 = DateTime.Today.AddDays(-1), MontoCuentaPagar1 = 45.10m };
            Assert.Equal(1, dao.RegistrarCuentas());
            Assert.True(dao.CuentaVencida1);
            // Reusing the same object with today's date must not flag it, so only dates before
            // today count as overdue.
            dao.ConceptoCuentaPagar1 = "Agua de abril"; dao.FechaCuentaPagar1 = DateTime.Today;
            Assert.Equal(1, dao.RegistrarCuentas());
            Assert.False(dao.CuentaVencida1);
            // Duplicates match on concept and date together; the same concept one day later is not
            // a duplicate.
            Assert.True(dao.VerificarDuplicadoCuentas("Agua de abril", DateTime.Today));
            Assert.False(dao.VerificarDuplicadoCuentas("Agua de abril", DateTime.Today.AddDays(1)));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM CuentasPagar WHERE ConceptoCuentaPagar = @p0 AND CuentaVencida = 1", "Luz de marzo"));
            decimal total = dao.CalcularSaldoTotal();
            // The total is expected in the balance column: before the delete it equals the
            // smallest balance and afterwards the largest; for example, 100.00 drops to 54.90.
            Assert.Equal(total, Db.Scalar("SELECT MIN(SaldoCuentasPagar) FROM CuentasPagar"));
            DataRow fila = dao.ObtenerCuentasBusqueda("Luz de m").Tables[0].Rows.Cast<DataRow>().Single();
            dao.IdCuentaPagar1 = Convert.ToInt32(fila[0]);
            Assert.Equal(1, dao.EliminarCuenta());
            Assert.Equal(total - 45.10m, dao.CalcularSaldoTotal());
            Assert.Equal(total - 45.10m, Db.Scalar("SELECT MAX(SaldoCuentasPagar) FROM CuentasPagar"));
        }

        [Fact]
        public void ExpensesAreSavedEditedDeletedAndRolledBackOnFailure()
        {
            var dao = new DAOAdminGastos { FechaGastos1 = DateTime.Today, ConceptoGasto1 = "Papel de regalo", MontoGasto1 = 15 };
            Assert.Equal(1, dao.RegistrarGasto());
            dao.IdGastos1 = Convert.ToInt32(dao.ObtenerGastosBusqueda("Papel de r").Tables[0].Rows[0][0]);
            dao.MontoGasto1 = 18.75m;
            Assert.Equal(1, dao.ActualizarGasto());
            Assert.Equal(18.75m, Db.Scalar("SELECT MontoGasto FROM Gastos WHERE IdGastos = @p0", dao.IdGastos1));
            Cerrada(dao);
            dao.ConceptoGasto1 = null;
            Assert.Equal(-1, dao.RegistrarGasto());
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM Gastos WHERE IdGastos = @p0", dao.IdGastos1));
            Assert.Equal(1, dao.EliminarRegistro());
            Assert.Empty(dao.ObtenerDatos().Tables[0].Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r[0]) == dao.IdGastos1));
        }

        [Fact]
        public void SalesAreSavedSearchedEditedAndDeleted()
        {
            var dao = new DAOVentas();
            Assert.Equal(1, Venta(Producto("Rosas rojas")));
            // Takes the last match because the product test also registers a "Venta de prueba"
            // sale.
            DataRow fila = dao.ObtenerVentasBusqueda("Venta de pru").Tables[0].Rows.Cast<DataRow>().Last();
            dao.idVentas = Convert.ToInt32(fila[0]); dao.fechaVentas = DateTime.Today; dao.idTipoIngresoVentas = 2; dao.montoVentas = 20;
            dao.conceptoVentas = "Venta corregida"; dao.idProducto = Producto("Rosas rojas"); dao.cantidadProducto = 3;
            Assert.Equal(1, dao.ActualizarVenta());
            // The connection must be closed after both the update and the delete.
            Cerrada(dao);
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM VentasView WHERE Concepto = @p0", "Venta corregida"));
            // The combo sources for products and categories must return rows; the inventory source
            // only has to be non-null.
            Assert.NotEmpty(dao.getcmbProducto().Tables[0].Rows);
            Assert.NotEmpty(dao.getcmbCat().Tables[0].Rows);
            Assert.NotNull(dao.getcmbInv());
            Assert.Equal(1, dao.EliminarVenta());
            Cerrada(dao);
            Assert.Empty(dao.ObtenerVentas().Tables[0].Select("Concepto = 'Venta corregida'"));
        }

        [Fact]
        public void BanksFindPeopleAndSumTheirBalance()
        {
            Db.Usuario("persona17", "Clave#17", 2);
            Assert.Contains(new DAOBancos().BuscarPersonas("persona1").Tables["BancoView"].Rows.Cast<DataRow>(), r => r["Usuario"].ToString() == "persona17");
            var dao = new DAOBancos { IdCuentas = 1, IdTipoCuentas = 2, IdTipoTransacciones = 1, Concepto = "Comision", Fecha = DateTime.Today, Monto = 3.5m };
            // The balance is read before the insert and must rise by exactly 3.5 afterwards.
            decimal antes = dao.CalcularSaldo();
            Assert.Equal(1, dao.RegistrarBancos());
            Assert.Equal(antes + 3.5m, dao.CalcularSaldo());
        }

        [Fact]
        public void DaosCloseTheirConnectionAndCountWhatTheyChanged()
        {
            // Id -1 matches no row, so the update reports 0 changed rows rather than the -1 error
            // value, and it still closes its connection.
            var efectivo = new DAOEfectivo { IdEfectivo1 = -1, IdTipoTransaccion1 = 1, FechaEfectivo1 = DateTime.Today, ConceptoEfectivo1 = "Nada", MontoEfectivo1 = 1 };
            Assert.Equal(0, efectivo.ActualizarEfectivo());
            Cerrada(efectivo);
            Db.Usuario("respuestas11", "Clave#11", 2, true);
            Db.Respuesta("respuestas11", 1, "a");
            var restaurar = new DAOMetodosRestaurar { Usuario = "respuestas11" };
            // Removing the failed answers returns true and leaves no Respuesta rows for that user.
            Assert.True(restaurar.EliminarRespuestaFallida());
            Cerrada(restaurar);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM Respuesta WHERE NombreUsuario = @p0", "respuestas11"));
        }

        [Fact]
        public void DaosAnswerTheirErrorValueWhenTheServerIsDown()
        {
            // Inside the block every call must return its error value instead of throwing: null
            // for reads and -1 for writes.
            Ui.Run(() => Db.Offline(() =>
            {
                Assert.Null(new DAOCategoria().ObtenerCategoria());
                Assert.Equal(-1, new DAOCategoria().ActualizarCategoria());
                Assert.Null(new DAOCategoria().ObtenerCategoriaBusqueda("a"));
                Assert.Null(new DAOAdminGastos().ObtenerGastosBusqueda("a"));
                Assert.Equal(-1, new DAOAdminGastos().RegistrarGasto());
                Assert.Null(new DAOProductos().ObtenerProducto());
                Assert.Equal(-1, new DAOActivoFijo().RegistrarActivoFijo());
                Assert.Null(new DAOBancos().ObtenerBancosBusqueda("a"));
            }));
            // Eight calls are made but only seven entries are expected, so one of them returns its
            // error value without adding an entry.
            Assert.Equal(7, Ui.Shown.Count);
        }
    }
}
