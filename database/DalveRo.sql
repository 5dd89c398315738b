-- DalveRo database schema (SQL Server, T-SQL). Run it inside an empty database;
-- the file is UTF-8 (ContraseñaUsuario), e.g. sqlcmd -d DalveRo -f 65001 -i DalveRo.sql.
-- Tables that the DAOs fill with INSERT ... VALUES and no column list (Usuarios,
-- InfoUsuario, Respuesta) keep their column order: identity first, then the values in order.

CREATE TABLE Roles (
    IdRol int IDENTITY(1,1) PRIMARY KEY,
    NombreRol nvarchar(50) NOT NULL
);

CREATE TABLE Usuarios (
    IdUsuario int IDENTITY(1,1) PRIMARY KEY,
    NombreUsuario nvarchar(50) NOT NULL UNIQUE,
    ContraseñaUsuario nvarchar(100) NOT NULL,
    IdRol int NOT NULL,
    MetodoPreguntas bit NOT NULL,
    FOREIGN KEY (IdRol) REFERENCES Roles (IdRol)
);

CREATE TABLE InfoUsuario (
    IdInfodelUsuario int IDENTITY(1,1) PRIMARY KEY,
    NombredelUsuario nvarchar(50) NOT NULL,
    ApellidoUsuario nvarchar(50) NOT NULL,
    FechaNcimiento date NOT NULL,
    DUI nvarchar(20) NOT NULL,
    Telefono nvarchar(20) NOT NULL,
    Correo nvarchar(100) NOT NULL,
    NombreUsuario nvarchar(50) NOT NULL
);

CREATE TABLE Preguntas (
    IdPreguntas int IDENTITY(1,1) PRIMARY KEY,
    ConceptoPregunta nvarchar(100) NOT NULL
);

CREATE TABLE Respuesta (
    IdRespuesta int IDENTITY(1,1) PRIMARY KEY,
    IdPreguntas int NOT NULL,
    NombreUsuario nvarchar(50) NOT NULL,
    ConceptoRespuesta nvarchar(100) NOT NULL,
    FOREIGN KEY (IdPreguntas) REFERENCES Preguntas (IdPreguntas)
);

CREATE TABLE TipoTransaccion (
    IdTipoTransaccion int IDENTITY(1,1) PRIMARY KEY,
    NombreTipoTransaccion nvarchar(50) NOT NULL
);

CREATE TABLE Efectivo (
    IdEfectivo int IDENTITY(1,1) PRIMARY KEY,
    IdTipoTransaccion int NOT NULL,
    FechaEfectivo date NOT NULL,
    ConceptoEfectivo nvarchar(100) NOT NULL,
    MontoEfectivo decimal(10,2) NOT NULL,
    SaldoEfectivo decimal(10,2) NULL,
    FOREIGN KEY (IdTipoTransaccion) REFERENCES TipoTransaccion (IdTipoTransaccion)
);

CREATE TABLE CuentasBancarias (
    IdCuentaBancaria int IDENTITY(1,1) PRIMARY KEY,
    NombreBancos nvarchar(50) NOT NULL
);

CREATE TABLE TipoCuenta (
    IdTipoCuenta int IDENTITY(1,1) PRIMARY KEY,
    NombreTipoCuenta nvarchar(50) NOT NULL
);

CREATE TABLE Bancos (
    IdBanco int IDENTITY(1,1) PRIMARY KEY,
    IdCuentaBancaria int NOT NULL,
    IdTipoCuenta int NOT NULL,
    IdTipoTransaccion int NOT NULL,
    ConceptoBanco nvarchar(100) NOT NULL,
    FechaBanco date NOT NULL,
    MontoBanco decimal(10,2) NOT NULL,
    SaldoBanco decimal(10,2) NULL,
    FOREIGN KEY (IdCuentaBancaria) REFERENCES CuentasBancarias (IdCuentaBancaria),
    FOREIGN KEY (IdTipoCuenta) REFERENCES TipoCuenta (IdTipoCuenta),
    FOREIGN KEY (IdTipoTransaccion) REFERENCES TipoTransaccion (IdTipoTransaccion)
);

CREATE TABLE Categoria (
    IdCategoria int IDENTITY(1,1) PRIMARY KEY,
    TipoCategoria nvarchar(50) NOT NULL
);

CREATE TABLE Productos (
    IdProducto int IDENTITY(1,1) PRIMARY KEY,
    NombreProducto nvarchar(50) NOT NULL,
    IdCategoria int NOT NULL,
    FOREIGN KEY (IdCategoria) REFERENCES Categoria (IdCategoria)
);

