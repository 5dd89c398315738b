namespace DalveRo.Efectivo
{
    partial class EfectivoVista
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtIdEfectivo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIdTipoTransacción = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtFecha = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtConcepto = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMonto = new System.Windows.Forms.TextBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBucarEfectivo = new System.Windows.Forms.TextBox();
            this.dgvEfectivo = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEfectivo)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Text = "Id:";
            this.txtIdEfectivo.Location = new System.Drawing.Point(164, 45);
            this.txtIdEfectivo.Name = "txtIdEfectivo";
            this.txtIdEfectivo.ReadOnly = true;
            this.txtIdEfectivo.Size = new System.Drawing.Size(80, 20);
            this.txtIdEfectivo.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.Text = "Tipo de transacción:";
            this.cmbIdTipoTransacción.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdTipoTransacción.FormattingEnabled = true;
            this.cmbIdTipoTransacción.Location = new System.Drawing.Point(164, 75);
            this.cmbIdTipoTransacción.Name = "cmbIdTipoTransacción";
            this.cmbIdTipoTransacción.Size = new System.Drawing.Size(200, 21);
            this.cmbIdTipoTransacción.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 108);
            this.label3.Name = "label3";
            this.label3.Text = "Fecha:";
            this.dtFecha.Location = new System.Drawing.Point(164, 105);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Size = new System.Drawing.Size(200, 20);
            this.dtFecha.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 138);
            this.label4.Name = "label4";
            this.label4.Text = "Concepto:";
            this.txtConcepto.Location = new System.Drawing.Point(164, 135);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(200, 20);
            this.txtConcepto.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 168);
            this.label5.Name = "label5";
            this.label5.Text = "Monto:";
            this.txtMonto.Location = new System.Drawing.Point(164, 165);
            this.txtMonto.Name = "txtMonto";
            this.txtMonto.Size = new System.Drawing.Size(200, 20);
            this.txtMonto.TabIndex = 4;
            this.btnGuardar.Location = new System.Drawing.Point(12, 205);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(110, 23);
            this.btnGuardar.TabIndex = 5;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnActualizar.Location = new System.Drawing.Point(132, 205);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(110, 23);
            this.btnActualizar.TabIndex = 6;
            this.btnActualizar.Text = "Actualizar";
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnEliminar.Location = new System.Drawing.Point(252, 205);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(110, 23);
            this.btnEliminar.TabIndex = 7;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(385, 15);
            this.label6.Name = "label6";
            this.label6.Text = "Buscar:";
            this.txtBucarEfectivo.Location = new System.Drawing.Point(440, 12);
            this.txtBucarEfectivo.Name = "txtBucarEfectivo";
            this.txtBucarEfectivo.Size = new System.Drawing.Size(250, 20);
            this.txtBucarEfectivo.TabIndex = 8;
            this.dgvEfectivo.AllowUserToAddRows = false;
            this.dgvEfectivo.AllowUserToDeleteRows = false;
            this.dgvEfectivo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEfectivo.Location = new System.Drawing.Point(385, 45);
            this.dgvEfectivo.MultiSelect = false;
            this.dgvEfectivo.Name = "dgvEfectivo";
            this.dgvEfectivo.ReadOnly = true;
            this.dgvEfectivo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEfectivo.Size = new System.Drawing.Size(500, 360);
            this.dgvEfectivo.TabIndex = 9;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.dgvEfectivo);
            this.Controls.Add(this.txtBucarEfectivo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnActualizar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.txtMonto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtConcepto);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtFecha);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbIdTipoTransacción);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtIdEfectivo);
            this.Controls.Add(this.label1);
            this.Name = "EfectivoVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Efectivo";
            ((System.ComponentModel.ISupportInitialize)(this.dgvEfectivo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtIdEfectivo;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cmbIdTipoTransacción;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.DateTimePicker dtFecha;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtConcepto;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtMonto;
        public System.Windows.Forms.Button btnGuardar;
        public System.Windows.Forms.Button btnActualizar;
        public System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtBucarEfectivo;
        public System.Windows.Forms.DataGridView dgvEfectivo;
    }
}
