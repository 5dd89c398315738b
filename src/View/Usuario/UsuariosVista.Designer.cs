namespace DalveRo.View.Usuario
{
    partial class UsuariosVista
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.dgvUsuarios = new System.Windows.Forms.DataGridView();
            this.cmsUsuarios = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmActualizar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEliminar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRestaurarContra = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelMantenimiento = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtApellido = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDUI = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTelefono = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpFechaNacimiento = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbCargo = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtContra = new System.Windows.Forms.TextBox();
            this.txtIDUsuario = new System.Windows.Forms.TextBox();
            this.txtIDInfoUsuario = new System.Windows.Forms.TextBox();
            this.btnGuardarEmpleados = new System.Windows.Forms.Button();
            this.btnGuardarCambios = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsuarios)).BeginInit();
            this.cmsUsuarios.SuspendLayout();
            this.PanelMantenimiento.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Buscar:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(70, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(250, 20);
            this.txtSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(335, 10);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(120, 23);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "Nuevo usuario";
            this.btnNew.UseVisualStyleBackColor = true;
            // 
            // dgvUsuarios
            // 
            this.dgvUsuarios.AllowUserToAddRows = false;
            this.dgvUsuarios.AllowUserToDeleteRows = false;
            this.dgvUsuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsuarios.ContextMenuStrip = this.cmsUsuarios;
            this.dgvUsuarios.Location = new System.Drawing.Point(12, 45);
            this.dgvUsuarios.MultiSelect = false;
            this.dgvUsuarios.Name = "dgvUsuarios";
            this.dgvUsuarios.ReadOnly = true;
            this.dgvUsuarios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsuarios.Size = new System.Drawing.Size(560, 460);
            this.dgvUsuarios.TabIndex = 2;
            // 
            // cmsUsuarios
            // 
            this.cmsUsuarios.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmActualizar,
            this.tsmEliminar,
            this.tsmRestaurarContra});
            this.cmsUsuarios.Name = "cmsUsuarios";
            this.cmsUsuarios.Size = new System.Drawing.Size(181, 70);
            // 
            // tsmActualizar
            // 
            this.tsmActualizar.Name = "tsmActualizar";
            this.tsmActualizar.Size = new System.Drawing.Size(180, 22);
            this.tsmActualizar.Text = "Actualizar";
            // 
            // tsmEliminar
            // 
            this.tsmEliminar.Name = "tsmEliminar";
            this.tsmEliminar.Size = new System.Drawing.Size(180, 22);
            this.tsmEliminar.Text = "Eliminar";
            // 
            // tsmRestaurarContra
            // 
            this.tsmRestaurarContra.Name = "tsmRestaurarContra";
            this.tsmRestaurarContra.Size = new System.Drawing.Size(180, 22);
            this.tsmRestaurarContra.Text = "Restaurar contraseña";
            // 
            // PanelMantenimiento
            // 
            this.PanelMantenimiento.Controls.Add(this.label2);
            this.PanelMantenimiento.Controls.Add(this.txtName);
            this.PanelMantenimiento.Controls.Add(this.label3);
            this.PanelMantenimiento.Controls.Add(this.txtApellido);
            this.PanelMantenimiento.Controls.Add(this.label4);
            this.PanelMantenimiento.Controls.Add(this.txtEmail);
            this.PanelMantenimiento.Controls.Add(this.label5);
            this.PanelMantenimiento.Controls.Add(this.txtDUI);
            this.PanelMantenimiento.Controls.Add(this.label6);
            this.PanelMantenimiento.Controls.Add(this.txtTelefono);
            this.PanelMantenimiento.Controls.Add(this.label7);
            this.PanelMantenimiento.Controls.Add(this.dtpFechaNacimiento);
            this.PanelMantenimiento.Controls.Add(this.label8);
            this.PanelMantenimiento.Controls.Add(this.cmbCargo);
            this.PanelMantenimiento.Controls.Add(this.label9);
            this.PanelMantenimiento.Controls.Add(this.txtUsuario);
            this.PanelMantenimiento.Controls.Add(this.label10);
            this.PanelMantenimiento.Controls.Add(this.txtContra);
            this.PanelMantenimiento.Controls.Add(this.txtIDUsuario);
            this.PanelMantenimiento.Controls.Add(this.txtIDInfoUsuario);
            this.PanelMantenimiento.Controls.Add(this.btnGuardarEmpleados);
            this.PanelMantenimiento.Controls.Add(this.btnGuardarCambios);
            this.PanelMantenimiento.Enabled = false;
            this.PanelMantenimiento.Location = new System.Drawing.Point(585, 45);
            this.PanelMantenimiento.Name = "PanelMantenimiento";
            this.PanelMantenimiento.Size = new System.Drawing.Size(355, 340);
            this.PanelMantenimiento.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Text = "Nombre:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(152, 5);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(195, 20);
            this.txtName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 38);
            this.label3.Name = "label3";
            this.label3.Text = "Apellido:";
            // 
            // txtApellido
            // 
            this.txtApellido.Location = new System.Drawing.Point(152, 35);
            this.txtApellido.Name = "txtApellido";
            this.txtApellido.Size = new System.Drawing.Size(195, 20);
            this.txtApellido.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 68);
            this.label4.Name = "label4";
            this.label4.Text = "Correo:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(152, 65);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(195, 20);
            this.txtEmail.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 98);
            this.label5.Name = "label5";
            this.label5.Text = "DUI:";
            // 
            // txtDUI
            // 
            this.txtDUI.Location = new System.Drawing.Point(152, 95);
            this.txtDUI.Name = "txtDUI";
            this.txtDUI.Size = new System.Drawing.Size(195, 20);
            this.txtDUI.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 128);
            this.label6.Name = "label6";
            this.label6.Text = "Teléfono:";
            // 
            // txtTelefono
            // 
            this.txtTelefono.Location = new System.Drawing.Point(152, 125);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(195, 20);
            this.txtTelefono.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 158);
            this.label7.Name = "label7";
            this.label7.Text = "Fecha de nacimiento:";
            // 
            // dtpFechaNacimiento
            // 
            this.dtpFechaNacimiento.Location = new System.Drawing.Point(152, 155);
            this.dtpFechaNacimiento.Name = "dtpFechaNacimiento";
            this.dtpFechaNacimiento.Size = new System.Drawing.Size(195, 20);
            this.dtpFechaNacimiento.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 188);
            this.label8.Name = "label8";
            this.label8.Text = "Cargo:";
            // 
            // cmbCargo
            // 
            this.cmbCargo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCargo.FormattingEnabled = true;
            this.cmbCargo.Location = new System.Drawing.Point(152, 185);
            this.cmbCargo.Name = "cmbCargo";
            this.cmbCargo.Size = new System.Drawing.Size(195, 21);
            this.cmbCargo.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 218);
            this.label9.Name = "label9";
            this.label9.Text = "Usuario:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(152, 215);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(195, 20);
            this.txtUsuario.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0, 248);
            this.label10.Name = "label10";
            this.label10.Text = "Contraseña:";
            // 
            // txtContra
            // 
            this.txtContra.Location = new System.Drawing.Point(152, 245);
            this.txtContra.Name = "txtContra";
            this.txtContra.Size = new System.Drawing.Size(195, 20);
            this.txtContra.TabIndex = 12;
            this.txtContra.UseSystemPasswordChar = true;
            // 
            // txtIDUsuario
            // 
            this.txtIDUsuario.Location = new System.Drawing.Point(152, 275);
            this.txtIDUsuario.Name = "txtIDUsuario";
            this.txtIDUsuario.Size = new System.Drawing.Size(60, 20);
            this.txtIDUsuario.TabIndex = 13;
            this.txtIDUsuario.Visible = false;
            // 
            // txtIDInfoUsuario
            // 
            this.txtIDInfoUsuario.Location = new System.Drawing.Point(222, 275);
            this.txtIDInfoUsuario.Name = "txtIDInfoUsuario";
            this.txtIDInfoUsuario.Size = new System.Drawing.Size(60, 20);
            this.txtIDInfoUsuario.TabIndex = 14;
            this.txtIDInfoUsuario.Visible = false;
            // 
            // btnGuardarEmpleados
            // 
            this.btnGuardarEmpleados.Location = new System.Drawing.Point(152, 305);
            this.btnGuardarEmpleados.Name = "btnGuardarEmpleados";
            this.btnGuardarEmpleados.Size = new System.Drawing.Size(90, 23);
            this.btnGuardarEmpleados.TabIndex = 15;
            this.btnGuardarEmpleados.Text = "Guardar";
            this.btnGuardarEmpleados.UseVisualStyleBackColor = true;
            // 
            // btnGuardarCambios
            // 
            this.btnGuardarCambios.Location = new System.Drawing.Point(247, 305);
            this.btnGuardarCambios.Name = "btnGuardarCambios";
            this.btnGuardarCambios.Size = new System.Drawing.Size(100, 23);
            this.btnGuardarCambios.TabIndex = 16;
            this.btnGuardarCambios.Text = "Guardar cambios";
            this.btnGuardarCambios.UseVisualStyleBackColor = true;
            // 
            // UsuariosVista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 520);
            this.Controls.Add(this.PanelMantenimiento);
            this.Controls.Add(this.dgvUsuarios);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label1);
            this.Name = "UsuariosVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usuarios";
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsuarios)).EndInit();
            this.cmsUsuarios.ResumeLayout(false);
            this.PanelMantenimiento.ResumeLayout(false);
            this.PanelMantenimiento.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtSearch;
        public System.Windows.Forms.Button btnNew;
        public System.Windows.Forms.DataGridView dgvUsuarios;
        private System.Windows.Forms.ContextMenuStrip cmsUsuarios;
        public System.Windows.Forms.ToolStripMenuItem tsmActualizar;
        public System.Windows.Forms.ToolStripMenuItem tsmEliminar;
        public System.Windows.Forms.ToolStripMenuItem tsmRestaurarContra;
        public System.Windows.Forms.Panel PanelMantenimiento;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtApellido;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtDUI;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtTelefono;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.DateTimePicker dtpFechaNacimiento;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox cmbCargo;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox txtContra;
        public System.Windows.Forms.TextBox txtIDUsuario;
        public System.Windows.Forms.TextBox txtIDInfoUsuario;
        public System.Windows.Forms.Button btnGuardarEmpleados;
        public System.Windows.Forms.Button btnGuardarCambios;
    }
}