CREATE TABLE Inventario (
    IdInventario int IDENTITY(1,1) PRIMARY KEY,
    IdProducto int NOT NULL,
    IdCategoria int NOT NULL,
    MontoInventario decimal(10,2) NOT NULL,
    SaldoInventario decimal(10,2) NULL,
    FOREIGN KEY (IdProducto) REFERENCES Productos (IdProducto),
    FOREIGN KEY (IdCategoria) REFERENCES Categoria (IdCategoria)
);

CREATE TABLE TipoIngresoVentas (
    IdTipoIngresoVentas int IDENTITY(1,1) PRIMARY KEY,
    NombreTipoIngresoVentas nvarchar(50) NOT NULL
);

CREATE TABLE Ventas (
    IdVentas int IDENTITY(1,1) PRIMARY KEY,
    FechaVentas date NOT NULL,
    IdTipoIngresoVentas int NOT NULL,
    MontoVentas decimal(10,2) NOT NULL,
    ConceptoVentas nvarchar(100) NOT NULL,
    IdProducto int NOT NULL,
    CantidadProducto int NOT NULL,
    FOREIGN KEY (IdTipoIngresoVentas) REFERENCES TipoIngresoVentas (IdTipoIngresoVentas),
    FOREIGN KEY (IdProducto) REFERENCES Productos (IdProducto)
);

CREATE TABLE tbActivoFijo (
    IdActivoFijo int IDENTITY(1,1) PRIMARY KEY,
    ConceptoActivoFijo nvarchar(100) NOT NULL,
    FechaActivoFijo date NOT NULL,
    CantidadActivoFijo int NOT NULL,
    MontoActivoFijo decimal(10,2) NOT NULL,
    SaldoActivoFijo decimal(10,2) NULL
);

CREATE TABLE CuentasPagar (
    IdCuentaPagar int IDENTITY(1,1) PRIMARY KEY,
    ConceptoCuentaPagar nvarchar(100) NOT NULL,
    FechaCuentaPagar date NOT NULL,
    MontoCuentaPagar decimal(10,2) NOT NULL,
    CuentaVencida bit NOT NULL,
    SaldoCuentasPagar decimal(10,2) NULL
);

CREATE TABLE Gastos (
    IdGastos int IDENTITY(1,1) PRIMARY KEY,
    FechaGastos date NOT NULL,
    ConceptoGasto nvarchar(100) NOT NULL,
    MontoGasto decimal(10,2) NOT NULL
);
GO

-- Views. Where the code reads columns by position, the leading columns keep that order.

CREATE VIEW ViewLogin AS
SELECT u.NombreUsuario, u.ContraseñaUsuario, u.IdRol,
       i.NombredelUsuario + N' ' + i.ApellidoUsuario AS NombreCompleto
FROM Usuarios u
INNER JOIN InfoUsuario i ON i.NombreUsuario = u.NombreUsuario;
GO

CREATE VIEW UsuariosView AS
SELECT u.IdUsuario, u.NombreUsuario AS Usuario, u.ContraseñaUsuario AS Contraseña, r.NombreRol AS Rol,
       u.MetodoPreguntas, i.IdInfodelUsuario, i.NombredelUsuario AS Nombre, i.ApellidoUsuario AS Apellido,
       i.FechaNcimiento AS FechaNacimiento, i.DUI, i.Telefono, i.Correo
FROM Usuarios u
INNER JOIN Roles r ON r.IdRol = u.IdRol
INNER JOIN InfoUsuario i ON i.NombreUsuario = u.NombreUsuario;
GO

CREATE VIEW PreguntasUsuario AS
SELECT r.NombreUsuario, r.IdPreguntas, p.ConceptoPregunta
FROM Respuesta r
INNER JOIN Preguntas p ON p.IdPreguntas = r.IdPreguntas;
GO

CREATE VIEW EfectivoView AS
SELECT e.IdEfectivo, e.IdTipoTransaccion, e.FechaEfectivo AS Fecha, e.ConceptoEfectivo AS Concepto,
       e.MontoEfectivo AS Monto, t.NombreTipoTransaccion AS Transaccion, e.SaldoEfectivo AS Saldo
FROM Efectivo e
INNER JOIN TipoTransaccion t ON t.IdTipoTransaccion = e.IdTipoTransaccion;
GO

CREATE VIEW BancosView AS
SELECT b.IdBanco, b.IdCuentaBancaria, b.IdTipoCuenta, b.IdTipoTransaccion, b.ConceptoBanco AS Concepto,
       b.FechaBanco AS Fecha, b.MontoBanco AS Monto, c.NombreBancos AS Banco, tc.NombreTipoCuenta AS TipoCuenta,
       t.NombreTipoTransaccion AS Transaccion, b.SaldoBanco AS Saldo
