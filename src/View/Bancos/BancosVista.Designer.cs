namespace DalveRo.Bancos
{
    partial class BancosVista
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
            this.txtIdBancos = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCuentaBancaria = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTipoTarjeta = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTransacion = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtConceptoTransacion = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpFechaBanco = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMontoTransacion = new System.Windows.Forms.TextBox();
            this.btnAgregarBancos = new System.Windows.Forms.Button();
            this.btnActualizarBanos = new System.Windows.Forms.Button();
            this.btnEliminarBancos = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtBucarBancos = new System.Windows.Forms.TextBox();
            this.dgvBancos = new System.Windows.Forms.DataGridView();
            this.menuBancos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsActualizarBancos = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsEliminarBancos = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBancos)).BeginInit();
            this.menuBancos.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Text = "Id:";
            this.txtIdBancos.Location = new System.Drawing.Point(136, 45);
            this.txtIdBancos.Name = "txtIdBancos";
            this.txtIdBancos.Size = new System.Drawing.Size(80, 20);
            this.txtIdBancos.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.Text = "Cuenta bancaria:";
            this.cmbCuentaBancaria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCuentaBancaria.FormattingEnabled = true;
            this.cmbCuentaBancaria.Location = new System.Drawing.Point(136, 75);
            this.cmbCuentaBancaria.Name = "cmbCuentaBancaria";
            this.cmbCuentaBancaria.Size = new System.Drawing.Size(200, 21);
            this.cmbCuentaBancaria.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 108);
            this.label3.Name = "label3";
            this.label3.Text = "Tipo de tarjeta:";
            this.cmbTipoTarjeta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoTarjeta.FormattingEnabled = true;
            this.cmbTipoTarjeta.Location = new System.Drawing.Point(136, 105);
            this.cmbTipoTarjeta.Name = "cmbTipoTarjeta";
            this.cmbTipoTarjeta.Size = new System.Drawing.Size(200, 21);
            this.cmbTipoTarjeta.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 138);
            this.label4.Name = "label4";
            this.label4.Text = "Transacción:";
            this.cmbTransacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransacion.FormattingEnabled = true;
            this.cmbTransacion.Location = new System.Drawing.Point(136, 135);
            this.cmbTransacion.Name = "cmbTransacion";
            this.cmbTransacion.Size = new System.Drawing.Size(200, 21);
            this.cmbTransacion.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 168);
            this.label5.Name = "label5";
            this.label5.Text = "Concepto:";
            this.txtConceptoTransacion.Location = new System.Drawing.Point(136, 165);
            this.txtConceptoTransacion.Name = "txtConceptoTransacion";
            this.txtConceptoTransacion.Size = new System.Drawing.Size(200, 20);
            this.txtConceptoTransacion.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 198);
            this.label6.Name = "label6";
            this.label6.Text = "Fecha:";
            this.dtpFechaBanco.Location = new System.Drawing.Point(136, 195);
            this.dtpFechaBanco.Name = "dtpFechaBanco";
            this.dtpFechaBanco.Size = new System.Drawing.Size(200, 20);
            this.dtpFechaBanco.TabIndex = 5;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 228);
            this.label7.Name = "label7";
            this.label7.Text = "Monto:";
            this.txtMontoTransacion.Location = new System.Drawing.Point(136, 225);
            this.txtMontoTransacion.Name = "txtMontoTransacion";
            this.txtMontoTransacion.Size = new System.Drawing.Size(200, 20);
            this.txtMontoTransacion.TabIndex = 6;
            this.btnAgregarBancos.Location = new System.Drawing.Point(12, 265);
            this.btnAgregarBancos.Name = "btnAgregarBancos";
            this.btnAgregarBancos.Size = new System.Drawing.Size(100, 23);
            this.btnAgregarBancos.TabIndex = 7;
            this.btnAgregarBancos.Text = "Agregar";
            this.btnAgregarBancos.UseVisualStyleBackColor = true;
            this.btnActualizarBanos.Location = new System.Drawing.Point(122, 265);
            this.btnActualizarBanos.Name = "btnActualizarBanos";
            this.btnActualizarBanos.Size = new System.Drawing.Size(100, 23);
            this.btnActualizarBanos.TabIndex = 8;
            this.btnActualizarBanos.Text = "Actualizar";
            this.btnActualizarBanos.UseVisualStyleBackColor = true;
            this.btnEliminarBancos.Location = new System.Drawing.Point(232, 265);
            this.btnEliminarBancos.Name = "btnEliminarBancos";
            this.btnEliminarBancos.Size = new System.Drawing.Size(100, 23);
            this.btnEliminarBancos.TabIndex = 9;
            this.btnEliminarBancos.Text = "Eliminar";
            this.btnEliminarBancos.UseVisualStyleBackColor = true;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(385, 15);
            this.label8.Name = "label8";
            this.label8.Text = "Buscar:";
            this.txtBucarBancos.Location = new System.Drawing.Point(440, 12);
            this.txtBucarBancos.Name = "txtBucarBancos";
            this.txtBucarBancos.Size = new System.Drawing.Size(250, 20);
            this.txtBucarBancos.TabIndex = 10;
            this.dgvBancos.AllowUserToAddRows = false;
            this.dgvBancos.AllowUserToDeleteRows = false;
            this.dgvBancos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBancos.ContextMenuStrip = this.menuBancos;
            this.dgvBancos.Location = new System.Drawing.Point(385, 45);
            this.dgvBancos.MultiSelect = false;
            this.dgvBancos.Name = "dgvBancos";
            this.dgvBancos.ReadOnly = true;
            this.dgvBancos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBancos.Size = new System.Drawing.Size(500, 360);
            this.dgvBancos.TabIndex = 11;
            this.menuBancos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsActualizarBancos,
            this.cmsEliminarBancos});
            this.menuBancos.Name = "menuBancos";
            this.menuBancos.Size = new System.Drawing.Size(181, 48);
            this.cmsActualizarBancos.Name = "cmsActualizarBancos";
            this.cmsActualizarBancos.Size = new System.Drawing.Size(180, 22);
            this.cmsActualizarBancos.Text = "Actualizar";
            this.cmsEliminarBancos.Name = "cmsEliminarBancos";
            this.cmsEliminarBancos.Size = new System.Drawing.Size(180, 22);
            this.cmsEliminarBancos.Text = "Eliminar";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.dgvBancos);
            this.Controls.Add(this.txtBucarBancos);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnEliminarBancos);
            this.Controls.Add(this.btnActualizarBanos);
            this.Controls.Add(this.btnAgregarBancos);
            this.Controls.Add(this.txtMontoTransacion);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dtpFechaBanco);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtConceptoTransacion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbTransacion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbTipoTarjeta);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCuentaBancaria);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtIdBancos);
            this.Controls.Add(this.label1);
            this.Name = "BancosVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bancos";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBancos)).EndInit();
            this.menuBancos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtIdBancos;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cmbCuentaBancaria;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbTipoTarjeta;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cmbTransacion;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtConceptoTransacion;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtpFechaBanco;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtMontoTransacion;
        public System.Windows.Forms.Button btnAgregarBancos;
        public System.Windows.Forms.Button btnActualizarBanos;
        public System.Windows.Forms.Button btnEliminarBancos;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox txtBucarBancos;
        public System.Windows.Forms.DataGridView dgvBancos;
        private System.Windows.Forms.ContextMenuStrip menuBancos;
        public System.Windows.Forms.ToolStripMenuItem cmsActualizarBancos;
        public System.Windows.Forms.ToolStripMenuItem cmsEliminarBancos;
    }
}