FROM Bancos b
INNER JOIN CuentasBancarias c ON c.IdCuentaBancaria = b.IdCuentaBancaria
INNER JOIN TipoCuenta tc ON tc.IdTipoCuenta = b.IdTipoCuenta
INNER JOIN TipoTransaccion t ON t.IdTipoTransaccion = b.IdTipoTransaccion;
GO

CREATE VIEW BancoView AS
SELECT i.NombredelUsuario + N' ' + i.ApellidoUsuario AS Nombres, i.DUI AS Documento, i.NombreUsuario AS Usuario
FROM InfoUsuario i;
GO

CREATE VIEW CategoriaView AS
SELECT IdCategoria, TipoCategoria AS Categoria
FROM Categoria;
GO

CREATE VIEW ProductoView AS
SELECT p.IdProducto, p.NombreProducto AS Producto, c.TipoCategoria AS Categoria
FROM Productos p
INNER JOIN Categoria c ON c.IdCategoria = p.IdCategoria;
GO

CREATE VIEW InventarioView AS
SELECT p.IdProducto, p.NombreProducto AS Producto, c.TipoCategoria AS Categoria,
       i.IdInventario, i.MontoInventario AS Monto, i.SaldoInventario AS Saldo
FROM Productos p
INNER JOIN Categoria c ON c.IdCategoria = p.IdCategoria
LEFT JOIN Inventario i ON i.IdProducto = p.IdProducto;
GO

CREATE VIEW VentasView AS
SELECT v.IdVentas, v.FechaVentas AS Fecha, v.IdTipoIngresoVentas, t.NombreTipoIngresoVentas AS TipoIngreso,
       v.ConceptoVentas AS Concepto, v.MontoVentas AS Monto, v.IdProducto, p.NombreProducto AS Producto,
       v.CantidadProducto AS Cantidad
FROM Ventas v
INNER JOIN TipoIngresoVentas t ON t.IdTipoIngresoVentas = v.IdTipoIngresoVentas
INNER JOIN Productos p ON p.IdProducto = v.IdProducto;
GO

CREATE VIEW ViewtbActivoFijo AS
SELECT IdActivoFijo, ConceptoActivoFijo AS Concepto, FechaActivoFijo AS Fecha, CantidadActivoFijo AS Cantidad,
       MontoActivoFijo AS Monto, SaldoActivoFijo AS Saldo
FROM tbActivoFijo;
GO

CREATE VIEW CuentasPagarView AS
SELECT IdCuentaPagar, ConceptoCuentaPagar AS Concepto, FechaCuentaPagar AS Fecha, MontoCuentaPagar AS Monto,
       CuentaVencida, SaldoCuentasPagar AS Saldo
FROM CuentasPagar;
GO

CREATE VIEW GastosView AS
SELECT IdGastos, FechaGastos AS Fecha, ConceptoGasto AS Concepto, MontoGasto AS Monto
FROM Gastos;
GO

-- Starting rows. Ids follow insertion order: role 1 is the administrator,
-- transaction type 1 an expense and 2 an income. No users: first use registers one.

INSERT INTO Roles (NombreRol) VALUES (N'Administrador'), (N'Empleado');

INSERT INTO Preguntas (ConceptoPregunta) VALUES
    (N'¿Cuál es el nombre de su primera mascota?'),
    (N'¿En qué ciudad nació su madre?'),
    (N'¿Cuál fue el nombre de su escuela primaria?'),
    (N'¿Cuál es su comida favorita?'),
    (N'¿Cómo se llamaba su mejor amigo de la infancia?');

INSERT INTO TipoTransaccion (NombreTipoTransaccion) VALUES (N'Gasto'), (N'Ingreso');

INSERT INTO TipoCuenta (NombreTipoCuenta) VALUES (N'Ahorro'), (N'Corriente'), (N'Crédito');

INSERT INTO CuentasBancarias (NombreBancos) VALUES (N'Banco Agrícola'), (N'Banco Cuscatlán'), (N'Davivienda');

INSERT INTO Categoria (TipoCategoria) VALUES (N'Flores'), (N'Arreglos'), (N'Plantas'), (N'Accesorios');

INSERT INTO TipoIngresoVentas (NombreTipoIngresoVentas) VALUES (N'Contado'), (N'Crédito');

INSERT INTO Productos (NombreProducto, IdCategoria) VALUES
    (N'Rosas rojas', 1),
    (N'Girasoles', 1),
    (N'Ramo de novia', 2),
    (N'Orquídea en maceta', 3),
    (N'Listón decorativo', 4);
GO
